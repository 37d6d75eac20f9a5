// Stand-in for RagePluginHook's GameFiber (namespace Rage): each fiber is a background thread, and a
// frame is a fixed 10 ms; see README.md.
using System;
using System.Diagnostics;
using System.Threading;

namespace Rage
{
    /// <summary>
    /// Each fiber here is its own background thread, so fibers run at the same time as each other
    /// and as their caller. RagePluginHook fibers instead take turns on the game's thread, and the
    /// locks in NativeCaller and Vectors exist for this reason.
    /// </summary>
    public class GameFiber
    {
        internal const int FrameMilliseconds = 10;
        private readonly Thread thread;

        private GameFiber(ThreadStart start, string name)
        {
            Name = name ?? "GameFiber";
            thread = new Thread(() =>
            {
                try { start(); }
                catch (ThreadAbortException) { }
                catch (Exception e) { Game.Write($"GameFiber '{Name}' crashed: {e}"); }
            }) { IsBackground = true, Name = Name };
        }

        public string Name { get; }
        public bool IsAlive => thread.IsAlive;

        public static GameFiber StartNew(ThreadStart start, string name = null)
        {
            var fiber = new GameFiber(start, name);
            fiber.thread.Start();
            return fiber;
        }

        /// <summary>Runs the action once a frame while the condition holds.</summary>
        public static GameFiber ExecuteNewWhile(ThreadStart action, string name, Func<bool> condition) =>
            StartNew(() => { while (condition()) { action(); Yield(); } }, name);

        public static void Yield() => Thread.Sleep(FrameMilliseconds);
        public static void Wait(int milliseconds) => Thread.Sleep(milliseconds);
        public static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);

        public static void WaitUntil(Func<bool> condition, int timeout = 0)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && (timeout <= 0 || watch.ElapsedMilliseconds < timeout)) Yield();
        }

        public void Abort() => thread.Abort();
    }
}
