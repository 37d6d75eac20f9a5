using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Rage;
using Xunit;

// The stand-in world is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYNOVIA.Common.Tests
{
    internal static class TestWorld
    {
        public static Ped PlayerPed => Game.LocalPlayer.Character;

        /// <summary>Polls until the condition holds or the time is up; returns the condition.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds) Thread.Sleep(10);
            return condition();
        }

        public static string[] Lines(string part) => Game.Log.Where(l => l.Contains(part)).ToArray();
    }
}
