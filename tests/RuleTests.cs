/*
 * Checks the rules that both games rest on: troop costs, the cap and gold checks on placing,
 * target choice and aggro, damage and death, battle results and unlocks, rewards, per-level troop
 * unlocks, chain lightning, and the climb game's save points and level finish. Most tests start a
 * new run of a scene and set prices or data straight on the config and the singletons. They then
 * call the game's methods or click its buttons, and read the result from displayed texts, saved
 * data and printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZALVALIX;

/// <summary>The rules, branches and error paths that the games rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Picks the unit behind button "1" and taps the ground there. It returns the last troop in the
    /// player's list, which is the new one when placing succeeds.
    /// </summary>
    static TroopController PlaceSwordman(float x, float z)
    {
        Player.Click("1");
        Play.TapGround(x, z);
        return TurnBase.instance.player.Last();
    }

    [Fact]
    public void CostSumsPerUnitPricesScalesAndRoundsToTen()
    {
        Play.New("Game");
        var prices = GameConfig.instance;
        prices.troopData.costPerAttack = 2;
        prices.troopData.attackSpeedMult = 1;
        prices.troopData.costPerHealth = 0.5f;
        prices.troopData.costPerRange = 5;
        prices.troopData.costPerMoveSpeed = 10;
        // The expected 100 fits 30 from attack (10 × 2 × 1.5), 50 from health (100 × 0.5), 10 from
        // range (2 × 5) and 10 from move speed (1 × 10).
        var troop = new GameConfig.TroopData.Troop { damage = 10, attackSpeed = 1.5f, health = 100, attackRange = 2, moveSpeed = 1 };
        Assert.Equal(100, troop.cost);
        // A final factor of 1.2 scales the 100 to 120.
        troop.finalFactor = 1.2f;
        Assert.Equal(120, troop.cost);
        troop.finalFactor = 1;
        // Health 108 gives a sum of 104, shown as 100; health 112 gives 106, shown as 110.
        troop.health = 108;
        Assert.Equal(100, troop.cost);
        troop.health = 112;
        Assert.Equal(110, troop.cost);
        // With health 112 at 1 per point, the sum is 112 + 30 + 10 + 10 = 162, shown as 160.
        prices.troopData.costPerHealth = 1;
        Assert.Equal(160, troop.cost);
    }

    [Fact]
    public void AddTroopChecksUnitCapBeforeGoldAndPlacesNothingOnEither()
    {
        Play.New("Game");
        var swordmen = GameConfig.instance.troopData.swordmen;
        int placed = 0;
        // A unit cap of 0 refuses the first call, and with room for 5 units the 50 gold is too
        // little. Neither call places anything or changes the gold shown.
        UI.instance.LoadData(50, 0);
        UI.instance.AddTroop(swordmen, () => placed++);
        UI.instance.LoadData(50, 5);
        UI.instance.AddTroop(swordmen, () => placed++);
        Assert.Equal(0, placed);
        Assert.Equal("GOLD: 50", UI.instance.moneyDisplayer.text);
        // With 500 gold and a cap of 1, the first swordman costs 100 and leaves 400, and the cap
        // refuses the second.
        UI.instance.LoadData(500, 1);
        UI.instance.AddTroop(swordmen, () => placed++);
        UI.instance.AddTroop(swordmen, () => placed++);
        Assert.Equal(1, placed);
        Assert.Equal("GOLD: 400", UI.instance.moneyDisplayer.text);
        Assert.Equal("Units: 1/1", UI.instance.unitDisplayer.text);
    }

    [Fact]
    public void NothingIsPlacedOnALockedLevelOrOnceTheBattleBegan()
    {
        Play.New("Game");
        // Level 2 is still locked at the start, so the tap places nothing there.
        Player.Click("NextButton");
        Play.TapGround(0, -4);
        Assert.Empty(PlaceTroopData.instance.placedTroops);
        Player.Click("PrevButton");
        PlaceSwordman(0, -4);
        // Once the battle has begun, further taps are ignored and only the first swordman stays.
        Player.Click("BattleButton");
        Play.TapGround(2, -4);
        Assert.Single(PlaceTroopData.instance.placedTroops);
    }

    [Fact]
    public void FindOpponentTakesNearestLivingAndNamesTheCallersSide()
    {
        Play.New("Game");
        var troop = PlaceSwordman(1, -4);
        Player.Frames(2);
        var enemies = TurnBase.instance.enemies;
        // From (1, -4) the nearest enemy is enemies[2]. Once its health is 0 it is skipped, and
        // enemies[1] is chosen.
        TurnBase.instance.FindOpponent(troop);
        Assert.Same(enemies[2], troop.target);
        enemies[2].Health = 0;
        TurnBase.instance.FindOpponent(troop);
        Assert.Same(enemies[1], troop.target);
        // With no living enemy left, the search ends the phase, prints the player's victory and
        // hides the troop's health bar. After 2.5 s it shows the victory panel and unlocks level
        // 2.
        enemies.ForEach(e => e.Health = 0);
        TurnBase.instance.FindOpponent(troop);
        Assert.Contains("PHASE END, TEAM Player VICTORY!", Play.Output);
        Assert.False(troop.healthGroup.activeSelf);
        Player.Wait(2.5f);
        Assert.True(TurnBase.instance.victory.activeSelf);
        Assert.Equal(2, Serializable<GameData>.instance.unlockedLevel);
    }

    [Fact]
    public void FinishBattleUnlocksOnlyOnAWinOnTheFurthestLevel()
    {
        Play.New("Game");
        // An enemy win leaves the unlocked level at 1.
        TurnBase.instance.FinishBattle(TroopData.Team.Enemy);
        Assert.Equal(1, Serializable<GameData>.instance.unlockedLevel);
        // With level 3 already unlocked, a player win does not change it, yet both panels show
        // after 2.5 s.
        Serializable<GameData>.instance.unlockedLevel = 3;
        TurnBase.instance.FinishBattle(TroopData.Team.Player);
        Assert.Equal(3, Serializable<GameData>.instance.unlockedLevel);
        Player.Wait(2.5f);
        Assert.True(TurnBase.instance.gameOver.activeSelf && TurnBase.instance.victory.activeSelf);
    }

    [Fact]
    public void AggroSwitchesToTheHighestAttacker()
    {
        Play.New("Game");
        var troop = PlaceSwordman(0, -4);
        Player.Frames(2);
        var near = TurnBase.instance.enemies[2];
        var far = TurnBase.instance.enemies[0];
        // Both enemies target the troop. The far one then hits it with 50 as the third argument,
        // and the troop hits itself with 500. After 0.6 s the far enemy must be the target, so the
        // larger self-hit does not count.
        near.SetTarget(troop);
        far.SetTarget(troop);
        troop.SetTarget(near);
        troop.TakeDame(far, 1, 50);
        troop.TakeDame(troop, 1, 500);
        Player.Wait(0.6f);
        Assert.Same(far, troop.target);
    }

    [Fact]
    public void HealthClampsAndTheTroopDiesOnce()
    {
        Play.New("Game");
        var enemy = TurnBase.instance.enemies[0];
        Player.Frames(2);
        // 30 damage leaves a fill of 0.75, so this enemy starts with 120 health.
        enemy.TakeDame(enemy, 30, 0);
        Assert.Equal(0.75f, enemy.healthFiller.fillAmount, 3);
        // Overkill sets health to -1 rather than lower, and empties the bar.
        enemy.TakeDame(enemy, 500, 0);
        Assert.Equal(-1, enemy.Health);
        Assert.Equal(0, enemy.healthFiller.fillAmount);
        Player.Wait(0.5f);
        // A hit after death leaves health at -1, with the agent and the health bar off.
        enemy.TakeDame(enemy, 10, 0);
        Assert.Equal(-1, enemy.Health);
        Assert.False(enemy.navMeshAgent.enabled || enemy.healthGroup.activeSelf);
        // Five seconds later the body has sunk to y -1, is deactivated and is gone from the enemy
        // list.
        Player.Wait(5);
        Assert.Equal(-1, enemy.troopData.aI.transform.position.y, 3);
        Assert.False(enemy.troopData.aI.gameObject.activeSelf);
        Assert.DoesNotContain(enemy, TurnBase.instance.enemies);
    }

    [Fact]
    public void RewardsRoundToFiftyGoldAndTwoUnits()
    {
        Play.New("Game");
        // The ratios act as percents. 33% of 500 is 165, shown as +150 after rounding to fifty;
        // 40% of 6 units is 2.4, shown as +2.
        GameConfig.instance.rewardData.moneyRewardRaito = 33;
        GameConfig.instance.rewardData.troopRewardRaito = 40;
        UI.instance.LoadData(500, 6);
        Assert.Equal("+150", UI.instance.moneyRewardDisplayer.text);
        Assert.Equal("+2", UI.instance.unitRewardDisplayer.text);
        // After two purchases with a null argument, the display is expected to show 0 units out of
        // 14.
        UI.instance.OnPurchaseArmyComplete(null);
        UI.instance.OnPurchaseArmyComplete(null);
        Assert.Equal("Units: 0/14", UI.instance.unitDisplayer.text);
    }

    [Fact]
    public void TroopUnlockIsKeptPerLevelAndTroop()
    {
        Play.New("Game");
        // The key is built from the level and the troop index.
        Assert.Equal("TroopUnlocked [3][7]", TroopUnlocker.GetKey(3, 7));
        Player.Wait(1);
        Player.Click("UnlockButton");
        Serializable<GameData>.instance.unlockedLevel = 2;
        Player.Click("NextButton");
        // On level 2 every troop from index 6 on shows its unlocker, while troop 6 unlocked on
        // level 1 stays unlocked there, so unlocks are kept per level.
        Assert.All(AgeOfWar.TroopManager.instance.datas.Skip(6), d => Assert.True(d.troopUnlocker.gameObject.activeSelf));
        Player.Click("PrevButton");
        Assert.False(AgeOfWar.TroopManager.instance.datas[6].troopUnlocker.gameObject.activeSelf);
    }

    [Fact]
    public void ChainLightningStrikesTheMagesOpponentsOnly()
    {
        Play.New("Game");
        Player.Click("3");
        Play.TapGround(0, 2);
        var mage = TurnBase.instance.player[0];
        var guard = PlaceSwordman(0, 7);
        Player.Frames(2);
        var enemies = TurnBase.instance.enemies;
        // Lightning starts at enemies[1] with 100. The guard and the mage are untouched,
        // enemies[0] takes damage and enemies[2] is expected to stay whole.
        TurnBase.instance.SpreadLightning((Mage)mage.aI, enemies[1], 100);
        Assert.Equal(guard.startHealth, guard.Health);
        Assert.Equal(mage.startHealth, mage.Health);
        Assert.True(enemies[0].Health < enemies[0].startHealth);
        Assert.Equal(enemies[2].startHealth, enemies[2].Health);
    }

    [Fact]
    public void SavePointKeepsOnlyHigherCodes()
    {
        Play.New("Climb");
        Player.Click("PlayButton");
        // An equal code 0 does not replace the first point, and the lower code 4 after code 5 does
        // not replace it either.
        GamePlay.Instance.SavePoint(new Vector2(1, 1), 0);
        GamePlay.Instance.SavePoint(new Vector2(2, 2), 0);
        Assert.Equal(new Vector2(1, 1), GamePlay.Instance.GetSavePoint());
        GamePlay.Instance.SavePoint(new Vector2(3, 3), 5);
        GamePlay.Instance.SavePoint(new Vector2(4, 4), 4);
        Assert.Equal(new Vector2(3, 3), GamePlay.Instance.GetSavePoint());
    }

    [Fact]
    public void FinishLevelRaisesOnlyUpwardVideoEveryFourthLevelCappedAtFour()
    {
        Play.New("Climb");
        // The saved level 5 is above the 5 that finishing level 4 would give, so it stays 5. That
        // finish also shows an interstitial, resets the death count to 0 and leaves the current
        // level at 4.
        UnityEngine.PlayerPrefs.SetInt("level", 5);
        Serializable<PickaxeData>.instance.deathCount = 3;
        GameMainWindow.currentLevel = 4;
        Player.Click("PlayButton");
        // Placing the man at height 20 reaches the finish line within two frames.
        GamePlay.Instance.man.Reset(new Vector2(0, 20));
        Player.Frames(2);
        Assert.Equal(5, UnityEngine.PlayerPrefs.GetInt("level", 1));
        Assert.Contains("ad: interstitial shown", Play.Output);
        Assert.Equal(0, Serializable<PickaxeData>.instance.deathCount);
        Assert.Equal(4, GameMainWindow.currentLevel);
    }
}
