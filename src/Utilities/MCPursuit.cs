/*
 * Wraps a single LSPDFR pursuit handle. CreatePursuit must run first to fill Pursuit. After that,
 * suspects and cops are added, SetActive hands the pursuit to the player, and ForceEnd closes it.
 * Each suspect added gets randomized driving speeds, exhaustion timing and surrender chances.
 */
using LSPD_First_Response.Mod.API;
using CYNOVIA.Common.Double;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public class MCPursuit
    {
        /// <summary>
        /// Stays at its default until CreatePursuit or an outside assignment sets it, and every
        /// other method passes it to LSPDFR unchanged.
        /// </summary>
        public LHandle Pursuit { get; set; }

        public void CreatePursuit() => Pursuit = Functions.CreatePursuit();

        public void AddPedToPursuit(Ped ped)
        {
            Functions.AddPedToPursuit(Pursuit, ped);
            // The attributes are fetched after the ped joins, and each field below gets its own
            // independent random draw.
            PedPursuitAttributes pedAttributes = Functions.GetPedPursuitAttributes(ped);
            // Draws whole miles per hour and converts them to meters per second, so a draw of 61
            // becomes about 27.3 m/s.
            pedAttributes.MaxDrivingSpeed =
                MathHelper.ConvertMilesPerHourToMetersPerSecond(RandomNumberGenerator1.Next(61, 100));
            pedAttributes.MinDrivingSpeed =
                MathHelper.ConvertMilesPerHourToMetersPerSecond(RandomNumberGenerator1.Next(30, 60));
            // Clamping 1 into the 0.5 to 1 range yields 1, so general handling and turning both
            // stay at the normal level.
            pedAttributes.HandlingAbility = MathHelper.Clamp(1, 0.5f, 1f);
            //Multiplies how good a ped is at handling vehicles. 1 =normal 0.5=half as good 2=twice as good. Should be within 0.5-2.5.
            pedAttributes.HandlingAbilityTurns = MathHelper.Clamp(1, 0.5f, 1f);
            pedAttributes.HandlingAbilityBurstTireMult = RandomNumberGenerator1.Next(-2, 1);
            // The whole-number draw is multiplied by 1000, so a draw of 3 is stored as 3000.
            pedAttributes.ExhaustionDuration =
                RandomNumberGenerator1.Next(3, 10) * 1000;
            pedAttributes.ExhaustionInterval =
                RandomNumberGenerator1.Next(20, 60) * 1000;
            pedAttributes.BurstTireSurrenderMult =
                RandomNumberGenerator1.Next(0, 3);
            pedAttributes.SurrenderChanceTireBurst = RandomNumberGenerator1.Next(0, 25);
            pedAttributes.SurrenderChanceTireBurstAndCrashed = RandomNumberGenerator1.Next(10, 40);
            pedAttributes.SurrenderChanceCarBadlyDamaged = RandomNumberGenerator1.Next(0, 20);
            pedAttributes.SurrenderChancePitted = RandomNumberGenerator1.Next(1, 20);
            pedAttributes.SurrenderChancePittedAndCrashed = RandomNumberGenerator1.Next(1, 30);
            pedAttributes.SurrenderChancePittedAndSlowedDown = RandomNumberGenerator1.Next(0, 25);
            pedAttributes.AverageBurstTireSurrenderTime = RandomNumberGenerator1.Next(30, 120);
            pedAttributes.AverageSurrenderTime = RandomNumberGenerator1.Next(750, 10000);
        }

        public void AddCopToPursuit(Ped cop) => Functions.AddCopToPursuit(Pursuit, cop);

        public void SetActive(bool playIntroAudio = true)
        {
            Functions.SetPursuitIsActiveForPlayer(Pursuit, true);

            // The scanner line is placed at the player's position as read at this moment.
            if (playIntroAudio)
                Functions.PlayScannerAudioUsingPosition("WE_HAVE A_SUSPECT_ON_THE_RUN IN_OR_ON_POSITION", Player.Position);

            Helper.Log("The player is now pursuing the suspect.");
        }

        public void ForceEnd() => Pursuit.ForceEnd();

        private Ped Player
        {
            // Read fresh on each access, so it follows whichever character the player controls at
            // call time.
            get => Game.LocalPlayer.Character;
        }
    }
}
