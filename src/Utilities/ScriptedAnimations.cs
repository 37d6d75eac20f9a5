/*
 * Builds the structs that a scripted-animation native reads, and hands a ped three of them as low,
 * mid and high priority. Create fills only the playback settings and leaves the dictionary and
 * animation fields empty. TaskScriptedAnimationSimple fills the low-priority slot with one
 * animation at full weight. It then loads the dictionary and waits, and passes the empty struct
 * for the mid and high slots.
 */
using System.Linq;
using System.Runtime.InteropServices;

using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public static class ScriptedAnimations
    {
        /// <summary>
        /// Each field sits at a fixed offset in its own 8-byte slot, and the native reads the
        /// struct by these offsets, so moving or retyping a field changes what it receives.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 0x176)]
        public struct AnimationData
        {
            [FieldOffset(0x0000)] public AnimationPlaybackType PlaybackType;

            /// <summary>
            /// The three groups of dictionary, name, phase, rate and weight describe up to three
            /// animations; the simple helper fills only group 0.
            /// </summary>
            [FieldOffset(0x0008)] public string Dictionary0;
            [FieldOffset(0x0010)] public string Anim0;
            [FieldOffset(0x0018)] public float Phase0;
            [FieldOffset(0x0020)] public float Rate0;
            [FieldOffset(0x0028)] public float Weight0;

            [FieldOffset(0x0030)] public string Dictionary1;
            [FieldOffset(0x0038)] public string Anim1;
            [FieldOffset(0x0040)] public float Phase1;
            [FieldOffset(0x0048)] public float Rate1;
            [FieldOffset(0x0050)] public float Weight1;

            [FieldOffset(0x0058)] public string Dictionary2;
            [FieldOffset(0x0060)] public string Anim2;
            [FieldOffset(0x0068)] public float Phase2;
            [FieldOffset(0x0070)] public float Rate2;
            [FieldOffset(0x0078)] public float Weight2;

            [FieldOffset(0x0080)] public AnimationFilter Filter;
            [FieldOffset(0x0088)] public float BlendIn;
            [FieldOffset(0x0090)] public float BlendOut;
            [FieldOffset(0x0098)] public int TimeToPlay;
            [FieldOffset(0x00A0)] public AnimationFlags AnimFlags;
            [FieldOffset(0x00A8)] public IkControlFlags IkFlags;
        }

        /// <summary>
        /// Every field is zero or null. Since AnimationData is a value type, each use gets its own
        /// copy, and the ref passing in TaskScriptedAnimation works on the parameter copies, so
        /// this field is not changed by that call.
        /// </summary>
        public static AnimationData EmptyAnimData = new AnimationData();

        /// <summary>
        /// Only the playback fields are set here; the dictionary, animation, phase, rate and weight
        /// fields stay null or zero and are left for the caller to fill.
        /// </summary>
        public static AnimationData Create(AnimationPlaybackType playbackType = AnimationPlaybackType.SingleAnim, AnimationFilter filter = AnimationFilter.All, float blendIn = 0.125f, float blendOut = 0.125f, int timeToPlay = -1, AnimationFlags animFlags = AnimationFlags.None, IkControlFlags ikFlags = IkControlFlags.None)
        {
            return new AnimationData()
            {
                PlaybackType = playbackType,
                Filter = filter,
                BlendIn = blendIn,
                BlendOut = blendOut,
                TimeToPlay = timeToPlay,
                AnimFlags = animFlags,
                IkFlags = ikFlags
            };
        }

        public static void TaskScriptedAnimation(this Ped ped, AnimationData priorityLow, AnimationData priorityMid, AnimationData priorityHigh, float blendInDelta = 0.125f, float blendOutDelta = 0.125f)
        {
            // The structs are passed by ref so the native receives pointers to them; the blend
            // deltas here are separate from the BlendIn and BlendOut stored inside each struct.
            NativeFunction.Natives.TASK_SCRIPTED_ANIMATION(ped, ref priorityLow, ref priorityMid, ref priorityHigh, blendInDelta, blendOutDelta);
        }

        public static void TaskScriptedAnimationSimple(this Ped ped, AnimationDictionary animDict, string animName, float startPosition = 0f, float speed = 1.0f, AnimationFilter animationFilter = AnimationFilter.All, AnimationFlags animationFlags = AnimationFlags.None, IkControlFlags ikControlFlags = IkControlFlags.None)
        {
            AnimationData priorityLow = new AnimationData()
            {
                PlaybackType = AnimationPlaybackType.SingleAnim,

                Dictionary0 = animDict,
                Anim0 = animName,
                Phase0 = startPosition,
                Rate0 = speed,
                Weight0 = 1f,

                Filter = animationFilter,
                BlendIn = 0.125f,
                BlendOut = 0.125f,
                TimeToPlay = -1,
                AnimFlags = animationFlags,
                IkFlags = ikControlFlags,
            };

            // The dictionary is loaded before the task is issued, and this call blocks the current
            // fiber until loading finishes.
            animDict.LoadAndWait();
            ped.TaskScriptedAnimation(priorityLow, EmptyAnimData, EmptyAnimData);
        }
    }
}
