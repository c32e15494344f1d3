/*
 * Shoot deactivates the fireball when the target is missing or dead. Otherwise it moves the
 * fireball to the handler's position and rotation and records the owner. The target is only
 * checked, not stored.
 */
using UnityEngine;
using ZALVALIX;

public class FireBall : MonoBehaviour {

    public TroopController owner;

    public void Shoot(TroopController owner, Transform handler, TroopController target)
    {
        if (target == null || target.Health <= 0)
        {
            Debug.Log("Target died, self dispose");
            gameObject.SetActive(false);
            return;
        }

        transform.rotation = handler.rotation;
        transform.position = handler.position;
        this.owner = owner;
    }
}
