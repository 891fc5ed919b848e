using System.Collections.Generic;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// Spawn periods run one after another: the screen advances the container each frame, which
    /// gives the screen its first period, and each next one when the one before has finished. It
    /// is finished when the last has.
    /// </summary>
    public class CspContainer
    {
        #region Fields

        int mCurrentIndex = -1;

        #endregion

        #region Properties

        /// <summary>
        /// The periods, in the order they run.
        /// </summary>
        public List<ContinuousSpawnPeriod> ContinuousSpawnPeriods { get; private set; }

        ContinuousSpawnPeriod CurrentPeriod
        {
            get
            {
                if (mCurrentIndex > -1 && mCurrentIndex < ContinuousSpawnPeriods.Count)
                {
                    return ContinuousSpawnPeriods[mCurrentIndex];
                }
                return null;
            }
        }

        public bool IsFinished
        {
            get
            {
                return mCurrentIndex >= ContinuousSpawnPeriods.Count ||
                    (mCurrentIndex == ContinuousSpawnPeriods.Count - 1 && CurrentPeriod != null && CurrentPeriod.IsFinished);
            }
        }

        #endregion

        #region Methods

        public CspContainer()
        {
            ContinuousSpawnPeriods = new List<ContinuousSpawnPeriod>();
        }

        public void AdvancementActivity(GameScreen gameScreen)
        {
            if (mCurrentIndex == -1 || (CurrentPeriod != null && CurrentPeriod.IsFinished))
            {
                if (CurrentPeriod != null)
                {
                    gameScreen.RemoveContinuousSpawnPeriod(CurrentPeriod);
                }
                mCurrentIndex++;
                if (CurrentPeriod != null)
                {
                    gameScreen.AddContinuousSpawnPeriod(CurrentPeriod);
                }
            }
        }

        /// <summary>
        /// Takes the running period back from the screen.
        /// </summary>
        public void Destroy(GameScreen gameScreen)
        {
            if (CurrentPeriod != null)
            {
                gameScreen.RemoveContinuousSpawnPeriod(CurrentPeriod);
            }
        }

        #endregion
    }
}
