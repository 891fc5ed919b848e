/*
 * Animates the title screen between three preset layouts by moving a fixed group of its objects
 * along X and changing DimmingSprite's alpha over a number of seconds the caller chooses.
 * InterpolateToState does no per-frame work itself. It turns each target value into a constant
 * rate, (target minus current) divided by the duration, and writes that rate into the object's own
 * velocity or alpha-rate field. It then schedules a DelegateInstruction through
 * InstructionManager. When that instruction comes due, StopStateInterpolation zeroes the same
 * rates and records the target in CurrentState, so the two methods work as a pair whose only
 * shared working state is those rate fields.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Entities.Environments;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Math;



namespace NewBaron.Screens
{
	public partial class TitleScreen : Screen
    {
        /// <summary>
        /// Starts a timed move toward stateToInterpolateTo and returns the instruction that will
        /// end it. Each rate is (target - current) / secondsToTake, so a value moving at that
        /// constant speed for secondsToTake seconds lands on its target. For example,
        /// ForegroundFoliage04 at X -1127 heading to FadeOutRight's -1901 over 2 seconds gets
        /// XVelocity (-1901 + 1127) / 2 = -387 per second. secondsToTake is cast to float for every
        /// division. A value of zero makes the float divisions yield infinite or NaN rates instead
        /// of throwing.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            // A state value matched by no case sets no rates, but the instruction below is still
            // scheduled, so its only effect is to set CurrentState when it fires. Every case
            // writes to the same objects, which is why one stop call clears motion started by any
            // case.
            switch(stateToInterpolateTo)
            {
                // FadeOutRight drives DimmingSprite's alpha toward 1. Each object's target here
                // sits a fixed offset from its MainMenuState target: -774 for the four foliage
                // objects, -15 for the water objects, -10 for MountainInstance, -5 for SunInstance
                // and -80 for BoatInstance.
                case  VariableState.FadeOutRight:
                    // The parent check picks the coordinate space the rate is written in. An
                    // unattached object moves by its absolute X; an attached one moves by
                    // RelativeX, so the target number is then read as an offset from the parent.
                    // StopStateInterpolation repeats the check when it runs, so an object's
                    // attachment must not change during the transition, or the velocity it was
                    // given stays set.
                    if (CameraInstance.Parent == null)
                    {
                        // The camera's target is 0 in all three states, so its rate only removes
                        // any X offset it has; a camera already at 0 gets a velocity of 0.
                        CameraInstance.XVelocity = (0 - CameraInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        // For an attached camera the same formula is applied to RelativeX, and its
                        // absolute XVelocity is not written by this method.
                        CameraInstance.RelativeXVelocity = (0 - CameraInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // DimmingSprite has no parent check because only its alpha changes. Worked
                    // example: at Alpha 0.25 with secondsToTake 1.5, the rate is (1 - 0.25) / 1.5
                    // = 0.5 per second, which reaches 1 after 1.5 seconds. This method does not
                    // clamp the alpha itself.
                    DimmingSprite.AlphaRate = (1 - DimmingSprite.Alpha) / (float)(secondsToTake);
                    // All four foliage targets in this case are 774 lower than in MainMenuState:
                    // -1127 becomes -1901, -450 becomes -1224, -377 becomes -1151 and -436 becomes
                    // -1210. Their spacing relative to one another is therefore kept.
                    if (ForegroundFoliage04.Parent == null)
                    {
                        ForegroundFoliage04.XVelocity = (-1901 - ForegroundFoliage04.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage04.RelativeXVelocity = (-1901 - ForegroundFoliage04.RelativeX) / (float)(secondsToTake);
                    }
                    // Each foliage object gets its own rate from its own distance, so objects that
                    // start far apart still arrive together when the stop fires.
                    if (ForegroundFoliage03.Parent == null)
                    {
                        ForegroundFoliage03.XVelocity = (-1224 - ForegroundFoliage03.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage03.RelativeXVelocity = (-1224 - ForegroundFoliage03.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage02.Parent == null)
                    {
                        ForegroundFoliage02.XVelocity = (-1151 - ForegroundFoliage02.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage02.RelativeXVelocity = (-1151 - ForegroundFoliage02.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage01.Parent == null)
                    {
                        ForegroundFoliage01.XVelocity = (-1210 - ForegroundFoliage01.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage01.RelativeXVelocity = (-1210 - ForegroundFoliage01.RelativeX) / (float)(secondsToTake);
                    }
                    // MountainInstance moves far less than the foliage: its three targets are
                    // -310, -320 and -300, only 10 apart from the MainMenuState value.
                    if (MountainInstance.Parent == null)
                    {
                        MountainInstance.XVelocity = (-320 - MountainInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        MountainInstance.RelativeXVelocity = (-320 - MountainInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // The four water objects share one pattern. Each target here is 15 below its
                    // MainMenuState value, and in ProfileSelectState it is 15 above, so the group
                    // shifts as one block.
                    if (WaterInstance2.Parent == null)
                    {
                        WaterInstance2.XVelocity = (131 - WaterInstance2.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance2.RelativeXVelocity = (131 - WaterInstance2.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance4.Parent == null)
                    {
                        WaterInstance4.XVelocity = (387 - WaterInstance4.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance4.RelativeXVelocity = (387 - WaterInstance4.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance3.Parent == null)
                    {
                        WaterInstance3.XVelocity = (-380 - WaterInstance3.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance3.RelativeXVelocity = (-380 - WaterInstance3.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance.Parent == null)
                    {
                        WaterInstance.XVelocity = (-125 - WaterInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance.RelativeXVelocity = (-125 - WaterInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // BoatInstance's offsets are not symmetric like the others: -200 here against
                    // -120 for MainMenuState and -50 for ProfileSelectState. Its target is 80
                    // toward negative X for the fade and 70 the other way for profile select.
                    if (BoatInstance.Parent == null)
                    {
                        BoatInstance.XVelocity = (-200 - BoatInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        BoatInstance.RelativeXVelocity = (-200 - BoatInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // SunInstance has the smallest spread of any moved object, 5 units either side
                    // of MainMenuState's 155.
                    if (SunInstance.Parent == null)
                    {
                        SunInstance.XVelocity = (150 - SunInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        SunInstance.RelativeXVelocity = (150 - SunInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // The rates set above stay in force until the scheduled instruction calls
                    // StopStateInterpolation or a later call overwrites them.
                    break;
                // ProfileSelectState mirrors FadeOutRight around MainMenuState for the foliage,
                // mountain, water and sun groups, shifting them the opposite way by the same
                // amounts, while fading DimmingSprite toward 0.
                case  VariableState.ProfileSelectState:
                    if (CameraInstance.Parent == null)
                    {
                        CameraInstance.XVelocity = (0 - CameraInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        CameraInstance.RelativeXVelocity = (0 - CameraInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // The target alpha here is 0, so the rate is negative whenever the sprite has
                    // any alpha. For example, Alpha 1 over 0.5 seconds gives (0 - 1) / 0.5 = -2
                    // per second, and an Alpha already at 0 gives 0.
                    DimmingSprite.AlphaRate = (0 - DimmingSprite.Alpha) / (float)(secondsToTake);
                    // Foliage targets here are MainMenuState's plus 774: -1127 + 774 = -353, -450
                    // + 774 = 324, -377 + 774 = 397 and -436 + 774 = 338.
                    if (ForegroundFoliage04.Parent == null)
                    {
                        ForegroundFoliage04.XVelocity = (-353 - ForegroundFoliage04.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage04.RelativeXVelocity = (-353 - ForegroundFoliage04.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage03.Parent == null)
                    {
                        ForegroundFoliage03.XVelocity = (324 - ForegroundFoliage03.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage03.RelativeXVelocity = (324 - ForegroundFoliage03.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage02.Parent == null)
                    {
                        ForegroundFoliage02.XVelocity = (397 - ForegroundFoliage02.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage02.RelativeXVelocity = (397 - ForegroundFoliage02.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage01.Parent == null)
                    {
                        ForegroundFoliage01.XVelocity = (338 - ForegroundFoliage01.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage01.RelativeXVelocity = (338 - ForegroundFoliage01.RelativeX) / (float)(secondsToTake);
                    }
                    // MountainInstance's target -300 is 10 above MainMenuState's -310. From X -310
                    // over 2 seconds that gives (-300 + 310) / 2 = 5 units per second.
                    if (MountainInstance.Parent == null)
                    {
                        MountainInstance.XVelocity = (-300 - MountainInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        MountainInstance.RelativeXVelocity = (-300 - MountainInstance.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance2.Parent == null)
                    {
                        WaterInstance2.XVelocity = (161 - WaterInstance2.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance2.RelativeXVelocity = (161 - WaterInstance2.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance4.Parent == null)
                    {
                        WaterInstance4.XVelocity = (417 - WaterInstance4.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance4.RelativeXVelocity = (417 - WaterInstance4.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance3.Parent == null)
                    {
                        WaterInstance3.XVelocity = (-350 - WaterInstance3.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance3.RelativeXVelocity = (-350 - WaterInstance3.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance.Parent == null)
                    {
                        WaterInstance.XVelocity = (-95 - WaterInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance.RelativeXVelocity = (-95 - WaterInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // BoatInstance goes to -50, which is 70 above MainMenuState's -120 rather than
                    // 80, so it is the only object whose two offsets differ in size.
                    if (BoatInstance.Parent == null)
                    {
                        BoatInstance.XVelocity = (-50 - BoatInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        BoatInstance.RelativeXVelocity = (-50 - BoatInstance.RelativeX) / (float)(secondsToTake);
                    }
                    if (SunInstance.Parent == null)
                    {
                        SunInstance.XVelocity = (160 - SunInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        SunInstance.RelativeXVelocity = (160 - SunInstance.RelativeX) / (float)(secondsToTake);
                    }
                    break;
                // MainMenuState holds the middle set of targets that the other two cases are
                // offset from, and like ProfileSelectState it fades DimmingSprite toward 0.
                case  VariableState.MainMenuState:
                    if (CameraInstance.Parent == null)
                    {
                        CameraInstance.XVelocity = (0 - CameraInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        CameraInstance.RelativeXVelocity = (0 - CameraInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // The fade target matches ProfileSelectState's, so moving between these two
                    // states gives an AlphaRate near 0 when the alpha already sits near 0.
                    DimmingSprite.AlphaRate = (0 - DimmingSprite.Alpha) / (float)(secondsToTake);
                    // When the objects already sit at these targets, every rate in this case comes
                    // out 0, and the call only schedules the stop instruction.
                    if (ForegroundFoliage04.Parent == null)
                    {
                        ForegroundFoliage04.XVelocity = (-1127 - ForegroundFoliage04.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage04.RelativeXVelocity = (-1127 - ForegroundFoliage04.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage03.Parent == null)
                    {
                        ForegroundFoliage03.XVelocity = (-450 - ForegroundFoliage03.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage03.RelativeXVelocity = (-450 - ForegroundFoliage03.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage02.Parent == null)
                    {
                        ForegroundFoliage02.XVelocity = (-377 - ForegroundFoliage02.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage02.RelativeXVelocity = (-377 - ForegroundFoliage02.RelativeX) / (float)(secondsToTake);
                    }
                    if (ForegroundFoliage01.Parent == null)
                    {
                        ForegroundFoliage01.XVelocity = (-436 - ForegroundFoliage01.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        ForegroundFoliage01.RelativeXVelocity = (-436 - ForegroundFoliage01.RelativeX) / (float)(secondsToTake);
                    }
                    if (MountainInstance.Parent == null)
                    {
                        MountainInstance.XVelocity = (-310 - MountainInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        MountainInstance.RelativeXVelocity = (-310 - MountainInstance.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance2.Parent == null)
                    {
                        WaterInstance2.XVelocity = (146 - WaterInstance2.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance2.RelativeXVelocity = (146 - WaterInstance2.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance4.Parent == null)
                    {
                        WaterInstance4.XVelocity = (402 - WaterInstance4.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance4.RelativeXVelocity = (402 - WaterInstance4.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance3.Parent == null)
                    {
                        WaterInstance3.XVelocity = (-365 - WaterInstance3.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance3.RelativeXVelocity = (-365 - WaterInstance3.RelativeX) / (float)(secondsToTake);
                    }
                    if (WaterInstance.Parent == null)
                    {
                        WaterInstance.XVelocity = (-110 - WaterInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        WaterInstance.RelativeXVelocity = (-110 - WaterInstance.RelativeX) / (float)(secondsToTake);
                    }
                    if (BoatInstance.Parent == null)
                    {
                        BoatInstance.XVelocity = (-120 - BoatInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        BoatInstance.RelativeXVelocity = (-120 - BoatInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // SunInstance's MainMenuState target 155 sits midway between the other two
                    // states' 150 and 160.
                    if (SunInstance.Parent == null)
                    {
                        SunInstance.XVelocity = (155 - SunInstance.X) / (float)(secondsToTake);
                    }
                    else
                    {
                        SunInstance.RelativeXVelocity = (155 - SunInstance.RelativeX) / (float)(secondsToTake);
                    }
                    // Only X and alpha are driven. No case touches Y, Z, rotation or scale, so
                    // those keep whatever values they had.
                    break;
            }
            // The instruction carries stateToInterpolateTo as the argument it will pass to
            // StopStateInterpolation, so the stop clears the case that was started and records
            // that same state.
            DelegateInstruction<VariableState> instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            // The due time is measured on TimeManager's clock from the moment of the call; for
            // example, CurrentTime 12.0 and secondsToTake 2 put the stop at 14.0.
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            // Adding the instruction to InstructionManager is what makes the stop happen at all;
            // without it the rates would stay set and the objects would keep moving past their
            // targets. Overlapping calls each add their own instruction, so an earlier one that
            // comes due first zeroes the rates a later call has just set.
            InstructionManager.Add(instruction);
            // Returning the instruction gives the caller a reference to the scheduled stop and its
            // TimeToExecute.
            return instruction;
        }
        
        /// <summary>
        /// Ends a transition by zeroing every rate the matching InterpolateToState case set, then
        /// records the state. Positions are not snapped to the targets, so each object stays
        /// wherever its velocity carried it by the time this runs. Called directly before the due
        /// time, it halts the objects part-way and still sets CurrentState to stateToStop.
        /// </summary>
        public void StopStateInterpolation (VariableState stateToStop)
        {
            // All three cases clear the same fields, so the case chosen does not change which
            // objects stop. A state matched by no case clears nothing but is still stored in
            // CurrentState.
            switch(stateToStop)
            {
                case  VariableState.FadeOutRight:
                    if (CameraInstance.Parent == null)
                    {
                        // The parent check is made again here rather than remembered from the
                        // start call, so the field zeroed is the one matching the camera's
                        // attachment at stop time.
                        CameraInstance.XVelocity = 0;
                    }
                    else
                    {
                        CameraInstance.RelativeXVelocity = 0;
                    }
                    // AlphaRate is cleared without touching Alpha, so the sprite keeps whatever
                    // alpha it reached: near 1 for FadeOutRight and near 0 for the other two
                    // states.
                    DimmingSprite.AlphaRate = 0;
                    if (ForegroundFoliage04.Parent == null)
                    {
                        ForegroundFoliage04.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage04.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage03.Parent == null)
                    {
                        ForegroundFoliage03.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage03.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage02.Parent == null)
                    {
                        ForegroundFoliage02.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage02.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage01.Parent == null)
                    {
                        ForegroundFoliage01.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage01.RelativeXVelocity = 0;
                    }
                    if (MountainInstance.Parent == null)
                    {
                        MountainInstance.XVelocity = 0;
                    }
                    else
                    {
                        MountainInstance.RelativeXVelocity = 0;
                    }
                    if (WaterInstance2.Parent == null)
                    {
                        WaterInstance2.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance2.RelativeXVelocity = 0;
                    }
                    if (WaterInstance4.Parent == null)
                    {
                        WaterInstance4.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance4.RelativeXVelocity = 0;
                    }
                    if (WaterInstance3.Parent == null)
                    {
                        WaterInstance3.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance3.RelativeXVelocity = 0;
                    }
                    if (WaterInstance.Parent == null)
                    {
                        WaterInstance.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance.RelativeXVelocity = 0;
                    }
                    if (BoatInstance.Parent == null)
                    {
                        BoatInstance.XVelocity = 0;
                    }
                    else
                    {
                        BoatInstance.RelativeXVelocity = 0;
                    }
                    if (SunInstance.Parent == null)
                    {
                        SunInstance.XVelocity = 0;
                    }
                    else
                    {
                        SunInstance.RelativeXVelocity = 0;
                    }
                    // After this break, every velocity and rate that a FadeOutRight start sets is
                    // 0.
                    break;
                // This case clears the same fields as the one above; only the state value passed
                // through differs.
                case  VariableState.ProfileSelectState:
                    if (CameraInstance.Parent == null)
                    {
                        CameraInstance.XVelocity = 0;
                    }
                    else
                    {
                        CameraInstance.RelativeXVelocity = 0;
                    }
                    DimmingSprite.AlphaRate = 0;
                    if (ForegroundFoliage04.Parent == null)
                    {
                        ForegroundFoliage04.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage04.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage03.Parent == null)
                    {
                        ForegroundFoliage03.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage03.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage02.Parent == null)
                    {
                        ForegroundFoliage02.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage02.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage01.Parent == null)
                    {
                        ForegroundFoliage01.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage01.RelativeXVelocity = 0;
                    }
                    if (MountainInstance.Parent == null)
                    {
                        MountainInstance.XVelocity = 0;
                    }
                    else
                    {
                        MountainInstance.RelativeXVelocity = 0;
                    }
                    if (WaterInstance2.Parent == null)
                    {
                        WaterInstance2.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance2.RelativeXVelocity = 0;
                    }
                    if (WaterInstance4.Parent == null)
                    {
                        WaterInstance4.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance4.RelativeXVelocity = 0;
                    }
                    if (WaterInstance3.Parent == null)
                    {
                        WaterInstance3.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance3.RelativeXVelocity = 0;
                    }
                    if (WaterInstance.Parent == null)
                    {
                        WaterInstance.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance.RelativeXVelocity = 0;
                    }
                    if (BoatInstance.Parent == null)
                    {
                        BoatInstance.XVelocity = 0;
                    }
                    else
                    {
                        BoatInstance.RelativeXVelocity = 0;
                    }
                    if (SunInstance.Parent == null)
                    {
                        SunInstance.XVelocity = 0;
                    }
                    else
                    {
                        SunInstance.RelativeXVelocity = 0;
                    }
                    break;
                // MainMenuState clears the identical set of velocities and the alpha rate.
                case  VariableState.MainMenuState:
                    if (CameraInstance.Parent == null)
                    {
                        CameraInstance.XVelocity = 0;
                    }
                    else
                    {
                        CameraInstance.RelativeXVelocity = 0;
                    }
                    DimmingSprite.AlphaRate = 0;
                    if (ForegroundFoliage04.Parent == null)
                    {
                        ForegroundFoliage04.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage04.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage03.Parent == null)
                    {
                        ForegroundFoliage03.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage03.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage02.Parent == null)
                    {
                        ForegroundFoliage02.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage02.RelativeXVelocity = 0;
                    }
                    if (ForegroundFoliage01.Parent == null)
                    {
                        ForegroundFoliage01.XVelocity = 0;
                    }
                    else
                    {
                        ForegroundFoliage01.RelativeXVelocity = 0;
                    }
                    if (MountainInstance.Parent == null)
                    {
                        MountainInstance.XVelocity = 0;
                    }
                    else
                    {
                        MountainInstance.RelativeXVelocity = 0;
                    }
                    if (WaterInstance2.Parent == null)
                    {
                        WaterInstance2.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance2.RelativeXVelocity = 0;
                    }
                    if (WaterInstance4.Parent == null)
                    {
                        WaterInstance4.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance4.RelativeXVelocity = 0;
                    }
                    if (WaterInstance3.Parent == null)
                    {
                        WaterInstance3.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance3.RelativeXVelocity = 0;
                    }
                    if (WaterInstance.Parent == null)
                    {
                        WaterInstance.XVelocity = 0;
                    }
                    else
                    {
                        WaterInstance.RelativeXVelocity = 0;
                    }
                    if (BoatInstance.Parent == null)
                    {
                        BoatInstance.XVelocity = 0;
                    }
                    else
                    {
                        BoatInstance.RelativeXVelocity = 0;
                    }
                    if (SunInstance.Parent == null)
                    {
                        SunInstance.XVelocity = 0;
                    }
                    else
                    {
                        SunInstance.RelativeXVelocity = 0;
                    }
                    break;
            }
            
            // CurrentState is assigned last, after all motion has been cleared, so it changes when
            // the transition finishes rather than when InterpolateToState is called. Code that
            // reads it mid-transition sees the previous value.
            CurrentState = stateToStop;
        }
    }
}
