/*
 * Builds and drives a character's floating HUD. InitHUD asks HUDCtrl for a follower anchored at
 * the HUDPos child and adds the name label, hit text and bars to its grid according to the flags.
 * After that, Update eases the HP bar toward the LifeBody's HP fraction each frame, while the
 * public methods show damage numbers, speech bubbles and name colours. DelHUD destroys the
 * follower and stops the updates.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CharacterHUD : MonoBehaviour {
	/// <summary>
	/// 是否显示姓名
	/// </summary>
	public bool isAddName = true;
	/// <summary>
	/// 是否显示HUD文本
	/// </summary>
	public bool isAddHUD = true;
	/// <summary>
	/// 是否显示HP条
	/// </summary>
	public bool isAddHPBar = true;
	/// <summary>
	/// MP
	/// </summary>
	public bool isAddMPBar;
	/// <summary>
	/// 特效
	/// </summary>
	public bool isTTLBar;
	/// <summary>
	/// 角色姓名
	/// </summary>
	public string charName = "prilabex";
	
	protected FollowChar followChar;
	protected UIGrid grid;
	protected UILabel labName;
	protected HUDText mText;
	protected UISlider HPBar,TTLBar,MPBar;
	
	protected LifeBody mChar;
	
	protected GameObject speak;
	private Transform mHUDPos;
	/// <summary>
	/// Finds the child named HUDPos on first use; assigning a transform renames it HUDPos so later
	/// lookups by name find it.
	/// </summary>
	public Transform HUDPos{
		get{
			if(mHUDPos == null)
				mHUDPos = transform.FindChild("HUDPos");
			return mHUDPos;
		}
		set{
			mHUDPos = value;
			mHUDPos.name = "HUDPos";
		}
	}
	private HUDCtrl mhudCtrl;
	protected HUDCtrl hudCtrl{
		get{
			if(mhudCtrl==null)
				mhudCtrl = HUDCtrl.self;
			return mhudCtrl;
		}
	}
	protected bool isDisplayHP;
	protected bool isInit;
	void Start()
	{
		// Creates a HUDPos child through KMTools.AddGameObj when the model has none.
		if(HUDPos == null)
		{
			HUDPos = KMTools.AddGameObj(gameObject,true).transform;
		}
	}
	void Update()
	{
		if(isInit)
			ChangeHP();
	}
	
	public virtual void InitHUD()
	{
		// Gives up when either the HUD root or the controller is missing.
		if(HUDRoot.go == null||hudCtrl==null)
		{
			print("hud not find");
			Destroy(this);
			return ;
		}
		if(	GetComponent<LifeBody>() != null)
		{
			mChar = GetComponent<LifeBody>();
		}

		if(HUDPos != null)
		{
			followChar = hudCtrl.AddFollow( );
			followChar.Init( HUDPos);
			followChar.name = "hud_"+gameObject.name;
			grid = followChar.grid;
			if(isAddName)
			{
				labName = hudCtrl.AddTxtName( grid.gameObject ).GetComponentInChildren<UILabel>();
				labName.text = charName;
			}
			if(isAddHUD)
			{
				mText = hudCtrl.AddTxtHUD( grid.gameObject ).mText;
			}
			if(isAddHPBar)
			{
				HPBar = hudCtrl.AddHPBar(grid.gameObject).GetComponent<UISlider>();
			}
			
			if(isAddMPBar)
			{
				MPBar = hudCtrl.AddMPBar(grid.gameObject).GetComponent<UISlider>();
			}
			if(isTTLBar)
			{
				TTLBar = hudCtrl.AddTTLBar(grid.gameObject).GetComponent<UISlider>();
			}
			
			// Asks the grid to lay out the widgets just added.
			grid.repositionNow = true;
		}
		else{
			Debug.LogWarning("HUDPos is not find");	
		}
		// isInit is set even without a HUDPos, and ChangeHP then returns at once because no HP bar
		// exists.
		isInit = true;
	}
	
	public virtual void ShowUnderAttackHUD(float atk)
	{
		if(mText==null)
			return ;
		// Damage is shown negated: a hit of 5 shows -5 in red, and -3 shows 3 in green.
		atk =-atk;
		if(atk<0)
			mText.Add(atk, Color.red,0);
		else
			mText.Add(atk, Color.green,0);
	}
	
	public void Speak(string detail)
	{
		Speak(detail,3);
	}
	
	public void DelSpeak()
	{
		
        if (speak != null)
			Destroy(speak.gameObject);
	}
	
	/// <summary>
	/// Only one bubble exists at a time; the grid must exist, so InitHUD has to have run with a
	/// HUDPos.
	/// </summary>
	public void Speak(string detail,float desTime)
	{
		if( speak != null)
			Destroy(speak.gameObject);
		speak = hudCtrl.AddSpeak(grid.gameObject ,detail,true,desTime);
	}
	
	public void ShowHUDText(string text,int value,Color col)
	{
		if(mText==null)
			return ;
		mText.Add(text + value, col,0);
	}
	
	/// <summary>
	/// 是否显示HP条
	/// </summary>
	public virtual void DisplayHP(bool isDisplay = true)
	{
		// Ignored until InitHUD has created an HP bar.
		if(!isInit || HPBar == null)
			return;
		
		isDisplayHP = isDisplay ;
	}
	
	protected virtual void ChangeHP()
	{
		if(HPBar==null)
			return ;
		if(isDisplayHP)
		{
			if(!HPBar.gameObject.activeSelf)
				KMTools.SetActive(HPBar.gameObject,true);
			// The lerp factor is per frame, not per second: with timeScale 1 a full bar heading to
			// 0.5 shows 0.85 after one frame, and it stops moving while timeScale is 0.
			HPBar.sliderValue = Mathf.Lerp(HPBar.sliderValue,mChar.baseStat.HPPercent,Time.timeScale * 0.3f);
		}
		else{
			if(HPBar.gameObject.activeSelf)
				KMTools.SetActive(HPBar.gameObject,false);
		}
	}
	
	void ChangeMP()
	{
		if(MPBar==null)
			return ;
	}
	
	public virtual void ChangeTTL(float valve)
	{
		if(TTLBar==null)
			return ;
		TTLBar.sliderValue = Mathf.Lerp(TTLBar.sliderValue,valve,Time.timeScale * 0.3f);
	}
	
	/// <summary>
	/// 设置姓名颜色
	/// </summary>
	public void ChangeColorOfName(Color col)
	{
		if(labName == null)
			return ;
		labName.color = col;
	}
	
	/// <summary>
	/// 删除HUD
	/// </summary>
	public virtual void DelHUD()
	{
		if(followChar!=null)
		{
			// Clearing isInit first stops Update from touching the destroyed bar.
			isInit = false;
			followChar.enabled=false;
			Destroy(followChar.gameObject);
		}
	}
}
