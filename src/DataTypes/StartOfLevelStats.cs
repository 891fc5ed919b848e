using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    public class StartOfLevelStats
    {
        public int Experience
        {
            get;
            set;
        }


        // readonly bc deserializer works fine without assignment and serializer doesn't serialize read-only props
        public List<string> UnitsUnlockedAtTheBeginning
        {
            get;
            private set;
        }
        public StartOfLevelStats()
        {
            UnitsUnlockedAtTheBeginning = new List<string>();
        }

        /// <summary>
        /// Clears only the unlocked units; Experience keeps its value.
        /// </summary>
        public void Reset()
        {
            UnitsUnlockedAtTheBeginning.Clear();
        }
    }
}
