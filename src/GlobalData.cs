using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Screens;

namespace NewBaron
{
    /// <summary>
    /// Game-wide state that lives across screens: the profile and settings, the level being
    /// played, and where the player came from.
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// The loaded profile and the settings every profile shares.
        /// </summary>
        public static class ProfileManager
        {
            static RuntimeSettings mRuntimeSettings;

            /// <summary>
            /// The current profile; null until one is chosen or created on the title screen.
            /// </summary>
            public static PlayerSave PlayerSave
            {
                get;
                set;
            }

            /// <summary>
            /// Loaded and applied to the engine on first use, which can come from the billing
            /// callback before the game has started.
            /// </summary>
            public static RuntimeSettings RuntimeSettings
            {
                get
                {
                    if (mRuntimeSettings == null)
                    {
                        mRuntimeSettings = RuntimeSettings.LoadOrCreateNew();
                        mRuntimeSettings.ApplyToEngine();
                    }
                    return mRuntimeSettings;
                }
            }

            /// <summary>
            /// Writes the current profile to its slot's file.
            /// </summary>
            public static void Save()
            {
                PlayerSave.Save();
            }

            /// <summary>
            /// The profile saved in the slot, or null when the slot is empty or its file cannot be
            /// read.
            /// </summary>
            public static PlayerSave TryLoadForIndex(int index)
            {
                return PlayerSave.Load(index);
            }

            /// <summary>
            /// Removes the slot's file, so the slot is empty from then on.
            /// </summary>
            public static void DeleteProfile(int index)
            {
                System.IO.File.Delete(PlayerSave.GetFileName(index));
            }
        }

        /// <summary>
        /// The level being played and how it is played. Nothing here is saved.
        /// </summary>
        public static class LevelDataManager
        {
            public static LevelInfo CurrentLevel
            {
                get;
                set;
            }

            /// <summary>
            /// 0 Story, 1 Silver, 2 Gold (LevelModes).
            /// </summary>
            public static int CurrentLevelMode
            {
                get;
                set;
            }

            /// <summary>
            /// Which part of the level the game screen runs: the cutscene before, the battle, or
            /// the cutscene after.
            /// </summary>
            public static CutsceneMode CutsceneMode
            {
                get;
                set;
            }

            /// <summary>
            /// A request for the level menu: "next" moves the selection on to the next level.
            /// </summary>
            public static string LevelToMoveTo
            {
                get;
                set;
            }

            public static StartOfLevelStats StartOfLevelStats
            {
                get;
            } = new StartOfLevelStats();

            /// <summary>
            /// Creeps move and fight on their own unless a script turns this off for a cutscene.
            /// </summary>
            public static bool PerformEnemyAi
            {
                get;
                set;
            } = true;

            /// <summary>
            /// The overworld map shown by the old level selection screen.
            /// </summary>
            public static string CurrentWorldMap
            {
                get;
                set;
            } = OverworldInfo.World1;

            public static string LastWorldMap
            {
                get;
                set;
            }
        }

        public static NavigationInfo NavigationInfo
        {
            get;
        } = new NavigationInfo();

        /// <summary>
        /// The current profile's battle data, so upgrades bought in a level change what its units
        /// and abilities cost.
        /// </summary>
        public static InGameData InGameData
        {
            get
            {
                return ProfileManager.PlayerSave.InGameData;
            }
        }
    }
}
