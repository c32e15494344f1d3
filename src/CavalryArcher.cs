/*
 * Mounted archer rider that fires a pooled arrow from its handler at the horse controller's
 * target, with that controller as owner.
 */
using UnityEngine;
using ZALVALIX;
public class CavalryArcher : Cavalry {

    public Transform handler;

    public override void CavalryAttack()
    {
        Arrow arrow = Pool.GetPool<Arrow>(PoolList.Arrow);
        arrow.Shoot(horse.controller, handler, horse.controller.target);
        Audio.Play(AudioList.Bow, AudioCategory.SoundEffect);
    }

   
}
