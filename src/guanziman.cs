/*
 * Passes a body's physics contacts on to the GameMan. Touching or leaving the ground layer calls
 * the man's ground handlers. Entering a finishLine trigger shows a video and ends the game through
 * GameMainWindow. While enabled, it listens for rewarded-video rewards and resets play to the last
 * checkpoint.
 */
using ZennorexTools.Num;
using UnityEngine;

public class guanziman : MonoBehaviour
{
    public GameMan man;

    private void OnEnable()
    {
        // Added here and removed in OnDisable, so one listener is held per enable.
        AdsManager.instance.OnRewardedVideoRewarded.AddListener(OnRewared);
    }

    private void OnDisable()
    {
        AdsManager.instance.OnRewardedVideoRewarded.RemoveListener(OnRewared);
    }

    private void OnRewared(int i)
    {
        GamePlay.Instance.GameReset();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.layer == LayerMask.NameToLayer("ground"))
        {
            man.OnGuanziTouchGround();
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer("finishLine"))
        {
            ZALVALIX.Monetization.ShowVideo();
            GameMainWindow.Instance.GameOver();
        }
    }

    private void OnCollisionStay2D(Collision2D coll)
    {
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.layer == LayerMask.NameToLayer("ground"))
        {
            man.OnGuanziExithGround();
        }
    }
}
