/*
 * Creates and keeps a semi-transparent yellow map blip covering a rectangle given by its
 * bottom-left corner, width and height. The constructor stores the inputs and builds the blip at
 * once, so Blip is null whenever creation fails.
 */
using System;
using System.Drawing;

using Rage;
using Rage.Native;

namespace CYNOVIA.Common.Utilities
{
    internal class RectangleBlip
    {
        public RectangleBlip(Vector3 bottomLeftPosition, float width, float height)
        {
            this.BottomLeftPosition = bottomLeftPosition;
            Width = width;
            Height = height;

            Blip = this.CreateRectangularAreaBlip(bottomLeftPosition, width, height);
        }
        public Vector3 BottomLeftPosition { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Blip Blip { get; set; }

        public Blip CreateRectangularAreaBlip(Vector3 bottomLeftPosition, float width, float height)
        {
            try
            {
                // The area native takes a center, so half the width and half the height are added
                // to the corner: corner (100, 200, 30) with width 40 and height 20 gives center
                // (120, 210, 30).
                Vector3 centerPos = new Vector3(bottomLeftPosition.X + width / 2, bottomLeftPosition.Y + height / 2, bottomLeftPosition.Z);

                uint result = NativeFunction.Natives.ADD_BLIP_FOR_AREA<uint>(centerPos, width, height);

                Blip blip = World.GetBlipByHandle(result);

                // When no blip matches the returned handle, this logs and returns null; an
                // exception anywhere in the method also logs and returns null.
                if (blip == null)
                {
                    Game.LogTrivial("CYNOVIA: Error, blip is null");
                    return blip;
                }

                NativeFunction.Natives.SET_BLIP_HIGH_DETAIL(blip, true);

                blip.Sprite = (BlipSprite)406;
                blip.Color = Color.Yellow;
                blip.Alpha = 0.25f;
                blip.Angle = 0;
                NativeFunction.Natives.SetBlipAsShortRange(blip, true);

                return blip;
            }

            catch (Exception e)
            {
                Game.LogTrivial($"CYNOVIA: [ERROR] RectangularBlip: {e}");
                return null;
            }
        }
    }
}
