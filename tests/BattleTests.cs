/*
 * Drives the battle game the way a player would: each test starts a scene with Play.New, acts
 * through Player.Click with object names, Play.TapGround with ground coordinates, and Player.Wait,
 * Drag or Pinch, then checks the singletons' state and the lines printed to Play.Output. Every
 * test calls Play.New first, so no test depends on another's scene. Sound, ad and phase events are
 * only visible as text in Play.Output, so many asserts match exact log lines. Prices, gold and
 * unit limits asserted here follow from one another across tests, for example card 1 costing 100
 * from a start of 500 gold.
 */
using System.Linq;
using AgeOfWar;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using ZALVALIX;
using PlayerPrefs = ZALVALIX.PlayerPrefs;

/// <summary>What the battle game does, started where the user starts it.</summary>
public class BattleTests
{
    /// <summary>
    /// Both read the label text as displayed, so asserts compare whole strings such as "GOLD: 400".
    /// </summary>
    static string Gold => UI.instance.moneyDisplayer.text;
    static string Units => UI.instance.unitDisplayer.text;

    /// <summary>
    /// Taps count points along z = -4, two units apart from x = -4: a count of 4 taps x = -4, -2, 0
    /// and 2, before the battle starts.
    /// </summary>
    static void PlaceAndFight(string card, int count)
    {
        Player.Click(card);
        for (int i = 0; i < count; i++) Play.TapGround(-4 + 2 * i, -4);
        Player.Click("BattleButton");
    }

    [Fact]
    public void CardListCheapestFirstAndSelected()
    {
        Play.New("Game");
        var cards = TroopManager.instance.datas;
        Assert.Equal(13, cards.Count);
        Assert.Contains("Loaded 13 troops", Play.Output);
        Assert.Equal(cards.Select(c => c.Troop.data.cost).OrderBy(c => c), cards.Select(c => c.Troop.data.cost));
        Assert.Same(cards[0], SelectTroopData.currentTroop);
        Assert.True(cards[0].Outline.enabled);
        Assert.Equal("80", cards[0].costDisplayer.text);
        // Only troops with an id above 5 show their unlocker at the start, so ids 0 to 5 can be
        // placed without unlocking.
        Assert.All(cards, c => Assert.Equal(c.Troop.id > 5, c.troopUnlocker.gameObject.activeSelf));
    }

    [Fact]
    public void SelectCardShowsItsStats()
    {
        Play.New("Game");
        // The card named "3" is the one at index 3, which the asserts below rely on.
        Player.Click("3");
        var cards = TroopManager.instance.datas;
        Assert.True(cards[3].Outline.enabled && cards[3].checkMask.enabled);
        Assert.False(cards[0].Outline.enabled);
        Assert.Same(cards[3], SelectTroopData.currentTroop);
        Assert.Equal(cards[3].Troop.data.health.ToString(), UI.instance.troopHealth.text);
        Assert.Equal(cards[3].Troop.data.attackRange.ToString(), UI.instance.troopAttackRange.text);
    }

    [Fact]
    public void PriceFromPerUnitPricesRoundedToTen()
    {
        Play.New("Game");
        // Swordmen: 10 × 2 × (1 × 1) + 100 × 0.5 + 1.5 × 5 + 2 × 10 = 97.5, rounded to 100.
        Assert.Equal(100, GameConfig.instance.troopData.swordmen.cost);
        // The card named "1" shows the same rounded price that the config holds.
        Assert.Equal("100", GameObject.Find("1").GetComponent<SelectTroopData>().costDisplayer.text);
    }

    [Fact]
    public void PlaceTroopsUntilGoldRunsOut()
    {
        Play.New("Game");
        Player.Click("1");
        Play.TapGround(0, -4);
        var placed = PlaceTroopData.instance.placedTroops;
        var troop = Assert.Single(placed);
        Assert.Equal(TroopData.Team.Player, troop.team);
        // Tapping at (0, -4) places the troop at (0, 0, -4), so TapGround's two numbers are the x
        // and z of the ground point.
        Assert.True(Vector3.Distance(new Vector3(0, 0, -4), troop.transform.position) < 0.1f);
        Assert.Equal("GOLD: 400", Gold);
        Assert.Equal("Units: 1/6", Units);
        // Card 1 costs 100, so from 400 gold only four of these five taps can pay: 5 troops in
        // all, 0 gold left, and the last tap logs the failure sound.
        for (int i = 0; i < 5; i++) Play.TapGround(-5 + 2 * i, -6);
        Assert.Equal(5, placed.Count);
        Assert.Equal("GOLD: 0", Gold);
        Assert.Contains("sound: Failed", Play.Output);
    }

