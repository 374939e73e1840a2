using UnityEngine;

public class aniEvent : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void destroy(){
		// Destroys the parent object, so this needs a parent transform.
		Destroy(transform.parent.gameObject);
	}
}
