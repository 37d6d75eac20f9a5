/*
 * Walks a group of peds to a vehicle, seats them with the first ped as driver, and optionally
 * sends the driver cruising before releasing everything. Walking, teleporting, entering and
 * warping run in that order, and each later step runs only when the step before fell short. After
 * each waiting phase the same checks repeat, because the vehicle can vanish or the player can
 * enter it during the sleeps.
 */
using CYNOVIA.Common.Double;

using Rage;
using Rage.Native;

using System;
using System.Linq;

namespace CYNOVIA.Common.Utilities {
    public static class EnterVehicle {
        /// <summary>
        /// Sleeps, so this method must run in a GameFiber. It returns the vehicle's driver on
        /// success, the first ped on an early exit, and null if anything throws. An empty peds
        /// array throws on peds[0] and so also yields null.
        /// </summary>
        public static Ped SendGroupToVehicle(Vehicle vehicle, bool driveAway = false, bool sirenOff = true, params Ped[] peds) {
            try {
                if (!vehicle) {
                    Game.LogTrivial("vehicle not valid");
                    return peds[0];
                }

                if (vehicle && Player.IsInVehicle(vehicle, false)) {
                    foreach (Ped ped in peds) {
                        if (ped) ped.Dismiss();
                    }

                    vehicle.Dismiss();
                    return peds[0];
                }

                // Walking starts only when the leader is more than 5 units away. The leader heads
                // 1.5 left of the vehicle and everyone else 1.5 right, and the wait ends after 30
                // polls or once every ped is within 5 units.
                if (peds[0].Position.DistanceTo(vehicle) > 5f) {
                    Task[] tasks = new Task[peds.Length];

                    tasks[0] = peds[0].Tasks.FollowNavigationMeshToPosition(GetOffsetPosition(vehicle, -1.5f, 0f), 0f, 3f);
                    for (int i = 1; i < peds.Length; i++) {
                        tasks[i] = peds[i].Tasks.FollowNavigationMeshToPosition(GetOffsetPosition(vehicle, 1.5f, 0f), 0f, 3f);
                    }

                    WaitForAllTasksToComplete(30, () => peds.Any(x => x.Position.DistanceTo(vehicle) > 5f), tasks);
                }

                if (!vehicle) {
                    Helper.Log("vehicle not valid");
                    return peds[0];
                }

                if (vehicle && Player.IsInVehicle(vehicle, false)) {
                    foreach (Ped ped in peds) {
                        if (ped) ped.Dismiss();
                    }

                    vehicle.Dismiss();
                    return peds[0];
                }

                // If the leader is still more than 5 units from its spot after walking, every ped
                // is teleported to the same two side points.
                if (peds[0].DistanceTo(GetOffsetPosition(vehicle, -1.5f, 0f)) > 5f) {
                    peds[0].Position = GetOffsetPosition(vehicle, -1.5f, 0f);

                    for (int i = 1; i < peds.Length; i++) {
                        peds[i].Position = GetOffsetPosition(vehicle, 1.5f, 0f);
                    }
                }


                for (int i = 0; i < peds.Length; i++) {
                    // Seat index i - 1 gives the first ped -1, the driver's seat, and the others
                    // 0, 1, 2 in turn, so three peds get seats -1, 0 and 1.
                    peds[i].Tasks.EnterVehicle(vehicle, i - 1);
                }

                int enterWaitTime = 10;
                int iteration = 0;

                while (!AreAllPedsInVehicle(vehicle, peds) && iteration < enterWaitTime) {
                    GameFiber.Sleep(1000);
                    iteration++;
                }

                if (!vehicle) {
                    Helper.Log("vehicle is not valid anymore.");
                    return peds[0];
                }

                if (vehicle && Player.IsInVehicle(vehicle, false)) {
                    foreach (Ped ped in peds) {
                        if (ped) ped.Dismiss();
                    }

                    vehicle.Dismiss();
                    return peds[0];
                }

                // After the 10 s timeout, peds are warped in only when the driver's seat is still
                // empty, using the same seat mapping. Dead or deleted peds are skipped.
                if (iteration >= enterWaitTime) {
                    Helper.Log("exceeded wait time for peds to get back into vehicle.");

                    if (!vehicle.HasDriver) {
                        for (int i = 0; i < peds.Length; i++) {
                            if (peds[i].Exists() && peds[i].IsAlive) {
                                peds[i].WarpIntoVehicle(vehicle, i - 1);
                            }
                        }
                    }
                }

                var driver = vehicle.Driver;

                if (driveAway && driver) {
                    driver.Tasks.CruiseWithVehicle(vehicle, 15f, (VehicleDrivingFlags)183);
                }

                if (sirenOff && vehicle.IsSirenOn) {
                    vehicle.IsSirenOn = false;
                }

                if (vehicle) {
                    // The vehicle and peds are dismissed only after the driver has been given its
                    // cruise task.
                    vehicle.Dismiss();
                }

                foreach (Ped ped in peds) {
                    if (ped) {
                        ped.Dismiss();
                    }
                }

                return driver;

            } catch (Exception e) {
                Helper.Log($"Error in SendGroupToVehicle -> {e}");
                return null;
            }
        }

        private static bool AllTasksValid(params Task[] tasks) {
            return tasks.Length > 0 && tasks.All(t => t != null);
        }

        private static bool AreAllPedsInVehicle(Vehicle vehicle, params Ped[] peds) {
            for (int i = 0; i < peds.Length; i++) {
                if (!peds[i].IsInVehicle(vehicle, false)) {
                    return false;
                }
            }
            return true;
        }

        private static Vector3 GetOffsetPosition(this Entity e, float relativeX, float relativeY) => e.GetOffsetPosition(new Vector3(relativeX, relativeY, 0f));

        /// <summary>
        /// Sleeps in 1 s steps while every task is non-null, at least one task is still active,
        /// fewer than timeout steps have passed and waitCondition still holds. The wait ends as
        /// soon as any one of these fails.
        /// </summary>
        private static void WaitForAllTasksToComplete(int timeout, Func<bool> waitCondition, params Task[] tasks) {
            int i = 0;

            while (AllTasksValid(tasks) && (tasks.Any(x => x.IsActive) && i < timeout) && waitCondition()) {
                GameFiber.Sleep(1000);
                i++;
            }
        }

        private static Ped Player => Game.LocalPlayer.Character;
    }
}
