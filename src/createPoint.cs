using UnityEngine;

using System.Collections;



/// <summary>
/// Grid point that removes any helper standing on it for 0.1 s after delectWorker is called.
/// </summary>
public class createPoint : MonoBehaviour {



	bool delectDO;



	// Use this for initialization



	void Start () {



	}



	// Update is called once per frame



	void Update () {



	}



	public void delectWorker(){



		delectDO = true;



		// A new call gets the whole 0.1 s window again.
		StopCoroutine ("waitDelectDO");



		StartCoroutine ("waitDelectDO");



	}



	IEnumerator waitDelectDO(){



		yield return new WaitForSeconds (0.1f);



		delectDO = false;



	}



	/// <summary>
	/// Deletion happens in OnTriggerStay so helpers already overlapping the point are caught during
	/// the window.
	/// </summary>
	void OnTriggerStay(Collider other ){



		 if (delectDO) {



				if (other.gameObject.tag == "worker_right" || other.gameObject.tag == "worker_left" || other.gameObject.tag == "worker_back" || other.gameObject.tag == "worker_return") {



				Destroy (other.gameObject); 



			}



		}



	}



}
