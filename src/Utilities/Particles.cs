/*
 * Loads game particle effect dictionaries and starts and stops looped particle effects through
 * game natives. Initialize requests three fixed dictionaries, each on its own fiber, and Load
 * waits for each to become available. The start methods select a dictionary before starting an
 * effect and return the native's looped-effect handle, which callers pass to StopLoopedParticles
 * to end the effect.
 */
using System;
using System.Collections.Generic;
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public class Particles
    {
        public static void Initialize()
        {
            List<string> particlesToLoad = new List<string>() { @"scr_paletoscore", @"scr_sell", @"scr_trevor3" };

            foreach (string particle in particlesToLoad)
            {
                // Load blocks while it waits, so each dictionary gets its own fiber; Initialize
                // returns at once and the three loads overlap.
                GameFiber.StartNew(delegate
                {
                    Load(particle);
                });
            }
        }

        public static void Load(string dictName)
        {
            NativeFunction.Natives.REQUEST_NAMED_PTFX_ASSET(dictName);
            // The wait gives up after 5000 ms without failing, so the loaded state is checked
            // again below.
            GameFiber.WaitUntil(() => NativeFunction.Natives.HAS_NAMED_PTFX_ASSET_LOADED<bool>(dictName), 5000);
            if (!NativeFunction.Natives.HAS_NAMED_PTFX_ASSET_LOADED<bool>(dictName))
            {
                // Failure is only logged; no exception is thrown and the caller is not told.
                Game.LogTrivial(@"Error: Issue loading a PTFX asset");
                return;
            }
        }

        public static int StartLoopedParticlesOnEntity(string dictName, string partName, Entity entity, float scale)
        {
            // Selecting the dictionary must come right before the start call. With all offsets and
            // rotations zero, the effect sits at the entity's origin.
            NativeFunction.Natives.USE_PARTICLE_FX_ASSET(dictName);
            return NativeFunction.Natives.START_PARTICLE_FX_LOOPED_ON_ENTITY<int>(partName, entity, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, scale, false, false, false);
        }

        public static int StartLoopedParticlesOnCoord(string dictName, string partName, Vector3 position, float scale)
        {
            NativeFunction.Natives.USE_PARTICLE_FX_ASSET(dictName);
            return NativeFunction.Natives.START_PARTICLE_FX_LOOPED_AT_COORD<int>(partName, position, 0.0f, 0.0f, 0.0f, scale, false, false, false);
        }

        /// <summary>
        /// Starts a looped particle effect on a bone of the entity.
        /// </summary>
        /// <param name="dictName">Name of the dictionary.</param>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="vehicleBoneId">Less (semi) static bones start with VEH_</param>
        /// <param name="scale">The scale.</param>
        /// <returns>System.Int32.</returns>
        public static int StartParticleLooped_OnEntityBone(string dictName, string effectName, Entity entity, NativesMC.VehicleBoneId vehicleBoneId, float scale)
        {
            if (entity)
            {
                // A negative index means the bone could not be resolved on this entity.
                int boneIndex = NativesMC.GET_ENTITY_BONE_INDEX_BY_NAME(entity, vehicleBoneId);
                if (boneIndex < 0)
                {
                    Game.LogTrivial("Error: Error getting Bone Index!");
                    // 0 is returned as the failure handle here and for an invalid entity below.
                    return 0;
                }

                NativeFunction.Natives.USE_PARTICLE_FX_ASSET(dictName);

                return NativeFunction.Natives.START_PARTICLE_FX_LOOPED_ON_ENTITY_BONE<int>(effectName, entity, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, boneIndex, scale, false, false, false);
            }
            else
            {
                Game.LogTrivial("Error in StartParticleLooped_OnEntityBone: Ped is invalid");
                return 0;
            }
        }

        /// <summary>
        /// Stops the looped particles.
        /// </summary>
        /// <param name="handle">The handle.</param>
        public static void StopLoopedParticles(int handle)
        {
            // The existence check skips handles for effects that were never started or have
            // already ended.
            if (NativeFunction.Natives.DOES_PARTICLE_FX_LOOPED_EXIST<bool>(handle))
            {
                NativeFunction.Natives.STOP_PARTICLE_FX_LOOPED(handle, false);
            }
        }
    }
}
