/*
 * Spawns a shadow copy 0.1 s after start, offset slightly. When an object tagged boss enters its
 * trigger, it sets the animator's pickup flag, removes the shadow and destroys itself one second
 * later.
 */
using UnityEngine;
using System.Collections;

public class stopBox_destroy : MonoBehaviour {
	public GameObject shadowObj;
	public GameObject animatorOBJ;
	private Animator animator;
	private GameObject cloneShadow;
	// Use this for initialization
	void Start () {
		StartCoroutine ("waitShadow");
		animator = animatorOBJ.GetComponent<Animator> ();
	}

	IEnumerator waitShadow()
	{
		yield return new WaitForSeconds (0.1f);
		cloneShadow = Instantiate (shadowObj, transform.position, Quaternion.identity) as GameObject;
		cloneShadow.transform.position += new Vector3 (0.05f, -0.01f, -0.05f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "boss") 
		{
			// Disabling the collider stops the trigger from firing again during the one-second
			// wait.
			Collider collider=gameObject.GetComponent<Collider>();
			collider.enabled=false;

			StartCoroutine ("waitDestroy");
			animator.SetBool ("pickup", true);
			Destroy(cloneShadow);
		}
	}

	IEnumerator waitDestroy()
	{
		yield return new WaitForSeconds (1.0f);
		Destroy (gameObject);
	}
}