    [Fact]
    public void TapPlacedTroopRemovesAndRefunds()
    {
        Play.New("Game");
        Player.Click("1");
        Play.TapGround(0, -4);
        var troop = PlaceTroopData.instance.placedTroops[0];
        // Tapping the same point again removes the troop and refunds its full 100 gold; the
        // removed troop is expected to compare equal to null with ==, the engine's way of testing
        // a destroyed object.
        Play.TapGround(0, -4);
        Assert.Empty(PlaceTroopData.instance.placedTroops);
        Assert.True(troop == null);
        Assert.Equal("GOLD: 500", Gold);
        Assert.Equal("Units: 0/6", Units);
    }

    [Fact]
    public void ClearAllTroopsRefundsEveryOne()
    {
        Play.New("Game");
        Player.Click("1");
        Play.TapGround(0, -4);
        Play.TapGround(2, -4);
        // The clear button must empty all three places that hold player troops: the placement
        // list, the turn list and the scene itself.
        Player.Click("ClearButton");
        Assert.Empty(PlaceTroopData.instance.placedTroops);
        Assert.Empty(TurnBase.instance.player);
        Assert.DoesNotContain(Object.FindObjectsOfType<TroopData>(), t => t.team == TroopData.Team.Player);
        Assert.Equal("GOLD: 500", Gold);
        Assert.Equal("Units: 0/6", Units);
    }

    [Fact]
    public void EraserButtonSwitchesSprite()
    {
        Play.New("Game");
        Assert.Equal("Paint", Map.instance.eraserRender.sprite.name);
        Player.Click("EraserButton");
        Assert.Equal("Eraser", Map.instance.eraserRender.sprite.name);
        Player.Click("EraserButton");
        Assert.Equal("Paint", Map.instance.eraserRender.sprite.name);
    }

    [Fact]
    public void LevelEnemiesOnGridFacingThePlayer()
    {
        Play.New("Game");
        var enemies = TurnBase.instance.enemies;
        Assert.Equal(new[] { new Vector3(-2, 0, 8), new Vector3(0, 0, 8), new Vector3(2, 0, 6) }, enemies.Select(e => e.transform.position));
        // A forward vector whose z is below -0.99 means every enemy faces toward negative z, the
        // side where the player places troops.
        Assert.All(enemies, e => Assert.True((e.transform.rotation * Vector3.forward).z < -0.99f));
        Assert.All(enemies, e => Assert.Equal(TroopData.Team.Enemy, e.troopData.team));
        Assert.Equal("GOLD: 500", Gold);
        Assert.Equal("Units: 0/6", Units);
        Assert.Equal(GameConfig.instance.renderData.mapColors[0], Map.instance.mapRender.GetColor("_SpecColor"));
        Assert.False(Map.instance.locked.activeSelf);

        // Level 3 after a retry: 6 enemies, 1000 gold and mapColors[2], while level 1 used
        // mapColors[0], so level n takes colour n - 1 in these two cases.
        Serializable<GameData>.instance.selectedLevel = 3;
        Player.Click("RetryButton");
        Assert.Equal(6, TurnBase.instance.enemies.Count);
        Assert.Equal("GOLD: 1000", Gold);
        Assert.Equal(GameConfig.instance.renderData.mapColors[2], Map.instance.mapRender.GetColor("_SpecColor"));
        Assert.True(Map.instance.locked.activeSelf);
    }

