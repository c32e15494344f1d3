/*
 * Melee troop and base for several sword-type troops. Search prefers the closer candidate, Attack
 * applies the troop's damage and aggro to the current target with a sword sound, and Hit supplies
 * the pooled generic hit effect.
 */
using UnityEngine;
using ZALVALIX;

public class Swordmen : AI
{
    override public bool Search(TroopController finder, TroopController selector, TroopController toCompare)
    {
        // True when toCompare is nearer to finder than selector.
        return Vector3.Distance(selector.transform.position, finder.transform.position) > Vector3.Distance(toCompare.transform.position, finder.transform.position);
    }

    /// <summary>
    /// Perform attack
    /// </summary>
    public void Attack()
    {
        if (controller.target)
        {
            controller.target.TakeDame(controller, Troop().damage, Troop().aggro);
            Audio.Play(AudioList.Sword, AudioCategory.SoundEffect);
        }
    }

    override public GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.swordmen;
    }

    override public GameObject Hit()
    {
        return Pool.GetPool<Transform>(PoolList.Hit).gameObject;
    }
}
