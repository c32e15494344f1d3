/*
 * On the first trigger by a collider tagged "man", the next level is saved as unlocked and the
 * case animation opens. A video is shown once the counter reaches three, and the game is advanced
 * and won. isFinished stops repeat triggers from running this again.
 */
using System;
using ZALVALIX;
using UnityEngine;
using PlayerPrefs = ZALVALIX.PlayerPrefs;

public class FinishLevel : MonoBehaviour
{
    public int levelID = 1;
    
    public Animator caseAnimator;

    private bool isFinished;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("man"))
        {
            if(isFinished)
                return;

            isFinished = true;
            int lastLevel = PlayerPrefs.GetInt("level", 1);
            // The saved level only ever rises, so replaying an earlier level never lowers it.
            if (levelID + 1 > lastLevel)
            {
                PlayerPrefs.SetInt("level", levelID + 1);
            }
            
            caseAnimator.SetBool("isOpen", true);
                
            // Starting from 0, three finishes raise the counter to 3, and the fourth shows the
            // video and resets it.
            if (Serializable<PickaxeData>.instance.deathCount >= 3)
            {
                Monetization.ShowVideo();
                Serializable<PickaxeData>.instance.deathCount = 0;
            }
            else
            {
                Serializable<PickaxeData>.instance.deathCount++;
            }
            
            // currentLevel is capped so it never goes past 4.
            if (GameMainWindow.currentLevel < 4)
            {
                GameMainWindow.currentLevel++;
            }
            GameMainWindow.Instance.WinGame();
        }
    }
}
