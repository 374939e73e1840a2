/*
 * Animates a level-transition square: Start sets it to 70 by 70 at (0, 5, 0), Update shrinks it
 * away and parks it at z 100, and changeSmall recentres it and grows it again.
 */
using UnityEngine;




public class changeLevelPlay : MonoBehaviour {

	bool change_small;



	public float scaleNum = 5;



	bool change_big = true;



	// Use this for initialization

	void Start () {



		transform.localScale = new Vector3 (70, 1, 70);



		transform.position = new Vector3 (0, 5, 0);



	}



	public void changeSmall(){



		transform.position = new Vector3 (0, 5, 0);



		change_small = true;



	}



	// Update is called once per frame



	void Update () {



		// Shrinking is checked first, so growing only starts once it has finished; with scaleNum
		// 5, a scale of 70 reaches 0 in 14 frames.
		if (change_big) {



						if (transform.localScale.x > 0.01f) {



								transform.localScale -= new Vector3 (scaleNum, 0, scaleNum);



						} else if (transform.localScale.x < 0.01f) {



				change_big = false;



				transform.position = new Vector3 (0, 5, 100);



						}



				} else if(change_small){



			if(transform.localScale.x < 70){



				transform.localScale += new Vector3(scaleNum,0,scaleNum);



			}else if(transform.localScale.x > 70){



				change_small = false;



			}



		}



	}



}
