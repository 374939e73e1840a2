using UnityEngine;

public class positionResetAI : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Snaps x and z to the nearest whole unit and sets y to 0.
		transform.position = new Vector3 (Mathf.RoundToInt (transform.position.x), 0.0f, Mathf.RoundToInt(transform.position.z));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
