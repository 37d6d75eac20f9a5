/*
 * Applies modifications to a game vehicle, picking either a random option or the last available
 * option for each mod type. Both extension methods run the same sequence: check that the vehicle
 * exists, select mod kit 0, walk every MOD_TYPE value, and then enable four neon slots. They then
 * pick one colour from a fixed list for both the neon and the primary paint, set the secondary and
 * rim colours to black, and randomise the plate style and number.
 */
namespace CYNOVIA.Common.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Rage;

    public static class CarTuning
    {
        /// <summary>
        /// Logs an error and returns early if the vehicle no longer exists, so none of the natives
        /// below run on a missing vehicle.
        /// </summary>
        public static void RandomTuning(this Vehicle vehicle)
        {
            if (!vehicle.Exists())
            {
                CYNOVIA.Common.Double.Helper.Log($"Error: vehicle doesn't exist!");
                return;
            }

            // set mod types
            NativesMC.SET_VEHICLE_MOD_KIT(vehicle, 0);
            foreach (NativesMC.MOD_TYPE modType in System.Enum.GetValues(typeof(NativesMC.MOD_TYPE)))
            {
                CYNOVIA.Common.Double.Helper.Log($"MOD_TYPE is {(int)modType}");
                // get number of vehicle mods
                int numVehicleMods = NativesMC.GET_NUM_VEHICLE_MODS(vehicle, modType);
                CYNOVIA.Common.Double.Helper.Log($"numVehicleMods is {numVehicleMods}");
                // Types reporting zero or fewer options are skipped, so only mod types with at
                // least one option are changed.
                if (numVehicleMods <= 0) continue;
                // get chosen mod
                int chosenMod = RandomNumberGenerator1.Next(numVehicleMods);
                CYNOVIA.Common.Double.Helper.Log($"chosenMod is {chosenMod}");
                NativesMC.SET_VEHICLE_MOD(vehicle, modType, chosenMod, true);
            }

            // Slots 0 through 3 are each switched on before the neon colour is set further down.
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 0, true);
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 1, true);
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 2, true);
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 3, true);
            List<Color> modifiedColours = new List<Color>() {
                Color.Gray, Color.Red, Color.DarkRed, Color.Orange, Color.Yellow,
                Color.Green, Color.DeepSkyBlue, Color.Purple, Color.Magenta,
                Color.Black, Color.White, Color.Silver
            };
            // The same picked colour drives both the neon and the primary paint, so the lights
            // always match the body.
            Color colour = modifiedColours.UseRandom();
            NativesMC.SET_VEHICLE_NEON_COLOUR(vehicle, colour);
            vehicle.PrimaryColor = colour;
            vehicle.SecondaryColor = Color.Black;
            vehicle.RimColor = Color.Black;

            // The upper bound is the number of LicensePlateStyle values, and the drawn number is
            // cast straight to the enum.
            vehicle.LicensePlateStyle = (LicensePlateStyle)RandomNumberGenerator1.Next(Enum.GetValues(typeof(LicensePlateStyle)).Length);
            LicensePlate.RandomLicensePlateNumbers(vehicle);
        }

        /// <summary>
        /// Follows the same steps as RandomTuning, but the mod chosen for each type is fixed rather
        /// than random.
        /// </summary>
        public static void MaxTuning(this Vehicle vehicle)
        {
            if (!vehicle.Exists())
            {
                CYNOVIA.Common.Double.Helper.Log($"Error: vehicle doesn't exist!");
                return;
            }

            // set mod types
            NativesMC.SET_VEHICLE_MOD_KIT(vehicle, 0);
            foreach (NativesMC.MOD_TYPE modType in System.Enum.GetValues(typeof(NativesMC.MOD_TYPE)))
            {
                // get number of vehicle mods
                int numVehicleMods = NativesMC.GET_NUM_VEHICLE_MODS(vehicle, modType);
                if (numVehicleMods <= 0) continue;
                // Picks the last index for each type; for example, a count of 4 gives mod index 3.
                NativesMC.SET_VEHICLE_MOD(vehicle, modType, numVehicleMods - 1, true);
            }

            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 0, true);
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 1, true);
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 2, true);
            NativesMC.SET_VEHICLE_NEON_ENABLED(vehicle, 3, true);
            // Uses a smaller palette than RandomTuning, with Blue in place of DeepSkyBlue.
            List<Color> modifiedColours = new List<Color>() {
                Color.Gray, Color.Red, Color.Orange, Color.Yellow,
                Color.Green, Color.Blue, Color.Purple, Color.Black
            };
            Color colour = modifiedColours.UseRandom();
            NativesMC.SET_VEHICLE_NEON_COLOUR(vehicle, colour);
            vehicle.PrimaryColor = colour;
            vehicle.SecondaryColor = Color.Black;
            vehicle.RimColor = Color.Black;

            vehicle.LicensePlateStyle = (LicensePlateStyle)RandomNumberGenerator1.Next(Enum.GetValues(typeof(LicensePlateStyle)).Length);
            LicensePlate.RandomLicensePlateNumbers(vehicle);
        }
    }
}
