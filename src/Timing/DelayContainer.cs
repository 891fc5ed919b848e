/*
 * Tracks named timers against two clocks: screen time from ITimedLogicScreen.SecondsSince(0), and
 * raw TimeManager.CurrentTime. Delay and RawDelay store an absolute expiry time in separate
 * dictionaries, and the Expired checks compare that time with the matching clock.
 */
using System.Collections.Generic;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Timing
{
    public class DelayContainer
    {
        Dictionary<string, double> mDelays = new Dictionary<string, double>();
        Dictionary<string, double> mRawDelays = new Dictionary<string, double>();

        ITimedLogicScreen mScreen;

        public DelayContainer(ITimedLogicScreen screen)
        {
            mScreen = screen;
        }

        public void Delay(string name, double time)
        {
            // Dictionary.Add throws if the name is already stored. Example: SecondsSince(0) is 10
            // and time is 3, so 13 is stored.
            mDelays.Add(name, mScreen.SecondsSince( 0 ) + time);
        }

        public bool DelayExpired(string name)
        {
            // A name that was never registered reports false, meaning not expired.
            return mDelays.ContainsKey(name) && mDelays[name] <= mScreen.SecondsSince( 0 );
        }

        public double TimeUntilDelay(string name)
        {
            // An unknown name yields 0, and a delay that has already passed yields a negative
            // value.
            if (mDelays.ContainsKey(name))
            {
                return mDelays[name] - mScreen.SecondsSince( 0 );
            }
            else
            {
                return 0;
            }
        }


        public void RawDelay(string name, double time)
        {
            mRawDelays.Add(name, FlatRedBall.TimeManager.CurrentTime + time);

        }

        public bool RawDelayExpired(string name)
        {
            return mRawDelays.ContainsKey(name) && mRawDelays[name] <= FlatRedBall.TimeManager.CurrentTime;
        }
    }
}
