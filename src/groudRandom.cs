using UnityEngine;




public class groudRandom : MonoBehaviour {



	public Texture[] groud;



	int num;



	// Use this for initialization



	void Start () {



		// Levels above 10 get a random ground texture; earlier levels keep the default.
		if (PlayerPrefs.GetInt ("level") > 10) {



			num = Random.Range (0, groud.Length);



			Renderer groudRender;



			groudRender = this.gameObject.GetComponent<Renderer>();



			groudRender.material.mainTexture = groud[num];



		}



	}



	// Update is called once per frame



	void Update () {



	}



}
