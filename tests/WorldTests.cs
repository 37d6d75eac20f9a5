/*
 * Covers the world helpers: groups, the clock time lapse, mansion IPL sets and teleports, ropes,
 * cameras, decals, fires, looped particles, markers, helicopter natives and road lookups. Results
 * are read back through natives, object state or the shared game log. Helpers that finish over
 * time, such as the lapse, the fire watcher and asset loading, are polled with WaitFor before
 * asserting. Positions differ between tests, and the decal range check depends on those distances.
 */
using System.Drawing;
using System.Linq;
using CYNOVIA.Common.Utilities;
using Rage;
using Rage.Native;
using Xunit;
using static CYNOVIA.Common.Tests.TestWorld;

namespace CYNOVIA.Common.Tests
{
    public class WorldTests
    {
        /// <summary>
        /// Every ped spawns at the same point, away from the positions used by the other objects.
        /// </summary>
        private static Ped NewPed() => new Ped("a_m_y_business_01", new Vector3(0f, -60f, 0f), 0f);

        /// <summary>
        /// Sets the clock through the native directly, with seconds always 0.
        /// </summary>
        private static void SetClock(int hours, int minutes) => NativeFunction.Natives.SET_CLOCK_TIME(hours, minutes, 0);

        [Fact]
        public void Group_HoldsItsLeaderAndExactlyItsMembers()
        {
            var leader = NewPed();
            var first = NewPed();
            var second = NewPed();
            var group = new Group(leader);
            // A new group gets a non-zero handle and starts with no members, so the leader is not
            // counted in Members.
            Assert.NotEqual(0, group.Handle);
            Assert.Empty(group.Members);

            group.AddMember(first);
            group.AddMember(second);

            Assert.True(group.IsMember(first));
            // Members come back in the order they were added, and removing one leaves the rest in
            // that order.
            Assert.Equal(new[] { first, second }, group.Members);
            Assert.Same(leader, group.Leader);
            group.RemoveMember(first);
            Assert.False(group.IsMember(first));
            Assert.Equal(new[] { second }, group.Members);
        }

        [Fact]
        public void Clock_LapsesTheShorterWay_AndStopsAtTheTargetHour()
        {
            // From 22:30, hour 6 is 7.5 hours forward and 16.5 back, so the lapse steps forward 2
            // minutes at a time, logged as ADD_TO_CLOCK_TIME(0, 2, 0), and lands exactly on 6:00.
            SetClock(22, 30);
            TimeLapse.AutoLapse(6);
            Assert.True(WaitFor(() => GameWorldTime.GetCurrentTime().Hours == 6, 10000));
            Assert.NotEmpty(Lines("ADD_TO_CLOCK_TIME(0, 2, 0)"));
            // The pause gives the lapse time to make any extra step, so the exact time read next
            // proves it has stopped.
            System.Threading.Thread.Sleep(100);
            var time = GameWorldTime.GetCurrentTime();
            Assert.Equal((6, 0), (time.Hours, time.Minutes));

            // From 10:30, hour 8 is 2.5 hours back and 21.5 forward, so it steps back through
            // 10:28 and on to 9:00 and then 8:58. The hour first reads 8 at 8:58, where it must
            // stop.
            SetClock(10, 30);
            TimeLapse.AutoLapse(8);
            Assert.True(WaitFor(() => GameWorldTime.GetCurrentTime().Hours == 8, 10000));
            System.Threading.Thread.Sleep(100);
            time = GameWorldTime.GetCurrentTime();
            Assert.Equal((8, 58), (time.Hours, time.Minutes));
        }

