using System;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Linq;
using FlatRedBall.Content.Scene;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using NewBaron;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities;

namespace NewBaron.Entities.GameScreen
{
	public partial class BossCreepHealthBar : PositionedObject, IDestroyable
	{

        private float mCurrentHealth;

        public float CurrentHealth
        {
            get { return mCurrentHealth; }
            set
            {
                // Values assigned before MaxHealth is set are dropped, not stored.
                if (mHasMaxHealthBeenSet)
                {
                    mCurrentHealth = System.Math.Min(MaxHealth, value);
                    var percent = mCurrentHealth / MaxHealth;

                    HandleHealthChange();
                }
            }
        }
        private float mMaxHealth;
        public float MaxHealth
        {
            get { return mMaxHealth; }
            set
            {
                mMaxHealth = value;
                // Setting MaxHealth does not redraw the bar; it updates on the next CurrentHealth
                // assignment.
                mHasMaxHealthBeenSet = true;
            }
        }
        private bool mHasMaxHealthBeenSet;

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

        public void HandleHealthChange()
        {
            // Leaves the bar untouched when MaxHealth is zero rather than dividing by it.
            if(MaxHealth != 0)
            {
                // ScaleX is half the sprite's width, so X0 is the left edge of the background bar,
                // -50 at its default scale of 50.
                var X0 = -MiddleBar.ScaleX + 0;
                var HealthBarPercent = CurrentHealth / MaxHealth;

                // In case CurrentHealth > MaxHealth
                HealthBarPercent = System.Math.Min(1f, HealthBarPercent);
                // A NaN ratio leaves the bar as it was.
                if(!float.IsNaN(HealthBarPercent))
                {
                    // Keeps the fill's left edge at X0. At 60% health with X0 of -50, ScaleX is 30
                    // and RelativeX is -20, so the fill spans -50 to 10.
                    HealthBar.ScaleX = -X0 * HealthBarPercent;
                    HealthBar.RelativeX = X0 + HealthBar.ScaleX;
                }
            }
            
        }
	}
}
