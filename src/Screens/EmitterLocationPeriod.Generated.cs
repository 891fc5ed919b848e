using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Screens;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Input;

using BitmapFont = FlatRedBall.Graphics.BitmapFont;

#if FRB_MDX
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
#else
using Microsoft.Xna.Framework;
#endif

namespace NewBaron.Screens
{
	#region EmitterLocationPeriod

    public class EmitterLocationPeriod 
    {

        Emitter mEmitter;

        public Emitter Emitter
        {
            get { return mEmitter; }
            set 
            { 
                mEmitter = value;
                mLastEmit = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            }
        }

        public float X;
        public float Y;
        public float Z;

        public TimerType TimerType;
        public double TimeToEnd;

        double mLastEmit = double.NegativeInfinity;

        public bool HasExpired
        {
            get 
            { 
                if (TimerType == NewBaron.Screens.TimerType.ConsiderPause)
                {
                    return ScreenManager.CurrentScreen.PauseAdjustedCurrentTime > TimeToEnd;

                }
                else
                {
                    return TimeManager.CurrentTime > TimeToEnd;
                }
            }
        }

        internal void TimedEmit()
        {
            if (TimeManager.SecondsSince(mLastEmit) > Emitter.SecondFrequency)
            {
                Emitter.X = X;
                Emitter.Y = Y;
                Emitter.Z = Z;
                Emitter.Emit();
                mLastEmit = TimeManager.CurrentTime;
            }
        }
    }
	#endregion
}
