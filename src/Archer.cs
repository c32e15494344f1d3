/*
 * Ranged troop behaviour. Attack takes a pooled Arrow, launches it from the handler transform at
 * the controller's current target and plays the bow sound. Search prefers the closer of two
 * candidates, and Hit supplies the pooled arrow-impact effect.
 */
using UnityEngine;
using ZALVALIX;
public class Archer : AI {

    public Transform handler;

    override public GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.archer;
    }

    public void Attack()
    {
        Arrow arrow = Pool.GetPool<Arrow>(PoolList.Arrow);
        arrow.Shoot(controller,handler,controller.target);
        Audio.Play(AudioList.Bow, AudioCategory.SoundEffect);
    }

    public override bool Search(TroopController finder, TroopController selector, TroopController toCompare)
    {
        // True when toCompare is nearer to finder than selector, so the closest candidate wins.
        return Vector3.Distance(selector.transform.position, finder.transform.position) > Vector3.Distance(toCompare.transform.position, finder.transform.position);
    }

    public override GameObject Hit()
    {
        return Pool.GetPool<Transform>(PoolList.ArrowHit).gameObject;
    }


}
