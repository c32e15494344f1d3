/*
 * Pooled projectile. Shoot places the arrow at the handler's pose, stores owner and target, and
 * tints the trail and meshes by the owner's team. Update then flies it toward the target each
 * frame. On arrival it applies the owner's troop damage and aggro, spawns the owner's hit effect
 * and deactivates.
 */
using UnityEngine;
using System.Linq;
using ZALVALIX;

public class Arrow : MonoBehaviour {

    [ReadOnly]
    public TroopController owner;
    [ReadOnly]
    public TroopController target;

    TrailRenderer _trailRenderer;

    public TrailRenderer trailRenderer
    {
        get
        {
            return _trailRenderer ?? (_trailRenderer = GetComponentInChildren<TrailRenderer>());
        }
    }

    public void Shoot(TroopController owner, Transform handler, TroopController target)
    {
        // A missing or already dead target deactivates the arrow at once, so nothing is fired.
        // After death Health reads -1.
        if(target == null || target.Health <= 0)
        {
            Debug.Log("Target died, self dispose");
            gameObject.SetActive(false);
            return;
        }

        // Clearing first keeps a reused arrow from drawing its trail from where it last flew.
        trailRenderer.Clear();
        transform.rotation = handler.rotation;
        transform.position = handler.position;
        this.owner = owner;
        this.target = target;

        // Both colours follow the owner's team, the side that shot the arrow.
        var mat = owner.troopData.team == TroopData.Team.Player ? GameConfig.instance.renderData.playerMat : GameConfig.instance.renderData.enemyMat;

        var arrowMat = owner.troopData.team == TroopData.Team.Player ? GameConfig.instance.renderData.playerArrowTrailMat : GameConfig.instance.renderData.enemyArrowTrailtMat;

        trailRenderer.material = arrowMat;

        transform.GetComponentsInChildren<MeshRenderer>().ToList().ForEach(m =>
        {
            m.material = mat;
        });
    }

    void Update()
    {
        if (target)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * GameConfig.instance.arrowData.velocity);
            // Turning toward the target's position, raised by offset, after each step bends the
            // path so the arrow follows a moving target.
            transform.LookAt(target.transform.position.set(y: target.transform.position.y + GameConfig.instance.arrowData.offset));
            // The hit test compares offset + 1 against the distance to the target's root position.
            // With offset 1.5, the arrow lands within 2.5 units.
            if (Vector3.Distance(transform.position, target.transform.position) < (GameConfig.instance.arrowData.offset + 1))
            {
                target.TakeDame(owner, owner.aI.Troop().damage, owner.aI.Troop().aggro);
                owner.aI.CreateHit();
                gameObject.SetActive(false);
            }
        }
    }
}
