/*
 * Scene-wide tower controller, reached through the static self. At Start it reads the unlocked
 * tower keys: with five or fewer it builds the icon bar directly, and with more it opens the
 * selection screen. LateUpdate finishes an icon drag on release: it keeps the drag when released
 * over an icon and cancels it over other UI. Otherwise it builds on an empty tower base hit by a
 * ray, or cancels when nothing is hit. The class also keeps the list of live towers, plays named
 * clips, moves the selection highlight and spawns tower bases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TowerCtrl : MonoBehaviour
{
	#region Attributes

    /// <summary>
    /// Assigned in Awake, which runs before any Start, so other scripts can read it from their
    /// Start onward.
    /// </summary>
    public static TowerCtrl self = null;
	public List<Tower> towersInScene = new List<Tower>();

	/// <summary>
	/// Looked up through GUICtrl.self on every access rather than cached.
	/// </summary>
	public UITable table
	{
        get 
        {
            return GUICtrl.self.tblTowerIcon;
        }
	}

	private bool isPress = false;

	public TowerBase towerBasePrefab;
	public List<TowerIcon> towerIconPrefab;
	public List<Tower> towersPrefab;
	public TowerIcon current;

    public GameObject effectBuildTower;
    public ParticleSystem effectHealth;
    public ParticleSystem effectLifeTime;

	public UISprite selectSprPre;
	private UISprite mSelect;
	/// <summary>
	/// Keys of the towers shown as icons, filled at start or through AddTowerToList.
	/// </summary>
	private List<string> ids = new List<string>();
	public bool isSelectTower = true;

	delegate void TowerBaseSize(Vector3 size); // fixing size
	private TowerBaseSize changeTSizeDel;

	public AudioClip[] audios;
	public GameObject lackMPTowerSprPre;

	protected RaycastHit uiHit;
	protected GameCtrl gameCtrl;

    #endregion

	#region Behaviours

	private void Awake()
    {
        self = this;
    }

	// Use this for initialization
	private void Start ()
	{
		gameCtrl = GameCtrl.self;
		InitTower();
	}

	
	// Update is called once per frame
	private void LateUpdate () 
	{
		if(current != null)
		{
			gameCtrl.isDragIcon = true;
			// While an icon is current, the first frame only sets isPress, so a button release is
			// handled from the next frame on.
			if(Input.GetButtonUp("Fire1") && isPress)
			{
				isPress = false;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				//do not foucus the ui
				if(UICamera.Raycast(Input.mousePosition, ref uiHit))
				{
					// Releasing over another icon returns early: current stays set, the drag stays
					// active and the highlight stays shown.
					if(UICamera.lastHit.collider != null)
					{
						TowerIcon ti = UICamera.lastHit.collider.GetComponent<TowerIcon>();
						if(ti != null)
						{
							return;
						}
					}
					current = null;
					gameCtrl.isDragIcon = false;
				}
				else if(Physics.Raycast(ray,out hit,100f,LayerMaskCtrl.TBaseLM))
				{
					TowerBase tb = hit.collider.GetComponent<TowerBase>();
					// An occupied base builds nothing and leaves current set, but the highlight is
					// still hidden below.
					if(tb != null && tb.tower == null)
					{
						tb.BuildTower(current.towerPrefab);
						current.SetColdDown();
						current = null;
						gameCtrl.isDragIcon = false;
					}
				}
				else
				{
					current = null;
					gameCtrl.isDragIcon = false;
				}
				mSelect.enabled = false;
			}
			else
			{
				isPress = true;
			}
		}
	}

	private void InitTower()
	{
		string[] unlockedIds =  GM.unlockTowerStrKey;
		foreach(string ut in unlockedIds)
		{
			if(!string.IsNullOrEmpty(ut))
			{
				ids.Add(ut);
			}
		}
		// Five keys or fewer become icons at once. With six or more, ids is emptied and each key
		// is sent to the selection screen instead.
		if(ids.Count <= 5)// default 5 icons
		{
			CreateIconsByIDs();
			isSelectTower = false;
		}
		else
		{
			ids.Clear();
			GUICtrl.self.tweenSelectTower.Play(true);
			foreach(string ut in GM.unlockTowerStrKey)
			{
				if(!string.IsNullOrEmpty(ut))
				{
					GUISelectTowerCtrl.self.CreateSelect(ut);
				}
			}
		}
	}

	private void CreateAllOfTheIcons()
	{
		for(int i=0;i<towerIconPrefab.Count;i++)
		{
			CreateIcon(towerIconPrefab[i]);
		}
	}

	public void CreateIcon(TowerIcon prefab)
	{
		TowerIcon ti = KMTools.AddChild<TowerIcon>(table.gameObject,prefab,true,false);
		// An icon whose towerID matches no tower prefab gets a null prefab and is destroyed right
		// after init.
		ti.Init(FindTowerByID(ti.towerID));
		if(ti.towerPrefab == null)
		{
			Destroy(ti.gameObject);
		}
		// Makes the table lay out its icons again after the change.
		table.repositionNow = true;
	}

	public Tower FindTowerByID(string id)
	{
		for(int i=0; i<towersPrefab.Count; i++)
		{
			if(id == towersPrefab[i].strKey)
			{
				return towersPrefab[i];
			}
		}
		Debug.LogWarning("don't find tower by id = "+id);
		return null;
	}

	public void CreateIconsByIDs()
	{
		// Icons follow the order of ids. A key with no matching icon prefab is skipped, and a
		// duplicate key adds a second icon.
		for(int j=0;j<ids.Count;j++)
		{
			for(int i=0;i<towerIconPrefab.Count;i++)
			{
				if(towerIconPrefab[i].towerID == ids[j])
				{
					CreateIcon(towerIconPrefab[i]);
					break;
				}
			}
		}
	}

	public void SetSelectSpr(TowerIcon slot)
	{
		if(mSelect == null)
		{
			// The highlight is created once on the first press and afterwards only reparented to
			// the pressed slot.
			mSelect = KMTools.AddChild<UISprite>(slot.gameObject,selectSprPre,true,true);
			mSelect.transform.localScale = new Vector3(105,105,1);
			mSelect.transform.localPosition = new Vector3(0,0,0.1f);
			mSelect.color = Color.yellow;
		}
		else
		{
			mSelect.transform.parent = slot.transform;
			mSelect.transform.localPosition = new Vector3(0,0,0.1f);
		}
	}
	public void SetSelectSprEnble(bool isDis)
	{
		if(mSelect != null)
		{
			mSelect.enabled = isDis;
		}
	}

	public void PlayAudio(string name)
	{
		audio.clip = FindAudioByName(name);
		if(audio.clip != null)
		{
			audio.Play();
		}
	}
	
	private AudioClip FindAudioByName(string name)
	{
		// Linear search where the first clip with the name wins. An unknown name returns null,
		// which leaves PlayAudio's source without a clip and silent.
		for(int i=0;i<audios.Length;i++)
		{
			if(audios[i].name == name)
			{
				return audios[i];
			}
		}
		return null;
	}	
	
	public void AddDelegateTBSize(TowerBase tb)
	{
		// Delegates are multicast, so adding the same base twice makes its handler run twice per
		// call.
		changeTSizeDel += new TowerBaseSize(tb.ChangeColliderSize);
	}

	public void ChangeAttackTargetToAllT(LifeBody l)
	{
		for(int i=0;i<towersInScene.Count;i++)
		{
			// Every live tower gets the same body passed to ChangeTarget.
			towersInScene[i].ChangeTarget(l);
		}
	}

	public void AddTowerToList(string key)
	{
		ids.Add(key);
	}

	public void AddTowerBase(Vector3 pos)
	{
        Vector3 p = pos;
        // Uses the prefab's height so every base sits at the same level whatever y is passed in.
        p.y = towerBasePrefab.transform.position.y;

        // Parented under this controller, then placed by world position.
        TowerBase tb = KMTools.AddChild<TowerBase>(this.gameObject, towerBasePrefab, false, true);

        tb.transform.position = p;
        tb.transform.localRotation = towerBasePrefab.transform.localRotation;
    }
    #endregion
}
