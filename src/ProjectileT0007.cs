/*
 * Expanding haste ring aimed at the player's own side. Its radius grows toward the tower's attack
 * range. On each collider check, every LifeBody on the player layer inside the ring gets
 * AttributeQuicken, or has an existing one extended. When the ring reaches full size it stops and
 * destroys itself.
 */
using UnityEngine;

public class ProjectileT0007 : ProjectileTower
{
    public float rMax = 5f;
	public float rDouble = 1.1f;
    protected bool isAtk = false;
    public override void Init(LifeBody parent, LifeBody t)
    {
        stat = parent.GetComponent<Tower>().stat.Copy();
        target = t;
        baseStat = stat;
        this.parent = parent;
        isInit = true;
        Destroy(gameObject, destoryTime);
        // rMax is set last, after the destruction timer is scheduled; Move does not read it until
        // a later frame.
        rMax = baseStat.ATKRange;
    }

    protected override void Move()
    {
        if (radius < rMax)
        {
            radius += Time.deltaTime * rDouble;
        }
        else
        {
            isAtk = true;
            Destroy(gameObject);
        }
    }

    protected override void ColliderEvent()
    {
        // This overrides the base enemy-layer scan with the player layer, so the ring affects
        // friendly bodies. There is no hit list, so a body still inside the ring is affected again
        // on every collider check.
        Collider[] iColliders = Physics.OverlapSphere(transform.position, radius, LayerMaskCtrl.playerLM);
        foreach (Collider c in iColliders)
        {
            // GetComponent may return null for a collider without LifeBody; the null check in
            // SendMessageToTarget then skips it.
            target = c.GetComponent<LifeBody>();
            SendMessageToTarget();
        }
    }

    protected override void SendMessageToTarget()
    {

        if (isAtk)
        {
            return;
        }

        if (target != null)
        {
            if (target.gameObject.GetComponent<AttributeQuicken>() == null)
            {
                target.gameObject.AddComponent<AttributeQuicken>().Init(stat.statTime, Quicken());
            }
            else
            {
                target.gameObject.GetComponent<AttributeQuicken>().Append(stat.statTime, Quicken());
            }
           
        }
    }

    protected virtual float Quicken()
    {
        // Level 3 gives 3 * 0.1 + 0.4 = 0.7.
        return stat.level * 0.1f + 0.4f;
    }
}
