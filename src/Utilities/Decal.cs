/*
 * Creates a decal through NativesMC and keeps its handle and position, so the decal can later be
 * checked for life and removed, either alone or together with every decal around its position.
 */
using Rage;
using Rage.Native;

using System.Drawing;

namespace CYNOVIA.Common.Utilities {
    /// <summary>
    /// Wraps one native decal handle and the position it was placed at.
    /// </summary>
    public class Decal {

        public Decal() { }

        public Decal(NativesMC.DecalType type, Vector3 position, Color color, float timeout, float width, float length, float opacity = 1f, float dirX = 0f, float dirY = 0f, float dirZ = -1f) {
            Position = position;
            Handle = NativesMC.CreateDecal(type, position, color, timeout, width, length, opacity, dirX, dirY, dirZ);
        }

        public uint Handle {
            get; set;
        }

        public Vector3 Position {
            get; set;
        }

        public bool IS_DECAL_ALIVE() {
            return NativeFunction.Natives.IS_DECAL_ALIVE<bool>(Handle);
        }

        public void REMOVE_DECALS_IN_RANGE() {
            // Clears every decal within 60 units of Position, not only the one this handle refers
            // to.
            NativeFunction.Natives.REMOVE_DECALS_IN_RANGE(Position, 60f);
        }

        public void REMOVE_DECAL() {
            if (IS_DECAL_ALIVE()) NativesMC.RemoveDecal(Handle);
        }
    }
}