        [Fact]
        public void Mansions_LoadAndUnloadTheirPieces_AndTeleport()
        {
            bool Active(string ipl) => NativesMC.IS_IPL_ACTIVE(ipl);
            // This mansion IPL is requested first, so it is already active before LoadMansion1
            // runs.
            NativesMC.REQUEST_IPL("hei_ch1_06e_mansion_original");

            SafehouseInTheHills.LoadMansion1();
            // Loading activates every IPL in the load list and leaves every one in the unload list
            // inactive; unloading reverses both.
            Assert.All(SafehouseInTheHills.Mansion1_IPLs_Load_RichmanVilla, ipl => Assert.True(Active(ipl)));
            Assert.All(SafehouseInTheHills.Mansion1_IPLs_UnLoad_RichmanVilla, ipl => Assert.False(Active(ipl)));

            SafehouseInTheHills.UnloadMansion1();
            Assert.All(SafehouseInTheHills.Mansion1_IPLs_Load_RichmanVilla, ipl => Assert.False(Active(ipl)));
            Assert.All(SafehouseInTheHills.Mansion1_IPLs_UnLoad_RichmanVilla, ipl => Assert.True(Active(ipl)));

            SafehouseInTheHills.LoadGeneralMansionIPLs();
            Game.ClearLog();
            // The second call after the log is cleared must issue no REQUEST_IPL, so pieces that
            // are already loaded are not requested again.
            SafehouseInTheHills.LoadGeneralMansionIPLs();
            Assert.Empty(Lines("REQUEST_IPL"));
            SafehouseInTheHills.UnloadGeneralMansionIPLs();
            Assert.All(SafehouseInTheHills.GeneralMansionIPLs_Load, ipl => Assert.False(Active(ipl)));

            SafehouseInTheHills.LoadMansion2();
            Assert.True(Active("apa_ch2_04_mansion_shared"));
            // The teleport puts the player exactly on V_Mansion2, and the motel teleport lands on
            // that interior's own fixed coordinates.
            SafehouseInTheHills.TeleportToMansion2();
            Assert.Equal(SafehouseInTheHills.V_Mansion2, PlayerPed.Position);
            SafehouseInTheHills.TeleportToMansion(Interiors.Motel);
            Assert.Equal(new Vector3(152.26f, -1004.47f, -98.99f), PlayerPed.Position);
            // GetAll hands back the same array instance, not a copy.
            Assert.Same(Interiors.interiors, Interiors.GetAll());
        }

        [Fact]
        public void RopesAndCameras_LiveUntilDeletedOrDestroyed()
        {
            var rope = new Rope(NativesMC.ERopeType.ThickRope4, Vector3.Zero);
            Assert.True(rope.Exists());
            rope.Delete();
            Assert.False(rope.Exists());

            var camera = new SurveillanceCamera(new Vector3(1f, 2f, 3f), new Rotator(-10f, 0f, 90f), 50f);
            Assert.True(camera.DoesCamExist());
            // The camera exists as soon as it is built but is inactive until SetCamActive;
            // DestroyCam then removes it.
            Assert.False(camera.IsCamActive());
            camera.SetCamActive();
            camera.PointCamAtCoord(Vector3.Zero);
            camera.RenderScriptCams();
            Assert.True(camera.IsCamActive());
            camera.DestroyCam();
            Assert.False(camera.DoesCamExist());
        }

        [Fact]
        public void Decals_AreRemovedOneByOne_OrAroundTheirPosition()
        {
            var single = new Decal(NativesMC.DecalType.splatters_blood, new Vector3(0f, 500f, 0f), Color.Red, -1f, 1f, 1f);
            Assert.True(single.IS_DECAL_ALIVE());
            single.REMOVE_DECAL();
            Assert.False(single.IS_DECAL_ALIVE());

            var here = new Decal(NativesMC.DecalType.porousPool_blood, new Vector3(900f, 500f, 0f), Color.Red, -1f, 1f, 1f);
            var near = new Decal(NativesMC.DecalType.porousPool_blood, new Vector3(920f, 500f, 0f), Color.Red, -1f, 1f, 1f);
            var far = new Decal(NativesMC.DecalType.porousPool_blood, new Vector3(0f, 500f, 0f), Color.Red, -1f, 1f, 1f);
            // Removing in range around this decal also takes the one 20 units away, but not the
            // one 900 units away.
            here.REMOVE_DECALS_IN_RANGE();
            Assert.False(here.IS_DECAL_ALIVE() || near.IS_DECAL_ALIVE());
            Assert.True(far.IS_DECAL_ALIVE());
        }

        [Fact]
        public void Fires_StopWithTheirSmokeOnceFoundOut_AndAnEntityFireBurns()
        {
            // The fire is given a blip so the test can check that stopping the fire removes it
            // too.
            var fire = new CombinedFire(new Vector3(0f, 700f, 0f)) { Blip = new Blip(new Vector3(0f, 700f, 0f), 5f) };
            Assert.True(fire.IsBurning);

            // The fire is stopped through ScriptedFire, not through CombinedFire, so the test
            // waits up to 6 seconds for IsStopped. After that, the flags, the looped smoke and the
            // blip must all reflect the end.
            ScriptedFire.Stop(fire.FireInt);

            Assert.True(WaitFor(() => fire.IsStopped, 6000));
            Assert.True(fire.IsExtinguished);
            Assert.False(fire.IsBurning);
            Assert.False(NativeFunction.Natives.DOES_PARTICLE_FX_LOOPED_EXIST<bool>(fire.ParticleInt));
            Assert.False(fire.Blip.Exists());

            // Initialize loads scr_trevor3 asynchronously, so the test polls before lighting a
            // fire on a vehicle; that fire burns at once with its own looped effect.
            Particles.Initialize();
            Assert.True(WaitFor(() => NativeFunction.Natives.HAS_NAMED_PTFX_ASSET_LOADED<bool>("scr_trevor3")));
            var burning = new CombinedFire(new Vehicle("sultan", Vector3.Zero, 0f));
            Assert.True(burning.IsBurning);
            Assert.True(NativeFunction.Natives.DOES_PARTICLE_FX_LOOPED_EXIST<bool>(burning.ParticleInt));
        }

