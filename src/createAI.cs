/*
 * Loads the level script from the leveldata resource, which is XML with /createObj/obj entries
 * that each carry a scene number. Start walks the entries to the first one whose scene equals the
 * current level and applies its camera size and worker quotas. Update then spawns each following
 * entry, one every createCD seconds, until it meets an entry of scene level + 1. At that point it
 * starts the camera's smoothFollow and shows the begin label, so the data must contain an entry
 * for the next level.
 */
using UnityEngine;

using System.Collections;

using System.Xml;



public class createAI: MonoBehaviour {



	public int level;



	/// <summary>
	/// When set, the level typed into the inspector is used instead of the stored one.
	/// </summary>
	public bool levelset;



	float timeTemp;



	public float createCD=1.0f;



	public GameObject[] enemy;



	XmlDocument xmlDoc; 



	int enemyNum ;



	public Camera cameraOBJ;



	public UILabel miaoshu;



	public int levelTemp;



	public GameObject labelBegin;



	bool sceneOver;



	bool soundDO=true;



	public GameObject createFX;



	int objID;



	float point_x;



	float point_z;



	float rotation_y;



	Vector3 posObj;



	// Use this for initialization



	void Start () {



		if (PlayerPrefs.GetInt ("sound") == 1) {



			soundDO = false;



		}



		if (!levelset) {



			// A stored level of 0, as after PlayerPrefs are cleared, starts at level 1.
			if (PlayerPrefs.GetInt ("level") == 0) {



				PlayerPrefs.SetInt("level",1);



			}



			level = PlayerPrefs.GetInt ("level");



		}



		string xmlstring = Resources.Load("leveldata").ToString();



		xmlDoc = new XmlDocument();



		// With no resolver, no external DTDs or entities are fetched while parsing.
		xmlDoc.XmlResolver = null;



		xmlDoc.LoadXml(xmlstring);



		int scene = 0;



		// XPath positions start at 1, so enemyNum ends on the first entry of the level, e.g. 4
		// when entries 1 to 3 belong to level 1 and level is 2.
		while (scene != level) {



			enemyNum++;



			scene = int.Parse(xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/scene").InnerText);



		}



		float cameraSize = float.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/cameraSize").InnerText);



		int turnRight = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/turnRight").InnerText);



		int turnLeft = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/turnLeft").InnerText);



		int turnBack = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/turnBack").InnerText);



		int turnReturn = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/turnReturn").InnerText);



		cameraOBJ.orthographicSize = cameraSize;



		charNum charNumAI = this.gameObject.GetComponent<charNum> ();



		charNumAI.worker_rightNum = turnRight;



		charNumAI.worker_leftNum = turnLeft;



		charNumAI.worker_backNum = turnBack;



		charNumAI.worker_returnNum = turnReturn;



		// The first spawn waits an extra second: with createCD 1 it comes 2 s after Start, then
		// one more follows each second.
		timeTemp = Time.time + createCD +1.0f;



	}



	public void miaoshuTemp(){



		int scene = 0;



		int enemyNumTemp = 0;



		while (scene != levelTemp) {



			enemyNumTemp++;



			scene = int.Parse(xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNumTemp + "]/scene").InnerText);



		}



	}



	// Update is called once per frame



	void Update () {



		if (!sceneOver) {



			if (Time.time > timeTemp) {



				enemyNum ++;



				int scene = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/scene").InnerText);



				// enemyNum has already been advanced, so the entry read here is the same one creat
				// spawns below.
				if (scene == level + 1) {



					sceneOver = true;



					GameObject mainCameraOBJ = GameObject.FindGameObjectWithTag("MainCamera");



					smoothFollow smoothFollowAI = mainCameraOBJ.GetComponent<smoothFollow>();



					smoothFollowAI.begin();



					StartCoroutine("waitLabelBegin");



					StartCoroutine("waitLabelBeginOver");



				} else {



					timeTemp = Time.time + createCD;



					creat ();



				}



			}



		}



	}



	IEnumerator waitLabelBegin(){



		yield return new WaitForSeconds (0.5f);



		GameObject boss = GameObject.FindGameObjectWithTag ("boss");



		// The begin label appears only when a boss exists; the effect is spawned either way.
		if (boss) {



			labelBegin.SetActive (true);



		}



		GameObject cloneLabelBeginFX;



		cloneLabelBeginFX = Instantiate (createFX,transform.position, Quaternion.identity) as GameObject;



		if (!soundDO) {



			AudioSource audio = cloneLabelBeginFX.GetComponent<AudioSource>();



			audio.volume = 0;



		}



	}



	IEnumerator waitLabelBeginOver(){



		yield return new WaitForSeconds (3);



		labelBegin.SetActive (false);



	}



	void creat(){



		objID = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/objID").InnerText);



		point_x = float.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/point_x").InnerText);



		point_z = float.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/point_z").InnerText);



		posObj = new Vector3 (point_x, 0, point_z);



		GameObject cloneOBJ;



		cloneOBJ = Instantiate (enemy[objID], posObj, Quaternion.identity) as GameObject;



		if (objID == 4 || objID == 5) {



			 rotation_y = int.Parse (xmlDoc.SelectSingleNode ("/createObj/obj[" + enemyNum + "]/rotation_y").InnerText);



			cloneOBJ.transform.eulerAngles = new Vector3(0,rotation_y,0);



		}



	}



}
