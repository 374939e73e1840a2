/*
 * Drives the player's ball: Start applies the skin saved in ballPifuUse, spawns a following shadow
 * and finds the main camera, and begin() releases the ball one second later. Update moves it along
 * its own forward axis at speedTemp. OnTriggerEnter acts on the tag of what it touches: it turns
 * at worker pieces, reverses at stop boxes, halts at return pieces, reports win or lose to the
 * camera's control component and teleports between the two chuansong pads. It spawns no
 * sound-muted effects, and each gold pickup lengthens its trail.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour {

	public float speed;
	/// <summary>
	/// The speed actually used. It stays 0 until waitStart copies speed, and is set to 0 at the
	/// goal, on hazards, at return pieces and during teleports.
	/// </summary>
	private float speedTemp;
	private GameObject MainCameraOBJ;
	public GameObject shadowObj;
	public GameObject animatorOBJ;
	Animator animator;
	public Renderer ballTex;
	//数字转换后的字符串
	string pifu;

	public GameObject forward;

	public GameObject goldFX;
	public GameObject turnPoint;
	/// <summary>
	/// True during a teleport, so arriving on the other pad does not trigger a jump back.
	/// </summary>
	bool chuansongDO;
	// Use this for initialization
	void Start () {

		int pifuNum=PlayerPrefs.GetInt("ballPifuUse");
		// 3 becomes "ballPifu03" and 12 becomes "ballPifu12"; a missing key reads as 0 and gives
		// "ballPifu00".
		if(pifuNum>9){//特规大于9的的数字
			pifu="ballPifu"+pifuNum;
		}else{
			pifu="ballPifu0"+pifuNum;
		}

		ballTex.material.mainTexture= Resources.Load(pifu,typeof(Texture2D)) as Texture2D;


		animator=animatorOBJ.GetComponent<Animator>();

		GameObject clonShadow=Instantiate(shadowObj,transform.position, Quaternion.identity) as GameObject;
		shadow scriptShadow=clonShadow.GetComponent<shadow>();
		scriptShadow.target=gameObject;


		MainCameraOBJ=GameObject.FindGameObjectWithTag("MainCamera");//初始化主相机
	}

	public void begin(){
		// Started by name; renaming waitStart means changing this string too.
		StartCoroutine("waitStart");//等待1s后，角色开始行动
		forward.SetActive(false);
	}
	IEnumerator waitStart(){
		yield return new WaitForSeconds(1f);
		speedTemp=speed;
		Instantiate(turnPoint,transform.position, Quaternion.identity);
	}
	// Update is called once per frame
	void Update () {
		// While speedTemp is 0 this adds no movement, so the ball waits in place.
		transform.Translate(Vector3.forward*Time.deltaTime*speedTemp);
	}

	//当角色返回机关启动
	public void returnOver(){
		// Undoes the collider switch-off made in the worker_return branch; until then no trigger
		// reaches this ball.
		Collider collider=gameObject.GetComponent<Collider>();
		collider.enabled=true;//角色碰撞开
	}
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag=="worker_right"){
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			// Worker pieces act only once their putdownDO is true; before that the ball passes
			// straight through.
			if(script.putdownDO){//移动方块到位才行动

				// 90 degrees of yaw, then a snap to the piece's center so the new heading starts
				// from there.
				transform.eulerAngles+=new Vector3(0,90,0);
				transform.position=other.transform.position;
				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
				}


		}else if(other.gameObject.tag=="worker_left"){
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			if(script.putdownDO){//移动方块到位才行动
				transform.eulerAngles+=new Vector3(0,270,0);
				transform.position=other.transform.position;
				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
				}
		}else if(other.gameObject.tag=="worker_back"){		
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			if(script.putdownDO){//移动方块到位才行动
				transform.eulerAngles+=new Vector3(0,180,0);
				transform.position=other.transform.position;
				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
			}
		}else if(other.gameObject.tag=="stopBox_destroy"){//失败，没击中机关的失败方块

			// Needs no putdownDO check and does not snap: the ball reverses where it stands.
			transform.eulerAngles+=new Vector3(0,180,0);
			Instantiate(turnPoint,transform.position, Quaternion.identity);

		}else if(other.gameObject.tag=="worker_return"){
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			if(script.putdownDO){//移动方块到位才行动
				transform.eulerAngles+=new Vector3(0,180,0);
				transform.position=other.transform.position;
				// Halts the ball facing back with its collider off, tells control to run
				// stop_return, and lowers charNum's count of returning pieces by one.
				speedTemp=0;
				Collider collider=gameObject.GetComponent<Collider>();
				collider.enabled=false;//角色碰撞关闭
				control scriptControl=MainCameraOBJ.GetComponent<control>();//初始化角色脚本
				scriptControl.stop_return();
				charNum scriptCharNum=MainCameraOBJ.GetComponent<charNum>();
				scriptCharNum.worker_returnNum--;

				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
			}
		}else if(other.gameObject.tag=="goal"){
			speedTemp=0;
			transform.position=new Vector3(other.transform.position.x,other.transform.position.y+0.2f,other.transform.position.z);//方块和终点位置一样
			control scriptControl=MainCameraOBJ.GetComponent<control>();
			scriptControl.win();

			Instantiate(goldFX,other.transform.position,Quaternion.identity);

		}else if(other.gameObject.tag=="gold"){
			TrailRenderer tr=gameObject.GetComponent<TrailRenderer>();
			// Each gold pickup makes the trail last 0.5 s longer, so three pickups add 1.5 s.
			tr.time+=0.5f;
			Instantiate(goldFX,other.transform.position,Quaternion.identity);
		}else if(other.gameObject.tag=="stopBox"||other.gameObject.tag=="bianyan"||other.gameObject.tag=="lockLine03"){//失败，撞到的失败方块
			speedTemp=0;

			// waitAni clears putdown after 0.1 s, so the hit animation plays once.
			animator.SetBool("putdown",true);
			StartCoroutine("waitAni");
			control scriptControl=MainCameraOBJ.GetComponent<control>();
			scriptControl.lose();
		}else if(other.gameObject.tag=="chuansong01"&&!chuansongDO){
			// Sinks to y -10 at once. At 0.3 s waitChuansong01 moves the ball onto the chuansong02
			// pad at y 0, and at 0.6 s waitChuansong restores speed and clears the flag; both are
			// timed from here.
			chuansongDO=true;
			StartCoroutine("waitChuansong01");
			StartCoroutine("waitChuansong");
			speedTemp=0;

			// The effect is spawned before the sink, at the entry pad.
			Instantiate(goldFX,transform.position,Quaternion.identity);
			transform.position=new Vector3(transform.position.x,-10,transform.position.z);
		}else if(other.gameObject.tag=="chuansong02"&&!chuansongDO){
			chuansongDO=true;
			StartCoroutine("waitChuansong02");
			StartCoroutine("waitChuansong");
			speedTemp=0;
			Instantiate(goldFX,transform.position,Quaternion.identity);
			transform.position=new Vector3(transform.position.x,-10,transform.position.z);
		}
	}
	IEnumerator waitAni(){
		yield return new WaitForSeconds (0.1f);
		animator.SetBool("putdown",false);

		}
	IEnumerator waitChuansong01(){
		yield return new WaitForSeconds(0.3f);
		// Throws if no object carries the chuansong02 tag.
		GameObject chuansong02=GameObject.FindGameObjectWithTag("chuansong02");
		transform.position=new Vector3(chuansong02.transform.position.x,0,chuansong02.transform.position.z);
		Instantiate(goldFX,transform.position,Quaternion.identity);
	}
	IEnumerator waitChuansong02(){
		yield return new WaitForSeconds(0.3f);
		GameObject chuansong01=GameObject.FindGameObjectWithTag("chuansong01");
		transform.position=new Vector3(chuansong01.transform.position.x,0,chuansong01.transform.position.z);
		Instantiate(goldFX,transform.position,Quaternion.identity);
	}
	IEnumerator waitChuansong(){
		yield return new WaitForSeconds(0.6f);
		chuansongDO=false;
		speedTemp=speed;
		// Rotation is untouched, so the ball keeps the heading it entered with.
		transform.position=new Vector3(transform.position.x,0f,transform.position.z);
	}
}
