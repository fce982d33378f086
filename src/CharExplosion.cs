using UnityEngine;

public class CharExplosion : MonoBehaviour {
    /// <summary>
    /// The parentChar
    /// </summary>
    public Char parent;
    /// <summary>
    /// The explosion hit.
    /// </summary>
    public GameObject effectHit;
    /// <summary>
    /// The radius.
	/// 后台可设置.
    /// </summary>
    public float radius = 5F;
	/// <summary>
	/// Init the specified c and radius.
	/// 初始化.
	/// </summary>
	/// <param name="c">C.</param>
	/// <param name="radius">Radius.</param>
    public void Init(Char c, float radius)
    {
        parent = c;
        this.radius = radius;
    }
	/// <summary>
	/// Attacks the explosion.
	/// 角色攻击时对范围内的敌人进行检测 具体攻击效果.
	/// </summary>
    public void AttackExplosion()
    {
        Vector3 explosionPos = transform.position;
        Collider[] cols = Physics.OverlapSphere(explosionPos, radius, LayerMaskCtrl.enemyLM);
        foreach (Collider hit in cols)
        {
            Enemy enemy = hit.GetComponent<Enemy>();
            enemy.UnderAttackByBody(parent);
            enemy.AddForce(parent.transform.position, parent.stat.force);
            //有刚体则产生击中效果
            if (hit.rigidbody && effectHit != null)
            {
                Vector3 pointEffect = hit.ClosestPointOnBounds(transform.position);
                GameObject go = Instantiate(effectHit, pointEffect, Quaternion.identity) as GameObject;
                go.transform.parent = EffectCtrl.self;
                Destroy(go, 1);
            }
        }
    }
    /// <summary>
    /// Checks the enemy.
    /// 检测可以攻击的敌人 攻击目标设置
    /// </summary>
    /// <returns>The enemy.</returns>
    public Enemy CheckEnemy()
    {
        Vector3 explosionPos = transform.position;
        Collider[] cols = Physics.OverlapSphere(explosionPos, radius, LayerMaskCtrl.enemyLM);
        foreach (Collider col in cols)
        {
            return col.GetComponent<Enemy>();
        }
        return null;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(this.transform.position, radius);
    }
}
