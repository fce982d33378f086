/*
 * Draggable tower icon in the build bar. Init links it to its tower prefab, the player and the
 * tower's stat. Update runs the cooldown fill and enables the icon's collider only when the player
 * has enough MP and no cooldown is running, otherwise showing a lack-of-MP marker. Pressing spawns
 * an inactive preview tower that OnDrag snaps green onto an empty base or tints red elsewhere.
 * Releasing builds on a base under the pointer, or switches to another icon when released over
 * one, and SetColdDown then spends the MP and starts the cooldown.
 */
using System;
using UnityEngine;

public class TowerIcon : DragObject
{
	#region Attributes

    public string towerID = string.Empty;
	/// <summary>
	/// Not serialized, so it stays null until Init assigns it at runtime.
	/// </summary>
	[NonSerialized]
	public Tower towerPrefab;

	protected Tower mouseT;
	protected GameCtrl gameCtrl;
	protected UIFilledSprite sprFill;
	protected bool isCooldown;
	protected Char player;
	protected StatTower stat;
	protected float timeParam;
	protected bool isInit;
	
	protected GameObject lackMPSpr;

	protected RaycastHit hit;

	protected bool isMP
	{
		get
		{
			// True when MP covers the cost exactly or with some left: MP 50 against cost 50
			// passes, and MP 49 fails.
			return player.stat.MP-stat.needMP >= 0;
		}
	}

#endregion

#region Behaviours

	public void Init(Tower prefab)
	{
        towerPrefab = prefab;
        gameCtrl = GameCtrl.self;
        player = gameCtrl.character;
        sprFill = GetComponentInChildren<UIFilledSprite>();
        stat = GM.FindTowerStat(towerID);
        isInit = true;
        // Starts empty, so no cooldown is shown before the first build.
        sprFill.fillAmount = 0;
	}
	
	void Update()
	{
		if(!isInit)
		{
			return;
		}
		if(isCooldown)
		{
			timeParam += Time.deltaTime;
			// The fill falls from 1 toward 0 over coldTime: with coldTime 4, one second in gives
			// 0.75.
			sprFill.fillAmount = 1 - timeParam/stat.coldTime;
			if(sprFill.fillAmount == 0)
			{
				isCooldown = false;
				timeParam = 0.0f;
			}
		}
		// Enough MP re-enables the icon only after the cooldown ends, while too little MP disables
		// it at once and adds the marker only once.
		if(isMP)
		{
			if(!isCooldown)
			{
				collider.enabled = true;
				if(lackMPSpr != null)
				{
					Destroy(lackMPSpr);
				}
			}
		}
		else
		{
			collider.enabled = false;
			if( lackMPSpr == null)
			{
				lackMPSpr = KMTools.AddGameObj(
					gameObject,TowerCtrl.self.lackMPTowerSprPre,true,false);
				lackMPSpr.transform.localScale = new Vector3(100,100,0);
			}
			
		}
	}
	
	private void Drop()
	{
		if(mouseT != null)
		{
			Destroy(mouseT.gameObject);
		}
	}

	private void OnPress(bool pressed)
	{
		if (pressed)
		{
			if(towerPrefab != null)
			{
				TowerCtrl.self.current = this;
				gameCtrl.isDragIcon = true;
				TowerCtrl.self.SetSelectSpr(this);
				// Preview copy at the pointer. Its script, HUD and collider are disabled so it
				// does not act and raycasts pass through it.
				mouseT = (Tower)Instantiate(towerPrefab, 
					Camera.main.ScreenToWorldPoint(Input.mousePosition), 
					Quaternion.identity);
				target = mouseT.transform;
				mouseT.enabled = false;
				mouseT.GetComponent<CharacterHUD>().enabled = false;
				mouseT.GetComponent<Collider>().enabled = false;
			}
		}
		if(!pressed)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			//do not focus on the ui
			if(UICamera.Raycast(Input.mousePosition, ref hit))
			{
                if (UICamera.lastHit.collider != null)
                {
                    TowerIcon ti = UICamera.lastHit.collider.GetComponent<TowerIcon>();
					// Releasing over a non-icon UI element ends the drag. Releasing over an icon
					// makes that icon current and moves the highlight to it.
					if(ti == null)
					{
						gameCtrl.isDragIcon = false;
					}
                    else
					{
                        TowerCtrl.self.current = ti;
                        TowerCtrl.self.SetSelectSpr(ti);
					}
                }
			}
			else if( Physics.Raycast(ray, out hit, 100, 256))
			{
				gameCtrl.isDragIcon = false;
				TowerBase tb = hit.collider.GetComponent<TowerBase>();
				if(tb != null )
				{
					// Cooldown and MP cost apply only when the base was empty and the tower was
					// actually built.
					if(tb.BuildTower(towerPrefab))
					{
						SetColdDown();
					}
				}
				gameCtrl.isDragIcon = false;
			}
			else
			{
				gameCtrl.isDragIcon = false;
			}
			
			// The preview is destroyed on every release path.
			Drop();
		}
	}

	private void OnDrag(Vector2 delta)
	{
		if(Camera.main.orthographic)
		{
			if(enabled && gameObject.activeSelf && target != null)  
			{
				// The orthographic branch also lowers the near clip plane to -5 when it is higher,
				// and otherwise does the same as the perspective branch.
				if(Camera.main.nearClipPlane > -5 )
				{
					Camera.main.nearClipPlane = -5;
				}
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit dragHit;
				Tower t = target.gameObject.GetComponent<Tower>();
				if(t == null && t.child == null)
				{
					return;
				}
				if(Physics.Raycast(ray, out dragHit,100,LayerMaskCtrl.TBaseLM+LayerMaskCtrl.groundLM) && towerPrefab != null)
				{
					TowerBase tb = dragHit.collider.GetComponent<TowerBase>();
					// An empty base snaps the preview onto it in green. Any other hit, either an
					// occupied base or the ground, turns it red and places it at the hit point
					// with y set to 0.
					if(tb != null && tb.tower == null)
					{
						t.SetColor(Color.green);
						t.transform.position = tb.transform.position;
					}
					else
					{
						t.SetColor(Color.red);
						Vector3 at = dragHit.point;
						at.y = 0;
						t.transform.position = at;
					}
				}
			}
 		}
		else
		{
			if(enabled && gameObject.activeSelf && target != null)  
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit dragHit;
				Tower t = target.gameObject.GetComponent<Tower>();
				if(t == null && t.child == null)
				{
					return;
				}
				if(Physics.Raycast(ray, out dragHit,100,LayerMaskCtrl.TBaseLM+LayerMaskCtrl.groundLM) && towerPrefab != null)
				{
					TowerBase tb = dragHit.collider.GetComponent<TowerBase>();
					if(tb != null && tb.tower == null)
					{
						t.SetColor(Color.green);
						t.transform.position = tb.transform.position;
					}
					else
					{
						t.SetColor(Color.red);
						Vector3 at = dragHit.point;
						at.y = 0;
						t.transform.position = at;
					}
				}
			}
		}
	}
	
	public void SetColdDown()
	{
		// Deducts the tower cost from the player: MP 80 with cost 30 leaves 50.
		player.stat.MP = player.stat.MP - stat.needMP;
		isCooldown = true;
		// Disabling the collider blocks another press until Update re-enables it after the
		// cooldown, provided MP is enough.
		collider.enabled = false;
	}
#endregion
}
