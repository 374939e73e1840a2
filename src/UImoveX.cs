/*
 * Slides a UI element along local x from posFirstX to posLastX. Start places it at the first
 * position, and after beginTime seconds, or at once through move(), Update eases it with
 * SmoothDamp until it is within one unit, then snaps it there.
 */
using UnityEngine;
using System.Collections;

public class UImoveX : MonoBehaviour {
	public float posFirstX=430f,posLastX;
	public float beginTime;
	float smoothTime=0.3f;
	bool moveDO;
	float velocity;
	// Use this for initialization
	void Start () {
		// Assigning a Vector2 also sets local z to 0.
		transform.localPosition=new Vector2(posFirstX,transform.localPosition.y);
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
			float posX=Mathf.SmoothDamp(transform.localPosition.x,posLastX, ref velocity, smoothTime);
			transform.localPosition=new Vector2(posX,transform.localPosition.y);
			if(Mathf.Abs(transform.localPosition.x-posLastX)<1){
				moveDO=false;
				transform.localPosition=new Vector2(posLastX,transform.localPosition.y);
			}
		}
	}
}
