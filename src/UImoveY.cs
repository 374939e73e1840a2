/*
 * Slides a UI element along local y from posFirstY to posLastY. Start places it at the first
 * position, and after beginTime seconds, or at once through move(), Update eases it with
 * SmoothDamp until it is within one unit, then snaps it there.
 */
using UnityEngine;
using System.Collections;

public class UImoveY : MonoBehaviour {
	public float posFirstY,posLastY;
	public float beginTime;
	float smoothTime=0.3f;
	bool moveDO;
	float velocity;
	// Use this for initialization
	void Start () {
		// Assigning a Vector2 also sets local z to 0.
		transform.localPosition=new Vector2(transform.localPosition.x,posFirstY);
		StartCoroutine("waitMove");
	}
	public void move(){
		moveDO=true;
	}
	IEnumerator waitMove(){
		yield return new WaitForSeconds (beginTime);
		moveDO=true;
	}
	// Update is called once per frame
	void Update () {
		if(moveDO){

			float posY=Mathf.SmoothDamp(transform.localPosition.y,posLastY, ref velocity, smoothTime);
			transform.localPosition=new Vector2(transform.localPosition.x,posY);
			if(Mathf.Abs(transform.localPosition.y-posLastY)<1){
				transform.localPosition=new Vector2(transform.localPosition.x,posLastY);
				moveDO=false;
			}
		}
	}
}
