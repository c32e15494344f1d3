/*
 * One troop card that shows a troop's cost and icon. All cards share one selection through the
 * static currentTroop. Selecting a card clears the previous one, turns on this card's outline and
 * check mask, and shows the troop's stats in the UI panel. Disabling the selected card clears the
 * selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ZALVALIX;

[RequireComponent(typeof(Outline))][RequireComponent(typeof(Button))]
public class SelectTroopData : MonoBehaviour
{
    /// <summary>
    /// Shared by every card and null when no card is selected.
    /// </summary>
    public static SelectTroopData currentTroop;
    [ReadOnly] public TroopData Troop;
    public TroopUnlocker troopUnlocker;
    public Text costDisplayer;
    public Image checkMask;
    private Image _troopRender;
    /// <summary>
    /// Image, Button and Outline are fetched from this object on first access and cached.
    /// </summary>
    public Image troopRender => _troopRender ?? (_troopRender = GetComponent<Image>());
    private Button _Button;
    public Button Button => _Button ?? (_Button = GetComponent<Button>());
    private Outline _Outline;
    public Outline Outline => _Outline ?? (_Outline = GetComponent<Outline>());

    public void RefreshBuyState()
    {
        // Troops with id 0 to 5 never show the unlock overlay; from id 6 on it shows until the
        // unlock key is set.
        troopUnlocker.gameObject.SetActive(Troop.id > 5 && !troopUnlocker.IsTroopUnlocked());
    }

    public void LoadTroop(TroopData data)
    {
        this.Troop = data;
        Outline.enabled = checkMask.enabled = false;
        costDisplayer.text = Troop.data.cost.ToString();
        troopRender.sprite = Troop.data.icon;
    }

    public void LoadProduct()
    {
        // Unlock keys pair the selected level with the troop id, so an unlock applies only to that
        // level.
        troopUnlocker.LoadTroop(Serializable<GameData>.instance.selectedLevel, Troop.id);
    }

    public void DeSelect()
    {
        Outline.enabled = checkMask.enabled = false;
        if (currentTroop == this) currentTroop = null;
    }

    #region DUMP
    void ShowTroopStat()
    {
        var ui = Singleton<UI>.instance;
        ui.troopStatAnimator.SetBool("Showing", true);
        ui.troopHealth.text = Troop.data.health.ToString();
        ui.troopAttack.text = Troop.data.damage.ToString();
        ui.troopAttackRange.text = Troop.data.attackRange.ToString();
        ui.troopMoveSpeed.text = Troop.data.moveSpeed.ToString();
        ui.troopAttackSpeed.text = Troop.data.attackSpeed.ToString();
    }
    void HideTroopStat()
    {
        Singleton<UI>.instance.troopStatAnimator.SetBool("Showing", false);
    }
    #endregion
    public void Select()
    {
        Singleton<UI>.instance.BtnClickSound();
        // Picking the current card again plays the click sound and changes nothing else.
        if (currentTroop == this) return;
        currentTroop?.DeSelect();
        Outline.enabled = checkMask.enabled = true;
        currentTroop = this;
        ShowTroopStat();
    }
    void OnDisable() 
    {
        // Disabling the selected card clears the current selection.
        if (currentTroop == this) currentTroop = null;
    }
}
