/*
 * Warns the player away from one ped and runs a caller-supplied action if they stay too close.
 * WarnerOn starts a per-frame fiber. When the player comes within the radius, it puts a flashing
 * radius blip on the ped and starts a timer. When the timer fires, the fiber checks the distance
 * again: if the player is still inside it invokes the action, otherwise it clears the zone. The
 * timer thread reaches the fiber only through the timerElapsed flag, and WarnerOff ends the loop
 * from a separate fiber.
 */
using Rage;
using CYNOVIA.Common.Utilities;
using System.Drawing;
using System.Timers;

namespace CYNOVIA.Common.Double
{
    public class DistanceWarner
    {
        private Ped ped;
        private Blip areaBlip;
        private Timer timer;
        public bool warnerIsOn = false;
        /// <summary>
        /// Set on the timer's thread and read and cleared on the game fiber; this flag is the only
        /// way the timeout reaches the loop.
        /// </summary>
        private bool timerElapsed = false;


        public DistanceWarner(Ped toTrackDistance)
        {
            ped = toTrackDistance;
        }

        /// <summary>
        /// distanceTo is in world units and timeToGetOutOfZone in milliseconds, used as both the
        /// timer interval and the flash duration; for example 10 and 5000 gives the player five
        /// seconds to leave a 10-unit circle.
        /// </summary>
        public void WarnerOn(System.Action MethodToTrigger, float distanceTo, int timeToGetOutOfZone, Color zoneColor)
        {
            warnerIsOn = true;
            GameFiber.StartNew(delegate
            {
                while (warnerIsOn)
                {
                    GameFiber.Yield();
                    if (!ped.IsValid())
                    {
                        WarnerOff();
                        Game.LogTrivial("ped is invalid, ERROR, break;");
                        break;
                    }
                    

                    // Keeps the zone centred on the ped while it moves.
                    if (areaBlip != null)
                    {
                        areaBlip.Position = ped.Position;
                    }

                    // A null blip means no warning is running, so a new cycle can start each time
                    // the player comes back inside after a successful exit.
                    if (areaBlip == null && Game.LocalPlayer.Character.DistanceTo(ped) <= distanceTo)
                    {
                        Game.DisplaySubtitle("~o~Keep your distance or the suspect gets angry!~s~");
                        areaBlip = new Blip(ped.Position, distanceTo);
                        areaBlip.Color = zoneColor;
                        areaBlip.Alpha = 0.5f;
                        areaBlip.Flash(500, timeToGetOutOfZone);
                        timer = new Timer(timeToGetOutOfZone);
                        timer.Start();
                        timer.Elapsed += (source, e) => { timerElapsed = true; };
                    }

                    if (timerElapsed)
                    {
                        // The distance is checked only at the timeout, so leaving the zone and
                        // returning before the timer fires still counts as inside.
                        if (Game.LocalPlayer.Character.DistanceTo(ped) <= distanceTo)
                        {
                            Game.LogTrivial("Player is still in critical area after 5s! ...");
                            Game.DisplaySubtitle("~r~You were too close! Watch out!~s~");
                            areaBlip.Delete();
                            areaBlip = null;
                            MethodToTrigger?.Invoke();
                            WarnerOff();
                            // Ends the loop on this frame, so no second warning or timer starts.
                            warnerIsOn = false;
                        }
                        else
                        {
                            Game.LogTrivial("Player is no longer in critical area.");
                            Game.DisplaySubtitle("~g~Good job, stay at a safe distance.~s~");
                            areaBlip.Delete();
                            areaBlip = null;
                        }

                        // Cleared on both outcomes so the next cycle waits for a fresh timeout.
                        timerElapsed = false;
                        timer.Stop();
                    }
                }
            });
        }

        public void WarnerOff()
        {
            GameFiber.StartNew(delegate
            {
                // Clearing warnerIsOn ends the WarnerOn loop at its next check, and the blip is
                // deleted only after a further 200 ms wait.
                GameFiber.Yield();
                warnerIsOn = false;
                GameFiber.Wait(200);
                if (areaBlip) areaBlip.Delete();
                areaBlip = null;
            });
        }
    }
}
