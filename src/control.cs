/*
 * Runs one level's play screen. It shows the stored gold and level, fades mainUI in or out by
 * SmoothDamp whenever mainChangeDO is set, and turns mouse input into either dragging a new worker
 * from a create_ button onto a create point or clearing workers from one. The create buttons are
 * gated by the createCan flags that charNum maintains, and charNum is rechecked after every
 * release. goldAdd counts pickups reported by goldAI, and win saves the next level and the gold to
 * PlayerPrefs only when at least three were collected, before reloading the scene.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;



public class control : MonoBehaviour {



	public Camera camera;



	public UILabel levelNum;



	int level;



	public UILabel gold;



	public UIPlaySound[] buttonSound;



	public GameObject yindaoUI;



	public UIPanel mainUI;



	GameObject[] createPointOBJ;



	float Velocity;



	float smoothTime = 0.5f;



	float target;



	bool mainChangeDO;



	int goldNum;



	public GameObject lockLineFX;



	public GameObject happyOBJ;



	public GameObject loseUI;



	public GameObject changeLevelPlayObj;



	/// <summary>
	/// Index into charObj chosen by the create_ methods, always 1 to 4, so charObj[0] is never
	/// spawned.
	/// </summary>
	int createNum = 1;



	public bool createCan01 = true;



	public bool createCan02 = true;



	public bool createCan03 = true;



	public bool createCan04 = true;



	string onClickName;



	public GameObject[] charObj;



	public UITexture charPlayUI;



	GameObject cloneCharObj;



	// Use this for initialization



	void Start () {



		gold.text = "" + PlayerPrefs.GetInt ("goldCount");



		StartCoroutine ("waitShowLevel");



		// A sound preference of 1 means muted, here and in the other scripts.
		if (PlayerPrefs.GetInt ("sound") == 1) {



			for (int i = 0; i < buttonSound.Length; i++) {



				buttonSound[i].volume = 0;



			}



		}



	}



	IEnumerator waitShowLevel(){



		// Reads the level after createAI.Start has had a chance to turn a stored 0 into 1.
		yield return new WaitForSeconds (0.1f);



		level = PlayerPrefs.GetInt ("level");



		levelNum.text = "level " + level;



	}



	public void cameraMoveOver(){



		mainChangeDO = true;



		target = 1;



		// Caches the create points that begin and stop_return later hide and show, so this must
		// run before either of them.
		createPointOBJ = GameObject.FindGameObjectsWithTag ("createPoint");



		if (PlayerPrefs.GetInt ("level") < 4) {



			yindaoUI.SetActive(true);



			StartCoroutine("waitYindao");



		}



	}



	IEnumerator waitYindao(){



		yield return new WaitForSeconds (3);



		yindaoUI.SetActive (false);



	}



	public void begin(){



		GameObject boss = GameObject.FindGameObjectWithTag ("boss");



		bossAI bossAI = boss.GetComponent<bossAI>();



		bossAI.begin();



		bossAI.returnOver();



		mainChangeDO = true;



		target = 0;



		for (int i = 0; i < createPointOBJ.Length; i++) {



			createPointOBJ[i].SetActive(false);



		}



	}



	public void stop_return(){



		StartCoroutine ("waitCheck");



		for (int i = 0; i < createPointOBJ.Length; i++) {



			createPointOBJ[i].SetActive(true);



		}



		mainChangeDO = true;



		target = 1;



	}



	IEnumerator waitCheck(){



		yield return new WaitForSeconds (0.5f);



		charNum charNum_AI = this.gameObject.GetComponent<charNum> ();



		charNum_AI.check ();



	}



	public void goldAdd(){



		goldNum++;



		// Shows the saved total plus this run's pickups; goldCount itself is only updated in win.
		gold.text = "" + (PlayerPrefs.GetInt ("goldCount") + goldNum);



		string lockLineString;



		// The n-th pickup unlocks the object tagged lockLine0n, e.g. the second gold looks up
		// "lockLine02"; that tag has to exist for the following calls to succeed.
		lockLineString="lockLine0" + goldNum;



		GameObject lockLine = GameObject.FindGameObjectWithTag(lockLineString);



		lockLine.SetActive (false);



		GameObject cloneLockLineFX;



		cloneLockLineFX = Instantiate (lockLineFX,lockLine.transform.position, Quaternion.identity) as GameObject;



		cloneLockLineFX.transform.position += new Vector3 (0, 2, 0);



	}



	public void win(){



		// Both coroutines run in every outcome: the transition regrows at 4 s and the scene
		// reloads at 5 s, at the new level only if it was saved below.
		StartCoroutine ("nextLevel");



		StartCoroutine ("waitChangePlay");



		// Fewer than three pickups counts as a loss, and level and gold stay unsaved. With three
		// pickups, stored gold of 10 becomes 13.
		if (goldNum < 3) {



			loseUI.SetActive(true);



		} else {



		GameObject happyUI;



		happyUI = Instantiate (happyOBJ,new Vector3(0,2.82f,0), Quaternion.identity) as GameObject;



		//add level



		 level = level + 1;



		PlayerPrefs.SetInt ("level", level);



		int goldCountTemp = PlayerPrefs.GetInt ("goldCount");



		goldCountTemp += goldNum;



		PlayerPrefs.SetInt ("goldCount", goldCountTemp);



		if (PlayerPrefs.GetInt ("sound") == 1) {



			AudioSource audio = happyUI.GetComponent<AudioSource>();



			audio.volume = 0;



		}



		}



	}



	public void nextLevel0(){



		//add level



		 level = level + 1;



		PlayerPrefs.SetInt ("level", level);



		Application.LoadLevel (Application.loadedLevelName);



	}



	public void lastLevel0(){



		level = level - 1;



		PlayerPrefs.SetInt ("level", level);



		Application.LoadLevel (Application.loadedLevelName);



	}



	IEnumerator waitChangePlay(){



		yield return new WaitForSeconds (4);



		changeLevelPlay changeLevelPlay_AI = changeLevelPlayObj.GetComponent<changeLevelPlay> ();



		changeLevelPlay_AI.changeSmall ();



	}



	IEnumerator resetLevel(){



		yield return new WaitForSeconds (2);



		Application.LoadLevel (Application.loadedLevelName);



	}



	IEnumerator nextLevel(){



		yield return new WaitForSeconds (5);



		Application.LoadLevel (Application.loadedLevelName);



	}



	public void lose(){



		StartCoroutine ("resetLevel");



	}



	public void retry(){



		Application.LoadLevel (Application.loadedLevelName);



	}



	public void quit(){



		Application.LoadLevel (1);



	}



	// Update is called once per frame



	void Update () {



		if (mainChangeDO) {



			// SmoothDamp with smoothTime 0.5 eases alpha toward target. Once it is within 0.01,
			// alpha snaps to target and the fade stops.
			float newAlpha = Mathf.SmoothDamp(mainUI.alpha , target, ref Velocity, smoothTime);



			mainUI.alpha = newAlpha;



			if(Mathf.Abs(mainUI.alpha-target) < 0.01f) {



				mainChangeDO = false;



				mainUI.alpha = target;



			}



		}



		// On the press frame only the first branch runs, even though GetMouseButton is also true
		// then, so dragging starts on the next frame.
		if (Input.GetMouseButtonDown (0)) {



			Ray ray=camera.ScreenPointToRay (Input.mousePosition);



			RaycastHit hit;



			if(Physics.Raycast(ray,out hit)){



				onClickName = hit.transform.tag; //hit为射线碰到的物体 , 下面同理



				if(onClickName == "nextGuanqia"){



					Application.LoadLevel (1);



				}



			}



		} else if (Input.GetMouseButton (0)) {



			Ray ray2=camera.ScreenPointToRay (Input.mousePosition);



			RaycastHit hit2;



			if(Physics.Raycast(ray2,out hit2)){



				if(cloneCharObj){



					cloneCharObj.transform.position = new Vector3(hit2.point.x,0.1f,hit2.point.z);



				}



			}



		} else if (Input.GetMouseButtonUp(0)) {



			// Every release recounts workers, whatever the ray hits.
			charNum charNum_AI = this.gameObject.GetComponent<charNum> ();



			charNum_AI.check ();



			Ray ray=camera.ScreenPointToRay (Input.mousePosition);



			RaycastHit hit;



			if(Physics.Raycast(ray,out hit)){



				onClickName = hit.transform.tag;



				if(onClickName == "createPoint"){



					if(cloneCharObj){



						// A held worker is dropped at the point's exact position and handed this
						// control object through putDown. Releasing with nothing held instead
						// makes the point delete the workers touching it, then recounts 0.5 s
						// later.
						cloneCharObj.SendMessage("putDown",this.gameObject,SendMessageOptions.DontRequireReceiver);



						cloneCharObj.transform.position = hit.transform.position;



						cloneCharObj = null;



						charPlayUI.mainTexture = null;



					} else {



						createPoint createPointAI = hit.transform.gameObject.GetComponent<createPoint>();



						createPointAI.delectWorker();



						StartCoroutine ("waitCheck");



					}



				} else {



					Destroy(cloneCharObj);



				}



			} else {



				// Released over nothing, it is discarded as well.
				Destroy(cloneCharObj);



			}



			charPlayUI.mainTexture = null;



		} 



	}



	public void create_right(){



		if (createCan01) {



			createNum = 1;



			create();



			charPlayUI.mainTexture = (Texture2D)Resources.Load ("charPlayRight", typeof(Texture2D));



		}



	}



	public void create_left(){



		if (createCan02) {



			createNum = 2;



			create();



			charPlayUI.mainTexture = (Texture2D)Resources.Load ("charPlayLeft", typeof(Texture2D));



		}



	}



	public void create_back(){



		if (createCan03) {



			createNum = 3;



			create();



			charPlayUI.mainTexture = (Texture2D)Resources.Load ("charPlayBack", typeof(Texture2D));



		}



	}



	public void create_return(){



		if (createCan04) {



			createNum = 4;



			create();



			charPlayUI.mainTexture = (Texture2D)Resources.Load ("charPlayReturn", typeof(Texture2D));



		}



	}



	public void create(){



		// New workers appear at (0, 0.5, 20) and follow the cursor while the button is held.
		cloneCharObj = Instantiate (charObj[createNum], new Vector3(0,0.5f,20), Quaternion.identity) as GameObject;



	}



	public void delectData(){



		// Wipes every PlayerPrefs key, including level, goldCount and sound.
		PlayerPrefs.DeleteAll ();



	}



}
