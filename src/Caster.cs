/*
 * Lightning troop with two attacks. Each deals damage and aggro to the current target at once,
 * triggers a pooled red lightning bolt from a hand transform to the target, spawns the hit effect
 * and plays an electric sound. Attack uses the base damage and handler. SecondAttack uses
 * secondHitDamage and secondAttackHandler.
 */
using UnityEngine;
using DigitalRuby.ThunderAndLightning;
using ZALVALIX;
public class Caster : AI
{

    public Transform handler;

    public override GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.caster;
    }

    public void Attack()
    {
        if (controller.target)
        {
            // Damage lands before the bolt is triggered, and the bolt lasts
            // lightningData.duration.
            controller.target.TakeDame(controller, Troop().damage, Troop().aggro);
            var bolt = Pool.GetPool<LightningBoltPrefabScript>(PoolList.RedLightning);
            bolt.Trigger(Singleton<Map>.instance, handler.gameObject, controller.target.gameObject, GameConfig.instance.lightningData.duration);
            CreateHit();
            Audio.Play(AudioList.Electric, AudioCategory.SoundEffect);
        }
    }

    public void SecondAttack()
    {
        if (controller.target)
        {
            // The cast requires the caster troop entry to be a GameConfig.TroopData.Caster, the
            // type that carries secondHitDamage.
            controller.target.TakeDame(controller, ((GameConfig.TroopData.Caster)Troop()).secondHitDamage, Troop().aggro);
            var bolt = Pool.GetPool<LightningBoltPrefabScript>(PoolList.RedLightning);
            bolt.Trigger(Singleton<Map>.instance, secondAttackHandler.gameObject, controller.target.gameObject, GameConfig.instance.lightningData.duration);
            CreateHit();
            Audio.Play(AudioList.Electric, AudioCategory.SoundEffect);
        }
    }

    public override bool Search(TroopController finder, TroopController selector, TroopController toCompare)
    {
        return Vector3.Distance(selector.transform.position, finder.transform.position) > Vector3.Distance(toCompare.transform.position, finder.transform.position);
    }

    public override GameObject Hit()
    {
        return Pool.GetPool<Transform>(PoolList.LightningHit).gameObject;
    }

    public Transform secondAttackHandler;
}
