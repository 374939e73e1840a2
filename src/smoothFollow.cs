/*
 * Pans this object in x and z, keeping its height, over three legs after begin is called: first to
 * two units past the boss in z, then to the object tagged goal, then back to where it started.
 * returnGoalDO and returnBeginDO pick the leg, and each leg ends within 0.05 in the xz plane. When
 * the last leg ends, beginDO is cleared and cameraMoveOver is called on this object's control
 * component.
 */
using UnityEngine;

public class smoothFollow : MonoBehaviour {
	public float smoothTime = 1.0f;
	private Vector3 target;
	private float zVelocity;
	private float xVelocity;
	private Vector3 posBegin;
	private GameObject boss;
	private bool beginDO;
	private bool returnBeginDO;
	private bool returnGoalDO;
	// Use this for initialization
	void Start () {
	
	}

	public void begin()
	{
		boss = GameObject.FindGameObjectWithTag ("boss");
		// If no object is tagged boss, beginDO stays false and Update does nothing.
		if (!boss) 
		{
			return;
		}
		target =new Vector3(boss.transform.position.x,boss.transform.position.y,boss.transform.position.z+2);
		posBegin = transform.position;
		beginDO = true;
	}
	
	// Update is called once per frame
	void Update () {
		// boss stays null until begin succeeds, and if the boss is destroyed the motion halts
		// mid-leg.
		if(!boss)
		{
			return;
		}
		if(!beginDO)
		{
			return;
		}
		if (returnBeginDO) 
		{
			float X = Mathf.SmoothDamp (transform.position.x, target.x,ref xVelocity,smoothTime);
			float Z = Mathf.SmoothDamp (transform.position.z, target.z,ref zVelocity,smoothTime);
			transform.position=new Vector3(X,transform.position.y,Z);
			if(Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(target.x,target.z))<0.05f)
			{
				beginDO=false;
				control controlAI = gameObject.GetComponent<control>();
				controlAI.cameraMoveOver();
			}
		} 
		else if (returnGoalDO) 
		{
			float X = Mathf.SmoothDamp (transform.position.x, target.x,ref xVelocity,smoothTime);
			float Z = Mathf.SmoothDamp (transform.position.z, target.z,ref zVelocity,smoothTime);
			transform.position=new Vector3(X,transform.position.y,Z);
			if(Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(target.x,target.z))<0.05f)
			{
				returnGoalDO=false;
				returnBeginDO=true;
				// xVelocity and zVelocity carry over from leg to leg, so each new leg starts with
				// the speed left from the last.
				target=posBegin;
			}
		}
		else
		{
			float X = Mathf.SmoothDamp (transform.position.x, target.x,ref xVelocity,smoothTime);
			float Z = Mathf.SmoothDamp (transform.position.z, target.z,ref zVelocity,smoothTime);
			transform.position=new Vector3(X,transform.position.y,Z);
			if(Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(target.x,target.z))<0.05f)
			{
				returnGoalDO=true;
				// An object tagged goal must exist when the first leg ends.
				GameObject goal =GameObject.FindGameObjectWithTag("goal");
				target=goal.transform.position;
			}
		}
	}
}
