/*
 * Mount that fights like Swordmen while driving a child Cavalry rider. LoadData runs the base
 * loading, then sets the rider animator's AttackSpeed from the horse troop config. StartAttack
 * fires the rider's attack animation.
 */
using UnityEngine;
using ZALVALIX;

public abstract class Horse : Swordmen {

    [SerializeField]
    Cavalry _cavalry;

    public Cavalry cavalry
    {
        get
        {
            return _cavalry ?? (_cavalry = GetComponentInChildren<Cavalry>());
        }
    }

    
    public override void LoadData()
    {
        base.LoadData();
        // The cast requires Troop() to return a GameConfig.TroopData.Horse, which carries
        // cavalryAttackSpeed.
        cavalry.animator.SetFloat("AttackSpeed", ((GameConfig.TroopData.Horse)Troop()).cavalryAttackSpeed);
    }

    public void StartAttack()
    {
        cavalry.Attack();
    }

    public override GameObject Hit()
    {
        return base.Hit();
    }


}
