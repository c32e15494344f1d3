/*
 * Plays the fall sound only the first time an object tagged "man" enters this trigger.
 */
using UnityEngine;

public class AirFail : MonoBehaviour
{
    private bool isfail;
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("man"))
        {
            if (isfail) return;
            isfail = true;
            soundManager.playSound(GameSounds.Fall);
        }
    }
}
