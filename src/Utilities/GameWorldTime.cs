/*
 * Reads the in-game clock through two native calls and stores the hour and minute as a snapshot.
 * GetCurrentTime samples both values once, and the object never refreshes them afterwards.
 */
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public class GameWorldTime
    {
        public int Hours { get; private set; }
        public int Minutes { get; private set; }

        public static GameWorldTime GetCurrentTime()
        {
            int hour = GetWorldTimeHour();
            int minute = GetWorldTimeMinute();
            return new GameWorldTime(hour, minute);
        }

        /// <summary>
        /// No range check is done, so the values are stored exactly as given.
        /// </summary>
        public GameWorldTime(int hours, int minutes)
        {
            Hours = hours;
            Minutes = minutes;
        }

        private static int GetWorldTimeHour() => NativeFunction.Natives.GET_CLOCK_HOURS<int>();

        private static int GetWorldTimeMinute() => NativeFunction.Natives.GET_CLOCK_MINUTES<int>();

    }
}
