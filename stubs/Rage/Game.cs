// Stand-in for RagePluginHook's Game and World (namespace Rage): the log, keys, the player and the
// flat world with its one road; see README.md.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rage
{
    public static class Game
    {
        private static readonly List<string> log = new List<string>();
        private static readonly Dictionary<Keys, int> presses = new Dictionary<Keys, int>();

        /// <summary>Every line the game would have shown or done, oldest first (for tests and the example).</summary>
        public static string[] Log { get { lock (log) return log.ToArray(); } }
        public static void ClearLog() { lock (log) log.Clear(); }

        internal static void Write(string line)
        {
            lock (log) log.Add(line);
            Console.WriteLine(line);
        }

        public static Player LocalPlayer { get; } = new Player();

        /// <summary>The fixed length of one frame, in seconds.</summary>
        public static float FrameTime => GameFiber.FrameMilliseconds / 1000f;

        /// <summary>One press of the key: IsKeyDown answers true once for it.</summary>
        public static void PressKey(Keys key) { lock (presses) presses[key] = (presses.TryGetValue(key, out var n) ? n : 0) + 1; }

        public static bool IsKeyDown(Keys key)
        {
            lock (presses)
            {
                if (!presses.TryGetValue(key, out var n) || n == 0) return false;
                presses[key] = n - 1;
                return true;
            }
        }

        public static void LogTrivial(string text) => Write(text);
        public static void DisplaySubtitle(string text) => Write("Subtitle: " + text);
        public static void DisplayNotification(string textureDictionary, string textureName, string title, string subtitle, string text) =>
            Write($"Notification: {title} | {subtitle} | {text} [{textureDictionary}/{textureName}]");
    }

    public sealed class Player
    {
        private Ped character;
        public Ped Character => character ?? (character = new Ped("mp_m_freemode_01", Vector3.Zero, 0f));
    }

    public static class World
    {
        public static string GetStreetName(Vector3 position) => $"Road {(int)Math.Floor(position.X / 100)}-{(int)Math.Floor(position.Y / 100)}";

        /// <summary>The ground is flat at height 0.</summary>
        public static float? GetGroundZ(Vector3 position, bool ignoreWater, bool considerObjects) => 0f;

        public static void TeleportLocalPlayer(Vector3 position, bool keepVehicle)
        {
            Game.LocalPlayer.Character.Position = position;
            Game.Write($"Player teleported to {position}");
        }

        public static Blip GetBlipByHandle(uint handle) => Blip.Find(handle);
    }
}
