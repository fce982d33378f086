/*
 * Weapon hit detection. After finding its owning Char and making sure a BoxCollider exists, it
 * enables the collider only while the owner is in Attack with an animation playing. When an object
 * on layer 12 enters the trigger, it spawns a child Projectile set up with the owner and that
 * Enemy. It also pushes the enemy away with the owner's force.
 */
using UnityEngine;
using System.Collections;

public class CharWeapon : MonoBehaviour {
    /// <summary>
    /// The parent.
	/// 检测Weapon的父级Char.
    /// </summary>
    public Char parent;
    /// <summary>
    /// The already.
    /// 检测碰撞的敌人集合.
    /// </summary>
    Hashtable already;

    void Start()
    {
		Init();
    }
    void Init()
    {
        if (parent == null)
        { 
            // When not set in the Inspector, the owner is found by searching up the parent
            // hierarchy.
            parent = KMTools.FindInParents<Char>(gameObject);
        }
		if(GetComponent<BoxCollider>() == null)
		{
			gameObject.AddComponent<BoxCollider>();
		}
    }
    /// <summary>
    /// Updates the weapon.
    /// 根据当前动画设置武器触发碰撞开闭
    /// </summary>
    void LateUpdate()
    {
        // This is re-evaluated after animation each frame, so hits register only during attack
        // playback.
        if (parent.state == CharState.Attack && parent.animation.isPlaying)
        {
            collider.enabled = true;
        }else
        {
            collider.enabled = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 12)
        {
            Enemy enemy = other.GetComponent<Enemy>();
            

            // The Projectile child is given the owner and the enemy read from the entering object.
            Projectile projectile = KMTools.AddChild<Projectile>(gameObject, false);
            projectile.Init(parent, enemy);
            enemy.AddForce(parent.transform.position, parent.stat.force);
        }
    }
}
