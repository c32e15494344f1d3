/*
 * Runs the battle. It keeps each side's TroopControllers, picks targets, chains mage lightning and
 * ends the fight. Before battle, PlaceTroopData rebuilds player through Register; StartBattle then
 * clears the level's saved bonuses and asks every troop to find an opponent. When FindOpponent
 * finds no living opponent, the caller's side wins. FinishBattle then unlocks the next level if
 * needed and shows the result panel after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZALVALIX;
using DG.Tweening;
using AgeOfWar;
using System.Linq;
using PlayerPrefs = ZALVALIX.PlayerPrefs;

public class TurnBase : Singleton<TurnBase>
{
    public GameObject uI;
    public GameObject gameOver;
    public GameObject victory;
    public GameObject defeat;
    public Button battleBtn;

    [ReadOnly]
    public List<TroopController> enemies;
    [ReadOnly]
    public List<TroopController> player;

    private Camera _Camera;

    [ReadOnly]
    public bool isBattleStarted = false;

    public Camera Camera { get { return _Camera ?? (_Camera = Camera.main); } }

    public void ClearTroops(ref List<TroopController> datas)
    {
        datas.ForEach(d => Destroy(d.gameObject));
        datas.Clear();
    }

    private void Start()
    {
        UpdateBattleState();
    }

    public void UpdateBattleState()
    {
        // Battle can only start once at least one player troop is placed.
        battleBtn.interactable = player.Count > 0;
    }

    public void UnRegister(TroopController controller)
    {
        // UnRegister removes the troop from its own team's list.
        List<TroopController> list = controller.troopData.team == TroopData.Team.Player ? player : enemies;

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == controller)
            {
                list.Remove(controller);
                return;
            }
        }
    }

    public void Register(ref List<TroopController> controllers, List<TroopData> troopDatas)
    {
        // Builds a new list from each TroopData's TroopController and assigns it through ref,
        // replacing the old list object.
        controllers = troopDatas.Select(e => e.GetComponent<TroopController>()).ToList();
    }

    public void FindOpponent(TroopController controller)
    {
        List<TroopController> opponents = controller.troopData.team == TroopData.Team.Player ? enemies : player;

        TroopController selected = null;

        for (int i = 0; i < opponents.Count; i++)
        {
            // Example with opponents A dead, B alive at 5 and C alive at 3 from the caller. A is
            // taken first since nothing is selected, B replaces the dead A, and C replaces B
            // because Search prefers the nearer one, so C is chosen. The result is dead only when
            // every opponent is dead.
            if (selected == null || selected && selected.Health <= 0 || opponents[i].Health > 0 && controller.aI.Search(controller, selected, opponents[i]))
            {
                selected = opponents[i];
            }
        }

        // No living opponent left means the caller's team has won.
        if (selected == null || selected.Health <= 0)
        {
            Debug.LogErrorFormat("PHASE END, TEAM {0} VICTORY!", controller.troopData.team);
            List<TroopController> teamVictory = controller.troopData.team == TroopData.Team.Player ? player : enemies;
            teamVictory.ForEach(t => t.Victory());
            // teamVictory is the caller's own side, so the winner passed on follows its list: player
            // maps to Player, enemies to Enemy.
            FinishBattle(teamVictory == player ? TroopData.Team.Player : TroopData.Team.Enemy);
        }

        controller.SetTarget(selected);
    }

    public void SpreadLightning(Mage mage, TroopController hit, float radius)
    {
        // Like FindOpponent, this takes the other team's list, so lightning jumps between the
        // mage's opponents.
        List<TroopController> opponents = mage.controller.troopData.team == TroopData.Team.Player ? enemies : player;
        TroopController closest = null;

        for (int i = 0; i < opponents.Count; i++)
        {
            if (Vector3.Distance(opponents[i].transform.position, hit.transform.position) < radius && opponents[i] != hit && opponents[i].Health > 0)
            {
                // Strict less-than keeps the earlier troop when distances are equal.
                closest = closest ? Vector3.Distance(opponents[i].transform.position, hit.transform.position) < Vector3.Distance(closest.transform.position, hit.transform.position) ? opponents[i] : closest : opponents[i]; // closest check
            }
        }

        if (closest)
        {
            mage.Spread(hit.gameObject, closest, true);
        }
    }

    public void StartBattle()
    {
        // Keys join the level number and a suffix, e.g. level 3 gives "3Money". Clearing them here
        // means video and purchase bonuses last across reloads of a level only until its battle
        // begins.
        PlayerPrefs.SetInt(Serializable<GameData>.instance.selectedLevel + "Money", 0);
        PlayerPrefs.SetInt(Serializable<GameData>.instance.selectedLevel + "Troop", 0);
        PlayerPrefs.SetBool(Serializable<GameData>.instance.selectedLevel + "Money", false);
        PlayerPrefs.SetBool(Serializable<GameData>.instance.selectedLevel + "Troop", false);

        int max = TroopManager.instance.troopHandler.childCount;

        for (int i = 0; i < max; i++)
        {
            TroopUnlocker.Reset(Serializable<GameData>.instance.selectedLevel, i);
        }

        // Enemies pick their targets before player troops do.
        enemies.ForEach(e => e.FindOpponent());
        player.ForEach(p => p.FindOpponent());
        uI.SetActive(false);

        UI.instance.BtnClickSound();
        UI.instance.StartBattle();
        isBattleStarted = true;
    }

    public void FinishBattle(TroopData.Team winner)
    {
        if(winner == TroopData.Team.Player)
        {
            // Only winning the highest unlocked level unlocks the next one; replaying an earlier
            // level changes nothing.
            if (Serializable<GameData>.instance.selectedLevel == Serializable<GameData>.instance.unlockedLevel)
            {
                Serializable<GameData>.instance.unlockedLevel++;
            }
        }

        EaCorountine.Invoke(DOFinishBattle(winner), this);
    }

    IEnumerator DOFinishBattle(TroopData.Team team)
    {
        // These waits use scaled time, so a higher game speed shortens them.
        yield return new WaitForSeconds(1);
        Monetization.ShowVideo();
        yield return new WaitForSeconds(1);

        gameOver.SetActive(true);
        victory.SetActive(team == TroopData.Team.Player);
        defeat.SetActive(team == TroopData.Team.Enemy);
    }
}
