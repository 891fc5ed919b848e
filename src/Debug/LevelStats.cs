/*
 * Collects details of the current level into a shape for XmlSerializer: level name with a mode
 * suffix, local time, rank, elapsed time, building contents, gold, energy and kill details.
 * FromCurrentLevel reads GlobalData's current level, level mode and player save, and it also reads
 * the GameScreen passed in.
 */
using FlatRedBall;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using System.Linq;
using FlatRedBall.Instructions;
using Microsoft.Xna.Framework;
using NewBaron.Data;
using NewBaron.Entities.GameScreen;
using NewBaron.DataTypes;
using NewBaron.Screens;

namespace NewBaron.Debug
{
    public class BuildingBaseSave
    {
        public string Name;

        /// <summary>
        /// XmlElement on a list writes each entry as a repeated &lt;Contained&gt; element with no
        /// wrapping element; the same applies to Building and KillDetail.
        /// </summary>
        [XmlElement("Contained")]
        public List<string> Contents = new List<string>();
    }

    public class LevelPlaythroughDetails
    {
        #region Fields

        public string LevelName;

        public DateTime DateTime;

        [XmlElement("Building")]
        public List<BuildingBaseSave> Buildings = new List<BuildingBaseSave>();

        public int Rank;

        public string PlayTime;

        [XmlElement("KillDetail")] 
        public List<EnemySpecificKillInfo> Kills = new List<EnemySpecificKillInfo>();

        public int EndingGold;

        public int EndingEnergy;

        #endregion

        #region Methods

        public static LevelPlaythroughDetails FromCurrentLevel(GameScreen gameScreen)
        {
            LevelInfo levelInfo = GlobalData.LevelDataManager.CurrentLevel;
            int levelMode = GlobalData.LevelDataManager.CurrentLevelMode;

            LevelPlaythroughDetails lpd = new LevelPlaythroughDetails();

            lpd.LevelName = levelInfo.Name;

            // Mode 1 appends "Silver" and mode 2 appends "Gold", so "Level3" in mode 2 becomes
            // "Level3Gold"; any other mode leaves the name unchanged.
            if (levelMode == 1)
            {
                lpd.LevelName += "Silver";
            }
            else if (levelMode == 2)
            {
                lpd.LevelName += "Gold";
            }

            lpd.DateTime = System.DateTime.Now;

            lpd.Rank = (int)GlobalData.ProfileManager.PlayerSave.CurrentRank;

            double timeSpanSeconds = gameScreen.SecondsSince(0);

            // TimeSpan's default format is used: 125.5 seconds gives "00:02:05.5000000".
            lpd.PlayTime = TimeSpan.FromSeconds(timeSpanSeconds).ToString();

            InGameData thisGameData = GlobalData.ProfileManager.PlayerSave.InGameData;

            foreach (KeyValuePair<string, string[]> keyValuePair in thisGameData.SelectedUnitsAndAbilities)
            {
                BuildingBaseSave bbs = new BuildingBaseSave();

                foreach (string baseName in keyValuePair.Value)
                {
                    bbs.Contents.Add(baseName);
                }

                bbs.Name = keyValuePair.Key;

                // A selected entry is kept only if the screen has a player building whose
                // BuildingInfo.Name equals the key; FirstOrDefault returns null when nothing
                // matches.
                BuildingBase building = gameScreen.PlayerBuildings.FirstOrDefault(item => item.BuildingInfo.Name == bbs.Name);
                if(building != null)
                {
                    lpd.Buildings.Add(bbs);
                }
            }

            // The cast to int drops any fractional part of the stored money or energy, so 99.9
            // becomes 99.
            lpd.EndingGold = (int)thisGameData.Money;

            lpd.EndingEnergy = (int)thisGameData.Energy;

            lpd.Kills = gameScreen.UnitsKilled;

            return lpd;
        }

        public void Save()
        {
           
        }
        #endregion
    }
}
