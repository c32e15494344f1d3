/*
 * Base for a rider seated on a Horse. Attack only fires the animator's Attack trigger, and
 * subclasses implement CavalryAttack for the real effect. The animator is looked up lazily, and
 * the horse comes from the parents unless it is assigned.
 */
using UnityEngine;
using ZALVALIX;
public abstract class Cavalry : MonoBehaviour {

    Animator _animator;
    public Animator animator
    {
        get
        {
            return (_animator = _animator ?? GetComponent<Animator>());
        }
    }

    public abstract void CavalryAttack();
    [SerializeField]
    Horse _horse;

    public Horse horse
    {
        get
        {
            return _horse ?? (_horse = GetComponentInParent<Horse>());
        }
    }

    public void Attack()
    {
        animator.SetTrigger("Attack");
    }
}
