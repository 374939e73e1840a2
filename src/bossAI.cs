/*
 * Drives a ball that moves by itself. Start applies the saved skin texture, spawns a shadow that
 * follows the ball, and finds the main camera, whose control and charNum components receive the
 * game events. Nothing moves until begin() is called; one second later speedTemp takes the value
 * of speed, and Update carries the ball forward each frame. OnTriggerEnter acts on the tag of
 * whatever the ball touches: it turns at worker pieces, reverses at stop boxes and return pieces,
 * wins at the goal, loses on hazards and teleports between the chuansong01 and chuansong02 pads.
 * Every effect it spawns is silenced when the sound preference is 1.
 */
using UnityEngine;
using System.Collections;

public class bossAI : MonoBehaviour {

	public float speed;
	/// <summary>
	/// The speed actually used. It stays 0 until waitStart copies speed, and it is set to 0 to halt
	/// the ball at the goal, on hazards, at return pieces and during teleports.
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

	public GameObject workerFX;
	public GameObject chuansongFX,goldFX,loseFX,turnPoint,winFX;
	/// <summary>
	/// True while a teleport runs. It blocks both pad branches, so landing on the other pad does
	/// not send the ball back.
	/// </summary>
	bool chuansongDO;
	/// <summary>
	/// When false, the volume of each spawned effect's AudioSource is set to 0.
	/// </summary>
	bool soundDO=true;
	// Use this for initialization
	void Start () {

		// Only a stored 1 mutes the effects; any other value, including a missing key read as 0,
		// keeps sound on.
		if(PlayerPrefs.GetInt("sound")==1){
			soundDO=false;
		}

		int pifuNum=PlayerPrefs.GetInt("ballPifuUse");
		// Numbers below 10 get a leading zero, so 3 loads "ballPifu03" and 12 loads "ballPifu12"
		// from Resources.
		if(pifuNum>9){//特规大于9的的数字
			pifu="ballPifu"+pifuNum;
		}else{
			pifu="ballPifu0"+pifuNum;
		}

		ballTex.material.mainTexture= Resources.Load(pifu,typeof(Texture2D)) as Texture2D;//用了以后显示的外皮


		animator=animatorOBJ.GetComponent<Animator>();

		// The shadow is a separate object, placed at the ball and given the ball as its target.
		GameObject clonShadow=Instantiate(shadowObj,transform.position, Quaternion.identity) as GameObject;
		shadow scriptShadow=clonShadow.GetComponent<shadow>();
		scriptShadow.target=gameObject;


		MainCameraOBJ=GameObject.FindGameObjectWithTag("MainCamera");//初始化主相机

	}

	public void begin(){
		// The coroutine is started by name, so renaming waitStart means changing this string too.
		StartCoroutine("waitStart");//等待1s后，角色开始行动
		forward.SetActive(false);
	}
	IEnumerator waitStart(){
		yield return new WaitForSeconds(1f);
		speedTemp=speed;
		// The turn point marks the starting position as the first turn, before any movement.
		Instantiate(turnPoint,transform.position, Quaternion.identity);//跟player方块一样在开始位置进行一次转向
	}

	void Update () {
		// Moves along the ball's own forward axis, so each yaw change made in OnTriggerEnter
		// changes its direction; while speedTemp is 0 the ball stays put.
		transform.Translate(Vector3.forward*Time.deltaTime*speedTemp);//方块向前运动
	}

