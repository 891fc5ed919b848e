/*
 * Describes one enemy spawn rule and turns it into effects on a game screen script engine. ApplyTo
 * either spawns BurstCount random enemies from Enemies at once, or builds a continuous spawn
 * period from Enemies, Frequency and BurstCount and registers it. Each registered period is kept
 * so that Remove can later withdraw every one from the same engine. ToString lists the enemies and
 * Time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System.ComponentModel;
namespace NewBaron.DataTypes.Spawning
{
    public class SpawnPattern
    {
        const float CommonWeight = 1;
        const float UncommonWeight = .75f;
        const float RareWeight = .5f;

        bool mIsBurst = false;

        #region XML File Store
                
        /// <summary>
        /// Holds the candidate enemy type names. Burst spawning indexes it randomly and continuous
        /// periods split weight across it, so it needs at least one entry before ApplyTo.
        /// </summary>
        [Browsable(false)]
        public List<string> Enemies
        {
            get; set;
        }
        /// <summary>
        /// After initial creation, changing this has no affect.
        /// </summary>
        public bool SpawnRightAway
        {
            get;
            set;
        }

        /// <summary>
        /// Single-enemy view of Enemies: get returns the first entry, or null when the list is
        /// empty; set discards every existing entry and leaves just the given one.
        /// </summary>
        public string EnemyType
        {
            get { return Enemies.FirstOrDefault(); }
            set { Enemies.Clear(); Enemies.Add(value); }
        }

        public float Frequency
        {
            get; set;
        }

        public bool Burst // == a single spawn period of short duration
        {
            get;
            set;
        }

        public int BurstCount
        {
            get;
            set;
        }


        public float Time
        {
            get;
            set;
        }

        #endregion
        
        /// <summary>
        /// Every period made by ApplyTo is appended here so Remove can withdraw it; Remove does not
        /// clear the list.
        /// </summary>
        List<NewBaron.Actions.LevelActions.ContinuousSpawnPeriod> mSpawnPeriods = new List<Actions.LevelActions.ContinuousSpawnPeriod>();
        

        /// <summary>
        /// Defaults: one creep per spawn, Frequency 10, and SpawnRightAway false.
        /// </summary>
        public SpawnPattern()
        {

            Enemies = new List<string>();

            BurstCount = 1;

            Frequency = 10;
        }

        /// <summary>
        /// Enemies must be created before EnemyType is assigned, because the EnemyType setter
        /// clears and adds to the list.
        /// </summary>
        public SpawnPattern(string enemyType, float frequency)
        {
            Enemies = new List<string>();

            BurstCount = 1;

            EnemyType = enemyType;
            Frequency = frequency;
        }

        internal void ApplyTo(NewBaron.ScreenScripting.GameScreenScriptEngine scriptEngine)
        {
            // Spawning and period registration go through the IGameScreenDo interface that the
            // engine is cast to.
            var gameScreenDo = scriptEngine as ScreenScripting.IGameScreenDo;

            if (Burst)
            {
                for (int i = 0; i < BurstCount; i++)
                {
                    // Each burst creep draws its own random index, so with Enemies ["A","B"] and
                    // BurstCount 3, any mix of A and B can appear.
                    var index = FlatRedBallServices.Random.Next(Enemies.Count);

                    gameScreenDo.SpawnEnemyCreep(Enemies[index]);
                }
            }
            else
            {
                var csp = ToCsp();

                mSpawnPeriods.Add(csp);

                gameScreenDo.AddContinuousSpawnPeriod(csp);
            }
        }



        private NewBaron.Actions.LevelActions.ContinuousSpawnPeriod ToCsp()
        {
            var toReturn = new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();

            foreach (var creep in Enemies)
            {
                // Every enemy gets an equal share of the weight, e.g. three enemies give 1/3 each.
                toReturn.AddCreepType(creep, 1.0f / Enemies.Count);
            }
            toReturn.SpawnFrequency = Frequency;
            toReturn.Duration = double.PositiveInfinity; // infinite until disabled

            // A count of 1 or less leaves the period's own per-spawn count unchanged.
            if (BurstCount > 1)
            {
                toReturn.CountPerSpawn = BurstCount;
            }

            if (Burst)
            {
                toReturn.SpawnRightAway = true;

                toReturn.Duration = 1.0f; // just enough to spawn one monster
            }
            else
            {
                toReturn.SpawnRightAway = this.SpawnRightAway;
            }

            return toReturn;
        }

        internal void Remove(NewBaron.ScreenScripting.GameScreenScriptEngine scriptEngine)
        {
            var gameScreenDo = scriptEngine as ScreenScripting.IGameScreenDo;

            foreach (var spawnPeriod in mSpawnPeriods)
            {
                gameScreenDo.RemoveContinuousSpawnPeriod(spawnPeriod);
            }

        }

        /// <summary>
        /// Joins the enemies with ", ", e.g. ["Orc","Bat"] with Time 5 gives "Orc, Bat at time 5".
        /// </summary>
        public override string ToString()
        {
            var enemies = "";
            foreach (var enemy in Enemies)
            {
                if (!string.IsNullOrEmpty(enemies))
                {
                    enemies += ", ";
                }
                enemies += enemy;
            }
            return enemies + " at time " + Time;
        }
    }
}
