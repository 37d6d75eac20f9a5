/*
 * Moves the in-game clock toward a target hour by repeatedly adding or subtracting two minutes on
 * a background fiber. AutoLapse picks whichever direction covers less time.
 */
using System;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public static class TimeLapse
    {
        /// <summary>
        /// targetHour must be between 0 and 23, or the hour never matches and the fiber keeps
        /// running. The loop stops at the first step that lands in the target hour, so the minutes
        /// are not necessarily 00.
        /// </summary>
        public static void FastForward(int targetHour)
        {
            GameFiber.StartNew(delegate
            {
                while (GameWorldTime.GetCurrentTime().Hours != targetHour)
                {
                    // Each step waits at least 10 ms, so a 7.5-hour jump takes about 225 steps, or
                    // 2.25 s or more.
                    GameFiber.Sleep(10);
                    AddTime(2);
                }
            }, "forward time fiber");
        }

        public static void Rewind(int targetHour)
        {
            GameFiber.StartNew(delegate
            {
                while (GameWorldTime.GetCurrentTime().Hours != targetHour)
                {
                    GameFiber.Sleep(10);
                    AddTime(-2);
                }
            }, "rewind time fiber");
        }

        public static void AutoLapse(int targetHour)
        {
            if (ForwardIsShorter(targetHour))
            {
                FastForward(targetHour);
            }
            else
            {
                Rewind(targetHour);
            }
        }

        private static void AddTime(int minutes = 1)
        {
            NativeFunction.Natives.ADD_TO_CLOCK_TIME(0, minutes, 0);
        }

        /// <summary>
        /// Worked example: at 22:30 with target 6, forward is 06:00 − 22:30 + 24 h = 7 h 30 m, and
        /// rewind is 22:30 − 06:00 = 16 h 30 m, so it goes forward. Seconds are ignored. An exact
        /// 12-hour tie returns false, so AutoLapse rewinds.
        /// </summary>
        private static bool ForwardIsShorter(int targetHour)
        {
            var gameTime = GameWorldTime.GetCurrentTime();
            var currentTimeSpan = new TimeSpan(gameTime.Hours, gameTime.Minutes, 0);
            var targetTimeSpan = new TimeSpan(targetHour, 0, 0);

            var forwardSpan = targetTimeSpan - currentTimeSpan;
            if (forwardSpan.TotalMilliseconds < 0)
                forwardSpan += TimeSpan.FromHours(24);

            var rewindSpan = currentTimeSpan - targetTimeSpan;
            if (rewindSpan.TotalMilliseconds < 0)
                rewindSpan += TimeSpan.FromHours(24);

            return forwardSpan < rewindSpan;
        }
    }
}
