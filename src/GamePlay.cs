/*
 * Keeps a play session's progress on disk. While in play and not won, the man's position is
 * auto-saved every five seconds, and also when the app pauses or quits. Total play time builds up
 * across sessions through lastTime and lastMarkTime. SavePoint records checkpoints that only move
 * forward. GameWin clears every saved key. EnterGame must run first, since it restores the
 * position and time and sets inplay, without which no auto-save happens. GameSounds names the
 * sound clips.
 */
using ZennorexTools.Num;
using UnityEngine;
using Uween;


public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;
    public GameMan man;
    static double _adTime;
    /// <summary>
    /// Setting adTime also resets the timer of the invoke function stored under autoadId, when that
    /// id is above zero.
    /// </summary>
    public static double adTime { get { return _adTime; } set { _adTime = value; if (autoadId > 0) { AppMain.ResetInvokeFuncTime(autoadId); } } }
    /// <summary>
    /// Seconds gathered since the last auto-save, checked against _autoSaveTime.
    /// </summary>
    float _sat;
    float _autoSaveTime = 5;
    static int autoadId = -1;
    static uiTools.Callback fx;

    public bool win;


    /// <summary>
    /// Total play time across sessions; lastMarkTime is the clock reading where the not yet counted
    /// stretch began.
    /// </summary>
    double lastTime;
    double lastMarkTime;
    public bool inplay;
    void Start()
    {
        Instance = this;
    }
    void Update()
    {
        HandleAutoSave();
    }

   public void GameInit()
    {
        man.GameInit();
    }
    public void GameReset()
    {
        // Puts the man back at the last checkpoint, not at the last auto-saved point.
        man.Reset(GetSavePoint());
        // On Android, once fullPageShowAdTime has passed since adTime, the rate flag is set once
        // and then stays set.
        if (Constance.GetCurrentTime() - adTime > Constance.fullPageShowAdTime && PlayerPrefs.GetInt("UserHasShowedRate", 0) == 0 && Application.platform== RuntimePlatform.Android)
        {
            PlayerPrefs.SetInt("UserHasShowedRate", 1);
        }
    }
    public void ChuiziReset()
    {
        man.ResetChuizi();
        win = false;
    }
    public Vector2 GetSavePoint()
    {
        // With no checkpoint stored, this gives the origin.
        return StringTools.StringToVec2(CodePlayerPrefs.GetString("UserSavePoint_1.2", StringTools.Vec2ToString(Vector2.zero)));
    }
    public void HandleAutoSave()
    {
        if (!inplay) return;
        // Nothing is written after a win, so the keys GameWin deleted stay deleted.
        if (win) return;
        _sat += Time.deltaTime;
        // At about 60 frames a second, roughly 300 frames add up past five seconds.
        if (_sat > _autoSaveTime)
        {

            string spos = StringTools.Vec2ToString(man.GetPosition());
            CodePlayerPrefs.SetString("UserLastPoint_1.2", spos);
            CodePlayerPrefs.Save();
            _sat = 0;
            UpdateLastTime();
        }
    }
    void UpdateLastTime()
    {
        // Adds the stretch since the mark, then moves the mark to now, so no time is counted
        // twice: lastTime 100, mark 40, now 50 gives lastTime 110 and mark 50.
        lastTime += Constance.GetCurrentTime() - lastMarkTime;
        lastMarkTime = Constance.GetCurrentTime();
        CodePlayerPrefs.SetDouble("UserLastTime_1.2", lastTime);
    }

    private void OnApplicationPause(bool pause)
    {
        if (!inplay) return;
        // Setting the counter to the threshold makes the next Update save the position at once; a
        // pause saves it now, with the time played up to it.
        _sat = _autoSaveTime;
        if (pause) HandleAutoSave();
        if (!pause)
        {
            // Moving the mark on resume leaves the paused time uncounted.
            lastMarkTime = Constance.GetCurrentTime();
        }
    }

    private void OnApplicationQuit()
    {
        if (!inplay) return;
        // No Update runs after quitting, so the position and play time are saved here.
        _sat = _autoSaveTime;
        HandleAutoSave();
    }




    public void GameWin()
    {
        // Repeated win calls do nothing after the first.
        if (win) return;
        UpdateLastTime();
        // Play time in hundredths, truncated: 12.345 becomes 1234.
        int time = (int)(lastTime * 100);
        AppMain.Instance.StopBgm();
        soundManager.SetBgmLoop(true);
        soundManager.playBGM(GameBGMS.End);

        // With these keys gone, the next EnterGame starts at the origin with zero play time.
        CodePlayerPrefs.DeleteKey("UserSavePoint_1.2");
        CodePlayerPrefs.DeleteKey("UserSavePointCode_1.2");
        CodePlayerPrefs.DeleteKey("UserLastPoint_1.2");
        CodePlayerPrefs.DeleteKey("UserLastTime_1.2");
        CodePlayerPrefs.DeleteKey("UserOldLastTime_1.2");
        man.GameWin();
        GameMainWindow.Instance.GameWin();
        WinEffectWindow.Show();
        win = true;
    }

    public void GameRestart()
    {
        man.Restart();
        win = false;
        lastTime = 0;
        lastMarkTime = Constance.GetCurrentTime();
        soundManager.SetBgmLoop(false);
        AppMain.Instance.PlayBgm();

    }
    public void EnterGame(bool isanim=true)
    {

        GameInit();
        // A last point saved with no stored time gets the UserOldLastTime_1.2 flag.
        if (CodePlayerPrefs.HasKey("UserLastPoint_1.2") && !CodePlayerPrefs.HasKey("UserLastTime_1.2"))
        {
            CodePlayerPrefs.SetBool("UserOldLastTime_1.2", true);
        }
        // The man goes back to his last auto-saved point, else to the save point.
        Vector2 sp = StringTools.StringToVec2(CodePlayerPrefs.GetString("UserLastPoint_1.2", StringTools.Vec2ToString(GetSavePoint())));
        man.Reset(sp);

        // Play time goes on from the stored total, and the mark starts now, so time spent outside
        // play is not counted.
        lastTime = CodePlayerPrefs.GetDouble("UserLastTime_1.2", 0);
        lastMarkTime = Constance.GetCurrentTime();
        adTime = Constance.GetCurrentTime();
        inplay = true;
    }
    public void ExitGame(bool isanim = true)
    {
        if (isanim)
        {
            // With animation, the menu music starts only after the slide-out ends.
            OnExitAnim(() => { _ExitGame(); });
        }
        else
        {
            _ExitGame();
        }
    }

    void _ExitGame()
    {
        soundManager.playBGM(GameBGMS.Menu);
    }
    public void OnEnterAnim()
    {
        var t = TweenY.Add(gameObject, 0.3f, 0f);
        // Slides in over 0.3 seconds from one screen height below to y 0.
        t.From(-Constance.getScreenHeight());
        t.Easing = UTweenEraseHelper.GetErasings(UTweenEaseType.QuadraticOut);
    }
    public void OnExitAnim(uiTools.Callback callback = null)
    {
        var t = TweenY.Add(gameObject, 0.3f, -Constance.getScreenHeight());
        t.Easing = UTweenEraseHelper.GetErasings(UTweenEaseType.QuadraticOut);
        t.OnComplete += ()=> {
            if (callback != null) callback();
            // After the callback, the object goes back to local y 0.
            uiTools.setLocalPositionY(gameObject, 0);
        };

    }


    public void SavePoint(Vector2 vpos,int code)
    {
        int lastsc = CodePlayerPrefs.GetInt("UserSavePointCode_1.2", -1);
        // Checkpoints only move forward. The stored code starts at -1, and when it is 3, codes 2
        // and 3 are ignored while 4 is saved.
        if (code <= lastsc) return;
        string spos = StringTools.Vec2ToString(vpos);
        CodePlayerPrefs.SetString("UserSavePoint_1.2", spos);
        CodePlayerPrefs.SetInt("UserSavePointCode_1.2", code);
        UpdateLastTime();
        CodePlayerPrefs.Save();

        soundManager.playSound(GameSounds.ShowAd);
        // Same elapsed-time test as in GameReset.
        if (Constance.GetCurrentTime() - adTime > Constance.fullPageShowAdTime)
        {
            if (PlayerPrefs.GetInt("UserHasShowedRate", 0) == 0 && Application.platform == RuntimePlatform.Android)
            {
                PlayerPrefs.SetInt("UserHasShowedRate", 1);
            }
            else if (!UserData.getUserIsRemoveAD())
            {
                AppMain.AddInvokeFunc(1f, () =>
                {
                });
            }
        }

    }

}







/// <summary>
/// String names of sound clips passed to soundManager.
/// </summary>
public struct GameSounds
{
    public static readonly string Button = "fx_button";
    public static readonly string Force1 = "force1";
    public static readonly string Force2 = "force2";
    public static readonly string Attack = "attack1";
    public static readonly string Fall = "fall";
    public static readonly string Climb = "climb";
    public static readonly string Knock = "knock";

    public static readonly string ShowAd = "ad_bgm";
}
