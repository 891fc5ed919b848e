/*
 * Holds the hand-written half of TextButton: the backing fields the other part reads and writes,
 * and the custom hooks it calls from AddToManagers, Activity, Destroy, LoadStaticContent and the
 * ClickNoSlide subscription.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using FlatRedBall.Gui;
namespace NewBaron.Entities.GeneralGui
{
	public partial class TextButton
	{
		   /// <summary>
		   /// Recorded once in CustomInitialize, after the button and text have been added to
		   /// managers.
		   /// </summary>
		   private float startingTextY;
		   /// <summary>
		   /// Backing integer for CurrentSpriteFrameVisibilityState; an undefined value stored here
		   /// reads back as Unknown.
		   /// </summary>
		   protected int mCurrentSpriteFrameVisibilityState;
		   private NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash TextJupiterCrashInstance;
		   private bool mShouldOffsetTextOnHighlight; 
		   /// <summary>
		   /// Called at the end of AddToManagers; it records the text's Y and subscribes
		   /// HandleHighlightStateChange to HighlightStateChange.
		   /// </summary>
		   private void CustomInitialize()
		   {
		       this.startingTextY = TextY;
               this.HighlightStateChange += HandleHighlightStateChange;

		   }
		   private void HandleHighlightStateChange(IWindow window)
		    {
                if(this.ShouldOffsetTextOnHighlight)
                {
                    if (this.IsHighlighted)
                    {
                    }

                }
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
		   /// <summary>
		   /// Subscribed to ClickNoSlide in PostInitialize.
		   /// </summary>
		   private void OnClickNoSlide(IWindow callingWindow)
		   {

		   }
         
	}
}
