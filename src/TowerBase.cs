/*
 * Build slot that holds at most one tower. BuildTower adds the tower as a child only while the
 * slot is empty and updates the achievement counters. Update enables the slot's collider only
 * while the slot is empty, and creates life-time and health particles once a tower is present. It
 * destroys those particles when the tower is gone, and after the tower's init it maps the tower's
 * TTL and HP percentages onto their start lifetime.
 */
using UnityEngine;

public class TowerBase: MonoBehaviour
{
	#region Attributes

	public Tower tower;
    public GameObject lifeTimePos;
    public GameObject healthPos;

    ParticleSystem life;
    ParticleSystem health;

    bool isEffect;

    TowerCtrl mCtrl;
	private TowerCtrl ctrl
	{
		get
		{
			if (mCtrl == null)
			{
				mCtrl = TowerCtrl.self;
			}
			return mCtrl;
		}
	}

    BoxCollider mCol;
    private BoxCollider col
    {
        get
        {
            if (mCol == null)
            {
                mCol = GetComponent<BoxCollider>();
            }
            return mCol;
        }
    }

	#endregion

	#region Behaviours

	public bool BuildTower(Tower t)
	{
		if(tower == null)
		{
			tower = KMTools.AddChild<Tower>(gameObject, t, false, false);
            // The counters change only on a successful build.
            AchievementCtrl.curAch.buildTowers++;
            AchievementCtrl.curAch.dontBuildTowerInLevels = 1;
			return true;
		}
		return false;
	}

	void Start()
	{
	}
	
	void Update()
	{
        if (Time.frameCount % 30 == 0)
		{
			// Checked every 30th frame, so the collider can lag a tower's build or removal by up
			// to 29 frames.
			collider.enabled = tower == null? true:false;
		}

        if (tower == null)
        {
            if (isEffect)
            {
                Destroy(life.gameObject);
                Destroy(health.gameObject);
                isEffect = false;
            }
            return;
        }
        if (!isEffect)
        {
            life = KMTools.AddChild<ParticleSystem>(lifeTimePos, ctrl.effectLifeTime,true,true);
            health = KMTools.AddChild<ParticleSystem>(healthPos, ctrl.effectHealth, true, true);
            isEffect = true;
            // Returning right after creating the effects means their lifetimes are first set on a
            // later frame.
            return;
        }
        if (!tower.IsInit())
	    {
            return;
	    }

        // If either value is at or below zero, both effects drop to zero lifetime together.
        if (tower.TTLPercent() <= 0f || tower.stat.HPPercent <= 0f)
        {
            life.startLifetime = 0f;
            health.startLifetime = 0f;
        }
        else
        {
            life.startLifetime = tower.TTLPercent();
            health.startLifetime = tower.stat.HPPercent;
        }
	}
	
	public void ChangeColliderSize(Vector3 size)
	{
		if(col.size != size)
		{
			col.size = size;
		}
	}
#endregion
}
