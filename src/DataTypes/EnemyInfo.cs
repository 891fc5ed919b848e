/*
 * Defines the data record for one creep type, along with string constants that name every creep
 * type and a static list of those names. Fields hold stats, costs, display text, drawing offsets,
 * flags and abilities. Other code looks entries up by these names, as
 * GlobalContent.EnemyInfo["FurBallBlack"] does elsewhere. It then compares the returned EnemyInfo
 * objects by reference, since this class overrides only ToString. The static constructor builds
 * OrderedList from the constants, so the constants and that list must be edited together. Derived
 * values such as ShootsMissile are computed from the loaded fields on every read and are not
 * stored.
 */
namespace NewBaron.DataTypes
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using NewBaron.DataTypes.EnemyInfoTypes;
    using NewBaron.Entities.GameScreen;
    using System;

    // Please note that all string values must match the Object structures in the blue print exactly.  They are case sensitive.
    public class EnemyInfo
    {
        /// <summary>
        /// Each constant's value is exactly its own identifier, so a key can be written as
        /// EnemyInfo.CrocRed instead of a literal. If a value stops matching its data entry, every
        /// lookup that uses it breaks.
        /// </summary>
        public const string Crate = "Crate";
        public const string MagicShovel = "MagicShovel";
        public const string MailBox = "MailBox";
        public const string Baron = "Baron";
        public const string Nora = "Nora";
        public const string Norab = "Norab";
        public const string Smartlee = "Smartlee";
        public const string RoboBaron = "RoboBaron";
        public const string Postman = "Postman";
        public const string MoaiGuyWhite = "MoaiGuyWhite";
        public const string MoaiGuyBlue = "MoaiGuyBlue";
        public const string MoaiGuyBlack = "MoaiGuyBlack";
        public const string MoaiGuyRed = "MoaiGuyRed";
        public const string MoaiGuyGreen = "MoaiGuyGreen";
        public const string BombGuyWhite = "BombGuyWhite";
        public const string BombGuyBlue = "BombGuyBlue";
        public const string BombGuyBlack = "BombGuyBlack";
        public const string BombGuyRed = "BombGuyRed";
        public const string BombGuyGreen = "BombGuyGreen";
        public const string WoodenGuyWhite = "WoodenGuyWhite";
        public const string WoodenGuyBlue = "WoodenGuyBlue";
        public const string WoodenGuyBlack = "WoodenGuyBlack";
        public const string WoodenGuyRed = "WoodenGuyRed";
        public const string WoodenGuyGreen = "WoodenGuyGreen";
        public const string SlugWhite = "SlugWhite";
        public const string SlugBlue = "SlugBlue";
        public const string SlugBlack = "SlugBlack";
        public const string SlugRed = "SlugRed";
        public const string SlugGreen = "SlugGreen";
        public const string CrocWhite = "CrocWhite";
        public const string CrocBlue = "CrocBlue";
        public const string CrocBlack = "CrocBlack";
        public const string CrocRed = "CrocRed";
        public const string CrocGreen = "CrocGreen";
        public const string ClawstrichWhite = "ClawstrichWhite";
        public const string ClawstrichBlue = "ClawstrichBlue";
        public const string ClawstrichBlack = "ClawstrichBlack";
        public const string ClawstrichRed = "ClawstrichRed";
        public const string ClawstrichGreen = "ClawstrichGreen";
        public const string EggWhite = "EggWhite";
        public const string EggBlue = "EggBlue";
        public const string EggBlack = "EggBlack";
        public const string EggRed = "EggRed";
        public const string EggGreen = "EggGreen";
        public const string CinemaEgg = "CinemaEgg";
        public const string HatcheryEggShortTimer = "HatcheryEggShortTimer";
        public const string HatcheryEgg = "HatcheryEgg";
        public const string HatcheryEggMediumTimer = "HatcheryEggMediumTimer";
        public const string HatcheryEggLongTimer = "HatcheryEggLongTimer";
        public const string HatcheryEggVeryLongTimer = "HatcheryEggVeryLongTimer";
        public const string HatcheryEggMegaTimer = "HatcheryEggMegaTimer";
        public const string PorcupineWhite = "PorcupineWhite";
        public const string PorcupineBlue = "PorcupineBlue";
        public const string PorcupineBlack = "PorcupineBlack";
        public const string PorcupineRed = "PorcupineRed";
        public const string PorcupineGreen = "PorcupineGreen";
        public const string FurBallWhite = "FurBallWhite";
        public const string FurBallBlue = "FurBallBlue";
        public const string FurBallBlack = "FurBallBlack";
        public const string FurBallRed = "FurBallRed";
        public const string FurBallGreen = "FurBallGreen";
        public const string BearWhite = "BearWhite";
        public const string BearBlue = "BearBlue";
        public const string BearBlack = "BearBlack";
        public const string BearRed = "BearRed";
        public const string BearGreen = "BearGreen";
        public const string Elecorn = "Elecorn";
        public const string CrateMonster = "CrateMonster";
        public const string Robofox = "Robofox";
        public const string CorgiRed = "CorgiRed";
        public const string SpanielGreen = "SpanielGreen";
        public const string BigBearWhite = "BigBearWhite";
        public const string BigBearBlue = "BigBearBlue";
        public const string GiantNora = "GiantNora";
        public const string GiantNoraSilver = "GiantNoraSilver";
        public const string GiantNoraGold = "GiantNoraGold";

        /// <summary>
        /// The keys of the first wave's creeps, under the grouping the demo scripts name.
        /// </summary>
        public static class WaveOne
        {
            /// <summary>
            /// Holds the same string as the outer EnemyInfo.SlugGreen, so both names reach the same
            /// entry.
            /// </summary>
            public const string SlugGreen = EnemyInfo.SlugGreen;
        }

        /// <summary>
        /// Key of this entry; ToString returns it, and LevelResearch copies it into
        /// EnemySpecificKillInfo.EnemyType when it creates kill records.
        /// </summary>
        public string Name;
        public string AbundantSightings;
        public string AbundantSigntingsDifficulty;
        public bool IsNpc;
        /// <summary>
        /// ColorMethods compares this as text against "Black", "Blue", "Green", "Red" and "White",
        /// and throws if the first creep's color is anything else. ReturnDamageTakenToAttacker
        /// compares it against CreepColor member names, so spelling and case must match those.
        /// </summary>
        public string Color;
        public bool IsBoss;
        public string AssociatedBuilding;
        public bool IsNotPlayable;
        public bool IsKickstarterExclusive;
        public bool IgnoreColorOffsets;
        public bool IgnoreParticleColorOffsets;
        public bool IgnoreCrowdPushing;
        public bool IgnoreGrowthSerumHealthScaling;
        public bool ImmuneToMindControl;

        public string AnimationChainFile;
        public string AttackAnimation;
        public string MissileAttackHitEffect;


        public Vector2 ProjectileOffset;
        public Color AttackTint;

        public bool HasAdditionalAttackParticleAnimation;

        public float HorizontalIconOffset;
        public float VerticalIconOffset;
        public bool ForceToTopOfYRange;
        public bool ForceToMiddleOfYRange;
        public float HealthBarOffset;
        public float VerticalEncyclopediaOffset;
        public float HorizontalEncyclopediaOffset;

        public int DamageFrame;
        public int RoomsRequired;

        /// <summary>
        /// Base stats are stored as loaded; this class applies no scaling or clamping, so any
        /// number in the data, zero or negative included, passes through unchanged.
        /// </summary>
        public int BaseMaxHP;
        public float BaseWalkSpeed;
        /// <summary>
        /// Also decides ShootsMissile, where any value above 3 counts as ranged.
        /// </summary>
        public float BaseRange;
        public float BaseAttackDamage;
        public float DamageRadius;
        public float AttackCooldown;

        public int BaseCost;
        public float BuildCooldown;
        public int KillReward;
        public int UnlockRequirement;

        public float ProjectileMovingSpeed;

        public string DisplayName;
        public string Description;
        public string LongDescription;

        public float ListOrderingValue;
        public bool AbilityTargetable;
        public bool IgnoredByUnits;


        /// <summary>
        /// These four are kept as text, so code that needs numbers from them must parse them first.
        /// </summary>
        public string DPS;
        public string Value;

        public string PricePerHP;
        public string PricePerDPS;

        /// <summary>
        /// Starts as an empty list rather than null, so code can add to it or iterate it even when
        /// the data lists no behaviors.
        /// </summary>
        public List<string> Behavior = new List<string>();


        // DERIVED VALUES
        public bool ShootsMissile
        {
            get
            {
                // The threshold is fixed here and not read from data: a BaseRange of 3 returns
                // false, 3.5 returns true, and the check is redone on every read.
                float minRange = 3;

                return this.BaseRange > minRange;
            }
        }

        /// <summary>
        /// Returns Name so lists and debugger views show the key; a null Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }


        public AttackSoundEffectType AttackSoundEffect;

        public AttackType AttackType;

        /// <summary>
        /// Starts empty rather than null. It holds CreepAbility objects such as ShakeScreenOnDeath,
        /// whose overrides like OnOwnerDeath and OnTakeDamage receive the owning creep as a
        /// parameter.
        /// </summary>
        public List<CreepAbility> Abilities = new List<CreepAbility>();


        /// <summary>
        /// Runs once, before OrderedList is first read or an instance is first made. It adds every
        /// constant above exactly once, in declaration order, giving 76 entries whose positions
        /// follow that order. A new constant appears in OrderedList only if it is also added here.
        /// </summary>
        static EnemyInfo()
        {
            var orderedList = new List<string>();

            orderedList.Add(Crate);
            orderedList.Add(MagicShovel);
            orderedList.Add(MailBox);
            orderedList.Add(Baron);
            orderedList.Add(Nora);
            orderedList.Add(Norab);
            orderedList.Add(Smartlee);
            orderedList.Add(RoboBaron);
            orderedList.Add(Postman);
            orderedList.Add(MoaiGuyWhite);
            orderedList.Add(MoaiGuyBlue);
            orderedList.Add(MoaiGuyBlack);
            orderedList.Add(MoaiGuyRed);
            orderedList.Add(MoaiGuyGreen);
            orderedList.Add(BombGuyWhite);
            orderedList.Add(BombGuyBlue);
            orderedList.Add(BombGuyBlack);
            orderedList.Add(BombGuyRed);
            orderedList.Add(BombGuyGreen);
            orderedList.Add(WoodenGuyWhite);
            orderedList.Add(WoodenGuyBlue);
            orderedList.Add(WoodenGuyBlack);
            orderedList.Add(WoodenGuyRed);
            orderedList.Add(WoodenGuyGreen);
            orderedList.Add(SlugWhite);
            orderedList.Add(SlugBlue);
            orderedList.Add(SlugBlack);
            orderedList.Add(SlugRed);
            orderedList.Add(SlugGreen);
            orderedList.Add(CrocWhite);
            orderedList.Add(CrocBlue);
            orderedList.Add(CrocBlack);
            orderedList.Add(CrocRed);
            orderedList.Add(CrocGreen);
            orderedList.Add(ClawstrichWhite);
            orderedList.Add(ClawstrichBlue);
            orderedList.Add(ClawstrichBlack);
            orderedList.Add(ClawstrichRed);
            orderedList.Add(ClawstrichGreen);
            orderedList.Add(EggWhite);
            orderedList.Add(EggBlue);
            orderedList.Add(EggBlack);
            orderedList.Add(EggRed);
            orderedList.Add(EggGreen);
            orderedList.Add(CinemaEgg);
            orderedList.Add(HatcheryEggShortTimer);
            orderedList.Add(HatcheryEgg);
            orderedList.Add(HatcheryEggMediumTimer);
            orderedList.Add(HatcheryEggLongTimer);
            orderedList.Add(HatcheryEggVeryLongTimer);
            orderedList.Add(HatcheryEggMegaTimer);
            orderedList.Add(PorcupineWhite);
            orderedList.Add(PorcupineBlue);
            orderedList.Add(PorcupineBlack);
            orderedList.Add(PorcupineRed);
            orderedList.Add(PorcupineGreen);
            orderedList.Add(FurBallWhite);
            orderedList.Add(FurBallBlue);
            orderedList.Add(FurBallBlack);
            orderedList.Add(FurBallRed);
            orderedList.Add(FurBallGreen);
            orderedList.Add(BearWhite);
            orderedList.Add(BearBlue);
            orderedList.Add(BearBlack);
            orderedList.Add(BearRed);
            orderedList.Add(BearGreen);
            orderedList.Add(Elecorn);
            orderedList.Add(CrateMonster);
            orderedList.Add(Robofox);
            orderedList.Add(CorgiRed);
            orderedList.Add(SpanielGreen);
            orderedList.Add(BigBearWhite);
            orderedList.Add(BigBearBlue);
            orderedList.Add(GiantNora);
            orderedList.Add(GiantNoraSilver);
            orderedList.Add(GiantNoraGold);

            OrderedList = orderedList;
        }

        /// <summary>
        /// Assigned only by the static constructor above; every reader gets the same list object,
        /// so a change made through it is seen everywhere.
        /// </summary>
        public static List<string> OrderedList;
    }
}
