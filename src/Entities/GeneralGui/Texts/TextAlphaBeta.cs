using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using FlatRedBall.Gui;
using FlatRedBall.Localization;


#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#endif

namespace NewBaron.Entities.GeneralGui.Texts
{
	public partial class TextAlphaBeta : FlatRedBall.Graphics.IDestroyable, FlatRedBall.Performance.IPoolable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IClickable
	{
        #region Fields
        protected bool mIsPaused;
		
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
		#endregion

		#region Methods
        
        void CustomInitialize()
        {
        }

        void CustomActivity()
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }

        #endregion
	}
}
