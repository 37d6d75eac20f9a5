/*
 * Counts down a number of seconds and shows the whole seconds left as text. Process must run every
 * frame; it draws the bar until time is up, then sets IsTimeOver and clears the bar.
 */
using System;
using Rage;
using RAGENativeUI.Elements;

namespace CYNOVIA.Common.Utilities
{
    public class SecondsTimer
    {
        public bool IsTimeOver { get; private set; } = false;

        private TimerBarPool timerBarPool;
        private TextTimerBar textTimerBar;
        private float totalTime;
        private float elapsedTime = 0f;

        public SecondsTimer(float duration)
        {
            totalTime = duration;

            timerBarPool = new TimerBarPool();
            textTimerBar = new TextTimerBar("Timer", "");
            timerBarPool.Add(textTimerBar);
        }

        public void Process()
        {
            elapsedTime += Game.FrameTime;

            // The seconds left are rounded to a whole number. For example, with 30 total and 12.4
            // elapsed, 17.6 is shown as 18.
            textTimerBar.Text = $"{(float)Math.Round(Math.Max(0f, totalTime - elapsedTime), 0)}";

            if (elapsedTime >= totalTime)
            {
                IsTimeOver = true;
                timerBarPool.Clear();
            }
            else timerBarPool.Draw();
        }
    }
}
