/*
 * Switches named map pieces (IPLs) on and off so that one of three hillside mansions appears in
 * the world, and moves the local player to each mansion. A separate list of extras has its own
 * load and unload pair. Each mansion has two lists: pieces to request, and pieces of the existing
 * site to remove. Loading requests the first list and then removes the second, and unloading does
 * the reverse so that the removed pieces come back. Every step checks IS_IPL_ACTIVE before it
 * acts, so calling load or unload twice in a row changes nothing the second time.
 */
using CYNOVIA.Common.Double;
using Rage;
using System.Collections.Generic;

namespace CYNOVIA.Common.Utilities
{
    /// <summary>
    /// All state lives in public static lists and vectors, so any caller can edit them and change
    /// what later load, unload or teleport calls act on.
    /// </summary>
    public class SafehouseInTheHills
    {
        /// <summary>
        /// Extras handled only by LoadGeneralMansionIPLs and UnloadGeneralMansionIPLs. Unlike the
        /// mansion lists, this one has no list of pieces to remove, so unloading simply takes these
        /// away and restores nothing.
        /// </summary>
        public static List<string> GeneralMansionIPLs_Load = new List<string>() 
        { 
            "m25_2_knoway_sign", 
            "m25_2_legacy_fixes", 
            "m25_2_payphones", 
            "m25_2_mansion_props",
        };

        public static void LoadGeneralMansionIPLs()
        {
            Helper.Log("Loading general mansion IPLs...");
            foreach (string iplInLoadList in GeneralMansionIPLs_Load)
            {
                // Only inactive pieces are requested, so a repeated call skips pieces that are
                // already on.
                if (!NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REQUEST_IPL(iplInLoadList);
            }
            Helper.Log("General mansion IPLs loaded.");
        }

        public static void UnloadGeneralMansionIPLs()
        {
            Helper.Log("Unloading general mansion IPLs...");
            foreach (string iplInLoadList in GeneralMansionIPLs_Load)
            {
                // Only active pieces are removed, so unloading twice, or unloading before any
                // load, is harmless.
                if (NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REMOVE_IPL(iplInLoadList);
            }
            Helper.Log("General mansion IPLs unloaded.");
        }

        /// <summary>
        /// Generic form of LoadMansion1/2/3. For example, passing Mansion3_IPLs_Load_TongvaEstate
        /// and Mansion3_IPLs_UnLoad_TongvaEstate does the same steps as LoadMansion3. The name is
        /// used only in the log text.
        /// </summary>
        public static void LoadMansion(string nameOfMansionForLogging, List<string> iplsToLoad, List<string> iplsToUnLoad)
        {
            Helper.Log($"Attempting to load {nameOfMansionForLogging}...");

            foreach (string iplInLoadList in iplsToLoad)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REQUEST_IPL(iplInLoadList);
            }

            // The pieces being replaced are removed only after all the new pieces have been
            // requested.
            foreach (string iplInUnLoadList in iplsToUnLoad)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REMOVE_IPL(iplInUnLoadList);
            }

            Helper.Log($"{nameOfMansionForLogging} was loaded.");
        }

        /// <summary>
        /// Mirror of LoadMansion. It must get the same two lists that were used to load, so that
        /// the mansion's pieces are removed and the pieces they replaced are requested again.
        /// </summary>
        public static void UnloadMansion(string nameOfMansionForLogging, List<string> iplsToLoad, List<string> iplsToUnLoad)
        {
            Helper.Log($"Attempting to unload {nameOfMansionForLogging}...");

            // This uses the load list, so the mansion's own pieces go away first.
            foreach (string iplInLoadList in iplsToLoad)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REMOVE_IPL(iplInLoadList);
            }

            // The pieces removed while loading are requested again here, which restores the site
            // as it was before.
            foreach (string iplInUnLoadList in iplsToUnLoad)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REQUEST_IPL(iplInUnLoadList);
            }

