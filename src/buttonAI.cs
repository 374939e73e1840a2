using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class buttonAI : MonoBehaviour
{
	/// <summary>
	/// Price of this skin in gold, shown in goldPifuText.
	/// </summary>
	public int  goldPifu;
	public UILabel  goldPifuText;

	public enum Trigger
	{
		OnClick,
	}

	public Trigger trigger = Trigger.OnClick;
	public UITexture ballTex,ballShadow;
	public int pifuNum;
	public UILabel buttonLabel;
	public GameObject buttonTex;
	string pifu;
	public GameObject tis;
	public UILabel tisLabel;
	public GameObject jiage;
	public GameObject mainObj;

	/// <summary>
	/// One shop button per skin, chosen by pifuNum. That skin's PlayerPrefs entry, keyed by the
	/// same name as its texture, holds 0 for not bought, 1 for bought and 2 for in use. Start shows
	/// the texture and price and sets the label for that state. A click buys the skin when it is
	/// affordable, or switches to it; both paths update main01 and store ballPifuUse, the value the
	/// ball reads for its texture.
	/// </summary>
	void Start(){
		if(pifuNum>9){
			pifu="ballPifu"+pifuNum;
		}else{
			pifu="ballPifu0"+pifuNum;
		}
		ballTex.mainTexture =  Resources.Load (pifu, typeof(Texture2D)) as Texture2D;
		ballShadow.mainTexture =  Resources.Load (pifu, typeof(Texture2D)) as Texture2D;
		goldPifuText.text=""+goldPifu;
		// A stored value other than 0, 1 or 2 leaves the button as it was set in the scene.
		if(PlayerPrefs.GetInt(pifu)==0){//买不了的只能没法用的
			buttonLabel.text="购买";
			int goldCount=PlayerPrefs.GetInt("goldCount");//金币数量
			// Red marks a price above the current gold, for example price 50 with 30 gold.
			if(goldPifu>goldCount){
				buttonLabel.color=Color.red;
			}else{
				buttonLabel.color=Color.white;
			}
		}else if(PlayerPrefs.GetInt(pifu)==1){
			buttonLabel.text="使用";
			jiage.SetActive(false);
			buttonLabel.color=Color.white;
		}else if(PlayerPrefs.GetInt(pifu)==2){//使用中的
			buttonLabel.text="使用中";
			jiage.SetActive(false);
			buttonTex.SetActive(false);
			buttonLabel.color=Color.white;
		}
	}

	/// <summary>
	/// NGUI sends OnClick; a disabled component ignores it.
	/// </summary>
	void OnClick () { if(enabled && trigger == Trigger.OnClick){
			if(PlayerPrefs.GetInt(pifu)==0){//买
				int goldCount=PlayerPrefs.GetInt("goldCount");//金币数量
				// A price equal to the gold is enough: 50 gold buys a skin priced 50 and leaves 0.
				if(goldPifu<goldCount||goldPifu==goldCount){
					goldCount-=goldPifu;
					PlayerPrefs.SetInt("goldCount",goldCount);//更改金币数量
					main01 scriptMain01=mainObj.GetComponent<main01>();
					scriptMain01.goldReSet();//更改货币状态
					jiage.SetActive(false);
					buttonTex.SetActive(false);
					buttonLabel.color=Color.white;
					// A bought skin goes straight to state 2, in use, without passing through 1.
					PlayerPrefs.SetInt(pifu,2);
					buttonLabel.text="使用中";
					tis.SetActive(true);//提示金币购买成功
					tisLabel.text="购买成功";
					StartCoroutine("waitTis");//等待提示消失
					// useReset runs before pifuUseNum changes, so main01 still holds the previous
					// skin number during that call.
					scriptMain01.useReset();//重置使用状态
					scriptMain01.pifuUseNum=pifuNum;//把选中的使用皮肤更该为当前皮肤
					PlayerPrefs.SetInt("ballPifuUse",pifuNum);//更改使用玩的皮肤值
				}else{
					tis.SetActive(true);//提示金币不足
					tisLabel.text="金币不足";
					StartCoroutine("waitTis");//等待提示消失
				}
			}else if(PlayerPrefs.GetInt(pifu)==1){//使用
				PlayerPrefs.SetInt(pifu,2);
				buttonLabel.text="使用中";
				main01 scriptMain01=mainObj.GetComponent<main01>();
				scriptMain01.useReset();//跟换键为使用状态
				scriptMain01.pifuUseNum=pifuNum;//把选中的使用皮肤更该为当前皮肤
				PlayerPrefs.SetInt("ballPifuUse",pifuNum);//更改使用玩的皮肤值
				buttonTex.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Changes only the label and buttonTex; updating the stored state is left to the caller.
	/// </summary>
	public void useOff(){//更改按钮状态，由使用中变为使用
		buttonLabel.text="使用";
		buttonTex.SetActive(true);
	}
	IEnumerator waitTis(){
		yield return new WaitForSeconds (0.6f);
		tis.SetActive(false);//等待购买金币的提示效果结束
	}

	void Update(){

	}
}
