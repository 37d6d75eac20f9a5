// Stand-in for the LSPDFR API (namespaces LSPD_First_Response.*): one persona per ped, pursuits by
// handle and the current callout; each call is logged; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using LSPD_First_Response.Engine.Scripting.Entities;
using LSPD_First_Response.Mod.Callouts;
using Rage;

namespace LSPD_First_Response
{
    public enum Gender { Male, Female, Random }
}

namespace LSPD_First_Response.Engine.Scripting.Entities
{
    public class Persona
    {
        internal Persona(Gender gender, string forename, string surname, DateTime birthday)
        {
            Gender = gender;
            Forename = forename;
            Surname = surname;
            Birthday = birthday;
        }

        public Gender Gender { get; }
        public string Forename { get; }
        public string Surname { get; }
        public string FullName => Forename + " " + Surname;
        public DateTime Birthday { get; set; }
        public bool Wanted { get; set; }
    }
}

namespace LSPD_First_Response.Mod.Callouts
{
    public enum CalloutAcceptanceState { Running, Ended }

    public abstract class Callout
    {
        public CalloutAcceptanceState AcceptanceState { get; private set; }

        public virtual void End()
        {
            AcceptanceState = CalloutAcceptanceState.Ended;
            Game.LogTrivial($"LSPDFR: callout {GetType().Name} ended");
        }
    }
}

namespace LSPD_First_Response.Mod.API
{
    public class LHandle
    {
        internal LHandle(object value) { Object = value; }
        internal object Object { get; }
    }

    public class PedPursuitAttributes
    {
        public float MaxDrivingSpeed { get; set; }
        public float MinDrivingSpeed { get; set; }
        public float HandlingAbility { get; set; }
        public float HandlingAbilityTurns { get; set; }
        public int HandlingAbilityBurstTireMult { get; set; }
        public int ExhaustionDuration { get; set; }
        public int ExhaustionInterval { get; set; }
        public int BurstTireSurrenderMult { get; set; }
        public int SurrenderChanceTireBurst { get; set; }
        public int SurrenderChanceTireBurstAndCrashed { get; set; }
        public int SurrenderChanceCarBadlyDamaged { get; set; }
        public int SurrenderChancePitted { get; set; }
        public int SurrenderChancePittedAndCrashed { get; set; }
        public int SurrenderChancePittedAndSlowedDown { get; set; }
        public int AverageBurstTireSurrenderTime { get; set; }
        public int AverageSurrenderTime { get; set; }
    }

    public static class Functions
    {
        private class Pursuit { public bool IsRunning = true; }

        private static readonly object gate = new object();
        private static readonly Dictionary<Ped, Persona> personas = new Dictionary<Ped, Persona>();
        private static readonly Dictionary<Ped, PedPursuitAttributes> attributes = new Dictionary<Ped, PedPursuitAttributes>();
        private static readonly List<Type> callouts = new List<Type>();
        private static Callout currentCallout;

        private static void Log(string text) => Game.LogTrivial("LSPDFR: " + text);

        /// <summary>For tests and the example: registers a callout class, as a plug-in does on start.</summary>
        public static void RegisterCallout(Type calloutType)
        {
            lock (gate) callouts.Add(calloutType);
            Log($"callout {calloutType.Name} registered");
        }

        /// <summary>For tests and the example: dispatch picks the callout and the player accepts it.</summary>
        public static void StartCallout(string name)
        {
            lock (gate) currentCallout = (Callout)Activator.CreateInstance(callouts.First(t => t.Name == name));
            Log($"callout {name} started");
        }

        public static bool IsCalloutRunning() { lock (gate) return currentCallout != null; }
        public static LHandle GetCurrentCallout() { lock (gate) return currentCallout == null ? null : new LHandle(currentCallout); }

        /// <summary>A ped without a persona gets one on first ask; its gender follows the model.</summary>
        public static Persona GetPersonaForPed(Ped ped)
        {
            lock (gate)
            {
                if (personas.TryGetValue(ped, out var persona)) return persona;
                var gender = ped.IsMale ? Gender.Male : ped.Sex == "f" ? Gender.Female : Gender.Random;
                var handle = (int)ped.Handle;
                // Unlike LSPDFR, which gives peds random names and birthdays, this stub derives
                // them from the handle. Handle 7 gives John Doe7 (Jane for a female model), born 8
                // August of the year 27 years back.
                return personas[ped] = new Persona(gender, gender == Gender.Female ? "Jane" : "John", "Doe" + handle,
                    new DateTime(DateTime.Today.Year - 20 - handle % 40, 1 + handle % 12, 1 + handle % 28));
            }
        }

        public static void SetPersonaForPed(Ped ped, Persona persona) { lock (gate) personas[ped] = persona; }

        public static LHandle CreatePursuit()
        {
            Log("pursuit created");
            return new LHandle(new Pursuit());
        }

        /// <summary>
        /// This stays true until ForceEndPursuit; in LSPDFR a pursuit also ends when its suspects
        /// are caught or lost.
        /// </summary>
        public static bool IsPursuitStillRunning(LHandle pursuit) => ((Pursuit)pursuit.Object).IsRunning;

        public static void ForceEndPursuit(LHandle pursuit)
        {
            ((Pursuit)pursuit.Object).IsRunning = false;
            Log("pursuit force-ended");
        }

        public static void AddPedToPursuit(LHandle pursuit, Ped ped)
        {
            // The ped is only logged, not made a suspect as in LSPDFR; AddCopToPursuit likewise
            // only logs.
            Log($"{ped} added to pursuit");
        }

        public static void AddCopToPursuit(LHandle pursuit, Ped cop)
        {
            Log($"cop {cop} added to pursuit");
        }

        public static PedPursuitAttributes GetPedPursuitAttributes(Ped ped)
        {
            lock (gate) return attributes.TryGetValue(ped, out var value) ? value : attributes[ped] = new PedPursuitAttributes();
        }

        public static void SetPursuitIsActiveForPlayer(LHandle pursuit, bool active)
        {
            Log($"pursuit active for player: {active}");
        }

        public static void PlayScannerAudioUsingPosition(string sound, Vector3 position) => Log($"scanner audio \"{sound}\" at {position}");
    }
}
