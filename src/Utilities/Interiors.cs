/*
 * Keeps a fixed table of named world positions and exposes a few of them as read-only shortcuts.
 * Each shortcut looks up its entry by exact key, so renaming a key without also changing the
 * matching property makes that lookup throw KeyNotFoundException. GetAll hands back the same
 * dictionary instance, so a caller that adds or removes entries changes what every other caller
 * sees.
 */
using Rage;
using System.Collections.Generic;

namespace CYNOVIA.Common.Utilities
{
    public static class Interiors
    {
        /// <summary>
        /// All interiors
        /// </summary>
        public static readonly Dictionary<string, Vector3> interiors = new Dictionary<string, Vector3>
        {
            { "Motel", new Vector3(152.26f, -1004.47f, -98.99f) },
            { "Low End Apartment", new Vector3(261.4586f, -998.8196f, -99.00863f) },
            { "Medium Tier Apartment", new Vector3(346.78f, -1011.88f, -99.19f) },
            { "Lester's House", new Vector3(1273.9f, -1719.305f, 54.77141f) },
            { "FBI Top Floor", new Vector3(134.5835f, -749.339f, 258.152f) },
            { "FBI Floor 47", new Vector3(134.5835f, -766.486f, 234.152f) },
            { "FBI Floor 49", new Vector3(134.6350f, -765.831f, 242.152f) },
            { "IAA Office", new Vector3(117.220f, -620.938f, 206.1398f) },
            { "Richard Majestic, Apt 2", new Vector3(-915.811f, -379.432f, 113.6748f) },
            { "3655 Wild Oats Drive", new Vector3(-169.286f, 486.4938f, 137.4436f) },
            { "2044 North Conker Avenue", new Vector3(340.9412f, 437.1798f, 149.3925f) },
            { "2677 Whispymound Drive ", new Vector3(120.5f, 549.952f, 184.097f) },
            { "Del Perro Heights, Apt 4", new Vector3(-1468.14f, -541.815f, 73.4442f) },
            { "Del Perro Heights, Apt 7", new Vector3(-1477.14f, -538.7499f, 55.5264f) },
            { "Eclipse Towers, Apt 3", new Vector3(-773.407f, 341.766f, 211.397f) },
            { "4 Integrity Way, Apt 30", new Vector3(-35.31277f, -580.4199f, 88.71221f) },
            { "Character Creator Room", new Vector3(402.5164f, -1002.847f, -99.2587f) },
            { "Mission Garage (used by LSPDFR)", new Vector3(405.9228f, -954.1149f, -99.6627f) },
            { "Torture Room", new Vector3(136.5146f, -2203.149f, 7.30914f) },
            { "Omega's Garage", new Vector3(2331.344f, 2574.073f, 46.68137f) }
        };

        public static Vector3 LowEndApartment => interiors["Low End Apartment"];

        public static Vector3 MidTierApartment => interiors["Medium Tier Apartment"];

        public static Vector3 Motel => interiors["Motel"];

        /// <summary>
        /// Reads the entry keyed "Lester's House"; the property name and the key differ, so search
        /// by key when tracing uses.
        /// </summary>
        public static Vector3 NerdApartment => interiors["Lester's House"];

        public static Dictionary<string, Vector3> GetAll() => interiors;
    }
}
