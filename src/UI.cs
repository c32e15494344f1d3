/*
 * Drives the battle HUD and menus: gold and unit counters, video and purchase bonuses, game speed,
 * audio toggles and level navigation. LoadData sets the level's base gold and unit cap, adding
 * bonuses saved under per-level keys. AddTroop and RemoveTroop charge and refund gold and slots
 * around callbacks from PlaceTroopData. Settings live in Serializable<GameData>.instance, and
 * every level change reloads the Game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZALVALIX;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PlayerPrefs = ZALVALIX.PlayerPrefs;

public class UI : Singleton<UI>
{
    public List<GameObject> unusedOnBattle;
    public Animator alertAnimator;

    public Animator moneyAlert;
    public Animator armyAlert;

    public Text moneyDisplayer;
    public Text unitDisplayer;

    public Text moneyRewardDisplayer;
    public Text unitRewardDisplayer;

    public Text moneyIAPDisplayer;
    public Text unitIAPDisplayer;

    public Text gameSpeedDisplayer;
    public Text levelDisplayer;

    public Image soundDisplayer;
    public Image musicDisplayer;

    public GameObject prevLevelBtn;
    public GameObject nextLevelBtn;
    public GameObject jumpBackBtn;
    public Button rewardMoneyBtn;
    public Button rewardTroopBtn;

    public Text troopAttack;
    public Text troopHealth;
    public Text troopAttackSpeed;
    public Text troopMoveSpeed;
    public Text troopAttackRange;
    public Animator troopStatAnimator;


    /// <summary>
    /// Units placed so far; AddTroop keeps it at or below maxTroop.
    /// </summary>
    [ReadOnly]
    [SerializeField]
    int _createdTroop;

    [ReadOnly]
    [SerializeField]
    int maxTroop;

    [ReadOnly]
    [SerializeField]
    int _money;

    /// <summary>
    /// Base values before saved bonuses, used to size each bonus so bonuses do not grow from
    /// earlier bonuses.
    /// </summary>
    int baseMoney;
    int baseTroop;

    /// <summary>
    /// Index into the configured gameSpeeds list; setting it applies the matching Time.timeScale.
    /// </summary>
    public int gameSpeed
    {
        get { return Serializable<GameData>.instance.gameSpeed; }
        set
        {
            Serializable<GameData>.instance.gameSpeed = value;
            LoadSpeedState();
        }
    }

    public int createdTroop
    {
        get { return _createdTroop; }
        set
        {
            _createdTroop = value;
            // The label shows placed units against maxTroop, so it must be refreshed whenever
            // maxTroop changes too.
            unitDisplayer.text = (createdTroop.ToString().insertBefore("Units: ").insertAfter("/")) + maxTroop;
        }
    }

    public int money
    {
        get { return _money; }
        set
        {
            _money = value;
            moneyDisplayer.text = money.ToString().insertBefore("GOLD: ");
        }
    }

    
    IEnumerator Start()
    {
        LoadSpeedState();
        LoadAudioState();
        LoadLevelState();
        LoadButtonState();

        // Polls every second because rewarded video availability can change without any event
        // reaching this class.
        while (true)
        {
            yield return new WaitForSeconds(1f);
            LoadButtonState();
        }
    }

    public void LoadScene(string sn)
    {
        // Restores normal speed so a fast game speed does not carry into the next scene.
        Time.timeScale = 1f;
        Debug.Log("SE");
        SceneManager.LoadScene(sn);
    }

    public void LoadButtonState()
    {
        // Both reward buttons are enabled together, only while the map is unlocked and a rewarded
        // video is ready.
        rewardTroopBtn.interactable = rewardMoneyBtn.interactable = !Map.instance.locked.activeInHierarchy && Monetization.isRewardVideoAvaiable;
    }

    private void LoadLevelState()
    {
        levelDisplayer.text = Serializable<GameData>.instance.selectedLevel.ToString().insertBefore("LEVEL ");
        prevLevelBtn.SetActive(Serializable<GameData>.instance.selectedLevel > 1);
        nextLevelBtn.SetActive(Map.instance.HasLevel(Serializable<GameData>.instance.selectedLevel + 1));
        // Shown only when the selected level is two or more away from the unlocked one, e.g.
        // unlocked 5 and selected 2.
        jumpBackBtn.SetActive((Serializable<GameData>.instance.selectedLevel - Serializable<GameData>.instance.unlockedLevel).abs() >= 2);
    }

    void LoadAudioState()
    {
        soundDisplayer.sprite = Serializable<GameData>.instance.enableSound ? ScriptableSingleton<GameConfig>.instance.renderData.soundOn : ScriptableSingleton<GameConfig>.instance.renderData.soundOff;
        musicDisplayer.sprite = Serializable<GameData>.instance.enableMusic ? ScriptableSingleton<GameConfig>.instance.renderData.musicOn : ScriptableSingleton<GameConfig>.instance.renderData.musicOff;
        Audio.soundEffect.mute = !Serializable<GameData>.instance.enableSound;
        Audio.backgroundMusic.mute = !Serializable<GameData>.instance.enableMusic;
    }

    void LoadSpeedState()
    {
        // gameSpeed must be a valid index into gameSpeeds; IncreaseGameSpeed keeps it in range by
        // wrapping.
        gameSpeedDisplayer.text = ScriptableSingleton<GameConfig>.instance.gamePlayData.gameSpeeds[gameSpeed].ToString().insertAfter("X");
        Time.timeScale = ScriptableSingleton<GameConfig>.instance.gamePlayData.gameSpeeds[gameSpeed];
    }

    public void BtnClickSound()
    {
        Audio.Play(AudioList.Btn);
    }
    
    public void ToggleMusic()
    {
        Serializable<GameData>.instance.enableMusic = !Serializable<GameData>.instance.enableMusic;
        LoadAudioState();
        BtnClickSound();
    }

    public void ToggleSound()
    {
        Serializable<GameData>.instance.enableSound = !Serializable<GameData>.instance.enableSound;
        LoadAudioState();
        BtnClickSound();
    }

    public void Home()
    {
        LoadScene("Menu");
    }

    public void FreeGold()
    {
        BtnClickSound();
        Monetization.ShowRewardVideo(
             () => { RewardMoney(); }
        );
        LoadButtonState();
        
        
    }

    void RewardTroop()
    {

        // The bonus is troopRewardRaito percent of the base cap before rounding, e.g. 20 on a base
        // of 50 gives 10. It is added both to the cap and to the level's saved total.
        int add = (ScriptableSingleton<GameConfig>.instance.rewardData.troopRewardRaito * (baseTroop / 100f)).roundTo(2).round();
        maxTroop += add;
        // Self-assignment re-runs the setter so the label picks up the new maxTroop.
        createdTroop = createdTroop;
        PlayerPrefs.SetInt(Serializable<GameData>.instance.selectedLevel + "Troop", PlayerPrefs.GetInt(Serializable<GameData>.instance.selectedLevel + "Troop", 0) + add);
        // The flag marks the bonus as earned from a video; purchases add to the same saved total
        // without setting it.
        PlayerPrefs.SetBool(Serializable<GameData>.instance.selectedLevel + "Troop", true);
    }

    void RewardMoney()
    {
        // Same scheme as RewardTroop but for gold, e.g. ratio 20 on 1000 base gold gives 200
        // before roundTo(50).
        int add = (ScriptableSingleton<GameConfig>.instance.rewardData.moneyRewardRaito * (baseMoney / 100f)).roundTo(50).round();
        money += add;
        PlayerPrefs.SetInt(Serializable<GameData>.instance.selectedLevel + "Money", PlayerPrefs.GetInt(Serializable<GameData>.instance.selectedLevel + "Money", 0) + add);
        PlayerPrefs.SetBool(Serializable<GameData>.instance.selectedLevel + "Money", true);
    }

    public void FreeTroop()
    {
        BtnClickSound();
        Monetization.ShowRewardVideo(
            () => { RewardTroop(); }
        );
        
        LoadButtonState();
        
    }

    public void StartBattle()
    {
        unusedOnBattle.ForEach(uo => Destroy(uo));
    }

    public void IncreaseGameSpeed()
    {
        BtnClickSound();
        // Wraps to the first speed after the last, e.g. with three speeds index 2 goes to 0.
        gameSpeed = gameSpeed + 1 < ScriptableSingleton<GameConfig>.instance.gamePlayData.gameSpeeds.Count ? gameSpeed + 1 : 0;
    }

    public void LoadData(int startMoney, int maxTroop)
    {
        // This level's saved bonuses are added on top of the base values passed in.
        this.maxTroop = maxTroop + PlayerPrefs.GetInt(Serializable<GameData>.instance.selectedLevel + "Troop", 0);
        money = startMoney + PlayerPrefs.GetInt(Serializable<GameData>.instance.selectedLevel + "Money", 0);
        baseMoney = startMoney;
        baseTroop = maxTroop;
        createdTroop = 0;

        // These labels preview the amounts that RewardMoney, RewardTroop and the purchase handlers
        // grant.
        moneyRewardDisplayer.text = "+" + (ScriptableSingleton<GameConfig>.instance.rewardData.moneyRewardRaito * (baseMoney / 100f)).roundTo(50).round();
        unitRewardDisplayer.text = "+" + (ScriptableSingleton<GameConfig>.instance.rewardData.troopRewardRaito * (baseTroop / 100f)).roundTo(2).round();

        moneyIAPDisplayer.text = "+" + (ScriptableSingleton<GameConfig>.instance.rewardData.iapMoneyRewardRaito * (baseMoney / 100f)).roundTo(50).round();
        unitIAPDisplayer.text = "+" + (ScriptableSingleton<GameConfig>.instance.rewardData.iapTroopRewardRaito * (baseTroop / 100f)).roundTo(2).round();

    }

    void Alert()
    {
        Audio.Play(AudioList.Failed);
        alertAnimator.SetTrigger("Alert");
    }

    public void AddTroop(GameConfig.TroopData.Troop troop, System.Action onSuccess)
    {
        // The unit cap is checked before gold, so a full army shows the army alert even when gold
        // is also short.
        if (createdTroop + 1 > maxTroop)
        {
            Alert();
            armyAlert.SetTrigger("Alert");
            return;
        }

        if (money < troop.cost)
        {
            Alert();
            moneyAlert.SetTrigger("Alert");
            return;
        }

        // Gold and the unit count change before onSuccess spawns the troop.
        money -= troop.cost;
        createdTroop++;
        onSuccess?.Invoke();
        TurnBase.instance.UpdateBattleState();
    }

    public void PrevLevel()
    {
        BtnClickSound();
        // No lower bound here; LoadLevelState hides the prev button at level 1.
        Serializable<GameData>.instance.selectedLevel--;
        Reload();
    }

    public void NextLevel()
    {
        BtnClickSound();
        if (Map.instance.HasLevel(Serializable<GameData>.instance.selectedLevel + 1))
        {
            Serializable<GameData>.instance.selectedLevel++;
        }
        // Reloads even when there is no next level.
        Reload();
    }

    void Reload()
    {
        // Cleared before loading so no troop selection carries into the new scene.
        SelectTroopData.currentTroop = null;
        SceneManager.LoadScene("Game");
    }

    public void Retry()
    {
        BtnClickSound();
        Reload();
    }

    public void OnPurchaseGoldComplete(UnityEngine.Purchasing.Product prod)
    {
        int add = (ScriptableSingleton<GameConfig>.instance.rewardData.iapMoneyRewardRaito * (baseMoney / 100f)).roundTo(50).round();
        money += add;
        PlayerPrefs.SetInt(Serializable<GameData>.instance.selectedLevel + "Money", PlayerPrefs.GetInt(Serializable<GameData>.instance.selectedLevel + "Money", 0) + add);
        
    }

    public void OnPurchaseArmyComplete(UnityEngine.Purchasing.Product product)
    {
        int add = (ScriptableSingleton<GameConfig>.instance.rewardData.iapTroopRewardRaito * (baseTroop / 100f)).roundTo(2).round();
        maxTroop += add;
        createdTroop = createdTroop;
        PlayerPrefs.SetInt(Serializable<GameData>.instance.selectedLevel + "Troop", PlayerPrefs.GetInt(Serializable<GameData>.instance.selectedLevel + "Troop", 0) + add);
    }

    public void RemoveTroop(GameConfig.TroopData.Troop troop, System.Action callback)
    {
        // The callback runs before the refund.
        callback?.Invoke();


        money += troop.cost;
        createdTroop--;
        TurnBase.instance.UpdateBattleState();

        if(createdTroop == 0)
        {
            Map.instance.ToggleEraser();
        }
    }

    public void JumpBack()
    {
        // Jumps straight to the highest unlocked level.
        Serializable<GameData>.instance.selectedLevel = Serializable<GameData>.instance.unlockedLevel;
        Reload();
    }
}
