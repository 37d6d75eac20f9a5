/*
 * Extension methods for a game Vehicle: one starts a looped smoke particle effect on the vehicle's
 * engine bone, the other dents the model at random points near its maximum-Y edge. The smoke
 * method checks the drawable, then the bone index, then selects the particle asset before starting
 * the effect, returning the effect id or 0. The deform method picks each point inside the model's
 * bounding box.
 */
using CYNOVIA.Common.Double;
using Rage;
using Rage.Native;
using Function = Rage.Native.NativeFunction;

namespace CYNOVIA.Common.Utilities
{
    public static class VehicleFunctions
    {
        public static int LetEngineSmoke(this Vehicle vehicle, bool enableLogging = false)
        {
            bool hasDrawable = Function.Natives.DOES_ENTITY_HAVE_DRAWABLE<bool>(vehicle);
            if (enableLogging == true)
                Helper.Log($"Does Vehicle have drawables, should be true and is: {hasDrawable}");
            if (hasDrawable == false)
                Helper.Log("Error: hasDrawable is false! Aborting...");
            if (hasDrawable == true)
            {
                // Starting at 0 means an invalid vehicle passes the bone check below, but the
                // later vehicle test still stops it and 0 is returned.
                int boneIndex = 0;
                if (vehicle)
                {
                    boneIndex = Function.Natives.GET_ENTITY_BONE_INDEX_BY_NAME<int>(vehicle, "engine");
                }
                if (enableLogging == true)
                    Helper.Log($"boneIndex after getting index by name = {boneIndex}");
                // Negative values other than -1 match neither branch and fall through to return 0.
                if (boneIndex == -1)
                    Helper.Log("Error: BoneName/ BoneIndex was not found. Aborting...");
                else if (boneIndex >= 0)
                {
                    bool ptfxHasLoaded = Function.Natives.HAS_NAMED_PTFX_ASSET_LOADED<bool>("scr_sell");
                    if (enableLogging == true)
                        Helper.Log($"Has PTFX loaded has to be true, and is: -> {ptfxHasLoaded}");
                    // Selects the asset for the following particle call; the load state above is
                    // only logged and does not gate this step.
                    Function.Natives.USE_PARTICLE_FX_ASSET("scr_sell");
                    if (enableLogging == true)
                        Helper.Log("Attempting to start engine smoke particle fx looped...");
                    if (vehicle)
                    {
                        // Zero offset and rotation place the smoke at the bone itself at scale
                        // 0.5; the returned id identifies the looped effect.
                        int id = Function.Natives.START_PARTICLE_FX_LOOPED_ON_ENTITY_BONE<int>("scr_vehicle_damage_smoke", vehicle, 0f, 0f, 0f, 0f, 0f, 0f, boneIndex, 0.5f, false, false, false);

                        if (enableLogging == true)
                            Helper.Log($"EngineSmoke int = {id}");
                        return id;
                    }
                }
            }
            return 0;
        }
        public static void DamageVehicleFront(this Vehicle vehicle, float radius = 100.0f, float amount = 100.0f)
        {
            vehicle.Model.GetDimensions(out Vector3 min, out Vector3 max);
            var amountOfDeformations = RandomNumberGenerator1.Next(10, 45);
            for (int i = 0; i < amountOfDeformations; i++)
            {
                var x = MathHelper.GetRandomSingle(min.X, max.X);
                // Keeps every dent 0.75 units inside the maximum-Y bound, e.g. max.Y of 2.5 gives
                // y = 1.75.
                var y = max.Y - 0.75f;
                var z = MathHelper.GetRandomSingle(min.Z, max.Z);
                vehicle.Deform(new Vector3(x, y, z), radius, amount);
            }
        }

    }
}
