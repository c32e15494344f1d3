/*
 * Zombie prison troop: targets the nearest opponent. Attack damages the current target with the
 * configured damage and aggro and plays the claw sound.
 */
using UnityEngine;
using ZALVALIX;

public class ZombiePrison : AI
{

    public override bool Search(TroopController finder, TroopController selector, TroopController toCompare)
    {
        // True when toCompare is nearer to finder than selector; equal distances keep selector.
        return Vector3.Distance(selector.transform.position, finder.transform.position) > Vector3.Distance(toCompare.transform.position, finder.transform.position);
    }

    public void Attack()
    {
        if (controller.target)
        {
            controller.target.TakeDame(controller, Troop().damage, Troop().aggro);
            Audio.Play(AudioList.Claw);
        }
    }

    public override GameConfig.TroopData.Troop Troop()
    {
        return ScriptableSingleton<GameConfig>.instance.troopData.zombiePrison;
    }

    public override GameObject Hit()
    {
        return Pool.GetPool<Transform>(PoolList.Hit, true, poolType: PoolType.Unlimited, null).gameObject;
    }
}
