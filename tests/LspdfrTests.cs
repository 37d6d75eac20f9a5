/*
 * Exercises the LSPDFR helpers against one shared static game world: callout state, pursuits, ped
 * personas, mugshots, timer bars and random numbers. Each test spawns its own peds and clears the
 * shared game log where it needs exact counts. It then checks both the returned values and the log
 * lines the calls wrote, which TestWorld.Lines finds by substring.
 */
using System;
using System.Linq;
using CYNOVIA.Common.Utilities;
using LSPD_First_Response.Mod.API;
using LSPD_First_Response.Mod.Callouts;
using Rage;
using Xunit;
using static CYNOVIA.Common.Tests.TestWorld;

namespace CYNOVIA.Common.Tests
{
    public class LspdfrTests
    {
        /// <summary>
        /// Empty callout subclass: registering it lets StartCallout pick it by its type name, so
        /// the test can check which callout the helper hands back.
        /// </summary>
        public class StolenCarCallout : Callout { }

        /// <summary>
        /// The model chosen here decides gender in the persona test, and every ped spawns at the
        /// same fixed point.
        /// </summary>
        private static Ped NewPed(string model = "a_m_y_business_01") => new Ped(model, new Vector3(0f, -80f, 0f), 0f);

        [Fact]
        public void CalloutState_IsReadFromTheCurrentCallout()
        {
            // These checks run only when no earlier test left a callout running in the shared
            // world.
            if (!FunctionsLSPDFR.IsCalloutRunning())
            {
                Game.ClearLog();
                Assert.Null(FunctionsLSPDFR.GetActiveCalloutData());
                Assert.NotEmpty(Lines("[CYNOVIA]: No callout is active."));
                Assert.False(FunctionsLSPDFR.HasCalloutJustEnded());
            }

            Functions.RegisterCallout(typeof(StolenCarCallout));
            Functions.StartCallout(nameof(StolenCarCallout));

            var callout = FunctionsLSPDFR.GetActiveCalloutData();
            Assert.IsType<StolenCarCallout>(callout);
            Assert.False(FunctionsLSPDFR.HasCalloutJustEnded());
            callout.End();
            // HasCalloutJustEnded stays false while the callout runs and turns true only after
            // End.
            Assert.True(FunctionsLSPDFR.HasCalloutJustEnded());
        }

        [Fact]
        public void Pursuit_DrawsTheSuspectsAttributes_IsSetActive_AndForceEndEndsItOnce()
        {
            var suspect = NewPed();
            var pursuit = new MCPursuit();
            pursuit.CreatePursuit();
            pursuit.AddPedToPursuit(suspect);
            pursuit.AddCopToPursuit(NewPed("s_m_y_cop_01"));
            Game.ClearLog();

            var attributes = Functions.GetPedPursuitAttributes(suspect);
            // Speeds are in metres per second, so the mph ranges are multiplied by 0.44704: 61 to
            // 99 mph is about 27.27 to 44.26 m/s, with 0.01 of slack for float rounding.
            Assert.InRange(attributes.MaxDrivingSpeed, 61 * 0.44704f - 0.01f, 99 * 0.44704f + 0.01f);
            Assert.InRange(attributes.MinDrivingSpeed, 30 * 0.44704f - 0.01f, 59 * 0.44704f + 0.01f);
            Assert.Equal((1f, 1f), (attributes.HandlingAbility, attributes.HandlingAbilityTurns));
            Assert.InRange(attributes.ExhaustionDuration, 3000, 9000);
            // Exhaustion must be a whole number of seconds between 3000 and 9000 ms.
            Assert.Equal(0, attributes.ExhaustionDuration % 1000);
            Assert.InRange(attributes.SurrenderChanceTireBurstAndCrashed, 10, 39);
            Assert.InRange(attributes.AverageSurrenderTime, 750, 9999);

            pursuit.SetActive();
            Assert.NotEmpty(Lines("LSPDFR: pursuit active for player: True"));
            Assert.NotEmpty(Lines("LSPDFR: scanner audio \"WE_HAVE A_SUSPECT_ON_THE_RUN IN_OR_ON_POSITION\""));

            pursuit.ForceEnd();
            Assert.False(Functions.IsPursuitStillRunning(pursuit.Pursuit));
            // A second ForceEnd and a ForceEnd on a null handle must both write nothing, so the
            // log ends with exactly one force-ended line.
            pursuit.ForceEnd();
            ((LHandle)null).ForceEnd();
            Assert.Single(Lines("LSPDFR: pursuit force-ended"));
        }