    [Fact]
    public void StartBattleTargetsNearestAndResetsBonuses()
    {
        Play.New("Game");
        // The battle button stays disabled until at least one troop is placed.
        Assert.False(TurnBase.instance.battleBtn.interactable);
        // A stored gold bonus and a troop unlock for level 1 are set before the fight and must
        // both be cleared once the battle starts.
        PlayerPrefs.SetInt("1Money", 100);
        PlayerPrefs.SetBool(TroopUnlocker.GetKey(1, 7), true);
        PlaceAndFight("1", 2);
        Assert.True(TurnBase.instance.isBattleStarted);
        Assert.False(TurnBase.instance.uI.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("1Money", 0));
        Assert.False(PlayerPrefs.GetBool(TroopUnlocker.GetKey(1, 7)));
        var all = TurnBase.instance.player.Concat(TurnBase.instance.enemies).ToList();
        foreach (var troop in all)
        {
            // Each troop's target must be the closest troop of the other team by straight-line
            // distance.
            var nearest = all.Where(o => o.troopData.team != troop.troopData.team)
                .OrderBy(o => Vector3.Distance(o.transform.position, troop.transform.position)).First();
            Assert.Same(nearest, troop.target);
        }
    }

    [Fact]
    public void BattleOfEveryKind()
    {
        Play.New("Game");
        // Calling the purchase callback directly adds gold, enough for the five cards below to be
        // placed.
        UI.instance.OnPurchaseGoldComplete(new UnityEngine.Purchasing.Product());
        foreach (var (card, x) in new[] { ("2", -4), ("3", -2), ("4", 0), ("9", 2), ("10", 4) })
        {
            Player.Click(card);
            Play.TapGround(x, -2);
        }
        var enemies = TurnBase.instance.enemies.ToList();
        var arrow = Pool.GetPool<Arrow>(PoolList.Arrow);
        // An arrow shot by a player troop must take the player's trail material.
        arrow.Shoot(TurnBase.instance.player[0], TurnBase.instance.player[0].transform, enemies[0]);
        Assert.Same(GameConfig.instance.renderData.playerArrowTrailMat, arrow.trailRenderer.material);
        Player.Click("BattleButton");
        Player.Wait(20);
        foreach (var sound in new[] { "Bow", "Electric", "Spear", "Claw" }) Assert.Contains("sound: " + sound, Play.Output);
        // A dead enemy's model is hidden and moved below ground level.
        var model = enemies.First(e => e.Health <= 0).aI;
        Assert.False(model.gameObject.activeSelf);
        Assert.True(model.transform.position.y < 0);
    }

    [Fact]
    public void EndOfBattleVictoryOnceAndUnlock()
    {
        Play.New("Game");
        // Four troops of card 1 win level 1: the end phase and the interstitial ad each appear
        // once, surviving players hide their health bars, and level 2 unlocks.
        PlaceAndFight("1", 4);
        Player.Wait(40);
        Assert.True(TurnBase.instance.victory.activeSelf);
        Assert.False(TurnBase.instance.defeat.activeSelf);
        Assert.Single(Play.Output.Split('\n'), l => l.StartsWith("PHASE END"));
        Assert.Single(Play.Output.Split('\n'), l => l == "ad: interstitial shown");
        Assert.All(TurnBase.instance.player.Where(p => p.Health > 0), p => Assert.False(p.healthGroup.activeSelf));
        Assert.Equal(2, Serializable<GameData>.instance.unlockedLevel);
    }

    [Fact]
    public void EndOfBattleDefeat()
    {
        Play.New("Game");
        // A single troop of card 0 loses, so the unlocked level stays at 1.
        PlaceAndFight("0", 1);
        Player.Wait(40);
        Assert.True(TurnBase.instance.defeat.activeSelf);
        Assert.False(TurnBase.instance.victory.activeSelf);
        Assert.Contains("PHASE END, TEAM Enemy VICTORY!", Play.Output);
        Assert.Equal(1, Serializable<GameData>.instance.unlockedLevel);
    }

    [Fact]
    public void LevelNavigation()
    {
        Play.New("Game");
        // On level 1 the back buttons are hidden; on level 3, the last here, Next hides and
        // JumpBack appears, and JumpBack returns to level 1.
        Assert.False(UI.instance.prevLevelBtn.activeSelf);
        Assert.False(UI.instance.jumpBackBtn.activeSelf);
        Player.Click("NextButton");
        Assert.Equal("LEVEL 2", UI.instance.levelDisplayer.text);
        Assert.True(UI.instance.prevLevelBtn.activeSelf);
        Player.Click("NextButton");
        Assert.Equal("LEVEL 3", UI.instance.levelDisplayer.text);
        Assert.False(UI.instance.nextLevelBtn.activeSelf);
        Assert.True(UI.instance.jumpBackBtn.activeSelf);
        Player.Click("PrevButton");
        Assert.Equal("LEVEL 2", UI.instance.levelDisplayer.text);
        Assert.False(UI.instance.jumpBackBtn.activeSelf);
        Player.Click("NextButton");
        Player.Click("JumpBackButton");
        Assert.Equal("LEVEL 1", UI.instance.levelDisplayer.text);
    }

