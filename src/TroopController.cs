/*
 * Per-troop runtime controller. It tracks health and a health bar, keeps a list of attackers with
 * aggro scores, and drives a stand, move and attack state machine over the NavMeshAgent and
 * animator. Each frame it steers toward or faces the target, periodically retargets to the
 * highest-aggro attacker, and switches states by distance. Reaching zero health marks the troop
 * dead with -1, runs Death once and halts further updates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System;
using ZALVALIX;

/// <summary>
/// Pairs an attacker with its accumulated aggro score. The equality operators compare both the
/// score and the controller.
/// </summary>
[System.Serializable]
public struct Aggro
{
    public double aggro;
    public TroopController controller;

    public Aggro(double aggro, TroopController controller)
    {
        this.aggro = aggro;
        this.controller = controller;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public static bool operator ==(Aggro lhs, Aggro rhs)
    {
        return lhs.aggro == rhs.aggro && lhs.controller == rhs.controller;
    }

    public override bool Equals(object obj)
    {
        return base.Equals(obj);
    }

    public static bool operator !=(Aggro lhs, Aggro rhs)
    {
        return lhs.aggro != rhs.aggro || lhs.controller != rhs.controller;
    }


}

public class TroopController : MonoBehaviour, IDamageable
{
    public enum State
    {
        Stand, MoveTo, Attack
    }

    /// <summary>
    /// Holds one entry per troop targeting this one, added by that troop's SetTarget. TakeDame
    /// raises the matching entry, and RefreshAggro picks the highest.
    /// </summary>
    [ReadOnly]
    public List<Aggro> underAttack = new List<Aggro>();

    #region Cache
    Animator _animator;
    TroopData _troopData;
    NavMeshAgent _navMeshAgent;
    AI _aI;
    #endregion

    #region Elem
    /// <summary>
    /// Current Active animator component
    /// </summary>
    public Animator animator
    {
        get
        {
            return _animator = _animator ?? GetComponentInChildren<Animator>();
        }
    }
    public TroopData troopData
    {
        get
        {
            return (_troopData = _troopData ?? GetComponent<TroopData>());
        }
    }

    public NavMeshAgent navMeshAgent
    {
        get
        {
            return _navMeshAgent ?? (_navMeshAgent = GetComponent<NavMeshAgent>());
        }
    }

    public AI aI
    {
        get
        {
            return _aI ?? (_aI = GetComponent<AI>() ?? GetComponentInChildren<AI>());
        }
    }
    #endregion
    #region UI
    /// <summary>
    /// Health stuffs
    /// </summary>
    public Image healthFiller;
    public GameObject healthGroup;
    #endregion

    /// <summary>
    /// Maximum health set by SetHealth. The bar fill is current health divided by it.
    /// </summary>
    [ReadOnly]
    public int startHealth = 0;
    [SerializeField]
    [ReadOnly]
    int _Health = 0;
    public int Health
    {
        get
        {
            return _Health;
        }
        // Negative values clamp to 0. When health first reaches 0 it becomes -1 and Death runs,
        // and every later set returns at once. For example, 5 health taking 8 damage gives -3,
        // which clamps to 0, sets fill to 0, then becomes -1.
        set
        {
            // If death, skip
            if (_Health == -1) return;
            _Health = Mathf.Clamp(value, 0, int.MaxValue);
            healthFiller.fillAmount = _Health / (startHealth * 1f);
            if (_Health == 0)
            {
                _Health = -1;
                Death();
            }
        }
    }

    /// <summary>
    /// startHealth is set before Health so the fill uses the new maximum. For example, 120 gives a
    /// full bar.
    /// </summary>
    public void SetHealth(int health)
    {
        startHealth = health;
        Health = startHealth;
        RefreshHealthGroup();
    }


    /// <summary>
    /// FSM state
    /// </summary>
    [ReadOnly]
    public State state = State.Stand;
    /// <summary>
    /// Target to move, attack
    /// </summary>
    [ReadOnly]
    public TroopController target;

    /// <summary>
    /// The entry added to the opponent's list starts at the opponent's own troop aggro. Calling
    /// again for the same opponent adds nothing.
    /// </summary>
    public void SetTarget(TroopController opponent)
    {
        target = opponent;

        Debug.Log(name + "," + opponent.name);

        if (!opponent.underAttack.Any(u => u.controller == this))
        {
            opponent.underAttack.Add(new Aggro(opponent.aI.Troop().aggro, this));
        }
        else
        {
            Debug.Log("EXIST TARGET" + opponent.name);
        }
    }

    /// <summary>
    /// Update length of aggro update
    /// </summary>
    float aggroTimer = 0;

    /// <summary>
    /// Ask turnbase for perform find opponent
    /// </summary>
    public void FindOpponent()
    {
        Singleton<TurnBase>.instance.FindOpponent(this);
    }

    /// <summary>
    /// Take a dame from other AI
    /// </summary>
    /// <param name="dame"></param>
    public void TakeDame(TroopController dealer, int dame, int aggro)
    {
        // Only a dealer registered through SetTarget gains aggro, and only its first entry. Damage
        // applies either way.
        for (int i = 0; i < underAttack.Count; i++)
        {
            if (underAttack[i].controller == dealer)
            {
                underAttack[i] = new Aggro(underAttack[i].aggro + aggro, underAttack[i].controller);
                break;
            }
        }
        Health -= dame;
    }

    /// <summary>
    /// Hiding the health bar also stops Update. The agent is stopped before it is disabled, because
    /// StopAgent skips disabled agents.
    /// </summary>
    void Death()
    {
        animator.SetTrigger("Death");
        healthGroup.SetActive(false);
        StopAgent();
        navMeshAgent.enabled = false;
    }

    void StopAgent()
    {
        // isStopped is only touched on an active object with an enabled agent.
        if (gameObject.activeInHierarchy && navMeshAgent.enabled)
        navMeshAgent.isStopped = true;
    }

    void ResumeAgent()
    {
        if (gameObject.activeInHierarchy && navMeshAgent.enabled)
        navMeshAgent.isStopped = false;
    }

    /// <summary>
    /// Like Death, hiding the health bar ends per-frame updates, but the agent stays enabled.
    /// </summary>
    public void Victory()
    {
        animator.SetTrigger("Victory");
        healthGroup.SetActive(false);
        StopAgent();
    }

    /// <summary>
    /// Change opponent by aggro
    /// </summary>
    void RefreshAggro()
    {
        // Retargeting runs once every aggroData.refreshRate seconds.
        aggroTimer += Time.deltaTime;
        if (aggroTimer < GameConfig.instance.aggroData.refreshRate) return;
        aggroTimer = 0;
        // Choose highest aggro
        Aggro max = underAttack.Max((current, next) =>
        {
            // If current less than next -> true, swap to higher
            return current.aggro < next.aggro;
        });
        // If found, and diff
        if (max.controller && max.controller != this.target)
        {
            // For example, attackers at 10 and 25 aggro make the 25 one the target.
            target = max.controller;
        }
        // A dead target reads -1 here, so TurnBase is asked for another opponent.
        if (target && target.Health <= 0)
        {
            Debug.Log("Target died, Find new target");
            Singleton<TurnBase>.instance.FindOpponent(this);
        }
    }

    void RefreshHealthGroup()
    {
        // A fixed world rotation each frame keeps the bar from turning with the troop.
        healthGroup.transform.rotation = Quaternion.Euler(0, 0, 90);
    }

    void StandToMove()
    {
        animator.SetBool("Moving", true);
        state = State.MoveTo;
    }

    void AttackToMove()
    {
        animator.SetBool("Moving", true);
        animator.SetBool("Attacking", false);
        state = State.MoveTo;
        Debug.Log("ATTACK TO MOVE");
        ResumeAgent();
    }

    void MoveToAttack()
    {
        animator.SetBool("Moving", false);
        animator.SetBool("Attacking", true);
        StopAgent();
        state = State.Attack;
    }

    /// <summary>
    /// Stand moves once a target exists. MoveTo attacks within stoppingDistance, and Attack moves
    /// again only beyond stoppingDistance + bonusAttackRange. With stopping 2 and bonus 1, the
    /// troop attacks at 2 or closer and chases again at 3 or farther, so it does not flicker
    /// between states.
    /// </summary>
    void UpdateAnimationState()
    {
        switch (state)
        {
            case State.Stand:
                if (target && animator.GetBool("Moving") == false)
                {
                    StandToMove();
                }
                break;
            case State.MoveTo:
                if (Vector3.Distance(transform.position, target.transform.position) <= navMeshAgent.stoppingDistance 
                    && animator.GetBool("Attacking") == false)
                {
                    MoveToAttack();
                }
                break;
            case State.Attack:
                if(Vector3.Distance(transform.position, target.transform.position) >= navMeshAgent.stoppingDistance + aI.Troop().bonusAttackRange)
                {
                    AttackToMove();
                }
                break;
        }
    }

    void Update()
    {
        // Dead troops, troops whose health bar is hidden after Death or Victory, and troops
        // without a target skip all per-frame work.
        if (Health <= 0 || !healthGroup.activeInHierarchy || target == null) return;
        UpdateAI();
        RefreshAggro();
        RefreshHealthGroup();
        UpdateAnimationState();
    }

    /// <summary>
    /// Little AI attack more aggro unit
    /// </summary>
    void UpdateAI()
    {
        if (target)
        {
            switch (state)
            {
                case State.MoveTo:
                    // The destination is refreshed every frame so the agent follows a moving
                    // target.
                    navMeshAgent.SetDestination(target.transform.position);
                    break;
                case State.Attack:
                    // While attacking, the agent is stopped, so the troop only turns to face its
                    // target.
                    transform.LookAt(target.transform);
                    break;
            }
        }
    }


}
