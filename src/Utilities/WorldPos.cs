/*
 * Finds a road heading or a roadside point near a given position. It asks the game for the closest
 * vehicle node and, for the side position, the road boundary from that node's position and
 * heading.
 */
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public class WorldPos
    {
        /// <summary>
        /// Returns the nearest node's heading, or the value of RandomNumberGenerator1.Next(0, 361)
        /// when no node is found.
        /// </summary>
        public static float GetHeadingFromRoad(Vector3 inputPosition)
        {
            if (NativeFunction.Natives.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING<bool>(inputPosition, out Vector3 outPosition, out float outHeading, 1, 3.0f, 0f))
            {
                return outHeading;
            }

            return RandomNumberGenerator1.Next(0, 361);
        }

        /// <summary>
        /// On any failure it returns inputPosition, sets heading to 0 and leaves outputPosition at
        /// Vector3.Zero. On success, the return value and outputPosition are the same boundary
        /// point.
        /// </summary>
        public static Vector3 GetPositionBySideOfRoad(Vector3 inputPosition, out Vector3 outputPosition, out float heading)
        {
            outputPosition = Vector3.Zero;

            if (NativeFunction.Natives.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING<bool>(inputPosition, out Vector3 outPosition, out float outHeading, 1, 3.0f, 0f))
            {
                if (NativeFunction.Natives.GET_ROAD_BOUNDARY_USING_HEADING<bool>(outPosition, outHeading, out Vector3 positionOnRoad))
                {
                    // A zero vector from the boundary call is treated as no result, so the method
                    // falls through to the failure path.
                    if (positionOnRoad != Vector3.Zero)
                    {
                        outputPosition = positionOnRoad;
                        heading = outHeading;
                        return positionOnRoad;
                    }
                }
            }

            heading = 0;
            return inputPosition;
        }
    }
}
