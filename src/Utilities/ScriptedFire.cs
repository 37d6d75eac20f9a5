/*
 * Starts and removes script fires through natives, and the handle returned by Start is the one
 * Stop removes. An intensity outside 0 to 25 is logged but still passed on.
 */
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities {
    public class ScriptedFire {
        public static int Start(Vector3 position, int fireIntensity, bool isGasFire = true) {
            if (fireIntensity < 0 || fireIntensity > 25) {
                Game.LogTrivial("Error: fireIntensity value too small/ big");
            }

            return NativeFunction.Natives.StartScriptFire<int>(position.X, position.Y, position.Z, fireIntensity, isGasFire);
        }

        public static void Stop(int fireInt) {
            NativeFunction.Natives.RemoveScriptFire(fireInt);
        }
    }
}
