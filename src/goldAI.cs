/*
 * Registers a gold pickup when a boss-tagged collider enters: it plays the pickup animation and
 * reports to control on the MainCamera.
 */
using UnityEngine;




public class goldAI : MonoBehaviour {



	public GameObject animatorOBJ;



	Animator animator;



	// Use this for initialization



	void Start () {



		animator = animatorOBJ.GetComponent<Animator> ();



	}



	// Update is called once per frame



	void Update () {



	}



	void OnTriggerEnter(Collider other){



		if (other.gameObject.tag == "boss") {



			animator.SetBool("pickup",true);



			Collider goldCollider;



			goldCollider = this.gameObject.GetComponent<Collider>();



			// Disabling the collider stops the same gold from counting twice.
			goldCollider.enabled = false;



			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");



			control controlAI = mainCamera.GetComponent<control>();



			controlAI.goldAdd();



		}



	}



}
