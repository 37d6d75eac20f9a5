/*
 * Shows HUD messages for callouts. Most methods forward to HudHelpers.DisplayNotification with a
 * fixed sender, title and texture pair. The big-message methods each create their own
 * BigMessageThread and show one shard. CalloutMessage first clears the notification feed for a
 * number of frames on a separate fiber, then posts the dispatch card.
 */
using System;
using CYNOVIA.Common.Utilities;
using Rage;
using Rage.Native;
using RAGENativeUI;
using RAGENativeUI.Elements;

namespace CYNOVIA.Common.Double
{
    public class Notifications
    {
        public enum BackgroundColor
        {
            red = 6,
            green = 184,
            yellow = 190
        }

        /// <summary>
        /// Returns at once, because the clearing and the display happen on the new fiber. With the
        /// default empty advisory, the third line is left blank.
        /// </summary>
        public static void CalloutMessage(Vector3 calloutPosition, string calloutMessage, string calloutAdvisory = "")
        {
            // Counts frames instead of time: 30 means 30 yields, so the delay grows with a lower
            // frame rate.
            var time = 30;
            GameFiber.StartNew(delegate
            {
                while (time > 0)
                {
                    GameFiber.Yield();
                    // On each frame the queued feed items are flushed and snap positioning is
                    // switched on and off, so the callout card does not appear behind older
                    // notifications.
                    NativeFunction.Natives.THEFEED_FLUSH_QUEUE();
                    NativeFunction.Natives.THEFEED_SET_SNAP_FEED_ITEM_POSITIONS(true);
                    NativeFunction.Natives.THEFEED_SET_SNAP_FEED_ITEM_POSITIONS(false);
                    time -= 1;
                }

                HudHelpers.DisplayNotification(
                    "Call: ~b~" + calloutMessage + "~s~\nLocation: ~y~" +
                    World.GetStreetName(calloutPosition) + "\n~c~" + calloutAdvisory + "~s~", "DISPATCH",
                    "EMERGENCY CALL", "CHAR_CALL911", "CHAR_CALL911", false, true);
            });
        }

        public static void Fire(string text)
        {
            HudHelpers.DisplayNotification(text, "MCCallouts", "~o~Dispatch~s~", "v_1_fd_crest+hidr",
                "xj_v_firedeptsign", false, true);
        }

        public static void BigMessage(string title, string subtitle)
        {
            // The extra arguments give a 7000 ms display time, which is longer than the 5000 ms
            // used by the other shard methods.
            new BigMessageThread().MessageInstance.ShowRankupMessage(title, subtitle, 1, 7000);
        }

        public static void ColoredShard(string text, HudColor textColor = HudColor.White,
            HudColor backgroundColor = HudColor.EndScreenBg)
        {
            new BigMessageThread().MessageInstance.ShowColoredShard(text, "", textColor, backgroundColor, 5000);
        }

        /// <summary>
        /// time is passed straight through as the duration in milliseconds.
        /// </summary>
        public static void SimpleShard(string text, int time=5000)
        {
            new BigMessageThread().MessageInstance.ShowSimpleShard(text, "", time);
        }

        public static void MissionPassedMessage(string text)
        {
            new BigMessageThread().MessageInstance.ShowMissionPassedMessage(text, 5000);
        }
        
        public static void MpMessageLarge(string text)
        {
            new BigMessageThread().MessageInstance.ShowMpMessageLarge(text, 5000);
        }

        public static void Dispatch(string text)
        {
            HudHelpers.DisplayNotification(text, "MCCallouts", "Dispatch", "web_lossantospolicedept",
                "web_lossantospolicedept", false, true);
        }

        public static void TimeCycle(string text)
        {
            HudHelpers.DisplayNotification(text, "MCCallouts", "Game Time", "DIA_ACULT", "DIA_ACULT", false, true);
        }

        public static void Prisoner_w(string text)
        {
            HudHelpers.DisplayNotification(text, "MCCallouts", "Dispatch", "DIA_RE44B_PRISONER", "DIA_RE44B_PRISONER",
                false, true);
        }

        public static void Prisoner_r(string text)
        {
            HudHelpers.DisplayNotification(text, "MCCallouts", "Dispatch", "DIA_SECURITY", "DIA_SECURITY", false, true);
        }

        public static void Kidnapping(string text)
        {
            HudHelpers.DisplayNotification(text, "~y~MCCallouts~w~", "Possible Kidnapping", "WEB_LOSSANTOSPOLICEDEPT",
                "WEB_LOSSANTOSPOLICEDEPT", false, true);
        }

        /// <summary>
        /// Uses the shorter overload, which takes no sender, title or textures.
        /// </summary>
        public static void Short(string text)
        {
            HudHelpers.DisplayNotification(text, false, true);
        }

        public static void General(string text)
        {
            HudHelpers.DisplayNotification(text, "MCCallouts", "", "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT",
                false, true);
        }
    }
}
