/*
 * Gives typed C# entry points to game natives. Each method forwards to NativeFunction.Natives,
 * turning MOD_TYPE and DecalType members into ints, a VehicleBoneId into its name and a Color into
 * separate channels, and naming the result type through the generic argument where the native
 * returns something. Natives that create things hand back a plain handle (a uint for decals, an
 * int for ropes, cameras and groups). The caller keeps that handle and passes it to the matching
 * query, change and delete wrappers. The nested enums hold the numbers and names these wrappers
 * send.
 */
using System.Drawing;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common
{
    /// <summary>
    /// Typed wrappers of game natives: each calls the native of its name through NativeFunction with
    /// the arguments the native takes.
    /// </summary>
    public static class NativesMC
    {
        /// <summary>
        /// The generic argument names the type NativeFunction reads the native's result as, so
        /// TO_FLOAT(3) comes back as 3.0f. Wrappers with no type argument, such as REQUEST_IPL,
        /// drop whatever the native returns.
        /// </summary>
        public static float TO_FLOAT(int value) => NativeFunction.Natives.TO_FLOAT<float>(value);

        /// <summary>
        /// The scenario is named by a plain string, so an EScenarios member has to be turned into
        /// its name with ToString before it is passed here.
        /// </summary>
        public static void TASK_START_SCENARIO_IN_PLACE(Ped ped, string scenarioName, int unkDelay, bool playEnterAnim) =>
            NativeFunction.Natives.TASK_START_SCENARIO_IN_PLACE(ped, scenarioName, unkDelay, playEnterAnim);

        #region Map pieces
        /// <summary>
        /// The IPL name string is the only key these three share; no handle is kept between a
        /// request and a removal.
        /// </summary>
        public static bool IS_IPL_ACTIVE(string iplName) => NativeFunction.Natives.IS_IPL_ACTIVE<bool>(iplName);
        public static void REQUEST_IPL(string iplName) => NativeFunction.Natives.REQUEST_IPL(iplName);
        public static void REMOVE_IPL(string iplName) => NativeFunction.Natives.REMOVE_IPL(iplName);
        #endregion

        #region Vehicle mods
        /// <summary>
        /// The game applies vehicle mods only once a mod kit is set, so this goes before
        /// GET_NUM_VEHICLE_MODS and SET_VEHICLE_MOD on the same vehicle.
        /// </summary>
        public static void SET_VEHICLE_MOD_KIT(Vehicle vehicle, int modKit) => NativeFunction.Natives.SET_VEHICLE_MOD_KIT(vehicle, modKit);
        /// <summary>
        /// The MOD_TYPE member is sent as its position in the enum, so ENGINE goes as 11 and WHEELS
        /// as 23.
        /// </summary>
        public static int GET_NUM_VEHICLE_MODS(Vehicle vehicle, MOD_TYPE modType) => NativeFunction.Natives.GET_NUM_VEHICLE_MODS<int>(vehicle, (int)modType);
        public static void SET_VEHICLE_MOD(Vehicle vehicle, MOD_TYPE modType, int modIndex, bool customTires) =>
            NativeFunction.Natives.SET_VEHICLE_MOD(vehicle, (int)modType, modIndex, customTires);
        public static void SET_VEHICLE_NEON_ENABLED(Vehicle vehicle, int index, bool toggle) => NativeFunction.Natives.SET_VEHICLE_NEON_ENABLED(vehicle, index, toggle);
        /// <summary>
        /// Color channels are bytes widened to ints from 0 to 255, so Color.Red arrives as 255, 0,
        /// 0; the alpha channel is not sent.
        /// </summary>
        public static void SET_VEHICLE_NEON_COLOUR(Vehicle vehicle, Color color) =>
            NativeFunction.Natives.SET_VEHICLE_NEON_COLOUR(vehicle, (int)color.R, (int)color.G, (int)color.B);
        #endregion

        /// <summary>
        /// Enum.ToString gives the member's name, so VehicleBoneId.wheel_lf is sent as the string
        /// wheel_lf and the enum's numeric value plays no part.
        /// </summary>
        public static int GET_ENTITY_BONE_INDEX_BY_NAME(Entity entity, VehicleBoneId boneName) =>
            NativeFunction.Natives.GET_ENTITY_BONE_INDEX_BY_NAME<int>(entity, boneName.ToString());

        #region Decals
        /// <summary>
        /// Colour channels are scaled to the 0 to 1 range by dividing by 255, so R 255 gives 1.0
        /// and R 51 gives 0.2. The returned uint is the decal handle that RemoveDecal takes.
        /// </summary>
        public static uint CreateDecal(DecalType decalType, Vector3 position, Color color, float timeout, float width, float height, float opacity, float dirX, float dirY, float dirZ) =>
            NativeFunction.Natives.ADD_DECAL<uint>((int)decalType, position, dirX, dirY, dirZ, 0f, 1f, 0f, width, height,
                color.R / 255f, color.G / 255f, color.B / 255f, opacity, timeout, false, false, false);

        public static void RemoveDecal(uint decal) => NativeFunction.Natives.REMOVE_DECAL(decal);
        #endregion

        #region Ropes
        /// <summary>
        /// ropeType is a plain int, so an ERopeType member must be cast, e.g.
        /// (int)ERopeType.ThinWire5 is 5. The int returned is the rope handle that DOES_ROPE_EXIST
        /// and DELETE_ROPE take.
        /// </summary>
        public static int ADD_ROPE(Vector3 position, Rotator rotation, float maxLength, int ropeType, float initLength, float minLength, float lengthChangeRate,
            bool onlyPPU, bool collisionOn, bool lockFromFront, float timeMultiplier, bool breakable, string unkPtr) =>
            NativeFunction.Natives.ADD_ROPE<int>(position, rotation, maxLength, ropeType, initLength, minLength, lengthChangeRate,
                onlyPPU, collisionOn, lockFromFront, timeMultiplier, breakable, unkPtr);

        // Both natives take a pointer to the rope handle.
        public static bool DOES_ROPE_EXIST(int rope) => NativeFunction.Natives.DOES_ROPE_EXIST<bool>(ref rope);
        /// <summary>
        /// ref points at the method's own copy of the handle, so anything the native writes through
        /// the pointer does not reach the caller's variable.
        /// </summary>
        public static void DELETE_ROPE(int rope) => NativeFunction.Natives.DELETE_ROPE(ref rope);
        #endregion

        #region Script cameras
        /// <summary>
        /// Every camera is created as DEFAULT_SCRIPTED_CAMERA. The int returned is the handle all
        /// the other camera wrappers here take.
        /// </summary>
        public static int CreateCamWithParams(Vector3 position, Rotator rotation, float fov, bool active) =>
            NativeFunction.Natives.CREATE_CAM_WITH_PARAMS<int>("DEFAULT_SCRIPTED_CAMERA", position, rotation, fov, active, 2);

        public static bool DoesCamExist(int cam) => NativeFunction.Natives.DOES_CAM_EXIST<bool>(cam);
        public static bool IsCamActive(int cam) => NativeFunction.Natives.IS_CAM_ACTIVE<bool>(cam);
        /// <summary>
        /// This always passes true; this wrapper cannot switch a camera off.
        /// </summary>
        public static void SetCamActive(int cam) => NativeFunction.Natives.SET_CAM_ACTIVE(cam, true);
        public static void AttachCamToEntity(int cam, Entity entity, Vector3 offset, bool isRelative) =>
            NativeFunction.Natives.ATTACH_CAM_TO_ENTITY(cam, entity, offset, isRelative);
        /// <summary>
        /// camTo and camFrom are handles from CreateCamWithParams, and duration is in milliseconds.
        /// </summary>
        public static void SET_CAM_ACTIVE_WITH_INTERP(int camTo, int camFrom, int duration, int easeLocation, int easeRotation) =>
            NativeFunction.Natives.SET_CAM_ACTIVE_WITH_INTERP(camTo, camFrom, duration, easeLocation, easeRotation);
        public static void PointCamAtCoord(int cam, Vector3 position) => NativeFunction.Natives.POINT_CAM_AT_COORD(cam, position);
        /// <summary>
        /// Script cameras are drawn only while this is on. Call it with true after activating a
        /// camera, and with false to hand the view back to the gameplay camera. easeTime is used
        /// when ease is set.
        /// </summary>
        public static void RenderScriptCams(bool render, bool ease, int easeTime) => NativeFunction.Natives.RENDER_SCRIPT_CAMS(render, ease, easeTime, true, false, 0);
        public static void DestroyCam(int cam) => NativeFunction.Natives.DESTROY_CAM(cam, false);
        #endregion

        #region Ped groups
        /// <summary>
        /// The argument is forwarded unchanged, and the returned id is what the other group
        /// wrappers take.
        /// </summary>
        public static int CREATE_GROUP(int unused) => NativeFunction.Natives.CREATE_GROUP<int>(unused);
        public static void SET_PED_AS_GROUP_LEADER(Ped ped, int groupId) => NativeFunction.Natives.SET_PED_AS_GROUP_LEADER(ped, groupId);
        public static void SET_PED_AS_GROUP_MEMBER(Ped ped, int groupId) => NativeFunction.Natives.SET_PED_AS_GROUP_MEMBER(ped, groupId);
        public static void REMOVE_PED_FROM_GROUP(Ped ped) => NativeFunction.Natives.REMOVE_PED_FROM_GROUP(ped);
        public static void REMOVE_GROUP(int groupId) => NativeFunction.Natives.REMOVE_GROUP(groupId);
        public static bool IS_PED_GROUP_MEMBER(Ped ped, int groupId) => NativeFunction.Natives.IS_PED_GROUP_MEMBER<bool>(ped, groupId);
        public static Ped GET_PED_AS_GROUP_MEMBER(int groupId, int memberNumber) => NativeFunction.Natives.GET_PED_AS_GROUP_MEMBER<Ped>(groupId, memberNumber);
        /// <summary>
        /// The native writes both values through pointers, and the group's member count lands in
        /// sizeInMembers.
        /// </summary>
        public static void GET_GROUP_SIZE(int groupId, out int unknown, out int sizeInMembers) =>
            NativeFunction.Natives.GET_GROUP_SIZE(groupId, out unknown, out sizeInMembers);
        #endregion

        /// <summary>
        /// No member has an explicit value, so each is sent as its position: SPOILER is 0 and
        /// LIVERY_MOD is 48. Inserting or reordering members changes which mod slot every caller
        /// addresses.
        /// </summary>
        public enum MOD_TYPE
        {
            SPOILER, BUMPER_F, BUMPER_R, SKIRT, EXHAUST, CHASSIS, GRILL, BONNET, WING_L, WING_R, ROOF, ENGINE, BRAKES, GEARBOX,
            HORN, SUSPENSION, ARMOUR, NITROUS, TURBO, SUBWOOFER, TYRE_SMOKE, HYDRAULICS, XENON_LIGHTS, WHEELS, REAR_WHEELS,
            PLTHOLDER, PLTVANITY, INTERIOR1, INTERIOR2, INTERIOR3, INTERIOR4, INTERIOR5, SEATS, STEERING, KNOB, PLAQUE, ICE,
            TRUNK, HYDRO, ENGINEBAY1, ENGINEBAY2, ENGINEBAY3, CHASSIS2, CHASSIS3, CHASSIS4, CHASSIS5, DOOR_L, DOOR_R, LIVERY_MOD
        }

        /// <summary>
        /// Types 1 to 4 are thick ropes, from 5 on thin wires; 0 is not a rope.
        /// </summary>
        public enum ERopeType
        {
            /// <summary>
            /// Only the first value is set and the rest count up from it, so ThinWire7 is 7.
            /// </summary>
            ThickRope1 = 1, ThickRope2, ThickRope3, ThickRope4, ThinWire5, ThinWire6, ThinWire7
        }

        public enum DecalType
        {
            /// <summary>
            /// CreateDecal forwards these values to ADD_DECAL unchanged, so they must keep their
            /// numbers. Their order in the list does not matter.
            /// </summary>
            splatters_blood = 1010, splatters_blood_dir = 1015, splatters_blood_mist = 1017, splatters_mud = 1020,
            splatters_paint = 1030, splatters_water = 1040, splatters_water_hydrant = 1050, splatters_blood2 = 1110,
            weapImpact_metal = 4010, weapImpact_concrete = 4020, weapImpact_mattress = 4030, weapImpact_mud = 4032,
            weapImpact_wood = 4050, weapImpact_sand = 4053, weapImpact_cardboard = 4040,
            solidPool_water = 9000, solidPool_blood = 9001, solidPool_oil = 9002, solidPool_petrol = 9003, solidPool_mud = 9004,
            porousPool_water = 9005, porousPool_blood = 9006, porousPool_oil = 9007, porousPool_petrol = 9008, porousPool_mud = 9009,
            liquidTrail_water = 9050
        }

        /// <summary>
        /// The members are the bones' names, which GET_ENTITY_BONE_INDEX_BY_NAME is given.
        /// </summary>
        public enum VehicleBoneId
        {
            chassis, bodyshell, engine, exhaust, bonnet, boot, petroltank, windscreen,
            wheel_lf, wheel_rf, wheel_lr, wheel_rr, door_dside_f, door_pside_f, door_dside_r, door_pside_r,
            headlight_l, headlight_r, taillight_l, taillight_r, bumper_f, bumper_r, steeringwheel, rotor_main, rotor_rear
        }
    }
}
