/*
 * Build animation for a newly placed tower. Init plays the creation sound, attaches the build
 * effect object and records the current scale. Each Effect call then spins the tower for its first
 * half second and eases the scale toward that recorded value.
 */
using UnityEngine;

public class EffectTowerBuild : CreateObj
{
    protected Vector3 localScale;
    protected override void Init()
    {
        SoundCtrl.self.PlayAudio("Tower_Create02");
        KMTools.AddGameObj(gameObject, TowerCtrl.self.effectBuildTower, false, false);
        localScale = transform.localScale;
        base.Init();
    }

    protected override void Effect()
    {
        if (startTime < 0.5)
        {
            this.transform.Rotate(Vector3.up * Time.deltaTime * 720, Space.World);
        }
        startTime += Time.deltaTime;
        // Lerp clamps its factor, so once startTime reaches 2 the scale lands exactly on the
        // target and the equality check below removes this component.
        transform.localScale = Vector3.Lerp(transform.localScale, localScale, startTime / 2);

        if (localScale == transform.localScale)
        {
            Destroy(this);
        }
    }
}