        [Fact]
        public void Personas_AreReadAndChanged()
        {
            var man = NewPed();
            var woman = NewPed("a_f_m_bevhills_01");
            var dog = NewPed("a_c_shepherd");
            var persona = Functions.GetPersonaForPed(man);
            // A January 1 birthday keeps the age independent of today's date: the year minus 34
            // gives an age of 34.
            persona.Birthday = new DateTime(DateTime.Today.Year - 34, 1, 1);

            man.SetWanted();
            Assert.True(Functions.GetPersonaForPed(man).Wanted);
            Assert.Equal(persona.FullName, man.GetFullName());
            Assert.Equal(persona.FullName, man.GetFirstName() + " " + man.GetLastName());
            // A model that is neither a male nor a female ped, here a dog, reads as "binary".
            Assert.Equal(("male", "female", "binary"), (man.GetGender2(), woman.GetGender2(), dog.GetGender2()));
            Assert.Equal($"1/1/{DateTime.Today.Year - 34}", man.GetBirthday());
            // Round age goes to the nearest ten with halves rounding up: 34 gives 30, and the age
            // of 35 set next gives 40.
            Assert.Equal((34, 30), (man.GetAge(), man.GetRoundAge()));
            persona.Birthday = new DateTime(DateTime.Today.Year - 35, 1, 1);
            Assert.Equal(40, man.GetRoundAge());
            Assert.Equal("a_m_y_business_01", man.GetModel());

            man.SetAgeMinor();
            Assert.InRange(man.GetAge(), 15, 16);
            woman.Delete();
            // After the ped is deleted, its birthday comes back as a fixed fallback date instead
            // of the persona's.
            Assert.Equal("09/09/2001", woman.GetBirthday());
        }

        [Fact]
        public void Mugshot_PostsTheHeadshot_AndUnregistersIt()
        {
            var suspect = NewPed();
            Game.ClearLog();

            suspect.Mugshot2();

            // The mugshot finishes on its own and unregisters the headshot when done, so the test
            // polls the log for up to five seconds.
            Assert.True(WaitFor(() => Lines("UNREGISTER_PEDHEADSHOT(").Any()));
            Assert.Single(Lines($"RegisterPedheadshot({suspect})"));
            // Splitting on both parentheses takes the handle written inside
            // UNREGISTER_PEDHEADSHOT(...). Prefixing it gives the texture name that the
            // notification must show twice.
            var photo = "PEDHEADSHOT_" + Lines("UNREGISTER_PEDHEADSHOT(")[0].Split('(', ')')[1];
            Assert.NotEmpty(Lines($"Notification: Mugshot of Suspect |  |  [{photo}/{photo}]"));
        }

        [Fact]
        public void TimerBars_DrainWithTheFrames_AndClearWhenTheTimeIsOver()
        {
            var progress = new ProgressTimer(10f);
            var seconds = new SecondsTimer(3f);
            Game.ClearLog();
            // Aborting before the timer has finished must not clear the bar pool.
            progress.Abort();
            Assert.Empty(Lines("TimerBarPool cleared"));

            // Each Process call advances its timer by one frame; after 40 frames the 3-second bar
            // still shows 3.
            for (var i = 0; i < 40; i++) { progress.Process(); seconds.Process(); }
            Assert.Equal("TimerBar Timer 3", Lines("TimerBar Timer").Last());
            for (var i = 0; i < 220; i++) seconds.Process();
            Assert.Equal("TimerBar Timer 0", Lines("TimerBar Timer").Last());
            for (var i = 0; i < 360; i++) progress.Process();
            // After 400 frames in all, the 10-second bar shows 0.6 left and is not yet over; the
            // loop below runs at most 700 more frames until it is.
            Assert.Equal("TimerBar Time left: 0.6", Lines("TimerBar Time left:").Last());
            Assert.False(progress.IsTimeOver);

            for (var i = 0; i < 700 && !progress.IsTimeOver; i++) progress.Process();
            Assert.True(progress.IsTimeOver && !progress.IsRunning);
            // Running out on its own clears the pool exactly once.
            Assert.Single(Lines("TimerBarPool cleared"));
        }

        [Fact]
        public void RandomNumbers_StayInTheirRanges_AndEqualBoundsThrow()
        {
            // Equal bounds throw, and the upper bound is exclusive, so Next(0, 361) can return 360
            // but never 361.
            Assert.Throws<ArgumentException>(() => RandomNumberGenerator1.Next(5, 5));
            Assert.InRange(RandomNumberGenerator1.Next(0, 361), 0, 360);
            for (var i = 0; i < 200; i++)
            {
                // Each generator is sampled 200 times, and every sample must fall inside its own
                // range.
                Assert.InRange(RandomFloatGenerator1.GetRandomFloat(), -4001f, 8000f);
                Assert.InRange(RandomFloatGenerator1.GetRandomXFloatInGTA(), -3901f, 6000f);
                Assert.InRange(RandomFloatGenerator1.GetRandomYFloatInGTA(), -4001f, 8000f);
                Assert.InRange(RandomFloatGenerator1.GetRandomZFloatInGTA(), -1000f, 999f);
            }
        }
    }
}
