/*
 * Melee troop that prefers the closest candidate in Search. On Attack it deals the beast troop's
 * damage and aggro straight to the current target and plays a claw sound, doing nothing when no
 * target is set.
 */
using UnityEngine;
using ZALVALIX;

public class Beast : AI {

    override public bool Search(TroopController finder, TroopController selector, TroopController toCompare)
    {
        return Vector3.Distance(selector.transform.position, finder.transform.position) > Vector3.Distance(toCompare.transform.position, finder.transform.position);
    }

    public void Attack()
    {
        if (controller.target)
        {
            controller.target.TakeDame(controller, Troop().damage, Troop().aggro);
            Audio.Play(AudioList.Claw, AudioCategory.SoundEffect);
        }
    }

    override public GameConfig.TroopData.Troop Troop()
    {
        return GameConfig.instance.troopData.beast;
    }
}
