/*
 * Drives a selection screen that builds one button per goldPifu entry in a row under ballUI, 400
 * units apart. It scrolls that row one slot at a time and toggles sound. Each entry's state is
 * kept in PlayerPrefs under keys ballPifu00, ballPifu01 and so on, next to the gold count, the
 * ballPifuUse index and the sound flag. Start must run first, because it fills labelUse, which
 * sound and waitUseReset read.
 */
using UnityEngine;
using System.Collections;

public class main01 : MonoBehaviour {
	public int[] goldPifu;
	public UILabel goldCount;
	private int goldCountNow;
	public GameObject button;
	private int pifuNum;
	public GameObject ballUI;
	private int pifuCount = 1;//皮肤的个数
	private string pifu;
	public GameObject[] labelUse;
	public UIPlaySound[] buttonSound;
	private bool soundOn = true;
	public GameObject soundOnTex;
	public GameObject soundOffTex;
	public int pifuUseNum;
	public GameObject buttonNext;
	public GameObject buttonPrevious;
	private float posLastX;
	private bool moveDO;
	private float velocity ;
	private float smoothTime = 0.3f;
	// Use this for initialization
	void Start () {
		// The number of entries comes from the length of goldPifu, so the starting value of 1 is
		// always replaced.
		pifuCount = goldPifu.Length;
		goldCount.text = ""+goldCountNow;
		goldCountNow = PlayerPrefs.GetInt ("goldCount");
		goldCount.text = ""+goldCountNow;

		float x = 0;
		float y = 0;

		// Keys are zero-padded up to 9: i = 3 gives "ballPifu03" and i = 12 gives "ballPifu12".
		for (int i=0; i<pifuCount; i++) 
		{
			//pifu数值控制
			if(i>9)
			{
				pifu = "ballPifu"+i;
			}
			else
			{
				pifu = "ballPifu0"+i;
			}
			// GetInt also returns 0 for a missing key, so on first run entry 0 is stored as 2, the
			// value waitUseReset treats as in use, and all other entries stay at 0.
			if(PlayerPrefs.GetInt (pifu)==0)
			{
				if(i==0)
				{
					PlayerPrefs.SetInt(pifu,2);
				}
				else
				{
					PlayerPrefs.SetInt(pifu,0);
				}
			}

			//创建结构
			GameObject buttonClone = Instantiate (button, transform.position, Quaternion.identity) as GameObject;
			buttonClone.transform.parent = ballUI.transform;
			buttonClone.transform.localScale=Vector3.one;
			buttonClone.transform.localPosition=new Vector2(x,y);
			buttonAI buttonAI=buttonClone.GetComponent<buttonAI>();
			// pifuNum starts at 0 and rises with i, so each clone gets its own index and its price
			// from goldPifu.
			buttonAI.pifuNum=pifuNum;
			buttonAI.goldPifu=goldPifu[pifuNum];
			// labelUse is not resized here, so it needs at least pifuCount slots.
			labelUse [i] = buttonClone;
			x+=400;
			pifuNum++;
		}
		// Moves the template button aside to (-500, 500) after it has been cloned.
		button.transform.localPosition = new Vector2 (-500, 500);
		int ballPifuUse=PlayerPrefs.GetInt("ballPifuUse");
		// Shifts the row so the saved entry sits at the parent's origin: with ballPifuUse = 2 the
		// row moves to -800, which places clone 2 (at x 800) at 0.
		ballUI.transform.localPosition=new Vector2(-ballPifuUse*400,ballUI.transform.localPosition.y);

		//sound控制
		if(PlayerPrefs.GetInt ("sound")==0)
		{
			// A stored 0 means sound on and 1 means off. A missing key reads as 0, so sound starts
			// on.
			soundOn=true;
			soundOnTex.SetActive(true);
			soundOffTex.SetActive(false);
			PlayerPrefs.SetInt("sound",0);
		}
		else
		{
			soundOn=false;
			soundOnTex.SetActive(false);
			soundOffTex.SetActive(true);
			PlayerPrefs.SetInt("sound",1);
			for(int i =0;i<buttonSound.Length;i++)
			{
				buttonSound[i].volume=0.0f;
			}
			for(int i =0;i<labelUse.Length;i++)
			{
				UIPlaySound ui =labelUse[i].GetComponent<UIPlaySound>();
				ui.volume=0.0f;
			}
		}
	}

