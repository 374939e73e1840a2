/*
 * Slides this object's local y from posFirstY toward posLastY with SmoothDamp. Once it is within 1
 * unit, it jumps back to posFirstY, so the slide repeats for as long as moveDO stays true.
 */
using UnityEngine;

public class yindao : MonoBehaviour {
	public float posFirstY;
	public float posLastY;
	private float velocity ;
	private bool moveDO=true;
	private float smoothTime = 0.3f;
	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector2 (transform.localPosition.x, posFirstY);
	}
	
	// Update is called once per frame
	void Update () {
		if (moveDO) {
			float posY=Mathf.SmoothDamp(transform.localPosition.y,posLastY,ref velocity,smoothTime);
			transform.localPosition = new Vector2(transform.localPosition.x,posY);
			if(Mathf.Abs(transform.localPosition.y-posLastY)<1)
			{
				transform.localPosition = new Vector2(transform.localPosition.x,posFirstY);
			}
		}
	}
}
