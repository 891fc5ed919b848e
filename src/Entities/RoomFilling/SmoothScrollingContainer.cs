/*
 * Turns cursor drags into scroll motion for a container that moves within MinX..MaxX and
 * MinY..MaxY. Each frame, while the container is visible and an enabled axis has a range,
 * CustomActivity runs three steps in order. InputActivity turns a drag that began on DraggableArea
 * into smoothed velocity. SlowAndSpringActivity applies friction inside the range and spring
 * forces past it once the drag ends. OvershootingPreventionActivity snaps to a bound when a
 * spring-back crosses it. Position is read from X/Y or RelativeX/RelativeY according to
 * UseAbsoluteValues, and DraggableArea is kept off this object so the hit area stays fixed while
 * the contents scroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall.Input;
using FlatRedBall;
using Microsoft.Xna.Framework;
using FlatRedBall.Gui;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Color = Microsoft.Xna.Framework.Color;
using NewBaron.Screens;
using FlatRedBall.Math;

namespace NewBaron.Entities.RoomFilling
{
    public partial class SmoothScrollingContainer
    {
        /// <summary>
        /// Only one of two inputs to ScrollingInputEnabled; any entry in mObjectsBlockingScrolling
        /// also disables scrolling, whatever this flag holds.
        /// </summary>
        bool mScrollingInputEnabled = true;
        /// <summary>
        /// Position on the previous frame, in the same absolute or relative space as
        /// UseAbsoluteValues picks; OvershootingPreventionActivity compares it with the current
        /// position.
        /// </summary>
        protected float mLastX;
        protected float mLastY;

        /// <summary>
        /// Used as a set by BlockScrollingForObject and UnblockScrollingForObject, so an object
        /// added twice still needs only one unblock.
        /// </summary>
        List<object> mObjectsBlockingScrolling = new List<object>();

        /// <summary>
        /// Y at which the tick last played; PlaySoundActivity measures distance from here.
        /// </summary>
        float mLastYSoundPlayedFor;

        /// <summary>
        /// Set only after the first scrolling frame, so the first overshoot check never compares
        /// against the zeroed mLastX/mLastY.
        /// </summary>
        bool mHasActivityBeenCalled;
        /// <summary>
        /// True from a push on this container (or ForcePush) until the primary button is released
        /// or StopScrollingUntilNextPush runs; while it is true and the button is held, friction
        /// and spring are skipped.
        /// </summary>
        bool mPushedOnThis;
        /// <summary>
        /// Smooth cursor velocity over SmoothingFrames samples; created in
        /// DefaultSmoothScrollingInitialize, so input code needs CustomInitialize to have run
        /// first.
        /// </summary>
        RollingAverage mRollingAverageX;
        RollingAverage mRollingAverageY;
        /// <summary>
        /// Per-axis spring-return state: whether the container is being pulled back to a bound and
        /// the position where that pull began, which GetSpringBackToBoundVelocityChange uses to
        /// scale its force.
        /// </summary>
        bool mIsReturningFromSpringX;
        float mXReturnStart;
        bool mIsReturningFromSpringY;
        float mYReturnStart;

        #region Exposed Variables

        public float HighEndFriction = 1.5f;

        public float LowEndFriction = 5;

        /// <summary>
        /// Backing field for ScrollsVertically.
        /// </summary>
        bool mScrollsVertically = true;
        public int SmoothingFrames = 3;

        public float MinX = -13;

        public float MaxX = 13;

        public float MinY = -13;

        public float MaxY = 13;

        public float SoftEdgeAmount = 3;

        public float SpringCoefficient = 35;
        public bool DoNotPlaySounds;

        public bool ScrollingInputEnabled
        {
            get
            {
                // Scrolling stays off while any object is blocking, even if the setter was last
                // given true.
                return mScrollingInputEnabled && mObjectsBlockingScrolling.Count == 0;
            }
            set
            {
                mScrollingInputEnabled = value;
            }
        }

        #endregion

        #region Entity Events

        /// <summary>
        /// Backing field for Visible.
        /// </summary>
        protected bool mVisible = true;


        /// <summary>
        /// Runs from AddToManagers, after AssignCustomVariables has set SmoothingFrames, so the
        /// rolling averages get that capacity.
        /// </summary>
        private void CustomInitialize()
        {
            ScrollingInputEnabled = true;

            DefaultSmoothScrollingInitialize();

            mLastYSoundPlayedFor = 0;
        }

        private void CustomActivity()
        {
            if (AbsoluteVisible)
            {
                // An axis counts only if it is enabled and its range is non-empty; for example,
                // MinY = MaxY = 0 with horizontal scrolling off skips all motion code.
                bool shouldScroll = mScrollsVertically && this.MaxY > this.MinY ||
                                    mScrollsHorizontally && this.MaxX > this.MinX;
                if (shouldScroll)
                {
                    this.InputActivity();
                    this.SlowAndSpringActivity();
                    OvershootingPreventionActivity();

                    mHasActivityBeenCalled = true;

                }


                // Runs outside the scroll check, so the tick can still sound when Y is moved by
                // other code.
                PlaySoundActivity();

            }

        }

        private void CustomDestroy()
        {


        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }
        #endregion

        /// <summary>
        /// Picks the coordinate space for every bound check. Without a parent, or when the parent's
        /// position is ignored, X/Y are used; otherwise the bounds apply to RelativeX/RelativeY.
        /// </summary>
        bool UseAbsoluteValues
        {
            get
            {
                return this.Parent == null || this.IgnoreParentPosition;
            }
        }
        #region Smoothed Scrolling

        /// <summary>
        /// Midpoint of the range, which SpringBehavior uses to decide whether a returning container
        /// snaps to MaxX or MinX.
        /// </summary>
        private float MiddleX
        {
            get 
            {
                return (this.MaxX + this.MinX) / 2.0f;
            }
        }

        private float MiddleY
        {
            get 
            {
                return (this.MaxY + this.MinY) / 2.0f;
            }
        }
        #endregion

        /// <summary>
        /// Sets the same layer field as MoveToLayer. HasCursorOver and the cursor velocity in
        /// InputActivity both read it.
        /// </summary>
        public FlatRedBall.Graphics.Layer Layer
        {
            get
            {
                return LayerProvidedByContainer;
            }
            set
            {
                LayerProvidedByContainer = value;
            }
        }

        /// <summary>
        /// Ends the current drag so released motion stops at once; a new push is needed to drag
        /// again.
        /// </summary>
        public void StopScrollingUntilNextPush()
        {
            mPushedOnThis = false;
            this.XVelocity = 0;
            this.YVelocity = 0;
        }

        void PlaySoundActivity()
        {
            if (IsEncyclopediaUnitContainer && !DoNotPlaySounds)
            {
                // Distance is always taken on absolute Y, even when scrolling runs in relative
                // space. For example, with PlayClickSoundPosition 20, last 0 and Y at 25, the tick
                // plays and 25 becomes the new reference.
                float distanceMoved = System.Math.Abs(mLastYSoundPlayedFor - this.Y);
                if (distanceMoved > this.PlayClickSoundPosition)
                {
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        TickInstance.Play();
                    }

                    // Updated even when sound effects are disabled, so ticks stay evenly spaced
                    // once they are enabled.
                    mLastYSoundPlayedFor = this.Y;
                }

            }

        }

        void DefaultSmoothScrollingInitialize()
        {

            // Capacity is synced again from SmoothingFrames on each InputActivity call, so later
            // changes to SmoothingFrames still take effect.
            mRollingAverageX = new RollingAverage(SmoothingFrames);
            mRollingAverageY = new RollingAverage(SmoothingFrames);

            // A DraggableArea left attached to this would move with the scrolled content and drift
            // away from the cursor; detaching it keeps the hit area in place.
            if (this.DraggableArea.Parent == this)
            {
                DraggableArea.Detach();
            }
        }

        #region SlowAndSpringActivity

        void SlowAndSpringActivity()
        {
            Cursor cursor = GuiManager.Cursor;
            // Free motion applies only when no drag on this container is in progress; a held
            // button that began elsewhere does not stop friction or spring.
            if (!cursor.PrimaryDown || !mPushedOnThis)
            {
                if (ScrollsHorizontally)
                {
                    if (UseAbsoluteValues)
                    {
                        // Friction runs before spring so that friction, which only acts strictly
                        // inside the range, never works against a spring-back already in progress.
                        SlowingBehavior(this.X, MinX, MaxX, mIsReturningFromSpringX,
                            ref this.Velocity.X);
                        SpringBehavior(MiddleX, MinX, MaxX, ref this.Position.X,
                            ref mIsReturningFromSpringX, ref this.Velocity.X, ref mXReturnStart);
                    }
                    else
                    {
                        SlowingBehavior(this.RelativeX, MinX, MaxX, mIsReturningFromSpringX,
                            ref this.RelativeVelocity.X);
                        SpringBehavior(MiddleX, MinX, MaxX, ref this.RelativePosition.X,
                            ref mIsReturningFromSpringX, ref this.RelativeVelocity.X, ref mXReturnStart);
                    }
                }
                if (ScrollsVertically)
                {
                    if (UseAbsoluteValues)
                    {
                        SlowingBehavior(this.Y, MinY, MaxY, mIsReturningFromSpringY,
                            ref this.Velocity.Y);
                        SpringBehavior(MiddleY, MinY, MaxY, ref this.Position.Y,
                            ref mIsReturningFromSpringY, ref this.Velocity.Y, ref mYReturnStart);
                    }
                    else
                    {
                        SlowingBehavior(this.RelativeY, MinY, MaxY, mIsReturningFromSpringY,
                            ref this.RelativeVelocity.Y);
                        SpringBehavior(MiddleY, MinY, MaxY, ref this.RelativePosition.Y,
                            ref mIsReturningFromSpringY, ref this.RelativeVelocity.Y, ref mYReturnStart);
                    }

                }
            }
        }
        #endregion

        #region InputActivity
        void InputActivity()
        {
            if (this.ScrollingInputEnabled)
            {
                // Input is taken only when no dominant window is active, or when this object is
                // one of the dominant windows.
                if (GuiManager.DominantWindowActive == false || (this is IWindow && GuiManager.DominantWindows.Contains(this as IWindow)))
                {
                    mRollingAverageX.Capacity = SmoothingFrames;
                    mRollingAverageY.Capacity = SmoothingFrames;
                    Cursor cursor = GuiManager.Cursor;

                    if (cursor.PrimaryPush && HasCursorOver(cursor))
                    {
                        ReactToPush();
                    }
                    if (cursor.PrimaryDown && mPushedOnThis)
                    {
                        if (this.ScrollsHorizontally)
                        {
                            // Cursor speed is measured at this object's Z and layer, so the
                            // content follows the cursor one-to-one in world units.
                            float cursorVelocityX = cursor.ActualXVelocityAt(this.Z, LayerProvidedByContainer);
                            if (InvertX)
                            {
                                cursorVelocityX *= -1;
                            }
                            mRollingAverageX.AddValue(cursorVelocityX);
                            this.Velocity.X = mRollingAverageX.Average;
                            // Both velocities get the same value, so the motion works in either
                            // absolute or relative mode.
                            this.RelativeVelocity.X = this.Velocity.X;
                        }
                        if (this.ScrollsVertically)
                        {
                            float cursorVelocityY = cursor.ActualYVelocityAt(this.Z, LayerProvidedByContainer);

                            if (InvertY)
                            {
                                cursorVelocityY *= -1;
                            }


                            mRollingAverageY.AddValue(cursorVelocityY);
                            this.Velocity.Y = mRollingAverageY.Average;
                            this.RelativeVelocity.Y = this.Velocity.Y;
                        }
                        // While dragging, position may pass a bound only by SoftEdgeAmount; with
                        // MaxY 13 and SoftEdgeAmount 3, Y stops at 16.
                        KeepWithinBoundsPlusSoftEdge();
                    }

                    if (!cursor.PrimaryDown)
                    {
                        mPushedOnThis = false;
                    }
                    // The zero-feeding code below runs only when input is disabled or another
                    // window is dominant.
                    return;
                } 
            } 

            if (this.ScrollsHorizontally)
            {
                // Pushing zeros lowers the smoothed average step by step rather than stopping the
                // content at once.
                mRollingAverageX.AddValue(0);
                this.Velocity.X = mRollingAverageX.Average;
                this.RelativeVelocity.X = mRollingAverageX.Average;
            }
            if (this.ScrollsVertically)
            {
                mRollingAverageY.AddValue(0);
                this.Velocity.Y = mRollingAverageY.Average;
                this.RelativeVelocity.Y = mRollingAverageY.Average;
            }
        }

        /// <summary>
        /// Starts a drag without checking that the cursor is over DraggableArea; it still ends when
        /// the primary button is released.
        /// </summary>
        public void ForcePush()
        {
            ReactToPush();
        }

        private void ReactToPush()
        {
            // Clearing stops velocity samples from an earlier drag from mixing into the new one.
            mRollingAverageX.Clear();
            mRollingAverageY.Clear();

            mPushedOnThis = true;
            // A push cancels any spring-back in progress so the user takes control immediately.
            mIsReturningFromSpringX = false;
            mIsReturningFromSpringY = false;
        }

        private void KeepWithinBoundsPlusSoftEdge()
        {
            if (UseAbsoluteValues)
            {
                if (ScrollsHorizontally)
                {
                    this.X = System.Math.Min(this.X, MaxX + SoftEdgeAmount);
                    this.X = System.Math.Max(this.X, MinX - SoftEdgeAmount);
                }
                if (ScrollsVertically)
                {
                    this.Y = System.Math.Min(this.Y, MaxY + SoftEdgeAmount);
                    this.Y = System.Math.Max(this.Y, MinY - SoftEdgeAmount);
                }
            }
            else
            {
                if (ScrollsHorizontally)
                {
                    this.RelativeX = System.Math.Min(this.RelativeX, MaxX + SoftEdgeAmount);
                    this.RelativeX = System.Math.Max(this.RelativeX, MinX - SoftEdgeAmount);
                }
                if (ScrollsVertically)
                {
                    this.RelativeY = System.Math.Min(this.RelativeY, MaxY + SoftEdgeAmount);
                    this.RelativeY = System.Math.Max(this.RelativeY, MinY - SoftEdgeAmount);
                }
            }
        }

        #endregion

        private void SlowingBehavior(float position, float min, float max, bool isReturningFromSpring,
            ref float velocity)
        {
            // Friction acts only strictly inside the range and not during a spring return; past a
            // bound, SpringBehavior handles the motion.
            if (position > min && position < max && isReturningFromSpring == false && velocity != 0)
            {
                float startingSign = System.Math.Sign(velocity);

                // Proportional drag plus a constant drag. With velocity 10, HighEndFriction 1.5,
                // LowEndFriction 5 and a 0.016 s frame: 10 − 0.24 − 0.08 = 9.68.
                velocity -= velocity * HighEndFriction * TimeManager.SecondDifference;
                velocity -= startingSign * TimeManager.SecondDifference * LowEndFriction;


                float endingSign = System.Math.Sign(velocity);

                // Friction may stop the motion but never reverse it, so a sign change becomes
                // zero.
                if (startingSign != endingSign)
                {
                    velocity = 0;
                }
            }
        }

        private void SpringBehavior(float middleValue, float min, float max, ref float positionValue,
                    ref bool isReturningFromSpring, ref float velocity, ref float returnStart)
        {
            if (isReturningFromSpring)
            {
                // During a return from above, velocity is negative and position is past max, so
                // nothing happens until position drops below max; then it snaps to max. A velocity
                // that turns positive also ends the return at max.
                if (positionValue >= middleValue && (velocity > 0 || positionValue < max))
                {
                    positionValue = max;

                    velocity = 0;
                    isReturningFromSpring = false;
                }
                else if (positionValue < middleValue && (velocity < 0 || positionValue > min))
                {
                    positionValue = min;
                    velocity = 0;
                    isReturningFromSpring = false;
                }
            }

            // Moving outward past max, the brake grows with the square of the overshoot. At 2
            // units past max, with coefficient 35 and a 0.016 s frame, velocity drops by 2.24.
            if (positionValue > max)
            {
                float curRelativeY = positionValue;

                float boundRelativeY = max;

                if (velocity > 0)
                {
                    float distance = curRelativeY - boundRelativeY;
                    velocity -= SpringCoefficient * TimeManager.SecondDifference * distance * distance;
                }
                else
                {
                    // At rest or moving back toward the range, the staged pull-back is applied.
                    velocity += GetSpringBackToBoundVelocityChange(positionValue, boundRelativeY,
                        ref isReturningFromSpring, ref returnStart);
                }
            }
            if (positionValue < min)
            {
                float curRelativeY = positionValue;

                float boundRelativeY = min;

                if (velocity < 0)
                {
                    float distance = curRelativeY - boundRelativeY;
                    velocity += SpringCoefficient * TimeManager.SecondDifference * distance * distance;
                }
                else
                {
                    velocity += GetSpringBackToBoundVelocityChange(positionValue, boundRelativeY,
                        ref isReturningFromSpring, ref returnStart);
                }
            }

        }

        /// <summary>
        /// Returns the velocity change for one frame of a spring-back, split at the halfway point
        /// between the start of the return and the bound.
        /// </summary>
        private float GetSpringBackToBoundVelocityChange(float positionValue, float boundValue,
            ref bool isReturningFromSpring, ref float returnStartValue)
        {
            float relativeDifferenceFromBound = positionValue - boundValue;

            if (!isReturningFromSpring)
            {
                isReturningFromSpring = true;
                // The first call of a return records its start; later calls reuse it until
                // SpringBehavior or ReactToPush clears the flag.
                returnStartValue = positionValue;
            }

            float differenceNormalization = returnStartValue - boundValue;

            // Fraction of the return still left: 1 at the start, 0 at the bound.
            float differenceFromBoundPercentage = (positionValue - boundValue) / differenceNormalization;

            float sign = System.Math.Sign(relativeDifferenceFromBound);

            // In the first half the pull is toward the bound. With bound 13, start 16 and position
            // 15, the offset is 2 and the fraction 0.67, giving −35·dt·4.
            if (differenceFromBoundPercentage > .5f)
            {
                return -sign * SpringCoefficient *
                    TimeManager.SecondDifference * relativeDifferenceFromBound * relativeDifferenceFromBound;
            }
            else
            {
                // In the second half, distance already travelled replaces the offset, and the
                // opposite sign brakes. At position 14, travelled is 2, so +35·dt·4 slows the
                // approach before SpringBehavior snaps it to the bound.
                relativeDifferenceFromBound = differenceNormalization - relativeDifferenceFromBound;

                return sign * SpringCoefficient * TimeManager.SecondDifference *
                    relativeDifferenceFromBound * relativeDifferenceFromBound;


            }
        }

        public override void AttachTo(FlatRedBall.PositionedObject newParent, bool changeRelative)
        {
            base.AttachTo(newParent, changeRelative);

            // DraggableArea gets the same parent instead of this object, so it follows the parent
            // but not the scroll offset.
            this.DraggableArea.AttachTo(newParent, changeRelative);
        }

        public void SetDraggableRelativeValuesToThis()
        {
            // Puts the hit area at this object's current relative position, for example after it
            // has been placed by hand.
            DraggableArea.RelativePosition = this.RelativePosition;
        }

        private void OvershootingPreventionActivity()
        {

            Cursor cursor = GuiManager.Cursor;

            // Runs only after a drag ends, catching a spring-back that crossed its bound within
            // one frame. For example, if the last Y was 14 with MaxY 13 and Y is now 12.5, Y snaps
            // to 13 and stops.
            if (mHasActivityBeenCalled && !cursor.PrimaryDown)
            {
                if (UseAbsoluteValues)
                {
                    if (mLastY < this.MinY && this.Y  > this.MinY)
                    {
                        this.Y = this.MinY;
                        this.YVelocity = 0;
                    }
                    if (mLastY > this.MaxY && this.Y < this.MaxY)
                    {
                        this.Y = this.MaxY;
                        this.YVelocity = 0;
                    }
                    if (mLastX < this.MinX && this.X > this.MinX)
                    {
                        this.X = this.MinX;
                        this.XVelocity = 0;
                    }
                    if (mLastX > this.MaxX && this.X < this.MaxX)
                    {
                        this.X = this.MaxX;
                        this.XVelocity = 0;
                    }
                }
                else
                {
                    if (mLastY < this.MinY && this.RelativeY > this.MinY)
                    {
                        this.RelativeY = this.MinY;
                        this.RelativeYVelocity = 0;
                    }
                    if (mLastY > this.MaxY && this.RelativeY < this.MaxY)
                    {
                        this.RelativeY = this.MaxY;
                        this.RelativeYVelocity = 0;
                    }
                    if (mLastX < this.MinX && this.RelativeX > this.MinX)
                    {
                        this.RelativeX = this.MinX;
                        this.RelativeXVelocity = 0;
                    }
                    if (mLastX > this.MaxX && this.RelativeX < this.MaxX)
                    {
                        this.RelativeX = this.MaxX;
                        this.RelativeXVelocity = 0;
                    }
                }
            }
            // Recorded every frame, including while dragging, so the next comparison always uses
            // the previous frame's position.
            if (UseAbsoluteValues)
            {
                mLastX = this.X;
                mLastY = this.Y;
            }
            else
            {
                mLastX = this.RelativeX;
                mLastY = this.RelativeY;
            }

        }

        public void BlockScrollingForObject(object value)
        {
            if (!mObjectsBlockingScrolling.Contains(value))
            {
                mObjectsBlockingScrolling.Add(value);
            }
        }

        public void UnblockScrollingForObject(object value)
        {
            if (mObjectsBlockingScrolling.Contains(value))
            {
                mObjectsBlockingScrolling.Remove(value);
            }
        }

    }
}
