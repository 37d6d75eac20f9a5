/*
 * Wraps the natives that load an animation dictionary, create a synchronized scene, put peds into
 * it, and start, loop or query it. The ID of the most recently created scene is kept in
 * SceneSyncID, and SetSyncSceneLooped and IsSyncSceneRunning act on it. StartSyncScene and
 * AddPedToSyncScene take an explicit ID instead.
 */
using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    public static class SyncScene
    {
        public static int SceneSyncID { get; private set; }

        public static int CreateSyncScene(Vector3 position, Rotator rotation)
        {
            int sceneId = NativeFunction.Natives.CREATE_SYNCHRONIZED_SCENE<int>(position, rotation, 2);
            SceneSyncID = sceneId;
            return sceneId;
        }

        /// <summary>
        /// The request only starts loading, so poll HasAnimDictLoaded before using the dictionary's
        /// animations in a scene.
        /// </summary>
        public static void RequestAnimDict(string animDict) => NativeFunction.Natives.REQUEST_ANIM_DICT(animDict);

        public static bool HasAnimDictLoaded(string animDict) => NativeFunction.Natives.HAS_ANIM_DICT_LOADED<bool>(animDict);

        public static void AddPedToSyncScene(this Ped ped, int SceneID, string AnimDict, string AnimName, float speed, float speedmultip, int headingflag, int flag, float playback)
        {
            // A ped that is no longer valid is only logged and is not tasked.
            if (ped)
            {
               NativeFunction.Natives.TASK_SYNCHRONIZED_SCENE(ped, SceneID, AnimDict, AnimName, speed, speedmultip, headingflag, flag, playback, 0);
            }
            else
            {
                Double.Helper.Log("Ped became invalid.");
            }
        }

        public static void SetSyncSceneLooped(bool toggle = true) => NativeFunction.Natives.SetSynchronizedSceneLooped(SceneSyncID, toggle);

        public static void StartSyncScene(int sceneID) => NativeFunction.Natives.SET_SYNCHRONIZED_SCENE_PHASE(sceneID, 0f);

        public static bool IsSyncSceneRunning() => NativeFunction.Natives.IsSynchronizedSceneRunning<bool>(SceneSyncID);

    }
}
