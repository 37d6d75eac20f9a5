/*
 * Wraps a single Vector4 location in a settable property.
 */
using Rage;

namespace CYNOVIA.Common.Double
{
    public class MissingPetLocation
    {
        public MissingPetLocation(Vector4 sidewalkLoc)
        {
            SidewalkLoc = sidewalkLoc;
        }

        public Vector4 SidewalkLoc { get; set; }
    }
}
