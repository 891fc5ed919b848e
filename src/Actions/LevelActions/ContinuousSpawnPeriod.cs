using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Screens;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// A stream of enemy creeps: once started, CountPerSpawn creeps every SpawnFrequency seconds of
    /// level time, each of a type drawn by weight from the types added. It finishes when Duration
    /// seconds have passed or NumberToSpawn creeps have been given out, whichever is first. The
    /// screen asks it each frame for the creeps due (TryGetCreepsToSpawn) and spawns them.
    /// </summary>
    public class ContinuousSpawnPeriod
    {
        #region Fields

        List<string> mCreepTypes = new List<string>();
        List<float> mWeights = new List<float>();
        float mTotalWeight;

        bool mIsStarted;
        double mStartTime;
        double mNextSpawnTime;
        int mNumberSpawned;

        List<string> mCreepsToSpawn = new List<string>();

        #endregion

        #region Properties

        public string Name { get; set; }

        /// <summary>
        /// Seconds between spawns.
        /// </summary>
        public double SpawnFrequency { get; set; }

        /// <summary>
        /// Seconds after Start that the period ends; endless by default.
        /// </summary>
        public double Duration { get; set; }

        /// <summary>
        /// Creeps given out in all before the period ends; no limit by default.
        /// </summary>
        public int NumberToSpawn { get; set; }

        /// <summary>
        /// Creeps given out at each spawn; one by default.
        /// </summary>
        public int CountPerSpawn { get; set; }

        /// <summary>
        /// With true (the default) the first spawn comes at Start; with false one SpawnFrequency
        /// later.
        /// </summary>
        public bool SpawnRightAway { get; set; }

        public bool IsFinished
        {
            get
            {
                return mIsStarted &&
                    (mNumberSpawned >= NumberToSpawn || CurrentTime - mStartTime >= Duration);
            }
        }

        /// <summary>
        /// Seconds into the level, which stand still while the game is paused or its logic time is
        /// stopped.
        /// </summary>
        static double CurrentTime
        {
            get
            {
                return ((ITimedLogicScreen)ScreenManager.CurrentScreen).CurrentTime;
            }
        }

        #endregion

        #region Methods

        public ContinuousSpawnPeriod()
        {
            Duration = double.PositiveInfinity;
            NumberToSpawn = int.MaxValue;
            CountPerSpawn = 1;
            SpawnRightAway = true;
        }

        /// <summary>
        /// Adds a creep type; its chance at each spawn is its weight (1 if not given) over the sum
        /// of all weights.
        /// </summary>
        public void AddCreepType(string creepType, float weight = 1)
        {
            mCreepTypes.Add(creepType);
            mWeights.Add(weight);
            mTotalWeight += weight;
        }

        /// <summary>
        /// Starts the period now; called when the screen takes it.
        /// </summary>
        public void Start()
        {
            mIsStarted = true;
            mStartTime = CurrentTime;
            mNumberSpawned = 0;
            if (SpawnRightAway)
            {
                mNextSpawnTime = mStartTime;
            }
            else
            {
                mNextSpawnTime = mStartTime + SpawnFrequency;
            }
        }

        /// <summary>
        /// The creep types to spawn this frame: none until the next spawn is due, and none once
        /// the period is finished. The list returned is reused by the next call.
        /// </summary>
        public List<string> TryGetCreepsToSpawn()
        {
            mCreepsToSpawn.Clear();

            if (mIsStarted && !IsFinished && CurrentTime >= mNextSpawnTime)
            {
                mNextSpawnTime += SpawnFrequency;

                for (int i = 0; i < CountPerSpawn && mNumberSpawned < NumberToSpawn; i++)
                {
                    mCreepsToSpawn.Add(GetRandomCreepType());
                    mNumberSpawned++;
                }
            }

            return mCreepsToSpawn;
        }

        private string GetRandomCreepType()
        {
            double value = FlatRedBallServices.Random.NextDouble() * mTotalWeight;

            for (int i = 0; i < mCreepTypes.Count; i++)
            {
                value -= mWeights[i];
                if (value < 0)
                {
                    return mCreepTypes[i];
                }
            }
            return mCreepTypes[mCreepTypes.Count - 1];
        }

        #endregion
    }
}
