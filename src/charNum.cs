/*
 * Tracks how many workers of each of the four kinds (right, left, back, return) a level allows,
 * shows in the labels how many can still be placed, and sets the matching createCan flags on
 * control. createAI.Start writes the quotas, so waitCheckBegin waits 0.1 s before reading them,
 * then hides the button of any kind with a zero quota and centres the rest. check is called by
 * control after workers are placed or removed; it recounts the tagged workers in the scene and
 * updates the labels and flags.
 */
using UnityEngine;

using System.Collections;



public class charNum : MonoBehaviour {



	public UILabel worker_rightLabel;



	public UILabel worker_leftLabel;



	public UILabel worker_backLabel;



	public UILabel worker_returnLabel;







	public GameObject worker_rightOBJ;



	public GameObject worker_leftOBJ;



	public GameObject worker_backOBJ;



	public GameObject worker_returnOBJ;



	public GameObject[] workerUI;



	/// <summary>
	/// Count of visible buttons, and also the next index into workerUI, which is filled from 1, so
	/// index 0 stays unused and the array needs at least five slots.
	/// </summary>
	int workerNum;







	public int worker_rightNum = 1;



	public int worker_leftNum = 1;



	public int worker_backNum = 1;



	public int worker_returnNum = 1;



	/// <summary>
	/// Remaining placeable count for each kind, as shown in the labels.
	/// </summary>
	int worker_rightNumTemp = 1;



	int worker_leftNumTemp = 1;



	int worker_backNumTemp = 1;



	int worker_returnNumTemp = 1;







	// Use this for initialization

	void Start () {



		StartCoroutine ("waitCheckBegin");



	}



	IEnumerator waitCheckBegin(){



		yield return new WaitForSeconds (0.1f);



		worker_rightNumTemp = worker_rightNum;



		worker_leftNumTemp = worker_leftNum;



		worker_backNumTemp = worker_backNum;



		worker_returnNumTemp = worker_returnNum;







		worker_rightLabel.text = "" + worker_rightNumTemp;



		worker_leftLabel.text = "" + worker_leftNumTemp;



		worker_backLabel.text = "" + worker_backNumTemp;



		worker_returnLabel.text = "" + worker_returnNumTemp;







		control controlAI = this.gameObject.GetComponent<control> ();



		// A zero quota removes the kind entirely: creation is refused and its button hidden. Any
		// other quota appends the button to workerUI.
		if (worker_rightNum == 0) {



			controlAI.createCan01 = false;



			worker_rightOBJ.SetActive(false);



		} else if (worker_rightNum != 0) {



			workerNum++;



			workerUI[workerNum] = worker_rightOBJ;



		}




		if (worker_leftNum == 0) {



			controlAI.createCan02 = false;



			worker_leftOBJ.SetActive(false);



		} else if (worker_leftNum != 0) {



			workerNum++;



			workerUI[workerNum] = worker_leftOBJ;



		}



		if (worker_backNum == 0) {



			controlAI.createCan03 = false;



			worker_backOBJ.SetActive(false);



		} else if (worker_backNum != 0) {



			workerNum++;



			workerUI[workerNum] = worker_backOBJ;



		}




		if (worker_returnNum == 0) {



			controlAI.createCan04 = false;



			worker_returnOBJ.SetActive(false);



		} else if (worker_returnNum != 0) {



			workerNum++;



			workerUI[workerNum] = worker_returnOBJ;



		}







		// Spreads the visible buttons symmetrically around x 0, for example two at -60 and 60 and
		// four at -125, -40, 40 and 125; every button takes the y of workerUI[1].
		if (workerNum == 1) {



			workerUI[1].transform.localPosition = new Vector2(0,workerUI[1].transform.localPosition.y);



		} else if (workerNum == 2) {



			workerUI[1].transform.localPosition = new Vector2(-60,workerUI[1].transform.localPosition.y);



			workerUI[2].transform.localPosition = new Vector2(60,workerUI[1].transform.localPosition.y);



		} else if (workerNum == 3) {



			workerUI[1].transform.localPosition = new Vector2(-110,workerUI[1].transform.localPosition.y);



			workerUI[2].transform.localPosition = new Vector2(0,workerUI[1].transform.localPosition.y);



			workerUI[3].transform.localPosition = new Vector2(110,workerUI[1].transform.localPosition.y);



		} else if (workerNum == 4) {



			workerUI[1].transform.localPosition = new Vector2(-125,workerUI[1].transform.localPosition.y);



			workerUI[2].transform.localPosition = new Vector2(-40,workerUI[1].transform.localPosition.y);



			workerUI[3].transform.localPosition = new Vector2(40,workerUI[1].transform.localPosition.y);



			workerUI[4].transform.localPosition = new Vector2(125,workerUI[1].transform.localPosition.y);



		}



	}



	public void check(){



		StartCoroutine ("waitCheck");



	}



	/// <summary>
	/// Unity removes destroyed objects only at the end of a frame, so the 0.1 s wait lets them drop
	/// out of the tag counts.
	/// </summary>
	IEnumerator waitCheck(){



		yield return new WaitForSeconds (0.1f);



		control controlAI = this.gameObject.GetComponent<control> ();



		GameObject[] rightWorkers = GameObject.FindGameObjectsWithTag ("worker_right");



		// Fewer workers than the quota allows creation and shows the shortfall, e.g. quota 3 with
		// 1 placed shows 2. At the quota, creation stops and the label shows 0. Above the quota
		// neither branch runs, so the flag and label keep their previous values.
		if (rightWorkers.Length < worker_rightNum) {



			controlAI.createCan01 = true;



			worker_rightNumTemp = worker_rightNum - rightWorkers.Length;



		} else if (rightWorkers.Length == worker_rightNum) {



			worker_rightNumTemp = 0;



			controlAI.createCan01 = false;



		}



		GameObject[] leftWorkers = GameObject.FindGameObjectsWithTag ("worker_left");



		if (leftWorkers.Length < worker_leftNum) {



			controlAI.createCan02 = true;



			worker_leftNumTemp = worker_leftNum - leftWorkers.Length;



		} else if (leftWorkers.Length == worker_leftNum) {



			worker_leftNumTemp = 0;



			controlAI.createCan02 = false;



		}



		GameObject[] backWorkers = GameObject.FindGameObjectsWithTag ("worker_back");



		if (backWorkers.Length < worker_backNum) {



			controlAI.createCan03 = true;



			worker_backNumTemp = worker_backNum - backWorkers.Length;



		} else if (backWorkers.Length == worker_backNum) {



			worker_backNumTemp = 0;



			controlAI.createCan03 = false;



		}



		GameObject[] returnWorkers = GameObject.FindGameObjectsWithTag ("worker_return");



		if (returnWorkers.Length < worker_returnNum) {



			controlAI.createCan04 = true;



			worker_returnNumTemp = worker_returnNum - returnWorkers.Length;



		} else if (returnWorkers.Length == worker_returnNum) {



			worker_returnNumTemp = 0;



			controlAI.createCan04 = false;



		}



		worker_rightLabel.text = "" + worker_rightNumTemp;



		worker_leftLabel.text = "" + worker_leftNumTemp;



		worker_backLabel.text = "" + worker_backNumTemp;



		worker_returnLabel.text = "" + worker_returnNumTemp;



	}







	// Update is called once per frame



	void Update () {



	}



}
