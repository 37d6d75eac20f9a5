/*
 * Checks the CYNOVIA.Common.Utilities extensions for peds, vehicles, props, blips, lists and
 * fibers against the stubbed game. Each test spawns its own entities, usually clears Game.Log,
 * calls the helper and asserts on the logged native calls and events or on state the stubs keep.
 * Peds spawn at (0, -50, 0) and vehicles at (0, -40, 0) facing 90. Some answers come back from the
 * stubbed NativeFunction state, such as particle handles, loaded dictionaries and running scenes.
 * Work that finishes later is polled with WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CYNOVIA.Common.Utilities;
using Rage;
using Xunit;
using static CYNOVIA.Common.Tests.TestWorld;

namespace CYNOVIA.Common.Tests
{
    public class EntityTests
    {
        private static Ped NewPed(string model = "a_m_y_business_01") => new Ped(model, new Vector3(0f, -50f, 0f), 0f);
        private static Vehicle NewVehicle() => new Vehicle("sultan", new Vector3(0f, -40f, 0f), 90f);

        [Fact]
        public void PersistentSpawns_RecordModelAndPositionWithTheHeading()
        {
            var at = new Vector3(5f, 6f, 0f);
            // The Vector4's W is the heading, so both peds face 45. Both are made persistent, with
            // permanent events blocked and tasks kept.
            var ped = new MCPed("s_m_y_cop_01", new Vector4(at, 45f));
            var modelPed = new MCPed((Model)"s_m_y_cop_01", new Vector4(at, 45f));
            // A vehicle built from a Vector3 reports its own heading as W. It gets a plate of two
            // digits, three letters and three digits.
            var vehicle = new MCVehicle((Model)"police", at);
            var prop = new MCObject((Model)"prop_cone_01", at, 30f);

            Assert.True(ped.IsPersistent && ped.BlockPermanentEvents && ped.KeepTasks);
            Assert.Equal(("s_m_y_cop_01", 45f, 45f), (ped.Model, ped.Position.W, ((Ped)ped).Heading));
            Assert.True(modelPed.IsPersistent && modelPed.BlockPermanentEvents && modelPed.KeepTasks);
            Assert.True(vehicle.IsPersistent);
            Assert.Equal(((Vehicle)vehicle).Heading, vehicle.Position.W);
            Assert.Matches(@"^\d\d[A-Z]{3}\d{3}$", ((Vehicle)vehicle).LicensePlate);
            Assert.Equal(("prop_cone_01", 30f, at), (prop.Model, prop.Position.W, ((Entity)prop).Position));
        }

        [Fact]
        public void Tuning_SetsEveryModAndMatchingColours_AndLeavesADeletedVehicleAlone()
        {
            var car = NewVehicle();
            var modTypes = Enum.GetValues(typeof(NativesMC.MOD_TYPE)).Length;
            Game.ClearLog();

            car.MaxTuning();
            // Each value of MOD_TYPE must get one SET_VEHICLE_MOD call with mod 3, the highest of
            // the four mods the stub reports.
            Assert.Equal(modTypes, Lines($"SET_VEHICLE_MOD({car}, ").Count(l => l.EndsWith(", 3, True)")));
            Assert.Single(Lines($"SET_VEHICLE_NEON_COLOUR({car}, {car.PrimaryColor.R}, {car.PrimaryColor.G}, {car.PrimaryColor.B})"));
            Assert.Equal((Color.Black, Color.Black), (car.SecondaryColor, car.RimColor));
            Assert.Matches(@"^\d\d[A-Z]{3}\d{3}$", car.LicensePlate);
            Game.ClearLog();

            car.RandomTuning();
            // The third comma-separated field of each call is the chosen mod. With four mods from
            // the stub, it must fall between 0 and 3.
            var chosen = Lines($"SET_VEHICLE_MOD({car}, ").Select(l => int.Parse(l.Split(',')[2])).ToList();
            Assert.Equal(modTypes, chosen.Count);
            Assert.All(chosen, c => Assert.InRange(c, 0, 3));
            Assert.Single(Lines($"SET_VEHICLE_NEON_COLOUR({car}, {car.PrimaryColor.R}, {car.PrimaryColor.G}, {car.PrimaryColor.B})"));

            car.Delete();
            Game.ClearLog();
            // Tuning a deleted vehicle only logs the error, and no line names the car.
            car.MaxTuning();
            Assert.Equal(new[] { "[CYNOVIA]: Error: vehicle doesn't exist!" }, Lines("[CYNOVIA]"));
            Assert.Empty(Lines($"{car} "));
        }

        [Fact]
        public void VehicleDamage_DeformsInsideTheBox_AndEngineSmokeNeedsALiveVehicle()
        {
            var car = NewVehicle();
            Game.ClearLog();

            // Front damage must log between 10 and 44 deformations, each with 1.75 among its
            // values.
            car.DamageVehicleFront();
            var front = Lines($"{car} deformed at ");
            Assert.InRange(front.Length, 10, 44);
            Assert.All(front, l => Assert.Contains(", 1.75, ", l));
            Game.ClearLog();
            Extensions2.DamageVehicle(car, 1f, 2f);
            Assert.InRange(Lines($"{car} deformed at ").Length, 10, 44);

            // The handle comes from the stub's looped-particle set, so the test can ask whether it
            // exists. For a deleted vehicle the stub returns 0.
            var smoke = car.LetEngineSmoke();
            Assert.NotEqual(0, smoke);
            Assert.True(Rage.Native.NativeFunction.Natives.DOES_PARTICLE_FX_LOOPED_EXIST<bool>(smoke));
            car.Delete();
            Assert.Equal(0, car.LetEngineSmoke());
        }

        [Fact]
        public void GroupToVehicle_SeatsTheDriverAndPassengers_AndReturnsTheDriver()
        {
            var car = NewVehicle();
            var peds = new[] { NewPed(), NewPed(), NewPed() };

            // Peds fill seats in order: -1 for the driver, then 0 and 1. The driver, the first
            // ped, must log cruising with the car.
            var driver = EnterVehicle.SendGroupToVehicle(car, true, true, peds);

            Assert.Same(peds[0], driver);
            Assert.Same(peds[0], car.Driver);
            Assert.Equal(new[] { -1, 0, 1 }, peds.Select(p => car.Seats.First(s => s.Value == p).Key));
            Assert.NotEmpty(Lines($"{peds[0]} cruises with {car}"));

            // Nobody ends up in the driver seat: no one drives off, and the rest still happens.
            var empty = NewVehicle();
            empty.IsSirenOn = true;
            // The first ped is deleted, so nobody takes the driver seat. The call must then return
            // null, switch the siren off and dismiss the vehicle.
            var gone = NewPed();
            gone.Delete();
            Assert.Null(EnterVehicle.SendGroupToVehicle(empty, true, true, gone, NewPed()));
            Assert.False(empty.IsSirenOn);
            Assert.NotEmpty(Lines($"{empty} dismissed"));
        }

        [Fact]
        public void GroupToVehicle_GivesTheFirstPedBack_WhenThePlayerHasTheVehicleOrItIsGone()
        {
            var car = NewVehicle();
            var peds = new[] { NewPed(), NewPed() };
            // With the player at the wheel, both peds and then the car are dismissed, and the
            // first ped is still returned.
            PlayerPed.WarpIntoVehicle(car, -1);
            Game.ClearLog();

            Assert.Same(peds[0], EnterVehicle.SendGroupToVehicle(car, false, true, peds));
            Assert.Equal(new[] { $"{peds[0]} dismissed", $"{peds[1]} dismissed", $"{car} dismissed" }, Lines(" dismissed"));
            PlayerPed.Position = Vector3.Zero;

            // A deleted vehicle also gives back the first ped, and no ped is put into it.
            car.Delete();
            Assert.Same(peds[0], EnterVehicle.SendGroupToVehicle(car, false, true, peds));
            Assert.False(peds[0].IsInVehicle(car, false));

            // A dismissed ped can still be tasked into another vehicle afterwards.
            var other = NewVehicle();
            peds[1].EnterVehicle(other, 0);
            Assert.True(WaitFor(() => peds[1].IsInVehicle(other, false)));
        }

        [Fact]
        public void IdleAnimations_PlayTheirClipsAndScenarios()
        {
            var medic = NewPed("s_m_m_paramedic_01");
            var ped = NewPed();
            // A female model gets the female smoking clip, played with -1 as its time.
            var woman = NewPed("a_f_m_bevhills_01");
            Game.ClearLog();

            ped.Guard_Idle();
            woman.Smoke();
            ped.SmokeScenario();
            ped.Clipboard();
            ped.PlaySearchAnimation();
            TalkNFace.Start(ped);
            Rage.Object notepad = null, pencil = null, watch = null;
            // The ref arguments receive the three props the paramedic routine creates.
            medic.Paramedic_TimeOfDeath(ref notepad, ref pencil, ref watch);

            Assert.NotEmpty(Lines($"{ped} plays animation amb@world_human_stand_guard@male@base/base (Loop)"));
            Assert.NotEmpty(Lines($"{woman} plays animation amb@world_human_smoking@female@idle_a/idle_b for -1 ms (Loop)"));
            Assert.NotEmpty(Lines($"TaskStartScenarioInPlace({ped}, \"WORLD_HUMAN_SMOKING\", 0, True)"));
            Assert.NotEmpty(Lines($"TASK_START_SCENARIO_IN_PLACE({ped}, \"WORLD_HUMAN_CLIPBOARD\", 0, True)"));
            // These two clips appear later than the others, so they are polled for.
            Assert.True(WaitFor(() => Lines($"{ped} plays animation amb@medic@standing@tendtodead@exit/exit").Any()));
            Assert.True(WaitFor(() => Lines($"{ped} plays animation facials@gen_male@variations@talking/mood_talking_1").Any()));
            Assert.Equal(new Model[] { "prop_notepad_01", "prop_pencil_01", "p_watch_01" }, new[] { notepad, pencil, watch }.Select(o => o.Model));
            Assert.True(notepad && pencil && watch);
            Assert.NotEmpty(Lines($"{watch} attached to {medic} bone {(int)PedBoneId.LeftHand}, offset (0, 0, 0), rotation [90, 90, 0]"));
        }

        [Fact]
        public void LoopedScenario_StartsTheScenarioAgainWhenThePedHasNoTask_AndStopClearsTasks()
        {
            var ped = NewPed();
            var loop = new LoopedScenario(ped, EScenarios.WORLD_HUMAN_STAND_MOBILE);
            Game.ClearLog();

            loop.StartLoopedScenario();
            // At least two starts show the scenario is started again whenever the ped has no task.
            Assert.True(WaitFor(() => Lines($"TASK_START_SCENARIO_IN_PLACE({ped}, \"WORLD_HUMAN_STAND_MOBILE\", 0, False)").Length >= 2));
            loop.StopLoopedScenario();
            // Stopping must end the fiber and clear the ped's tasks at once.
            Assert.True(WaitFor(() => !loop.GF_Main.IsAlive));
            Assert.NotEmpty(Lines($"{ped} tasks cleared immediately"));

            Game.ClearLog();
            // After a stop, the same object must start again with a live fiber.
            loop.StartLoopedScenario();
            Assert.NotEmpty(Lines($"TASK_START_SCENARIO_IN_PLACE({ped}, \"WORLD_HUMAN_STAND_MOBILE\", 0, False)"));
            Assert.True(loop.GF_Main.IsAlive);
            loop.StopLoopedScenario();
        }

        [Fact]
        public void ScriptedAnimations_LoadTheDictionary_AndSyncScenesRun()
        {
            var ped = NewPed();
            Game.ClearLog();

            ped.TaskScriptedAnimationSimple("missfbi3_sniping", "prone_dave", 0.2f, 1f, AnimationFilter.Upperbody, AnimationFlags.Loop);
            var scene = SyncScene.CreateSyncScene(Vector3.Zero, Rotator.Zero);
            ped.AddPedToSyncScene(scene, "dict", "anim", 1f, 1f, 0, 0, 1f);

            // The dictionary requested by the helper reads back as loaded through the stub's asset
            // set.
            Assert.True(Rage.Native.NativeFunction.Natives.HAS_ANIM_DICT_LOADED<bool>("missfbi3_sniping"));
            // The stub prints a struct as its public fields that aren't null or default, so unused
            // slots are left out and the two empty structs print as {}.
            Assert.Single(Lines($"TASK_SCRIPTED_ANIMATION({ped}, {{PlaybackType=SingleAnim, Dictionary0=\"missfbi3_sniping\", Anim0=\"prone_dave\", Phase0=0.2, Rate0=1, Weight0=1, Filter=Upperbody, BlendIn=0.125, BlendOut=0.125, TimeToPlay=-1, AnimFlags=Loop}}, {{}}, {{}}, 0.125, 0.125)"));
            Assert.True(SyncScene.IsSyncSceneRunning());
            Assert.NotEmpty(Lines($"TASK_SYNCHRONIZED_SCENE({ped}, {scene}, \"dict\", \"anim\""));
        }

        [Fact]
        public void CleanUp_DismissesCuffedPedsAndDeletesTheRest()
        {
            var cuffed = NewPed();
            cuffed.IsCuffed = true;
            var free = NewPed();
            // A cuffed ped is dismissed and kept, giving false; a free ped is deleted, giving
            // true. An entity reads as false once deleted.
            Assert.False(cuffed.DeleteIfNotArrestedElseDismiss());
            Assert.True(cuffed);
            Assert.True(free.DeleteIfNotArrestedElseDismiss());
            Assert.False(free);

            // The null entry is removed along with the rest, so the list ends empty while the
            // cuffed ped still exists.
            var peds = new List<Ped> { cuffed, NewPed(), null };
            peds.DeleteAllNotArrested();
            Assert.Empty(peds);
            Assert.True(cuffed);
            var entities = new List<Entity> { NewPed(), NewVehicle() };
            var gone = entities.ToList();
            entities.DeleteAll();
            Assert.Empty(entities);
            Assert.All(gone, e => Assert.False(e));
            // DeleteAll also works on blips, deleting each one and emptying the list.
            var blips = new List<Blip> { new Blip(Vector3.Zero, 1f) };
            var blip = blips[0];
            blips.DeleteAll();
            Assert.False(blip.Exists());
            // A null entity returns false.
            Assert.False(((Entity)null).DeleteIfExists());
        }

        [Fact]
        public void Helpers_AbortFibers_PickRandomItems_AndConvert()
        {
            // Only a fiber that is still running gives true; null and a finished fiber give false.
            Assert.False(((GameFiber)null).SafeAbort());
            var finished = GameFiber.StartNew(() => { });
            WaitFor(() => !finished.IsAlive);
            Assert.False(finished.SafeAbort());
            // Sleep(-1) waits forever, so this fiber stays alive until it is aborted.
            var live = GameFiber.StartNew(() => GameFiber.Sleep(-1), "live");
            Assert.True(live.SafeAbort());
            Assert.True(WaitFor(() => !live.IsAlive));
            Assert.NotEmpty(Lines("GameFiber 'live' was aborted."));

            // Picking from an empty list throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new List<int>().UseRandom());
            Assert.Contains(new[] { 1, 2, 3 }.ToList().UseRandom(), new[] { 1, 2, 3 });
            Assert.Equal(5f, 5.ToFloat());
            // ToVector3 keeps X, Y and Z and drops W.
            Assert.Equal(new Vector3(1f, 2f, 3f), new Vector4(new Vector3(1f, 2f, 3f), 4f).ToVector3());
            Assert.Same(Game.LocalPlayer.Character, Globals.Player);
        }
    }
}
