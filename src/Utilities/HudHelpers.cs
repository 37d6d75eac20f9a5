using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    /// <summary>
    /// Shows subtitles and posts notifications to the game's feed.
    /// </summary>
    public static class HudHelpers
    {
        public static void DisplaySubtitle(string text) => Game.DisplaySubtitle(text);

        public static void DisplayNotification(string text, bool blink, bool saveToBrief)
        {
            NativeFunction.Natives.BEGIN_TEXT_COMMAND_THEFEED_POST("STRING");
            NativeFunction.Natives.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME(text);
            NativeFunction.Natives.END_TEXT_COMMAND_THEFEED_POST_TICKER(blink, saveToBrief);
        }

        /// <summary>
        /// txd and txn name the loaded texture dictionary and texture of the icon.
        /// </summary>
        public static void DisplayNotification(string text, string title, string subtitle, string txd, string txn, bool blink, bool saveToBrief)
        {
            NativeFunction.Natives.BEGIN_TEXT_COMMAND_THEFEED_POST("STRING");
            NativeFunction.Natives.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME(text);
            NativeFunction.Natives.END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT(txd, txn, false, 0, title, subtitle);
            NativeFunction.Natives.END_TEXT_COMMAND_THEFEED_POST_TICKER(blink, saveToBrief);
        }
    }
}
