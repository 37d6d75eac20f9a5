/*
 * Wraps one rope created through a native call and keeps its handle, so later calls check or
 * remove that same rope.
 */
using CYNOVIA.Common;

using Rage;

using static CYNOVIA.Common.NativesMC;

namespace CYNOVIA.Common.Utilities
{
    public class Rope
    {
        public ERopeType Type { get; set; }
        public Vector3 Position { get; set; }
        public int Handle { get; set; }

        public Rope(ERopeType type, Vector3 position)
        {
            Type = type;                                                          
            Position = position; 
            // Type and Position must already be set here, because AddRope reads both.
            Handle = AddRope();
        }

        public int AddRope()
        {
            // Each call creates a new rope; only the constructor stores the returned handle.
            return NativesMC.ADD_ROPE(Position, Rotator.Zero, 10f, (int)Type, 20f, 0.5f, 0.5f, false, true, true, 1f, true, "");
        }

        public bool Exists()
        {
            return NativesMC.DOES_ROPE_EXIST(Handle);
        }

        public void Delete()
        {
            NativesMC.DELETE_ROPE(Handle);
        }
    }
}
