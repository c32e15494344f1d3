/*
 * Drives the climbing scene through the player as a user would, then checks what the game saves,
 * shows and plays. Each test starts a fresh run, most of them through Enter. State is read back
 * from the game's singletons, from the saved-data store, and from the printed output, where sounds
 * and ads appear as lines. Saved keys carry the "_1.2" suffix, so they must be spelled exactly as
 * here.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZALVALIX;

/// <summary>What the climbing game does, started where the user starts it.</summary>
public class ClimbTests
{
    static ZennorexTools.Num.GameMan Man => GamePlay.Instance.man;
    /// <summary>
    /// Parses the vector the game saved under the key.
    /// </summary>
    static Vector2 Saved(string key) => StringTools.StringToVec2(CodePlayerPrefs.GetString(key, ""));

    /// <summary>
    /// Starts a new run of the climb scene and presses Play, which puts the game in play with the
    /// man near the origin.
    /// </summary>
    static void Enter()
    {
        Play.New("Climb");
        Player.Click("PlayButton");
    }

    [Fact]
    public void EnterAutoSaveSavePointsAndReset()
    {
        Enter();
        Assert.True(GamePlay.Instance.inplay);
        Assert.True(Man.GetPosition().magnitude < 0.05f);
        Man.Reset(new Vector2(6, 0.5f));
        // 5.5 s is long enough that the man's position at (6, 0.5) is expected to have been
        // autosaved as the last point.
        Player.Wait(5.5f);
        Assert.True((Man.GetPosition() - Saved("UserLastPoint_1.2")).magnitude < 0.01f);
        // The second call has the lower code 1, so it is expected not to replace the point saved
        // with code 2.
        GamePlay.Instance.SavePoint(new Vector2(3, 4), 2);
        GamePlay.Instance.SavePoint(new Vector2(1, 1), 1);
        Assert.Equal(new Vector2(3, 4), Saved("UserSavePoint_1.2"));
        Assert.Contains("sound: ad_bgm", Play.Output);
        // Reset moves the man back to the save point, to within half a unit.
        Player.Click("ResetButton");
        Assert.True((new Vector2(3, 4) - Man.GetPosition()).magnitude < 0.5f);
        Man.hammer.localPosition = new Vector3(9, 9, 0);
        Player.Click("HammerButton");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), Man.hammer.localPosition);
        // The key is removed first, so only the pause can have written it again.
        CodePlayerPrefs.DeleteKey("UserLastPoint_1.2");
        Engine.Pause(true);
        Player.Frames(1);
        Assert.True(CodePlayerPrefs.HasKey("UserLastPoint_1.2"));
        // The next run puts the man back at his last saved point.
        var last = Saved("UserLastPoint_1.2");
        // Reusing this run's data folder keeps what it saved, so the new run starts the man at the
        // last point.
        Play.New("Climb", Play.Dir);
        Player.Click("PlayButton");
        Assert.True((last - Man.GetPosition()).magnitude < 0.05f);
    }

    [Fact]
    public void WinRestartAndExit()
    {
        Enter();
        // Waiting for an autosave makes sure a last point and a time exist before the win has to
        // clear them.
        Player.Wait(5.5f);
        GamePlay.Instance.SavePoint(new Vector2(3, 4), 1);
        GameMainWindow.Instance.WinGame();
        // A win is expected to delete all four saved keys.
        foreach (var key in new[] { "UserSavePoint_1.2", "UserSavePointCode_1.2", "UserLastPoint_1.2", "UserLastTime_1.2" })
            Assert.False(CodePlayerPrefs.HasKey(key));
        Assert.Contains("sound: end_bgm", Play.Output);
        Assert.True(GameMainWindow.Instance.winPanel.activeSelf);
        Assert.True(Man.pot.isKinematic);
        Player.Wait(3);
        // Three seconds after the win, the effect window holds 40 to 60 texture pieces, and the
        // first is still below y 1000.
        var window = Play.Find<WinEffectWindow>();
        var pieces = window.GetComponentsInChildren<UITexture>();
        Assert.InRange(pieces.Length, 40, 60);
        Assert.True(pieces[0].transform.localPosition.y < 1000);
        Player.Wait(45);
        // Unity's overloaded comparison makes a destroyed object equal null, so this checks that
        // the window removed itself within 45 s.
        Assert.True(window == null);

        Player.Click("RestartButton");
        Assert.False(GamePlay.Instance.win || Man.pot.isKinematic);
        Player.Wait(5.5f);
        // After the restart, the autosaved play time must lie between 4 and 5.6 s of the 5.5 s
        // waited.
        Assert.InRange(CodePlayerPrefs.GetDouble("UserLastTime_1.2", 0), 4, 5.6);
        Player.Click("ExitButton");
        // Exit moves the play panel below y 0, and half a second later it is back at 0.
        Assert.True(GamePlay.Instance.transform.localPosition.y < 0);
        Player.Wait(0.5f);
        Assert.Equal(0, GamePlay.Instance.transform.localPosition.y);
        // Menu02 must appear exactly twice in the whole run's output.
        Assert.Equal(2, Play.Output.Split('\n').Count(l => l == "sound: Menu02"));
    }

    [Fact]
    public void PotManGroundFinishLineAndRewardedReset()
    {
        Enter();
        Player.Wait(1);
        Assert.True(Man.onGround);
        // Moving up by 10 lifts the man off the ground.
        Player.Move(0, 10);
        Assert.False(Man.onGround);
        GamePlay.Instance.SavePoint(new Vector2(-5, 3), 1);
        // The rewarded video puts the man exactly at the save point just set.
        AdsManager.instance.ShowRewardVideo();
        Assert.Equal(new Vector2(-5, 3), Man.GetPosition());
        Player.Move(0, 30);
        Assert.Contains("ad: interstitial shown", Play.Output);
        Assert.True(GameMainWindow.Instance.gameOverPanel.activeSelf);
    }

    [Fact]
    public void FinishLevelOpensCaseAndWins()
    {
        Enter();
        // Two upward moves of 20 reach the finish line.
        Player.Move(0, 20);
        Player.Move(0, 20);
        // Finishing level 1 stores level 2 and sets the death count to 1, while the current level
        // stays 1.
        Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("level", 1));
        Assert.True(Play.Find<FinishLevel>().caseAnimator.GetBool("isOpen"));
        Assert.Equal(1, Serializable<PickaxeData>.instance.deathCount);
        Assert.Equal(1, GameMainWindow.currentLevel);
        Assert.True(GameMainWindow.Instance.winPanel.activeSelf);
        Assert.NotNull(Play.Find<WinEffectWindow>());
    }

    [Fact]
    public void FallSoundOnce()
    {
        // There is no Play click here, so falling and the map items run in the scene without
        // entering the game.
        Play.New("Climb");
        Player.Wait(1);
        Assert.DoesNotContain("sound: fall", Play.Output);
        Player.Move(-6, 4);
        Player.Wait(1);
        Player.Move(-6, 4);
        Player.Wait(1);
        // The man falls twice, yet exactly one fall line is expected.
        Assert.Single(Play.Output.Split('\n'), l => l == "sound: fall");
    }

    [Fact]
    public void MapItemsMove()
    {
        Play.New("Climb");
        var windmill = GameObject.Find("Windmill").transform;
        var force = GameObject.Find("ForcePlatform").transform;
        var mover = GameObject.Find("MovingPlatform").transform;
        // Each extreme starts at the first position and widens over the 240 frames.
        float top = force.position.y, bottom = top, left = mover.position.x, right = left;
        for (int i = 0; i < 240; i++)
        {
            Player.Frames(1);
            top = Mathf.Max(top, force.position.y);
            bottom = Mathf.Min(bottom, force.position.y);
            left = Mathf.Min(left, mover.position.x);
            right = Mathf.Max(right, mover.position.x);
        }
        var turned = windmill.rotation * Vector3.right;
        // The windmill is expected to have turned far enough that its right axis has a y between
        // 0.6 and 0.7.
        Assert.InRange(turned.y, 0.6f, 0.7f);
        Assert.InRange(top, 5, 7.1f);
        Assert.InRange(bottom, 1.5f, 2.01f);
        Assert.InRange(left, 4.5f, 5.1f);
        Assert.InRange(right, 24.9f, 25.5f);
        // A disabled windmill must keep exactly the same rotation over the next second.
        windmill.gameObject.SetActive(false);
        Player.Wait(1);
        Assert.Equal(turned, windmill.rotation * Vector3.right);
    }
}