	//当角色返回机关启动
	public void returnOver(){
		// Re-enables the collider that the worker_return branch turned off; until then the ball
		// reacts to no triggers at all.
		Collider collider=gameObject.GetComponent<Collider>();
		collider.enabled=true;//角色碰撞开
	}
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag=="worker_right"){
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			// A worker piece acts only once its putdownDO is true; otherwise the ball passes
			// through unchanged.
			if(script.putdownDO){//移动方块到位才行动

				// Adds 90 degrees of yaw, and snapping to the piece's position starts the new
				// heading from the piece's center.
				transform.eulerAngles+=new Vector3(0,90,0);
				transform.position=other.transform.position;
				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
				GameObject clonWorkerFX=Instantiate(workerFX,other.transform.position,Quaternion.identity)as GameObject;
				AudioSource audio=clonWorkerFX.GetComponent<AudioSource>();
				if(!soundDO){
					audio.volume=0;
				}
				}


		}else if(other.gameObject.tag=="worker_left"){
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			if(script.putdownDO){//移动方块到位才行动
				// 270 degrees of yaw turns the other way from the worker_right case.
				transform.eulerAngles+=new Vector3(0,270,0);
				transform.position=other.transform.position;
				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
				GameObject clonWorkerFX=Instantiate(workerFX,other.transform.position,Quaternion.identity)as GameObject;		
				AudioSource audio=clonWorkerFX.GetComponent<AudioSource>();
				if(!soundDO){
					audio.volume=0;
				}
				}
		}else if(other.gameObject.tag=="worker_back"){		
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			if(script.putdownDO){//移动方块到位才行动
				transform.eulerAngles+=new Vector3(0,180,0);
				transform.position=other.transform.position;
				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
				GameObject clonWorkerFX=Instantiate(workerFX,other.transform.position,Quaternion.identity)as GameObject;
				AudioSource audio=clonWorkerFX.GetComponent<AudioSource>();
				if(!soundDO){
					audio.volume=0;
				}
				}
		}else if(other.gameObject.tag=="stopBox_destroy"){//失败，没击中机关的失败方块

			// Unlike the worker pieces, this needs no putdownDO check and does not snap, so the
			// ball turns around where it stands.
			transform.eulerAngles+=new Vector3(0,180,0);
			Instantiate(turnPoint,transform.position, Quaternion.identity);

			GameObject clonWorkerFX=Instantiate(workerFX,other.transform.position,Quaternion.identity)as GameObject;
			AudioSource audio=clonWorkerFX.GetComponent<AudioSource>();
			if(!soundDO){
				audio.volume=0;
				}
		}else if(other.gameObject.tag=="worker_return"){
			workerAI script=other.transform.gameObject.GetComponent<workerAI>();
			if(script.putdownDO){//移动方块到位才行动
				transform.eulerAngles+=new Vector3(0,180,0);
				transform.position=other.transform.position;
				// The ball halts facing back, with forward shown again and its collider off until
				// returnOver; the camera's control is told to run stop_return, and charNum counts
				// one fewer returning piece.
				speedTemp=0;
				forward.SetActive(true);
				Collider collider=gameObject.GetComponent<Collider>();
				collider.enabled=false;//角色碰撞关闭
				control scriptControl=MainCameraOBJ.GetComponent<control>();//初始化角色脚本
				scriptControl.stop_return();//控制机关归位
				charNum scriptCharNum=MainCameraOBJ.GetComponent<charNum>();//统计角色数量脚本
				scriptCharNum.worker_returnNum--;//当前算在返回中的角色--

				Instantiate(turnPoint,other.transform.position, Quaternion.identity);
				GameObject clonWorkerFX=Instantiate(workerFX,other.transform.position,Quaternion.identity)as GameObject;
				AudioSource audio=clonWorkerFX.GetComponent<AudioSource>();
				if(!soundDO){
					audio.volume=0;
				}
				}
		}else if(other.gameObject.tag=="goal"){
			speedTemp=0;
			// Rests the ball 0.2 above the goal's center before control.win() is called.
			transform.position=new Vector3(other.transform.position.x,other.transform.position.y+0.2f,other.transform.position.z);
			control scriptControl=MainCameraOBJ.GetComponent<control>();
			scriptControl.win();

			GameObject clonWinFX=Instantiate(winFX,other.transform.position,Quaternion.identity)as GameObject;
			AudioSource audio=clonWinFX.GetComponent<AudioSource>();
			if(!soundDO){
				audio.volume=0;
				}
		}else if(other.gameObject.tag=="gold"){
			GameObject clonGoldFX=Instantiate(goldFX,other.transform.position,Quaternion.identity)as GameObject;
			AudioSource audio=clonGoldFX.GetComponent<AudioSource>();
			if(!soundDO){
				audio.volume=0;
			}
		}else if(other.gameObject.tag=="stopBox"||other.gameObject.tag=="bianyan"||other.gameObject.tag=="lockLine03"){//失败，撞到的失败方块
			speedTemp=0;

			// waitAni clears putdown 0.1 s later, so the hit animation is triggered once rather
			// than held on.
			animator.SetBool("putdown",true);//撞停止方块动画，防止快速切换动画状态使缺失显示缺失
			StartCoroutine("waitAni");//撞坑抖动
			control scriptControl=MainCameraOBJ.GetComponent<control>();
			scriptControl.lose();

			GameObject clonLoseFX=Instantiate(loseFX,other.transform.position,Quaternion.identity)as GameObject;
			AudioSource audio=clonLoseFX.GetComponent<AudioSource>();
			if(!soundDO){
				audio.volume=0;
			}
		}else if(other.gameObject.tag=="chuansong01"&&!chuansongDO){
			chuansongDO=true;
			StartCoroutine("waitChuansong01");
			StartCoroutine("waitChuansong");
			speedTemp=0;

			transform.position=new Vector3(transform.position.x,-10,transform.position.z);//先下沉消失

			// The effect is spawned at the sunken position, y -10.
			GameObject clonChuansongFX=Instantiate(chuansongFX,transform.position,Quaternion.identity)as GameObject;
			AudioSource audio=clonChuansongFX.GetComponent<AudioSource>();
			if(!soundDO){
				audio.volume=0;
			}
		}else if(other.gameObject.tag=="chuansong02"&&!chuansongDO){
			// Mirrors the chuansong01 branch, but the ball ends on the chuansong01 pad.
			chuansongDO=true;
			StartCoroutine("waitChuansong02");
			StartCoroutine("waitChuansong");
			speedTemp=0;
			transform.position=new Vector3(transform.position.x,-10,transform.position.z);
			GameObject clonChuansongFX=Instantiate(chuansongFX,transform.position,Quaternion.identity)as GameObject;
			AudioSource audio=clonChuansongFX.GetComponent<AudioSource>();
			if(!soundDO){
				audio.volume=0;
			}
		}
	}
	IEnumerator waitAni(){
		yield return new WaitForSeconds (0.1f);
		animator.SetBool("putdown",false);
		//防止快速切换，动画播放一次，停顿一下

	}
	IEnumerator waitChuansong01(){
		yield return new WaitForSeconds(0.3f);
		// If no object carries this tag, the next line throws.
		GameObject chuansong02=GameObject.FindGameObjectWithTag("chuansong02");
		transform.position=new Vector3(chuansong02.transform.position.x,0,chuansong02.transform.position.z);
		GameObject cloneGoldFX=Instantiate(goldFX,transform.position,Quaternion.identity)as GameObject;
		AudioSource audio=cloneGoldFX.GetComponent<AudioSource>();
		if(!soundDO){
			audio.volume=0;
		}
	}
	IEnumerator waitChuansong02(){
		yield return new WaitForSeconds(0.3f);
		GameObject chuansong01=GameObject.FindGameObjectWithTag("chuansong01");
		transform.position=new Vector3(chuansong01.transform.position.x,0,chuansong01.transform.position.z);
		GameObject cloneGoldFX=Instantiate(goldFX,transform.position,Quaternion.identity)as GameObject;
		AudioSource audio=cloneGoldFX.GetComponent<AudioSource>();
		if(!soundDO){
			audio.volume=0;
		}
	}
	IEnumerator waitChuansong(){
		yield return new WaitForSeconds(0.6f);
		chuansongDO=false;
		speedTemp=speed;
		// Rotation is left alone, so the ball leaves the pad in the heading it had when it
		// entered.
		transform.position=new Vector3(transform.position.x,0f,transform.position.z);
	}
}
