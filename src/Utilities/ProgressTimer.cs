/*
 * Counts down a fixed number of seconds and shows the remaining share as an on-screen bar. Process
 * must be called every frame: it adds the frame time, updates and draws the bar, and sets
 * IsTimeOver and removes the bar once the duration is reached.
 */
using System;
using Rage;
using RAGENativeUI.Elements;

namespace CYNOVIA.Common.Utilities
{
    public class ProgressTimer
    {
        public bool IsTimeOver { get; private set; } = false;
        public bool IsRunning { get; private set; } = false;

        private TimerBarPool timerBarPool;
        private BarTimerBar progressBarTimer;
        private float totalTime;
        private float elapsedTime = 0f;

        public ProgressTimer(float duration)
        {
            totalTime = duration;

            timerBarPool = new TimerBarPool();
            progressBarTimer = new BarTimerBar("Time left:");
            timerBarPool.Add(progressBarTimer);
        }

        public void Process()
        {
            IsRunning = true;
            elapsedTime += Game.FrameTime;

            // The remaining fraction never goes below 0. For example, with totalTime 10 and
            // elapsedTime 2.5 the bar shows 0.75.
            progressBarTimer.Percentage = Math.Max(0f, (totalTime - elapsedTime) / totalTime);

            if (elapsedTime >= totalTime)
            {
                IsTimeOver = true;
                IsRunning = false;
                timerBarPool.Clear();
            }
            else timerBarPool.Draw();
        }

        public void Abort()
        {
            // The bar is removed only while a run is in progress.
            if (IsRunning) timerBarPool.Clear();
        }
    }
}
