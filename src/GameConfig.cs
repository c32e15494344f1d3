/*
 * Holds the game's tuning values in one ScriptableSingleton asset, grouped into serializable
 * structs that can be edited in the Unity Inspector. Troop stats sit in nested Troop subclasses,
 * one field per unit kind, next to shared cost rates. A troop's cost is worked out each time it is
 * read, from its own stats and those rates. It takes the rates from the global GameConfig
 * instance, not from the struct that holds the troop.
 */
using System;
using System.Collections.Generic;
using ZALVALIX;
using UnityEngine;

public class GameConfig : ScriptableSingleton<GameConfig>
{
    public GamePlayData gamePlayData;

    public RewardData rewardData;

    public MapConfig mapConfig;

    public LevelEditor levelEditor;

    public RenderData renderData;

    public ArrowData arrowData;
    
    public AggroData aggroData;

    public TroopData troopData;

    public LightningData lightningData;

    [Serializable]
    public struct TroopData
    {
        [Serializable]
        public class Troop
        {
            public Sprite icon;
            public int health;
            public int aggro;
            public int damage;
            public float attackRange;
            public float bonusAttackRange;

            /// <summary>
            /// The Range attributes only limit the Inspector sliders; values set from code are not
            /// clamped by them.
            /// </summary>
            [Range(0.1f, 5f)]
            public float attackSpeed;

            [Range(0.1f, 5f)]
            public float moveSpeed;

            [Range(0.1f, 5f)]
            public float moveAnimationSpeed;

            [Range(0.1f, 5f)]
            public float finalFactor = 1f;

            /// <summary>
            /// A weighted sum of damage (scaled by attack speed), health, attack range and move
            /// speed, multiplied by finalFactor. Example: damage 10, costPerAttack 2,
            /// attackSpeedMult 1 and attackSpeed 1.5 give 30; health 100 at 0.5 gives 50; range 3
            /// at 2 gives 6; move speed 1 at 4 gives 4. The sum of 90 times finalFactor 1.2 is 108,
            /// which then goes through roundTo(10) and round(). bonusAttackRange and the fields
            /// added by subclasses are not used.
            /// </summary>
            public int cost
            {
                get
                {
                    // The rates are read through the singleton instance, so it must be available
                    // whenever cost is read. A Troop that is not held in the asset is still priced
                    // with the asset's rates.
                    var attackValue = damage *
                        ScriptableSingleton<GameConfig>.instance.troopData.costPerAttack *
                        (ScriptableSingleton<GameConfig>.instance.troopData.attackSpeedMult * attackSpeed);

                    var healthValue =
                        ScriptableSingleton<GameConfig>.instance.troopData.costPerHealth * health;

                    var rangeValue =
                        ScriptableSingleton<GameConfig>.instance.troopData.costPerRange * attackRange;

                    var moveSpeedValue =
                        ScriptableSingleton<GameConfig>.instance.troopData.costPerMoveSpeed * moveSpeed;

                    return ((attackValue + healthValue + rangeValue + moveSpeedValue) * finalFactor).roundTo(10).round();
                }
            }
        }

        [Serializable]
        public class Girl : Troop
        {
        }

        [Serializable]
        public class Guard : Troop
        {
        }


        [Serializable]
        public class Brutal : Troop
        {
        }


        [Serializable]
        public class Caster : Troop
        {
            public int secondHitDamage;
        }
       


        [Serializable]
        public class ZombiePolice : Troop
        {
        }


        [Serializable]
        public class ZombiePrison : Troop
        {
        }

        [Serializable]
        public class ZombieMonster : Troop
        {
        }

        [Serializable]
        public class Archer : Troop
        {
        }

        [Serializable]
        public class Swordmen : Troop
        {
        }

        [Serializable]
        public class Mage : Troop
        {
            public float spreadRadius;
        }

        [Serializable]
        public class Beast : Troop
        {
        }

        [Serializable]
        public class Horse : Troop
        {
            /// <summary>
            /// This is separate from attackSpeed, and cost reads only attackSpeed.
            /// </summary>
            [Range(0.1f, 5f)] public float cavalryAttackSpeed;
        }


        /// <summary>
        /// Price per unit of each stat, used by the cost getter of every Troop.
        /// </summary>
        public float costPerAttack;
        public float costPerHealth;
        public float costPerRange;
        public float costPerMoveSpeed;

        /// <summary>
        /// Multiplies attackSpeed inside the attack term of cost.
        /// </summary>
        public float attackSpeedMult;
        public float disposeCadaverDelay;
        public float effectOffset;
        public Archer archer;
        public Swordmen swordmen;
        public Mage mage;
        public Beast beast;
        public Caster caster;
        /// <summary>
        /// Both cavalry units use the Horse type but are tuned as separate instances.
        /// </summary>
        public Horse cavalryKnight;
        public Horse cavalryArcher;
        public ZombiePolice zombiePolice;
        public ZombiePrison zombiePrison;
        public ZombieMonster zombieMonster;
        public Brutal brutal;
        public Girl girl;
        public Guard guard;
    }

    [Serializable]
    public struct AggroData
    {
        public float refreshRate;
        public double startAggro;
    }

    [Serializable]
    public struct ArrowData
    {
        public float offset;
        public float velocity;
        public float angularSpeed;
    }

    [Serializable]
    public struct GamePlayData
    {
        public List<float> gameSpeeds;
    }

    [Serializable]
    public struct LevelEditor
    {
        [Range(50, 100)] public int moneyRate;

        [Range(50, 100)] public int troopRate;

        [Range(0, 100)] public float width;

        [Range(0, 100)] public float height;
    }

    [Serializable]
    public struct LightningData
    {
        public float offset;
        public float duration;
    }

    [Serializable]
    public struct MapConfig
    {
        /// <summary>
        /// The 0.1 minimum keeps gridSize and clickRadius above zero when they are edited in the
        /// Inspector.
        /// </summary>
        [Range(0.1f, 20f)] public float gridSize;
        [Range(0.1f, 20f)] public float clickRadius;
        public Transform topLeft;
        public Transform bottomRight;
        public Transform paTopLeft;
        public Transform paBottomRight;
    }

    [Serializable]
    public struct RenderData
    {
        public Sprite paint;
        public Sprite eraser;

        public Sprite soundOn;
        public Sprite soundOff;
        public Sprite musicOn;
        public Sprite musicOff;

        public Material enemyMat;
        public Material playerMat;

        public Material playerArrowTrailMat;
        public Material enemyArrowTrailtMat;

        public List<Color> mapColors;
    }

    [Serializable]
    public struct RewardData
    {
        public int moneyRewardRaito;
        public int troopRewardRaito;
        public int iapMoneyRewardRaito;
        public int iapTroopRewardRaito;
    }
}
