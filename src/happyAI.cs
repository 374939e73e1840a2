/*
 * Moves this object out to (posX, its own height, posZ) after startDelay seconds, then heads back
 * to its starting position two seconds after that. Start launches both coroutines together, so
 * both delays count from Start; each sets beginDO, and Update eases the local position with
 * SmoothDamp until it is within 0.01 of the target, then stops.
 */
using UnityEngine;
using System.Collections;

public class happyAI : MonoBehaviour {
	private Vector3 target;
	public float posX;
	public float posZ;
	private bool beginDO;
	public float startDelay;
	private Vector3 posBegin;
	private Vector3 velocity = Vector3.zero;
	public float smoothTime = 0.3f;

	void Start () {
		posBegin = transform.position;
		target = new Vector3 (posX,transform.position.y,posZ);
		StartCoroutine ("waitStart");
		StartCoroutine ("waitEnd");
	}

	IEnumerator waitStart()
	{
		yield return new WaitForSeconds (startDelay);
		beginDO = true;
	}

	IEnumerator waitEnd()
	{
		yield return new WaitForSeconds (startDelay+2.0f);
		beginDO = true;
		target = posBegin;
	}
	
	// Update is called once per frame
	void Update () {
		if(beginDO)
		{
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, target, ref velocity, smoothTime);
			if (Vector3.Distance (transform.position, target) < 0.01f) 
			{
				beginDO = false;
			}
		}
	}
}
