using UnityEngine;

public class shadow : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes itself once the followed object is destroyed.
		if (!target) 
		{
			Destroy(gameObject);
		}
		else
		{
			// Fixed offset slightly below, to the right and toward the camera.
			transform.position=target.transform.position+new Vector3(0.1f,-0.01f,-0.1f);
		}
	}
}