	/// <summary>
	/// Turning sound back on restores fixed volumes by index, so buttonSound needs at least four
	/// elements.
	/// </summary>
	public void sound()
	{
		if (soundOn) 
		{
			soundOn=false;
			soundOnTex.SetActive(false);
			soundOffTex.SetActive(true);
			PlayerPrefs.SetInt("sound",1);
			for(int i =0;i<buttonSound.Length;i++)
			{
				buttonSound[i].volume=0.0f;
			}
			for(int i =0;i<labelUse.Length;i++)
			{
				UIPlaySound ui =labelUse[i].GetComponent<UIPlaySound>();
				ui.volume=0.0f;
			}
		}
		else
		{
			soundOn=true;
			soundOnTex.SetActive(true);
			soundOffTex.SetActive(false);
			PlayerPrefs.SetInt("sound",0);
			buttonSound[0].volume=0.15f;
			buttonSound[1].volume=0.15f;
			buttonSound[2].volume=1.0f;
			buttonSound[3].volume=0.47f;
			for(int i =0;i<labelUse.Length;i++)
			{
				UIPlaySound ui =labelUse[i].GetComponent<UIPlaySound>();
				ui.volume=0.47f;
			}
		}
	}

	public void goldReSet()
	{
		goldCount.text = ""+PlayerPrefs.GetInt ("goldCount");
	}

	public void useReset()
	{
		// Waits 0.1 s before changing any saved entries.
		StartCoroutine ("waitUseReset");
	}
	IEnumerator waitUseReset()
	{
		yield return new WaitForSeconds (0.1f);
		for (int i=0; i<pifuCount; i++) 
		{
			if(i>9)
			{
				pifu = "ballPifu"+i;
			}
			else
			{
				pifu = "ballPifu0"+i;
			}
			// Every entry other than pifuUseNum that is still marked 2 drops to 1, and its button
			// gets useOff, so at most pifuUseNum stays at 2.
			if(PlayerPrefs.GetInt(pifu)==2&&i!=pifuUseNum)
			{
				PlayerPrefs.SetInt(pifu,1);
				buttonAI button_AI = labelUse[i].GetComponent<buttonAI>();
				button_AI.useOff();
			}
		}
	}

	public void next()
	{
		// Stops at the last slot. With 4 entries that is x = -1200. The exact comparison relies on
		// Update snapping x to a multiple of 400.
		if (ballUI.transform.localPosition.x != -(pifuCount - 1) * 400) 
		{
			moveDO=true;
			// The arrows are hidden until Update finishes the slide, so taps cannot stack targets.
			posLastX=ballUI.transform.localPosition.x-400f;
			buttonNext.SetActive(false);
			buttonPrevious.SetActive(false);
		}
	}

	public void previous()
	{
		// x = 0 is the first slot, so the row cannot scroll past it.
		if (ballUI.transform.localPosition.x != 0) 
		{
			moveDO=true;
			posLastX=ballUI.transform.localPosition.x+400f;
			buttonNext.SetActive(false);
			buttonPrevious.SetActive(false);
		}
	}

	public void start()
	{
		Application.LoadLevel (2);
	}
	public void delet()
	{
		// Clears every saved key, including gold, sound and all entry states.
		PlayerPrefs.DeleteAll ();
	}

	// Update is called once per frame
	void Update () {
		if(moveDO)
		{
			float posX=Mathf.SmoothDamp (ballUI.transform.localPosition.x, posLastX,ref velocity,smoothTime);
			ballUI.transform.localPosition=new Vector2(posX,ballUI.transform.localPosition.y);
			// Once within 1 unit, x snaps exactly to posLastX so the equality checks in next and
			// previous still match, and the arrows come back.
			if(Mathf.Abs(ballUI.transform.localPosition.x-posLastX)<1)
			{
				moveDO=false;
				ballUI.transform.localPosition=new Vector2(posLastX,ballUI.transform.localPosition.y);
				buttonNext.SetActive(true);
				buttonPrevious.SetActive(true);
			}
		}
	}
}
