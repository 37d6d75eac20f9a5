/*
 * Builds a list of hint messages about a suspect and their vehicle and shows them one at a time as
 * dispatch notifications. The constructor fills Infos once from the ped's name and gender and from
 * the vehicle's speed, model, color, plate and occupant count, adding warrant and stolen hints
 * only when they apply. Process is meant to be called repeatedly: it shows a random remaining
 * hint, removes it, then waits 25 to 35 seconds before the next.
 */
using CYNOVIA.Common.Utilities;
using LSPD_First_Response.Mod.API;
using Rage;
using System;
using System.Collections.Generic;

namespace CYNOVIA.Common.Double
{
    public class RandomInfos
    {
        private DateTime nextMessageTime;
        public List<string> Infos { get; set; } = new List<string>();

        public RandomInfos()
        {

        }

        public RandomInfos(Ped suspect, Vehicle vehicle)
        {
            // A ped or vehicle that does not exist is never stored, and then no hints are built.
            if (suspect.Exists()) Suspect = suspect;
            if (vehicle.Exists()) Vehicle = vehicle;
            if (!Suspect || !Vehicle) return;
            Infos.AddRange(new string[]
            {
                $"The suspect is believed to be ~r~{Suspect.GetFullName()}.",
                $"The suspect is believed to be {Suspect.GetGender2()}.",
                $"The suspect's vehicle is driving at ~o~{MathHelper.ConvertMetersPerSecondToKilometersPerHour(Vehicle.Speed)} km/h.",
                $"The suspect's vehicle is a ~b~{Vehicle.Model.Name.ToUpper()}.",
                $"The suspect's vehicle color is {Vehicle.PrimaryColor.ToKnownColor()}.",
                $"The suspect's vehicle license plate is ~y~{Vehicle.LicensePlate}.",
                $"The suspected vehicle has ~y~{Vehicle.Occupants.Length} occpants."
            });
            if (Functions.GetPersonaForPed(Suspect).Wanted) Infos.Add("The suspect has a ~r~warrant.");
            if (Vehicle.IsStolen) Infos.Add("The suspect's vehicle is ~r~stolen.");
        }

        public Ped Suspect { get; set; }
        public Vehicle Vehicle { get; set; }

        public void Process()
        {
            if (Infos.Count == 0) return;

            // nextMessageTime starts at DateTime.MinValue, so the first call that finds both
            // entities present shows a hint at once.
            if (DateTime.Now >= nextMessageTime && Suspect && Vehicle)
            {
                int randomIndex = RandomNumberGenerator1.Next(Infos.Count);
                Game.DisplayNotification("web_lossantospolicedept", "web_lossantospolicedept", "Dispatch", "Info", Infos[randomIndex]);
                // Removing the shown hint means each appears at most once; when the list empties,
                // the check at the top returns early.
                Infos.RemoveAt(randomIndex);
                // The upper bound of Next is exclusive, so the pause is 25000 to 35000 ms; a draw
                // of 30000 schedules the next hint 30 seconds from now.
                nextMessageTime = DateTime.Now.AddMilliseconds(RandomNumberGenerator1.Next(25000, 35001));
            }
        }
    }
}
