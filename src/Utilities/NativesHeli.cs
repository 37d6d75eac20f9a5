/*
 * Thin static wrappers forward helicopter, spotlight and mounted-weapon calls to GTA V natives
 * through Rage's NativeFunction. Nested enums hold the numeric codes those natives take. The
 * wrappers cast enum and color arguments to int before each call, so the enum values must match
 * the codes the natives expect.
 */
using System.Drawing;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public class NativesHeli
    {
        /// <summary>
        /// Only the red, green and blue components are passed, and the color's alpha is not
        /// forwarded.
        /// </summary>
        public static void DRAW_SPOT_LIGHT(Vector3 position, Vector3 direction, Color color, float distance, float brightness, float hardness, float radius, float falloff)
        {
            NativeFunction.Natives.DRAW_SPOT_LIGHT(position, direction, (int) color.R, (int) color.G, (int) color.B, distance, brightness, hardness, radius, falloff);
        }

        /// <summary>
        /// The x, y and z values are the offset kept from the followed entity, and the default is
        /// 80 on z with no horizontal offset.
        /// </summary>
        public static void TASK_HELI_CHASE(Ped pilot, Entity entityToFollow, float x = 0.0f, float y = 0.0f, float z = 80f)
        {
            NativeFunction.Natives.TASK_HELI_CHASE(pilot, entityToFollow, x, y, z);
        }

        public static void TASK_HELI_MISSION(
            Ped pilot,
            Vehicle aircraft,
            Vehicle targetVehicle,
            Ped targetPed,
            Vector3 destination,
            NativesHeli.EMissionFlag missionFlag,
            float maxSpeed,
            float radius,
            float targetHeading,
            int maxHeight,
            int minHeight,
            float slowDownDistance = -1f,
            NativesHeli.EBehaviorFlags behaviorFlags = NativesHeli.EBehaviorFlags.HF_NONE)
        {
            // Both flag enums are cast to int, so combined behavior flags reach the native as a
            // single bit mask.
            NativeFunction.Natives.TASK_HELI_MISSION(pilot, aircraft, targetVehicle, targetPed, destination, (int) missionFlag, maxSpeed, radius, targetHeading, maxHeight, minHeight, slowDownDistance, (int) behaviorFlags);
        }

        public static void SET_VEHICLE_SEARCHLIGHT(Vehicle heli, bool toggle = true, bool canBeUsedByAI = true)
        {
            NativeFunction.Natives.SET_VEHICLE_SEARCHLIGHT(heli, toggle, canBeUsedByAI);
        }

        public static bool DOES_VEHICLE_HAVE_SEARCHLIGHT(Vehicle vehicle)
        {
            // The generic bool type argument makes the native call return its result as a bool.
            return NativeFunction.Natives.DOES_VEHICLE_HAVE_SEARCHLIGHT<bool>(vehicle);
        }

        public static void SET_MOUNTED_WEAPON_TARGET(
            Ped shootingPed,
            Ped targetPed,
            Vehicle targetVehicle,
            Vector3 coords,
            NativesHeli.ETaskMode mode = NativesHeli.ETaskMode.TASK_AIM,
            bool ignoreTargetVehDeadCheck = false)
        {
            // Unlike the other wrappers, this one splits the target position into separate X, Y
            // and Z floats for the native.
            NativeFunction.Natives.SET_MOUNTED_WEAPON_TARGET(shootingPed, targetPed, targetVehicle, coords.X, coords.Y, coords.Z, (int) mode, ignoreTargetVehDeadCheck);
        }

        /// <summary>
        /// Single-bit values that can be ORed together, while HF_NONE, which is 0, sets no bits.
        /// </summary>
        public enum EBehaviorFlags
        {
            HF_AttainRequestedOrientation = 1,
            HF_DontModifyOrientation = 2,
            HF_DontModifyPitch = 4,
            HF_DontModifyThrottle = 8,
            HF_DontModifyRoll = 16, // 0x00000010
            HF_LandOnArrival = 32, // 0x00000020
            HF_DontDoAvoidance = 64, // 0x00000040
            HF_StartEngineImmediately = 128, // 0x00000080
            HF_ForceHeightMapAvoidance = 256, // 0x00000100
            HF_DontClampProbesToDestination = 512, // 0x00000200
            HF_EnableTimeslicingWhenPossible = 1024, // 0x00000400
            HF_CircleOppositeDirection = 2048, // 0x00000800
            HF_MaintainHeightAboveTerrain = 4096, // 0x00001000
            HF_IgnoreHiddenEntitiesDuringLand = 8192, // 0x00002000
            HF_DisableAllHeightMapAvoidance = 16384, // 0x00004000
            HF_NONE = 0,
            /// <summary>
            /// Combines 256 and 64 to give 320, which is the 0x140 shown.
            /// </summary>
            HF_HEIGHTMAPONLYAVOIDANCE = HF_ForceHeightMapAvoidance | HF_DontDoAvoidance, // 0x00000140
        }

        /// <summary>
        /// Values are implicit and count from 0 in declaration order, so MISSION_GOTO is 4 and
        /// MISSION_PROTECT is 23. Inserting or reordering members changes the codes sent to
        /// TASK_HELI_MISSION.
        /// </summary>
        public enum EMissionFlag
        {
            MISSION_NONE,
            MISSION_CRUISE,
            MISSION_RAM,
            MISSION_BLOCK,
            MISSION_GOTO,
            MISSION_STOP,
            MISSION_ATTACK,
            MISSION_FOLLOW,
            MISSION_FLEE,
            MISSION_CIRCLE,
            MISSION_ESCORT_LEFT,
            MISSION_ESCORT_RIGHT,
            MISSION_ESCORT_REAR,
            MISSION_ESCORT_FRONT,
            MISSION_GOTO_RACING,
            MISSION_FOLLOW_RECORDING,
            MISSION_POLICE_BEHAVIOUR,
            MISSION_PARK_PERPENDICULAR,
            MISSION_PARK_PARALLEL,
            MISSION_LAND,
            MISSION_LAND_AND_WAIT,
            MISSION_CRASH,
            MISSION_PULL_OVER,
            MISSION_PROTECT,
        }

        /// <summary>
        /// Values are implicit from 0, so the TASK_AIM default used by SET_MOUNTED_WEAPON_TARGET is
        /// sent as 2.
        /// </summary>
        public enum ETaskMode
        {
            TASK_PLAYER,
            TASK_IDLE,
            TASK_AIM,
            TASK_FIRE,
            TASK_CAMERA,
            TASK_SEARCH,
        }
    }
}
