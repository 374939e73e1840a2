/*
 * Exports the current scene layout as text lines into save.txt under Application.dataPath. Start
 * reads the existing file and blanks its first 40 lines, so the file must already exist with at
 * least 40 lines; any lines past 40 are written back unchanged. check rebuilds the buffer through
 * Start, writes a header from the camera and the charNum quotas, then writes one line per tagged
 * object, each led by a numeric type code, and rewrites the whole file after each line.
 */
using UnityEngine;


using System.IO;



public class checkButton : MonoBehaviour {



	string FileName;



	public Camera cameraObj;



	public GameObject cameraObj2;



	string[] str;



	/// <summary>
	/// Next buffer index to fill. The buffer length caps how many lines one export can hold, since
	/// writing past its end throws.
	/// </summary>
	int linenumber;



	// Use this for initialization



	void Start () {



		FileName = Application.dataPath + "/save.txt";



		str = File.ReadAllLines(FileName);



		for (int i = 0; i < 40; i++) {



			str[i] = "  ";



		}



	}



	// Update is called once per frame



	void Update () {



	}



	public void check(){



		charNum charNumAI = cameraObj2.GetComponent<charNum>();



		int worker_rightNum = charNumAI.worker_rightNum;



		int worker_leftNum = charNumAI.worker_leftNum;



		int worker_backNum = charNumAI.worker_backNum;



		int worker_returnNum = charNumAI.worker_returnNum;



		// Each export starts again on the first of the freshly blanked lines.
		Start ();



		linenumber = 0;



		// Header, code 0: four zero fields, the camera's orthographic size, then the right, left,
		// back and return quotas, e.g. "0 0 0 0 5 1 1 0 2".
		str [linenumber] = "0 " + "0 " + "0 " + "0 " + cameraObj.orthographicSize + " " + worker_rightNum + " " + worker_leftNum + " " + worker_backNum + " " + worker_returnNum;



		File.WriteAllLines (FileName, str);



		linenumber++;



		GameObject[] objects = GameObject.FindGameObjectsWithTag ("createPoint");



		for (int i = 0; i < objects.Length; i++) {



			// Snaps each create point to whole x and z with y 0 before it is written; for an
			// unparented point, x 3.6 becomes 4. The exported numbers are read after the snap.
			objects[i].transform.localPosition = new Vector3(Mathf.RoundToInt(objects[i].transform.position.x),0,Mathf.RoundToInt(objects[i].transform.position.z));



			str [linenumber] = "1 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		// Codes 2, 3 and 10 to 12 write only x and z, without snapping.
		objects = GameObject.FindGameObjectsWithTag ("stopBox");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "2 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("gold");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "3 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("boss");



		for (int i = 0; i < objects.Length; i++) {



			// Codes 4 (boss) and 5 (goal) also carry the y rotation in degrees, the same two objID
			// values for which createAI.creat reads rotation_y.
			str [linenumber] = "4 " + objects [i].transform.position.x + " " + objects [i].transform.position.z + " " + objects [i].transform.eulerAngles.y;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("goal");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "5 " + objects [i].transform.position.x + " " + objects [i].transform.position.z + " " + objects [i].transform.eulerAngles.y;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		// Codes 6 to 9 are the right, left, back and return workers, in the same order as the
		// charNum quotas in the header.
		objects = GameObject.FindGameObjectsWithTag ("worker_right");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "6 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("worker_left");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "7 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("worker_back");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "8 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("worker_return");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "9 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("stopBox_destroy");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "10 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("chuansong01");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "11 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



		objects = GameObject.FindGameObjectsWithTag ("chuansong02");



		for (int i = 0; i < objects.Length; i++) {



			str [linenumber] = "12 " + objects [i].transform.position.x + " " + objects [i].transform.position.z;



			File.WriteAllLines (FileName, str);



			linenumber++;



		}



	}



}
