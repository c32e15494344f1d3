/*
 * Chain-lightning troop. Attack strikes the current target through Spread, then asks TurnBase to
 * spread lightning from this mage around that target within the mage config's spreadRadius. Each
 * Spread call deals full troop damage and aggro to its target, triggers a pooled bolt from the
 * given object and spawns the lightning hit effect.
 */
using UnityEngine;
using ZALVALIX;
public class Mage : AI
{
    public GameObject handler;

    public override bool Search(TroopController finder, TroopController selector, TroopController toCompare)
    {
        return Vector3.Distance(selector.transform.position, finder.transform.position) > Vector3.Distance(toCompare.transform.position, finder.transform.position);
    }

    public void Attack()
    {
        if (controller.target)
        {
            Spread(handler, controller.target);
            Singleton<TurnBase>.instance.SpreadLightning(this, controller.target, ((GameConfig.TroopData.Mage)Troop()).spreadRadius);
        }
    }

    public void Spread(GameObject from, TroopController target, bool fromOffset = false)
    {
        target.TakeDame(controller, Troop().damage, Troop().aggro);

        var bolt = Pool.GetPool<DigitalRuby.ThunderAndLightning.LightningBoltPrefabScript>(PoolList.Lightning);
        // fromOffset is passed to the bolt's Trigger unchanged.
        bolt.Trigger(Singleton<Map>.instance, from, target.gameObject, GameConfig.instance.lightningData.duration, fromOffset);
        CreateHit();
    }


    public override GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.mage;
    }

    public override GameObject Hit()
    {
        return Pool.GetPool<Transform>(PoolList.LightningHit).gameObject;
    }
}