        [Fact]
        public void Particles_OnABone_NeedALiveEntity_AndStopPassesOverStoppedEffects()
        {
            Particles.Load("scr_sell");
            var car = new Vehicle("sultan", Vector3.Zero, 0f);
            var effect = Particles.StartParticleLooped_OnEntityBone("scr_sell", "smoke", car, NativesMC.VehicleBoneId.engine, 1f);
            Assert.True(NativeFunction.Natives.DOES_PARTICLE_FX_LOOPED_EXIST<bool>(effect));
            // The bone enum is resolved by its name, "engine", on the vehicle.
            Assert.NotEmpty(Lines($"GET_ENTITY_BONE_INDEX_BY_NAME({car}, \"engine\")"));

            Particles.StopLoopedParticles(effect);
            Assert.False(NativeFunction.Natives.DOES_PARTICLE_FX_LOOPED_EXIST<bool>(effect));
            Game.ClearLog();
            // Stopping an effect that no longer exists must issue no stop native.
            Particles.StopLoopedParticles(effect);
            Assert.Empty(Lines("STOP_PARTICLE_FX_LOOPED"));

            car.Delete();
            // On a deleted entity the call returns 0 and logs an error instead of starting an
            // effect.
            Assert.Equal(0, Particles.StartParticleLooped_OnEntityBone("scr_sell", "smoke", car, NativesMC.VehicleBoneId.engine, 1f));
            Assert.NotEmpty(Lines("Error in StartParticleLooped_OnEntityBone: Ped is invalid"));
        }

        [Fact]
        public void Marker_DrawsOnlyWhileEnabled()
        {
            var marker = new Marker(new Vector3(1f, 2f, 3f));
            Game.ClearLog();
            marker.Process();
            // With default settings the marker draws type 1 at its position, at size 1 on every
            // axis, in yellow at full alpha, once per Process call.
            Assert.Equal(new[] { "DRAW_MARKER(1, (1, 2, 3), (0, 0, 0), (0, 0, 0), (1, 1, 1), 255, 255, 0, 255, False, True, 2, False, 0, 0, False)" }, Lines("DRAW_MARKER"));

            marker.IsEnabled = false;
            marker.Process();
            // While disabled, Process draws nothing, so the log still holds only the first draw.
            Assert.Single(Lines("DRAW_MARKER"));
        }

        [Fact]
        public void HeliNatives_AreCalledWithTheirArguments()
        {
            var pilot = NewPed();
            var heli = new Vehicle("polmav", Vector3.Zero, 0f);
            Game.ClearLog();

            NativesHeli.TASK_HELI_CHASE(pilot, heli);
            NativesHeli.SET_VEHICLE_SEARCHLIGHT(heli);

            Assert.True(NativesHeli.DOES_VEHICLE_HAVE_SEARCHLIGHT(heli));
            // When only the pilot and heli are passed, the chase uses the extra arguments 0, 0 and
            // 80, and the searchlight call passes True for both flags.
            Assert.Single(Lines($"TASK_HELI_CHASE({pilot}, {heli}, 0, 0, 80)"));
            Assert.Single(Lines($"SET_VEHICLE_SEARCHLIGHT({heli}, True, True)"));
        }

        [Fact]
        public void RoadAndGround_GiveTheRoadsHeadingAndEdge_AndPutPointsOnTheGround()
        {
            // At (40, 30, 0) the road heading is 270 degrees.
            Assert.Equal(270f, WorldPos.GetHeadingFromRoad(new Vector3(40f, 30f, 0f)));

            var edge = WorldPos.GetPositionBySideOfRoad(new Vector3(40f, 30f, 0f), out var position, out var heading);

            // Edge X and Y are rounded to 3 places to absorb float error: the road side lies at
            // (40, -5, 0), and the out parameters repeat that point and the heading.
            Assert.Equal(new Vector3(40f, -5f, 0f), new Vector3((float)System.Math.Round(edge.X, 3), (float)System.Math.Round(edge.Y, 3), edge.Z));
            Assert.Equal(edge, position);
            Assert.Equal(270f, heading);
            // HeightToGround keeps X and Y and replaces Z with the ground height, here 0.
            Assert.Equal(new Vector3(1f, 2f, 0f), new Vector3(1f, 2f, 30f).HeightToGround());
        }
    }
}