    [Fact]
    public void GameSpeedCycles()
    {
        Play.New("Game");
        Assert.Equal("1X", UI.instance.gameSpeedDisplayer.text);
        // Three clicks bring the speed back to 1X; the value after the second click is not
        // checked.
        Player.Click("SpeedButton");
        Assert.Equal("2X", UI.instance.gameSpeedDisplayer.text);
        Assert.Equal(2, Time.timeScale);
        Player.Click("SpeedButton");
        Player.Click("SpeedButton");
        Assert.Equal("1X", UI.instance.gameSpeedDisplayer.text);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SoundAndMusicToggles()
    {
        Play.New("Game");
        Player.Click("SoundButton");
        Player.Click("MusicButton");
        Assert.Equal("SoundOff", UI.instance.soundDisplayer.sprite.name);
        Assert.Equal("MusicOff", UI.instance.musicDisplayer.sprite.name);
        Assert.True(Audio.soundEffect.mute && Audio.backgroundMusic.mute);
        Assert.False(Serializable<GameData>.instance.enableSound);
        Player.Click("SoundButton");
        Assert.Equal("SoundOn", UI.instance.soundDisplayer.sprite.name);
        Assert.False(Audio.soundEffect.mute);
    }

    [Fact]
    public void FreeGoldAndUnitsKeptUntilBattle()
    {
        Play.New("Game");
        // A wait of one before each reward button is pressed; free gold adds 150 (500 to 650) and
        // free troops raise the limit from 6 to 8.
        Player.Wait(1);
        Player.Click("FreeGoldButton");
        Player.Wait(1);
        Player.Click("FreeTroopButton");
        Assert.Equal("GOLD: 650", Gold);
        Assert.Equal("Units: 0/8", Units);
        // Rewards survive a retry before any battle, but a retry after a battle goes back to 500
        // gold.
        Player.Click("RetryButton");
        Assert.Equal("GOLD: 650", Gold);
        Assert.Equal("Units: 0/8", Units);
        PlaceAndFight("1", 1);
        Player.Click("RetryButton");
        Assert.Equal("GOLD: 500", Gold);
        Player.Click("NextButton");
        // After moving to the next level both reward buttons stay disabled even after waiting.
        Player.Wait(1.5f);
        Assert.False(UI.instance.rewardMoneyBtn.interactable || UI.instance.rewardTroopBtn.interactable);
    }

    [Fact]
    public void BoughtGoldAndUnits()
    {
        Play.New("Game");
        // Pressing the buy button alone changes nothing; only the completion callbacks add 500
        // gold and raise the unit limit from 6 to 10.
        Player.Click("BuyGoldButton");
        Assert.Equal("GOLD: 500", Gold);
        UI.instance.OnPurchaseGoldComplete(new UnityEngine.Purchasing.Product());
        UI.instance.OnPurchaseArmyComplete(new UnityEngine.Purchasing.Product());
        Assert.Equal("GOLD: 1000", Gold);
        Assert.Equal("Units: 0/10", Units);
    }

    [Fact]
    public void UnlockTroopForThisLevel()
    {
        Play.New("Game");
        Player.Wait(1);
        // The path names the unlock button under card "12"; only that card unlocks, card 6 keeps
        // its lock, and the stored unlock for level 1 is cleared when the battle starts.
        Player.Click("12/UnlockButton");
        var cards = TroopManager.instance.datas;
        Assert.False(cards[12].troopUnlocker.gameObject.activeSelf);
        Assert.True(cards[6].troopUnlocker.gameObject.activeSelf);
        Assert.True(PlayerPrefs.GetBool(TroopUnlocker.GetKey(1, 12)));
        PlaceAndFight("1", 1);
        Assert.False(PlayerPrefs.GetBool(TroopUnlocker.GetKey(1, 12)));
    }

    [Fact]
    public void HomeAndScenes()
    {
        // The menu starts the background music; going home must reset the time scale to 1 after
        // the speed button, and only one AdsManager is left after the scene changes.
        Play.New("Menu");
        Assert.Contains("sound: BackgroundMusic", Play.Output);
        Player.Click("PlayButton");
        Assert.NotNull(Play.Find<TroopManager>());
        Player.Click("SpeedButton");
        Player.Click("HomeButton");
        Assert.NotNull(Play.Find<UIHome>());
        Assert.Null(Play.Find<TroopManager>());
        Assert.Equal(1, Time.timeScale);
        Player.Click("ClimbButton");
        Assert.NotNull(Play.Find<GamePlay>());
        Assert.Single(Object.FindObjectsOfType<AdsManager>());
    }

    [Fact]
    public void CameraPansAndZoomsWithinBounds()
    {
        Play.New("Game");
        var camera = Camera.main;
        // A drag of 300 pixels moves the camera past x = 2, and a far larger drag stops it at x =
        // 10.
        Player.Drag(540, 960, 540, 1260);
        Assert.True(camera.transform.position.x > 2);
        Player.Drag(540, 960, 540, 3000);
        Assert.Equal(10, camera.transform.position.x, 3);
        // A pinch with a positive last argument narrows the field of view below 60; a negative one
        // widens it back to no more than 60.
        Player.Pinch(440, 960, 640, 960, 300);
        Assert.InRange(camera.fieldOfView, 30, 59);
        Player.Pinch(240, 960, 840, 960, -600);
        Assert.Equal(60, camera.fieldOfView, 3);
    }

    [Fact]
    public void ProgressComesBackOnTheNextRun()
    {
        Play.New("Game");
        Player.Click("SpeedButton");
        Player.Click("MusicButton");
        Player.Click("NextButton");
        // Quitting and starting again with the same data folder must restore the level, the speed
        // and the music setting.
        Player.Run(new[] { "quit" });
        Play.New("Game", Play.Dir);
        Assert.Equal("LEVEL 2", UI.instance.levelDisplayer.text);
        Assert.Equal("2X", UI.instance.gameSpeedDisplayer.text);
        Assert.Equal("MusicOff", UI.instance.musicDisplayer.sprite.name);
    }

    [Fact]
    public void AdsBannersInterstitialsAndRewards()
    {
        Play.New("Game");
        var ads = AdsManager.instance;
        ads.RequestBanner(AdPosition.Top);
        Player.Frames(2);
        ads.ShowBanner(AdPosition.Top);
        Assert.Contains("ad: banner shown at Top", Play.Output);
        // A chance of 0 never shows an interstitial, while a chance of 1 always does.
        ads.fullAdsAppearanceChance = 0;
        ads.ShowInterstitial();
        Assert.DoesNotContain("ad: interstitial shown", Play.Output);
        ads.fullAdsAppearanceChance = 1;
        ads.ShowInterstitial();
        Assert.Contains("ad: interstitial shown", Play.Output);
        int calls = 0, rewarded = 0;
        ads.OnRewardedVideoRewarded.AddListener(amount => rewarded += amount);
        ads.ShowRewardVideo(() => calls++);
        // A second reward video requested at once neither runs its callback nor pays; after two
        // frames a video is available again.
        ads.ShowRewardVideo(() => calls++);
        Assert.Equal(1, calls);
        Assert.Equal(1, rewarded);
        Player.Frames(2);
        Assert.True(ads.IsRewardedVideoAvaiable);
        // A banner shown at load is one banner, and it can be hidden and shown again.
        ads.isBannerShowAtLoaded = true;
        ads.RequestBanner();
        ads.RequestBanner();
        Player.Frames(2);
        Assert.Single(Play.Output.Split('\n'), l => l == "My Game Ads: Banner is loaded SUCCES");
        ads.HideBanner();
        ads.ShowBanner();
        // One banner line comes from showing at load and one from ShowBanner after HideBanner,
        // giving two.
        Assert.Equal(2, Play.Output.Split('\n').Count(l => l == "ad: banner shown at Bottom"));
    }
}
