/*
 * Multi-shot tower. Init sets the number of projectiles from tower level, and each attack fires
 * that many from the fire point, fanned out by small yaw offsets on top of each projectile's
 * spawned orientation.
 */
using UnityEngine;

public class Tower0001 : Tower
{
    protected int count = 1;

    protected override void Init()
    {
        // base.Init runs first, because Count reads baseStat, which that call sets.
        base.Init();
        count = Count();
    }

    protected override void Attack(float waitTimeMultiple = 2f)
    {
        if (attackTarget == null)
        {
            state = CharState.Idle;
            return;
        }

        if (projectilePre)
        {
            if (soundATK != null)
            {
                audio.clip = soundATK;
                audio.Play();
            }
            if (charAnim != null)
            {
                Vector3 iVec = attackTarget.transform.position;
                iVec.y = charAnim.transform.position.y;
                charAnim.transform.LookAt(iVec);
                if (charAnim.animation != null)
                {
                    charAnim.RePlaceAnim("attack", 0.2f);
                }
            }
            // Count 2 fires two shots at +5 and -5 degrees, since 355 wraps to -5.
            switch (count)
            {
                case 2:
                    for (int i = 0; i < count; i++)
                    {
                        Projectile project = AddProjectile(firePoint.gameObject);
                        if (i == 0)
                        {
                            project.transform.localEulerAngles += new Vector3(0, 5f);
                        }
                        else
                        {
                            project.transform.localEulerAngles += new Vector3(0, 355f);
                        }
                    }
                    break;
                // Count 4 fires at +10, +5, -5 and -10 degrees for i = 0, 1, 2 and 3.
                case 4:
                    for (int i = 0; i < count; i++)
                    {
                        Projectile project = AddProjectile(firePoint.gameObject);
                        if (i == 1)
                        {
                            project.transform.localEulerAngles += new Vector3(0, 5f);
                        }
                        else if (i == 2)
                        {
                            project.transform.localEulerAngles += new Vector3(0, 355f);
                        }
                        else if (i == 3)
                        {
                            project.transform.localEulerAngles += new Vector3(0, 350f);
                        }
                        else
                        {
                            project.transform.localEulerAngles += new Vector3(0, 10f);
                        }
                    }
                    break;
                // Counts 1 and 3 come here. The first shot goes straight and the others get +8 and
                // -8 degrees, so count 1 fires a single straight shot.
                default:
                    for (int i = 0; i < count; i++)
                    {
                        Projectile project = AddProjectile(firePoint.gameObject);
                        if (i == 1)
                        {
                            project.transform.localEulerAngles += new Vector3(0, 8f);
                        }
                        else if (i == 2)
                        {
                            project.transform.localEulerAngles += new Vector3(0, 352f);
                        }
                    }
                    break;
            }

     
        }
    }

    /// <summary>
    /// Level 1 gives 1, levels 2 to 4 give 2, levels 5 and 6 give 3, and level 7 and up give 4.
    /// Level 0 or below falls into the below-7 branch and gives 3. The count field is also assigned
    /// as a side effect.
    /// </summary>
    protected virtual int Count()
    {
        if (baseStat.level == 1)
        {
            count = 1;
        }
        else if (baseStat.level > 1 && baseStat.level < 5)
        {
            count = 2;
        }
        else if (baseStat.level < 7)
        {
            count = 3;
        }
        else
        {
            count = 4;
        }
        return count;
    }
}
