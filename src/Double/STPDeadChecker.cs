/*
 * Treats a ped as really dead only if it is still dead about 1.1 seconds after first being seen
 * dead, and can announce the death. Process is called repeatedly; on the first sighting it sets
 * the lock and starts a fiber that waits 1100 ms and checks again.
 */
using CYNOVIA.Common.Utilities;
using Rage;

namespace CYNOVIA.Common.Double
{
    public class STPDeadChecker
    {
        public STPDeadChecker(Ped ped, bool enableDeathMessage = false, string nameForDeadMessage = "Suspect")
        {
            Ped = ped;
            EnableDeathMessage = enableDeathMessage;
            Name = nameForDeadMessage;
        }

        public Ped Ped { get; private set; }
        public bool EnableDeathMessage { get; set; }
        public string Name { get; set; }

        public GameFiber DeadCheckFiber { get; private set; }
        public bool LockDeadChecker { get; private set; }
        public bool IsPedReallyDead { get; private set; }

        public void Process()
        {
            if (Ped && Ped.IsDead && !LockDeadChecker)
            {
                // The lock stops repeated calls from starting more fibers; if the ped is alive
                // after the wait, the lock is released so a later call can check again.
                LockDeadChecker = true;
                DeadCheckFiber = GameFiber.StartNew(() =>
                {
                    GameFiber.Wait(1100);

                    if (Ped && Ped.IsDead)
                    {
                        IsPedReallyDead = true;
                        if (EnableDeathMessage) Notifications.Short("The " + Name + " has died.");
                    }
                    else LockDeadChecker = false;
                }, "MCC STP Dead Checker");
            }
        }
    }
}
