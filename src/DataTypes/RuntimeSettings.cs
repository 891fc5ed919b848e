using System.Linq;

using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.IO;
using FlatRedBall.Screens;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.PlatformServices;
using FlatRedBall.Localization;

namespace NewBaron.DataTypes
{
    /// <summary>
    /// Player settings kept across runs, held in a per-user XML file.
    /// </summary>
    public class RuntimeSettings
    {
        #region Fields
        // This will load a file called Runtime, but this file will only be
        // used in the engine and not saved to the content project.  The reason
        // we use a RuntimeSettings object is because we want to store RuntimeSettings
        // in the .csv in case we want them to have a default value that's different 
        // from the class' defaults.

        public bool IsKickstarterBacker;
        public bool IsKickstarterUnitBacker;
        public bool IsKickstarterAbilityBacker;

        public bool IsCampaignPurchased;


        public bool SoundEffectsOn;
        public bool MusicOn;
        public bool VibrationOn;

        #endregion


        /// <summary>
        /// Stored in the user folder named "global", not in the content project, so it stays
        /// outside game content.
        /// </summary>
        private static string RuntimeSettingsFileName
        {
            get
            {
                return FlatRedBall.IO.FileManager.GetUserFolder("global") + "RuntimeSettings.xml";
            }
        }


        #region Methods

        /// <summary>
        /// Reads the saved file if one exists. On a first run it instead returns row 0 of the
        /// RuntimeSettings CSV content, so the defaults come from the data.
        /// </summary>
        public static RuntimeSettings LoadOrCreateNew()
        {
            if (FileManager.FileExists(RuntimeSettingsFileName))
            {
                // Deserialization works on public fields only. A renamed field loses its saved
                // value and falls back to the type default.
                return FileManager.XmlDeserialize<RuntimeSettings>(RuntimeSettingsFileName);
            }
            else
            {
                // This returns the shared content object itself, so changing it and saving alters
                // that row while the game runs.
                return GlobalContent.RuntimeSettings[0];
            }

        }

        public void Save()
        {
            // Overwrites the whole file. A setting that is not a public field will not survive a
            // restart.
            FileManager.XmlSerialize(this, RuntimeSettingsFileName);
        }

        /// <summary>
        /// Copies the settings into engine state. Call it after loading or changing them, otherwise
        /// audio and vibration keep their earlier state.
        /// </summary>
        public void ApplyToEngine()
        {

            AudioManager.AreSongsEnabled = MusicOn;
            AudioManager.AreSoundEffectsEnabled = SoundEffectsOn;

            VibrateMotor.IsEnabled = VibrationOn;
        }

        #endregion


    }
}
