/*
 * Makes a ped turn to the player, make a random gesture and play a talking face animation, all on
 * one shared background fiber. Start aborts any fiber still running before it launches a new one,
 * so only one sequence runs at a time. Clear aborts the fiber and clears the ped's tasks.
 */
using Rage;

namespace CYNOVIA.Common.Utilities
{
    public class TalkNFace
    {
        /// <summary>
        /// This field is shared by all peds and holds the fiber that was started most recently.
        /// </summary>
        public static GameFiber GF_TalkNFace;

        public static void Start(Ped ped)
        {
            if (GF_TalkNFace != null && GF_TalkNFace.IsAlive) GF_TalkNFace.Abort();

            if (ped)
            {
                GF_TalkNFace = GameFiber.StartNew(delegate
                {
                    FacePlayer(ped);
                    // The wait gives the turn time to play before the gesture starts.
                    GameFiber.Wait(800);

                    // The ped is checked again because it may have stopped existing during the
                    // wait.
                    if (ped) Gesture(ped);

                    Talk(ped);
                },
                  "TalkNFace");
            }
        }

        public static void Clear(Ped ped)
        {
            if (ped)
            {
                if (GF_TalkNFace != null && GF_TalkNFace.IsAlive) GF_TalkNFace.Abort();

                ped.Tasks.Clear();
            }
        }

        public static void FacePlayer(Ped ped)
        {
            if (ped)
            {
                Rage.Native.NativeFunction.Natives.TaskTurnPedToFaceEntity(ped, Game.LocalPlayer.Character, -1);
            }
        }

        public static void Gesture(Ped ped)
        {
            if (ped)
            {
                // Only IDs 1 to 4 select a gesture, and any other value plays none.
                var gestureID = RandomNumberGenerator1.Next(1, 7);
                if (gestureID == 1)
                {
                    ped.Tasks.PlayAnimation(new AnimationDictionary("gestures@m@standing@casual"), "gesture_hand_down", 2000, 3f, 3f, -1f, AnimationFlags.UpperBodyOnly);
                }
                else if (gestureID == 2)
                {
                    ped.Tasks.PlayAnimation(new AnimationDictionary("gestures@m@standing@casual"), "gesture_nod_yes_hard", 2000, 3f, 3f, -1f, AnimationFlags.UpperBodyOnly);
                }
                else if (gestureID == 3)
                {
                    ped.Tasks.PlayAnimation(new AnimationDictionary("gestures@m@standing@casual"), "gesture_nod_no_hard", 2000, 3f, 3f, -1f, AnimationFlags.UpperBodyOnly);
                }
                else if (gestureID == 4)
                {
                    ped.Tasks.PlayAnimation(new AnimationDictionary("gestures@m@standing@casual"), "gesture_shrug_hard", 2000, 3f, 3f, -1f, AnimationFlags.UpperBodyOnly);
                }
            }
        }
        public static void Talk(Ped ped)
        {
            // The SecondaryTask flag lets the face animation play alongside the ped's other tasks
            // for 4000 ms.
            if (ped)
                ped.Tasks.PlayAnimation(new AnimationDictionary("facials@gen_male@variations@talking"), "mood_talking_1", 4000, 3f, 3f, -1f, AnimationFlags.SecondaryTask);
        }
    }
}
