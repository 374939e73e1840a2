using UnityEngine;

using System.Collections;



/// <summary>
/// Destroys its object exist_Time seconds after start; default is 2 seconds.
/// </summary>
public class existTime : MonoBehaviour {



	public float exist_Time = 2f;



	// Use this for initialization



	void Start () {



		StartCoroutine (waitExist ());



	}



	IEnumerator waitExist(){



		yield return new WaitForSeconds (exist_Time);



		Destroy (this.gameObject); 



	}



	// Update is called once per frame



	void Update () {



	}



}
