/*
 * Wraps a scripted camera handle, so callers can activate, aim, attach, render and destroy the
 * camera through NativesMC. The handle from creation is stored in Int and passed to the calls that
 * act on this camera.
 */
using CYNOVIA.Common;

using Rage;

using static CYNOVIA.Common.NativesMC;

namespace CYNOVIA.Common.Utilities
{
    public class SurveillanceCamera
    {
        /// <summary>
        /// Position, Rotator and FOV only record the constructor's values; nothing here reads them
        /// again, so setting them later does not change the camera.
        /// </summary>
        public Vector3 Position { get; set; }
        public Rotator Rotator { get; set; }
        public float FOV { get; set; }
        public int Int { get; set; }

        public SurveillanceCamera(Vector3 position, Rotator rotator, float fov)
        {
            this.Position = position;
            this.Rotator = rotator;
            this.FOV = fov;
            this.Int = NativesMC.CreateCamWithParams(position, rotator, fov, false);
        }

        public bool DoesCamExist() => NativesMC.DoesCamExist(this.Int);
        public bool IsCamActive() => NativesMC.IsCamActive(this.Int);

        public void SetCamActive() => NativesMC.SetCamActive(this.Int);

        public void AttachCamToEntity(Entity entity, Vector3 offset, bool isRelative) => NativesMC.AttachCamToEntity(this.Int, entity, offset, isRelative);

        /// <summary>
        /// Takes both camera handles as arguments and does not use this instance's Int.
        /// </summary>
        public void SET_CAM_ACTIVE_WITH_INTERP(int camTo, int camFrom, int duration, int easeLocation, int easeRotation)
            => NativesMC.SET_CAM_ACTIVE_WITH_INTERP(camTo, camFrom, duration, easeLocation, easeRotation);

        public void PointCamAtCoord(Vector3 pos) => NativesMC.PointCamAtCoord(this.Int, pos);

        /// <summary>
        /// Not tied to this camera: Int is not passed.
        /// </summary>
        public void RenderScriptCams(bool render = true, bool ease = true, int easeTime = 1500)
            => NativesMC.RenderScriptCams(render, ease, easeTime);

        public void DestroyCam() => NativesMC.DestroyCam(this.Int);

    }
}
