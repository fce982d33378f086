/*
 * Handles in-app purchases and gold-to-copper exchanges. DoBuyIAPItems turns an item enum into a
 * product id and asks the Android activity to pay. PurchaseSucceed grants gold or experience by
 * id, saves, and shows the success dialog, while the failure and cancel paths show or close
 * dialogs. Init must run before any dialog is shown, because the panels are only copied from
 * MenuCtrl there. The exchange methods ask for confirmation in a message box and then trade gold
 * for copper.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Product ids that PurchaseSucceed matches. Each is the IAP_PREV prefix followed by a name, which
/// must equal an IAPItemEnum name for DoBuyIAPItems to produce it.
/// </summary>
public class IAPItems
{
	public const string czGold1 = "com.prilabex.ChineseZombies.Gold1";
	public const string czLittleGolds = "com.prilabex.ChineseZombies.LittleGolds";
	public const string czFewGold = "com.prilabex.ChineseZombies.FewGold";
	public const string czSomeGold = "com.prilabex.ChineseZombies.SomeGold";
	public const string czMoreGold = "com.prilabex.ChineseZombies.MoreGold";
	public const string czLotsOfGold = "com.prilabex.ChineseZombies.LotsOfGold";
	public const string czFewSP = "com.prilabex.ChineseZombies.FewSkillPoints";
	public const string czSomeSP = "com.prilabex.ChineseZombies.SomeSkillPoints";
	public const string czMoreSP = "com.prilabex.ChineseZombies.MoreSkillPoints";
	public const string czLotsOfSP = "com.prilabex.ChineseZombies.LotsOfSkillPoints";
	public const string czLibao = "com.prilabex.ChineseZombies.libao";
}

public class IAPController : MonoBehaviour 
{
	//商品数量
	int Golds1 = 5;
	int LittleGolds = 20;
	int fewGolds = 55;
	int someGolds = 115;
	int moreGolds = 250;
	int lotOfGolds = 400;
	int fewSkillPoints = 5000;
	int someSkillPoints = 11000;
	int moreSkillPoints = 20000;
	int lotOfSkillPoints = 40000;
	/// <summary>
	/// Exchange rates: 10 gold buys 2000 copper, and 50 gold buys 12000 copper.
	/// </summary>
	const int fewCoppersNeedGolds = 10;
	const int fewCoppers = 2000;
	const int someCoppersNeedGolds = 50;
	const int someCoppers = 12000;

	static string IAP_PREV
	{
		get
		{
			string ret = "com.prilabex.ChineseZombies.";
			return ret;
		}
	}

	static Dictionary<string, int> at;
	
	public static IAPController self;
	
	void Awake()
	{
		self = this;
	}
	
	/// <summary>
	/// Copies the IAP panels from MenuCtrl; call it before ShowIAPMainPanel or ShowIAPDialog, which
	/// use them.
	/// </summary>
	public void Init()
	{
		iapPanelMain = MenuCtrl.self.iapPanelMain;
		iapPanelDialog = MenuCtrl.self.iapPanelDialog;
		iapDialogContents = MenuCtrl.self.iapDialogContents;
	}
	
	void Update()
	{

	}

	GameObject iapPanelMain;
	GameObject iapPanelDialog;
	GameObject[] iapDialogContents;
	
	string curIAPName;
	string curIAPString;

	public bool CheckProductData( string productIdentifier )
	{

		return false;
	}
	
	/// <summary>
	/// Builds the product id from IAP_PREV and the enum name, so LittleGolds gives the prefix
	/// followed by LittleGolds. It then passes the id to the pay method of the current Unity
	/// Android activity.
	/// </summary>
	public void DoBuyIAPItems(IAPItemEnum iap_item)
	{
		curIAPName = iap_item.ToString();
		curIAPString = IAP_PREV + curIAPName;
		
		Debug.Log("Buying product: " + curIAPString);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
	
		//调用原生支付方法
		obj.Call("pay", curIAPString);
	}
	
	public void ShowConvertGoldsToFewCoppersWin()
	{
		KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipExchangeSomeCoppers"), Localization.instance.Get("OK"), Localization.instance.Get("cancel"), DoConvertGoldsToFewCoppers);
	}

	/// <summary>
	/// Callback of the confirmation box. A cancel does nothing; otherwise, 10 gold become 2000
	/// copper if the player has the gold, or a lack-of-gold message is shown.
	/// </summary>
	public void DoConvertGoldsToFewCoppers(bool isSure)
	{
		if (!isSure)
		{
			return;
		}

		if (GM.IsHasGold(fewCoppersNeedGolds))
		{
			GM.AddCopper(fewCoppers);
			GM.PayCash(0, fewCoppersNeedGolds);
		}
		else
		{
			KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipLackGold"), Localization.instance.Get("OK"), null);
		}
	}

	public void ShowConvertGoldsToSomeCoppersWin()
	{
		KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipExchangeMoreCoppers"), Localization.instance.Get("OK"), Localization.instance.Get("cancel"), DoConvertGoldsToSomeCoppers);
	}

	/// <summary>
	/// Same flow as DoConvertGoldsToFewCoppers, but 50 gold buy 12000 copper.
	/// </summary>
	public void DoConvertGoldsToSomeCoppers(bool isSure)
	{
		if (!isSure)
		{
			return;
		}

		if (GM.IsHasGold(someCoppersNeedGolds))
		{
			GM.AddCopper(someCoppers);
			GM.PayCash(0, someCoppersNeedGolds);
		}
		else
		{
			KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipLackGold"), Localization.instance.Get("OK"), null);
		}
	}
	
	/// <summary>
	/// Grants the reward for a product id. Gold packs add gold through the second argument of
	/// IncomeCash, skill point packs add experience, and the bundle adds both 11000 experience and
	/// 115 gold. Data is saved and the success dialog (content 1) is shown even for an unknown id,
	/// after an error is logged.
	/// </summary>
	public void PurchaseSucceed(string productIdentifier)
	{
		string productName = productIdentifier;
		switch(productName)
		{
		case IAPItems.czGold1:
			// The single-gold pack is one-time. Storing 0 in the flag makes IAPMenuCtrl destroy
			// its button on later starts, and the button is also destroyed now.
			GM.IncomeCash(0, Golds1);
			PlayerPrefs.SetInt("btn_iap_1Golds", 0);
			GameObject.Destroy(IAPMenuCtrl.self.btn_iap_1Golds);
			break;
		case IAPItems.czLittleGolds:
			GM.IncomeCash(0, LittleGolds);
			break;
		case IAPItems.czFewGold:
			GM.IncomeCash(0, fewGolds);
			break;
		case IAPItems.czSomeGold:
			GM.IncomeCash(0, someGolds);
			break;
		case IAPItems.czMoreGold:
			GM.IncomeCash(0, moreGolds);
			break;
		case IAPItems.czLotsOfGold:
			GM.IncomeCash(0, lotOfGolds);
			break;
		case IAPItems.czFewSP:
			GM.ObtainEXP(fewSkillPoints);
			break;
		case IAPItems.czSomeSP:
			GM.ObtainEXP(someSkillPoints);
			break;
		case IAPItems.czMoreSP:
			GM.ObtainEXP(moreSkillPoints);
			break;
		case IAPItems.czLotsOfSP:
			GM.ObtainEXP(lotOfSkillPoints);
			break;
		case IAPItems.czLibao:
			GM.ObtainEXP(someSkillPoints);
			GM.IncomeCash(0, someGolds);
			break;
		default:
			Debug.LogError("the iap is not found ");
			break;
		}
		GM.SavePlayerData();
		ShowIAPDialog(1);
	}
	
	public void PurchaseFailed()
	{
		ShowIAPDialog(2);
	}
	
	/// <summary>
	/// Cancelling closes the dialog panel and reports an abandon event to Tapjoy.
	/// </summary>
	public void PurchaseCancled()
	{
		BringOutPanel(iapPanelDialog);
		KMTapjoy.instance.NewTapjoyEvent("abandon_iap");
	}
	
	public void ShowIAPMainPanel()
	{
		Debug.Log("show main panel...");
		BringInPanel(iapPanelMain);
	}
	
	/// <summary>
	/// Brings in the dialog and activates only the content at contentID: 1 for success, 2 for
	/// failure, 0 by default.
	/// </summary>
	public void ShowIAPDialog(int contentID = 0)
	{
		BringInPanel(iapPanelDialog);
		for(int i = 0; i < iapDialogContents.Length; i++)
		{
			KMTools.SetActive(iapDialogContents[i], i == contentID);
		}
	}
	
	void BringInPanel(GameObject pnl)
	{
		KMTools.SetActive(pnl, true);

		// Moves the panel to the origin in x and y, keeping its depth.
		pnl.transform.position = new Vector3(0, 0, pnl.transform.position.z);
	}
	
	void BringOutPanel(GameObject pnl)
	{
		KMTools.SetActive(pnl, false);
	}
	
	/// <summary>
	/// Log the error and forward it to PurchaseFailed or PurchaseCancled.
	/// </summary>
	void purchaseFailed(string error)
	{
		Debug.Log("purchase failed with error: " + error);
		PurchaseFailed();
	}
	
	void purchaseCancelled(string error)
	{
		Debug.Log("purchase cancelled with error: " + error);
		PurchaseCancled();
	}
}
