/*
 * Shared base for troop AIs. On Start it copies the troop's configured stats into the
 * TroopController, animator and NavMeshAgent. It also spawns pooled hit effects on the current
 * target and sinks and unregisters the body on death. Subclasses supply the stats entry through
 * Troop() and the targeting rule through Search(), which TurnBase.FindOpponent calls while
 * scanning opponents.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZALVALIX;
using DG.Tweening;

public abstract class AI : MonoBehaviour
{
    TroopController _controller;

    /// <summary>
    /// Looked up once on this object, then its parents, then its children, and cached.
    /// </summary>
    public TroopController controller { get { return _controller ?? (_controller = GetComponent<TroopController>() ?? GetComponentInParent<TroopController>() ?? GetComponentInChildren<TroopController>()); } }

    void Start()
    {
        LoadData();
    }

    public virtual void LoadData()
    {
        controller.SetHealth(Troop().health);
        controller.animator.SetFloat("AttackSpeed", Troop().attackSpeed);
        controller.animator.SetFloat("MoveSpeed", Troop().moveAnimationSpeed);
        // Using the attack range as stopping distance makes the agent halt where it can strike.
        controller.navMeshAgent.stoppingDistance = Troop().attackRange;
        controller.navMeshAgent.speed = Troop().moveSpeed;
    }

    public void CreateHit()
    {
        if (controller.target == null) return;
        GameObject gm = Hit();

        gm.transform.position = controller.target.transform.position + ScriptableSingleton<GameConfig>.instance.troopData.effectOffset * Vector3.up;
        // Run on Map rather than on this troop, so the timer still fires if this troop's
        // GameObject is deactivated, which would stop its own coroutines.
        Map.instance.StartCoroutine(DestroyHit(gm));
    }

    /// <summary>
    /// True when toCompare should replace selector as finder's target.
    /// </summary>
    public abstract bool Search(TroopController finder, TroopController selector, TroopController toCompare);
    public abstract GameConfig.TroopData.Troop Troop();

    public virtual GameObject Hit()
    {
        return Pool.GetPool<Transform>(PoolList.Hit, true, poolType: PoolType.Unlimited, null).gameObject;
    }

    IEnumerator DestroyHit(GameObject toDestroy)
    {
        yield return new WaitForSeconds(1);
        toDestroy.SetActive(false);
    }

    public void Death()
    {
        // Sinks by its own Z scale over one second after the configured delay, e.g. y 0 with scale
        // z 1.5 ends at y -1.5; then it is hidden and dropped from its team list.
        transform.DOMoveY(transform.position.y - transform.localScale.z, 1).SetDelay(ScriptableSingleton<GameConfig>.instance.troopData.disposeCadaverDelay).OnComplete(() => {
            gameObject.SetActive(false);
            TurnBase.instance.UnRegister(controller);
        });
    }
}
