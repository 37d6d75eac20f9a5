// Stand-in for RAGENativeUI (namespaces RAGENativeUI, RAGENativeUI.Elements): big messages and timer
// bars are logged with their text; see README.md.
using System.Collections.Generic;
using System.Globalization;
using Rage;

namespace RAGENativeUI
{
    public enum HudColor { White, EndScreenBg }

    public class BigMessageThread
    {
        public BigMessageHandler MessageInstance { get; } = new BigMessageHandler();
    }

    public class BigMessageHandler
    {
        /// <summary>
        /// The message is only logged; RAGENativeUI shows it on screen for time milliseconds.
        /// </summary>
        private static void Show(string kind, string text, int time) => Game.LogTrivial($"BigMessage {kind}: {text} ({time} ms)");

        public void ShowRankupMessage(string message, string subtitle, int rank, int time) => Show("Rankup", $"{message} | {subtitle} | rank {rank}", time);
        public void ShowColoredShard(string message, string description, HudColor textColor, HudColor backgroundColor, int time) =>
            Show("ColoredShard", $"{message} | {description} | {textColor} on {backgroundColor}", time);
        public void ShowSimpleShard(string title, string subtitle, int time) => Show("SimpleShard", $"{title} | {subtitle}", time);
        public void ShowMissionPassedMessage(string message, int time) => Show("MissionPassed", message, time);
        public void ShowMpMessageLarge(string message, int time) => Show("MpMessageLarge", message, time);
    }
}

namespace RAGENativeUI.Elements
{
    public class TimerBarPool
    {
        private readonly List<object> bars = new List<object>();
        public void Add(BarTimerBar bar) => bars.Add(bar);
        public void Add(TextTimerBar bar) => bars.Add(bar);

        public void Clear()
        {
            bars.Clear();
            Game.LogTrivial("TimerBarPool cleared");
        }

        public void Draw()
        {
            // Each bar's text is logged instead of being drawn on screen as RAGENativeUI does.
            foreach (var bar in bars) Game.LogTrivial("TimerBar " + bar);
        }
    }

    public class BarTimerBar
    {
        private readonly string label;
        public BarTimerBar(string label) { this.label = label; }
        public float Percentage { get; set; }
        public override string ToString() => label + " " + Percentage.ToString("0.##", CultureInfo.InvariantCulture);
    }

    public class TextTimerBar
    {
        private readonly string label;
        public TextTimerBar(string label, string text) { this.label = label; Text = text; }
        public string Text { get; set; }
        public override string ToString() => label + " " + Text;
    }
}
