/*
 * Offers a fixed set of Vector4 locations for a missing-pet scene, either the one closest to the
 * player or a random pick. Each Vector4 is built from a Vector3 position plus a separate fourth
 * float, and distance comparisons use only the Vector3 part.
 */
using System.Collections.Generic;
using System.Linq;
using Rage;
using CYNOVIA.Common.Utilities;

namespace CYNOVIA.Common.Double
{
    public class MissingPetLocations
    {
        /// <summary>
        /// Sorts every location by straight-line distance from the player's current position and
        /// takes the first. OrderBy is stable, so on an exact tie the entry listed earlier wins.
        /// The list is never empty, so FirstOrDefault always returns a real entry here.
        /// </summary>
        public static Vector4 GetNearestLocation()
        {
            return
                GetAllMissingPetLocations().OrderBy(x => x.ToVector3().DistanceTo(Game.LocalPlayer.Character.Position))
                    .FirstOrDefault();
        }

        /// <summary>
        /// Passes a freshly built copy of the list to the UseRandom extension.
        /// </summary>
        public static Vector4 GetRandomLocation()
        {
            return GetAllMissingPetLocations().UseRandom();
        }

        /// <summary>
        /// Builds a new list on every call, so callers can change the returned list without
        /// affecting later lookups. The Vector3 gives the world position, and the second
        /// constructor argument becomes the W component.
        /// </summary>
        private static List<Vector4> GetAllMissingPetLocations()
        {
            return new List<Vector4>
            {
                new Vector4(new Vector3(46.52129f, 6598.939f, 30.80956f), 225.06f),
                new Vector4(new Vector3(-385.4475f, 6134.535f, 30.39789f), 42.55916f),
                new Vector4(new Vector3(-3237.558f, 1016.128f, 11.21822f), 282.3339f),
                new Vector4(new Vector3(-1433.667f, -305.0574f, 43.37072f), 134.565f),
                new Vector4(new Vector3(812.5199f, -1381.665f, 25.85178f), 91.2692f),
                new Vector4(new Vector3(-174.8542f, -1634.108f, 32.39231f), 82.5433f),
                new Vector4(new Vector3(-1017.307f, -2702.263f, 12.75664f), 144.9253f),
                new Vector4(new Vector3(167.8803f, -3211.615f, 4.859486f), 355.0414f),
                new Vector4(new Vector3(1143.769f, -1421.621f, 33.64542f), 174.4388f),
                new Vector4(new Vector3(1676.988f, 4865.373f, 41.10172f), 99.50689f),
                new Vector4(new Vector3(-182.2003f, -828.1907f, 29.73132f), 245.612f),
                new Vector4(new Vector3(228.1032f, -1112.005f, 28.29542f), 87.51586f),
                new Vector4(new Vector3(-1125.804f, -1511.343f, 3.385764f), 118.6729f),
                new Vector4(new Vector3(861.4623f, 13.39666f, 78.27463f), 33.05287f),
                new Vector4(new Vector3(1850.698f, 3759.089f, 32.13624f), 188.7558f),
                new Vector4(new Vector3(1483.08f, 3596.386f, 34.27569f), 22.84714f),
                new Vector4(new Vector3(226.4138f, 3162.723f, 41.31843f), 37.45673f),
                new Vector4(new Vector3(1180.476f, 2700.928f, 37.16887f), 178.3797f),
                new Vector4(new Vector3(-3206.883f, 1133.229f, 8.89734f), 306.8275f),
                new Vector4(new Vector3(681.8929f, 626.2212f, 128.1061f), 282.2784f),
                new Vector4(new Vector3(1548.07f, -2065.288f, 76.15272f), 16.0008f),
                new Vector4(new Vector3(2112.833f, 4953.481f, 40.10992f), 24.13941f),
                new Vector4(new Vector3(1447.592f, 6514.607f, 18.54896f), 234.5443f),
                new Vector4(new Vector3(-1011.382f, -2701.319f, 12.98631f), 116.8311f),
                new Vector4(new Vector3(-1106.09f, -1989.225f, 12.14502f), 326.6353f),
                new Vector4(new Vector3(135.416f, -1716.353f, 28.27381f), 69.03564f),
                new Vector4(new Vector3(1314.167f, -1644.839f, 51.12944f), 41.27563f),
                new Vector4(new Vector3(-52.31889f, -1057.905f, 26.80813f), 72.56284f),
                new Vector4(new Vector3(-3079.572f, 362.3437f, 6.07571f), 257.8843f),
                new Vector4(new Vector3(2544.891f, 4458.37f, 36.67616f), 311.2527f),
                new Vector4(new Vector3(-362.6508f, 6318.864f, 28.72711f), 283.1367f),
                new Vector4(new Vector3(-1102.827f, 2697.155f, 17.6864f), 220.5629f)
            };
        }
    }
}