            Helper.Log($"{nameOfMansionForLogging} was unloaded.");
        }

        /// <summary>
        /// Unlike TeleportToMansion1/2/3, this logs the destination before moving the player.
        /// </summary>
        public static void TeleportToMansion(Vector3 mansionVector)
        {
            Helper.Log($"Teleporting to {mansionVector}...");
            World.TeleportLocalPlayer(mansionVector, true);
        }

        #region RICHMAN VILLA MANSION
        /// <summary>
        /// Pieces that make up this mansion: interiors, shared and private parts, bounds, railings,
        /// furniture, shutters, firepit, gym, dog house, and the distant and LOD light sets for
        /// them.
        /// </summary>
        public static List<string> Mansion1_IPLs_Load_RichmanVilla = new List<string>()
        {
            "m25_2_ch1_06e_mansion_interior_a",
            "m25_2_ch1_06e_mansion_interior_b",
            "m25_2_ch1_06e_mansion_interior_c",
            "m25_2_ch1_06e_mansion_interior_d",
            "hei_ch1_06e_mansion_shared",
            "hei_ch1_06f_mansion_shared",
            "hei_ch1_06e_mansion_private",
            "hei_ch1_roads_mansion",
            "hei_ch1_06e_mansion_player_bounds",
            "hei_ch1_06e_mansion_railings_m",
            "hei_ch1_06e_mansion_furniture",
            "hei_ch1_06e_mansion_shutters",
            "hei_ch1_06e_mansion_firepit",
            "m25_2_mansion_gym",
            "m25_2_dog_house",
            "hei_ch1_06e_mansion_firepit_distantlights",
            "hei_ch1_06e_mansion_firepit_lodlights",
            "hei_ch1_06e_mansion_private_distantlights",
            "hei_ch1_06e_mansion_private_lodlights",
            "hei_ch1_06e_mansion_shared_distantlights",
            "hei_ch1_06e_mansion_shared_lodlights"
        };

        /// <summary>
        /// Pieces of the existing site that LoadMansion1 removes while this mansion is shown and
        /// UnloadMansion1 requests again.
        /// </summary>
        public static List<string> Mansion1_IPLs_UnLoad_RichmanVilla = new List<string>()
        {
            "hei_ch1_06e_mansion_original",
            "hei_ch1_06f_mansion_original",
            "hei_ch1_06e_props_original",
            "hei_ch1_roads_original"
        };

        /// <summary>
        /// Does the same steps as LoadMansion with "Mansion1" and the two Richman Villa lists,
        /// which are fixed here.
        /// </summary>
        public static void LoadMansion1()
        {
            Helper.Log("Attempting to load Mansion1...");

            foreach (string iplInLoadList in Mansion1_IPLs_Load_RichmanVilla)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REQUEST_IPL(iplInLoadList);
            }

            foreach (string iplInUnLoadList in Mansion1_IPLs_UnLoad_RichmanVilla)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REMOVE_IPL(iplInUnLoadList);
            }

            Helper.Log("Mansion1 was loaded.");
        }

        /// <summary>
        /// Reverses LoadMansion1 using the same two lists. Run without a prior load, it still
        /// requests any of the four replaced pieces that are inactive.
        /// </summary>
        public static void UnloadMansion1()
        {
            Helper.Log("Attempting to unload Mansion1...");

            foreach (string iplInLoadList in Mansion1_IPLs_Load_RichmanVilla)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REMOVE_IPL(iplInLoadList);
            }

            foreach (string iplInUnLoadList in Mansion1_IPLs_UnLoad_RichmanVilla)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REQUEST_IPL(iplInUnLoadList);
            }

            Helper.Log("Mansion1 was unloaded.");
        }

        /// <summary>
        /// Teleport target for TeleportToMansion1. Because it is a public static field, reassigning
        /// it changes where that method sends the player.
        /// </summary>
        public static Vector3 V_Mansion1 = new Vector3(-1666.36f, 478.92f, 128.22f);
        /// <summary>
        /// Teleports without logging, unlike TeleportToMansion.
        /// </summary>
        public static void TeleportToMansion1()
        {
            World.TeleportLocalPlayer(V_Mansion1, true);
        }
        #endregion

        #region VINEWOOD RESIDENCE MANSION
        /// <summary>
        /// Pieces switched on for this mansion, its shared piece among them, as with the other two.
        /// </summary>
        public static List<string> Mansion2_IPLs_Load_VinewoodResidence = new List<string>()
        {
            "apa_ch2_04_mansion_shared",
            "m25_2_ch2_04_mansion_interior_a",
            "m25_2_ch2_04_mansion_interior_b",
            "m25_2_ch2_04_mansion_interior_c",
            "apa_ch2_04_mansion_private",
            "apa_ch2_04_mansion_player_bounds",
            "apa_ch2_04_mansion_railings_m",
            "apa_ch2_04_mansion_furniture",
            "apa_ch2_04_mansion_shutters",
            "apa_ch2_04_mansion_firepit",
            "m25_2_east_mansion_gym",
            "m25_2_east_dog_house",
            "apa_ch2_04_mansion_firepit_distantlights",
            "apa_ch2_04_mansion_firepit_lodlights",
            "apa_ch2_04_mansion_private_distantlights",
            "apa_ch2_04_mansion_private_lodlights",
            "apa_ch2_04_mansion_shared_distantlights",
            "apa_ch2_04_mansion_shared_lodlights"
        };

        /// <summary>
        /// Pieces switched off while this mansion is active, which UnloadMansion2 brings back.
        /// </summary>
        public static List<string> Mansion2_IPLs_UnLoad_VinewoodResidence = new List<string>()
        {
            "apa_ch2_04_mansion_original",
            "apa_ch2_04_props_original",
            "apa_ch2_04_mansion_grass",
        };

        /// <summary>
        /// Requests the Vinewood Residence pieces, then removes the three it replaces, including
        /// the grass piece.
        /// </summary>
        public static void LoadMansion2()
        {
            Helper.Log("Attempting to load Mansion2...");

            foreach (string iplInLoadList in Mansion2_IPLs_Load_VinewoodResidence)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REQUEST_IPL(iplInLoadList);
            }

            foreach (string iplInUnLoadList in Mansion2_IPLs_UnLoad_VinewoodResidence)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REMOVE_IPL(iplInUnLoadList);
            }

            Helper.Log("Mansion2 was loaded.");
        }

        /// <summary>
        /// Removes the mansion's pieces first, then requests the replaced pieces again, grass
        /// included.
        /// </summary>
        public static void UnloadMansion2()
        {
            Helper.Log("Attempting to unload Mansion2...");

            foreach (string iplInLoadList in Mansion2_IPLs_Load_VinewoodResidence)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REMOVE_IPL(iplInLoadList);
            }

            foreach (string iplInUnLoadList in Mansion2_IPLs_UnLoad_VinewoodResidence)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REQUEST_IPL(iplInUnLoadList);
            }

            Helper.Log("Mansion2 was unloaded.");
        }

        /// <summary>
        /// Teleport target for TeleportToMansion2. It can be reassigned in the same way as
        /// V_Mansion1.
        /// </summary>
        public static Vector3 V_Mansion2 = new Vector3(539.7012f, 749.089f, 201.36f);
        public static void TeleportToMansion2()
        {
            World.TeleportLocalPlayer(V_Mansion2, true);
        }
        #endregion

        #region TONGVA ESTATE MANSION
        /// <summary>
        /// Unlike the other two load lists, this one also requests the distant and LOD light sets
        /// named after the original mansion and props. The unload list removes only the original
        /// mansion and props pieces themselves.
        /// </summary>
        public static List<string> Mansion3_IPLs_Load_TongvaEstate = new List<string>()
        {
            "m25_2_ch1_09_mansion_interior_a",
            "m25_2_ch1_09_mansion_interior_b",
            "m25_2_ch1_09_mansion_interior_c",
            "hei_ch1_09_mansion_shared",
            "hei_ch1_09_mansion_private",
            "hei_ch1_09_mansion_player_bounds",
            "hei_ch1_09_mansion_railings_m",
            "hei_ch1_09_mansion_furniture",
            "hei_ch1_09_mansion_shutters",
            "hei_ch1_09_mansion_firepit",
            "m25_2_tongva_mansion_gym",
            "m25_2_tongva_dog_house",
            "hei_ch1_09_mansion_firepit_distantlights",
            "hei_ch1_09_mansion_firepit_lodlights",
            "hei_ch1_09_mansion_original_distantlights",
            "hei_ch1_09_mansion_original_lodlights",
            "hei_ch1_09_mansion_private_distantlights",
            "hei_ch1_09_mansion_private_lodlights",
            "hei_ch1_09_mansion_shared_distantlights",
            "hei_ch1_09_mansion_shared_lodlights",
            "hei_ch1_09_props_original_distantlights",
            "hei_ch1_09_props_original_lodlights"
        };

        /// <summary>
        /// Only these two pieces are removed while Tongva Estate is shown; UnloadMansion3 requests
        /// them again.
        /// </summary>
        public static List<string> Mansion3_IPLs_UnLoad_TongvaEstate = new List<string>()
        {
            "hei_ch1_09_mansion_original",
            "hei_ch1_09_props_original",
        };

        /// <summary>
        /// Same order as the other mansions: the new pieces are requested, then the two replaced
        /// pieces are removed.
        /// </summary>
        public static void LoadMansion3()
        {
            Helper.Log("Attempting to load Mansion3...");

            foreach (string iplInLoadList in Mansion3_IPLs_Load_TongvaEstate)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REQUEST_IPL(iplInLoadList);
            }

            foreach (string iplInUnLoadList in Mansion3_IPLs_UnLoad_TongvaEstate)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REMOVE_IPL(iplInUnLoadList);
            }

            Helper.Log("Mansion3 was loaded.");
        }

        /// <summary>
        /// Removes every Tongva Estate piece, including the original-named light sets, then
        /// requests the two original pieces again.
        /// </summary>
        public static void UnloadMansion3()
        {
            Helper.Log("Attempting to unload Mansion3...");

            foreach (string iplInLoadList in Mansion3_IPLs_Load_TongvaEstate)
            {
                if (NativesMC.IS_IPL_ACTIVE(iplInLoadList))
                    NativesMC.REMOVE_IPL(iplInLoadList);
            }

            foreach (string iplInUnLoadList in Mansion3_IPLs_UnLoad_TongvaEstate)
            {
                if (!NativesMC.IS_IPL_ACTIVE(iplInUnLoadList))
                    NativesMC.REQUEST_IPL(iplInUnLoadList);
            }

            Helper.Log("Mansion3 was unloaded.");
        }

        /// <summary>
        /// Teleport target for TeleportToMansion3.
        /// </summary>
        public static Vector3 V_Mansion3 = new Vector3(-2586.065f, 1909.995f, 166.37f);
        public static void TeleportToMansion3()
        {
            World.TeleportLocalPlayer(V_Mansion3, true);
        }
        #endregion
    }
}
