/*
 * Holds a physics-driven pot and its hammer, and puts them back in their starting pose when a
 * level is replayed. GameInit must run first, because it captures the pot's world position and the
 * hammer's local pose that Restart and ResetChuizi restore. GameWin freezes the pot by zeroing its
 * velocity and making it kinematic. Restart moves the pot back and hands it to physics again.
 */
using UnityEngine;

namespace ZennorexTools.Num
{
    /// <summary>
    /// The man in the pot: the pot's body and the hammer.
    /// </summary>
    public class GameMan : MonoBehaviour
    {
        public Rigidbody2D pot;
        public Transform hammer;
        public bool onGround;

        Vector2 startPosition;
        Vector3 hammerPosition;
        Quaternion hammerRotation;

        public void GameInit()
        {
            startPosition = pot.transform.position;
            hammerPosition = hammer.localPosition;
            hammerRotation = hammer.localRotation;
            onGround = false;
        }

        public void Reset(Vector2 pos)
        {
            pot.transform.position = pos;
            pot.velocity = Vector2.zero;
        }

        public void ResetChuizi()
        {
            hammer.localPosition = hammerPosition;
            hammer.localRotation = hammerRotation;
        }

        public Vector2 GetPosition()
        {
            return pot.transform.position;
        }

        public void GameWin()
        {
            pot.velocity = Vector2.zero;
            pot.isKinematic = true;
        }

        public void Restart()
        {
            Reset(startPosition);
            pot.isKinematic = false;
        }

        public void OnGuanziTouchGround()
        {
            onGround = true;
        }

        public void OnGuanziExithGround()
        {
            onGround = false;
        }
    }
}
