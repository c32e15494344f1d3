/*
 * Component on a troop prefab. It reads stats from its child AI through data. LoadTeam records the
 * team and replaces every material on its mesh and skinned mesh renderers with the enemy or player
 * material from GameConfig.
 */
using System;
using UnityEngine;
using ZALVALIX;

public class TroopData : MonoBehaviour
{
    [Serializable]
    public enum Team
    {
        Enemy,
        Player
    }
    [ReadOnly] public AI aI;
    [ReadOnly] public Team team;
    [ReadOnly] public int id = 0;
    [ReadOnly] public bool isSelected;
    [ReadOnly] public bool isUnlocked;
    public bool isLoaded { get; set; } = false;

    [Sirenix.OdinInspector.Button]
    void AsignAI()
    {
        aI = this.GetComponentInChildren<AI>();
    }
    /// <summary>
    /// Stats come from the AI each time this is read; nothing is cached here.
    /// </summary>
    public GameConfig.TroopData.Troop data => aI.Troop();

    public void LoadTeam(Team team)
    {
        this.team = team;
        var sRenders = this.GetComponentsInChildren<SkinnedMeshRenderer>();
        var Renders = this.GetComponentsInChildren<MeshRenderer>();
        sRenders.forEach(r =>
        {
            var mat = this.team == Team.Enemy ? ScriptableSingleton<GameConfig>.instance.renderData.enemyMat
            : ScriptableSingleton<GameConfig>.instance.renderData.playerMat;
            // Unity hands back the materials array as a copy, so it is edited and assigned back,
            // with every slot set to the same material.
            var mats = r.materials;
            for (int i = 0; i < mats.Length; i++) mats[i] = mat;
            r.materials = mats;
        });
        Renders.forEach(r =>
        {
            var mat = this.team == Team.Enemy ? ScriptableSingleton<GameConfig>.instance.renderData.enemyMat
            : ScriptableSingleton<GameConfig>.instance.renderData.playerMat;
            var mats = r.materials;
            for (int i = 0; i < mats.Length; i++)
            {
                mats[i] = mat;
                r.materials = mats;
            }
        });
    }
}
