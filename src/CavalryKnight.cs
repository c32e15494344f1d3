/*
 * Lance rider whose attack makes its horse strike and plays a spear sound.
 */
using UnityEngine;
using ZALVALIX;

public class CavalryKnight : Cavalry {

    public override void CavalryAttack()
    {
        horse.Attack();
        Audio.Play(AudioList.Spear, AudioCategory.SoundEffect);
    }
}
