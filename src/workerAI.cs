/*
 * Sets animator flags for putting down and picking up. For 0.1 s after putDown it destroys any
 * overlapping object tagged worker_right, worker_back, worker_left or worker_return. A boss
 * entering the trigger sets pickup and disables this collider, but only after putDown has set
 * putdownDO.
 */
using UnityEngine;
using System.Collections;

public class workerAI : MonoBehaviour {
	public GameObject animatorOBJ;
	private Animator animator;
	private bool destroyOldDO;
	public bool putdownDO;
	// Use this for initialization
	void Start () {
		animator = animatorOBJ.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void putDown()
	{
		destroyOldDO = true;
		StartCoroutine ("waitPutDown");
		animator.SetBool ("putdown",true);
		StartCoroutine ("waitAni");
		putdownDO = true;
	}

	public void pickup()
	{
		animator.SetBool("pickup",true);
		StartCoroutine ("waitAni");
	}

	IEnumerator waitAni()
	{
		yield return new WaitForSeconds (0.1f);
		// Only putdown is cleared, so pickup stays true once it is set.
		animator.SetBool ("putdown",false);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "boss" && putdownDO)
		{
			animator.SetBool("pickup",true);
			Collider collider=gameObject.GetComponent<Collider>();
			collider.enabled=false;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "worker_right" ||
		    other.gameObject.tag == "worker_back" ||
		    other.gameObject.tag == "worker_left" ||
		    other.gameObject.tag == "worker_return") 
		{
			if(destroyOldDO)
			{
				Destroy(other.transform.gameObject);
			}
		}
	}

	IEnumerator waitPutDown()
	{
		yield return new WaitForSeconds (0.1f);
		destroyOldDO = false;
	}
}
