using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using Color = Microsoft.Xna.Framework.Color;
using NewBaron.DataTypes;

namespace NewBaron.Entities.Title
{
	public partial class CreditsCategory
	{
        /// <summary>
        /// Initialization logic which is execute only one time for this Entity (unless the Entity is pooled).
        /// This method is called when the Entity is added to managers. Entities which are instantiated but not
        /// added to managers will not have this method called.
        /// </summary>
		private void CustomInitialize()
		{
		}

		private void CustomActivity()
		{
		}

		private void CustomDestroy()
		{
		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        private void OnAfterCreditsInfoSet(object sender, EventArgs e)
        {
        }

        private void OnAfterTitleInfoSet(object sender, EventArgs e)
        {
            // Only the first line is shown, translated through LocalizationManager, so TitleInfo
            // must be non-null with at least one line or this throws.
            var newText = FlatRedBall.Localization.LocalizationManager.Translate(TitleInfo.LinesOfText[0]);
            TitleText.DisplayText = newText;
        }

        private void OnAfterSubtextInfoSet(object sender, EventArgs e)
        {
            var newText = "";
            foreach(var line in SubtextInfo.LinesOfText)
            {
                // Names are joined untranslated, each followed by a newline, so ["Ann","Bo"] gives
                // "Ann\nBo\n"; an empty list gives "".
                newText += line + "\n";
            }
            Subtext.DisplayText = newText;
        }
	}
}
