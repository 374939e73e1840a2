using UnityEngine;
using System.Collections;

public class stopObj : MonoBehaviour {
	public GameObject shadowObj;
	// Use this for initialization
	void Start () {
		StartCoroutine ("waitShadow");

	}
	
	IEnumerator waitShadow()
	{
		yield return new WaitForSeconds (0.1f);
		// The shadow is not kept, so it outlives this object unless removed elsewhere.
		GameObject cloneShadow = Instantiate (shadowObj, transform.position, Quaternion.identity) as GameObject;
		cloneShadow.transform.position += new Vector3 (0.05f, -0.01f, -0.05f);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
