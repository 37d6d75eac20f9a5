/*
 * Wraps a game area blip that covers a width-by-height region around a centre point. A constructor
 * creates the blip through CreateBlip, which also applies default styling. Each style property
 * then reads from or writes to the live blip. Once the blip no longer exists, reads fall back to a
 * fixed value and writes do nothing. Delete removes the blip, and the properties stay usable
 * afterwards.
 */
using Rage;
using Rage.Native;
using System;
using System.Drawing;

namespace CYNOVIA.Common.Utilities
{
    internal class RechteckigerBlip
    {
        public RechteckigerBlip(Vector3 centerPosition, float width, float height)
        {
            CenterPosition = centerPosition;
            Width = width;
            Height = height;
            Blip = CreateBlip(centerPosition, width, height);
        }
        /// <summary>
        /// The radius is used as both width and height, so the area gets equal sides.
        /// </summary>
        public RechteckigerBlip(Vector3 centerPosition, float radius)
        {
            CenterPosition = centerPosition;
            Width = radius;
            Height = radius;
            Blip = CreateBlip(centerPosition, radius, radius);
        }
        /// <summary>
        /// These values are only stored, so changing them later does not move or resize the blip.
        /// </summary>
        public Vector3 CenterPosition { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Blip Blip { get; private set; }
        public Color Color
        {
            get
            {
                // The fallback matches the default colour set in CreateBlip.
                if (!Blip.Exists()) return Color.DodgerBlue;
                else return Blip.Color;
            }
            set
            {
                if (Blip.Exists())
                {
                    Blip.Color = value;
                }
            }
        }
        public float Scale
        {
            get
            {
                if (Blip.Exists())
                    return NativeFunction.Natives.GET_BLIP_SCALE_FLOAT<float>(Blip);
                return 1f;
            }
            set
            {
                if (Blip.Exists())
                    NativeFunction.Natives.SET_BLIP_SCALE(Blip, value);
            }
        }
        public BlipSprite Sprite
        {
            get
            {
                if (Blip.Exists())
                    return (BlipSprite)NativeFunction.Natives.GET_BLIP_SPRITE<int>(Blip);
                return 0;
            }
            set { if (Blip.Exists()) Blip.Sprite = value; }
        }
        public float Alpha
        {
            get
            {
                if (Blip.Exists())
                    return Blip.Alpha;
                return 1f;
            }
            set { if (Blip.Exists()) Blip.Alpha = value; }
        }
        public float Rotation
        {
            get
            {
                // The rotation is read back as a whole number and widened to float.
                if (Blip.Exists())
                    return (float)NativeFunction.Natives.GET_BLIP_ROTATION<int>(Blip);
                return 0f;
            }
            set
            {
                // The value is truncated to int, so 45.7 is sent as 45.
                if (Blip.Exists())
                    NativeFunction.Natives.SET_BLIP_ROTATION(Blip, (int)value);
            }
        }
        public bool IsShortRange
        {
            get { return Blip.Exists() && NativeFunction.Natives.IS_BLIP_SHORT_RANGE<bool>(Blip); }
            set { if (Blip.Exists()) NativeFunction.Natives.SET_BLIP_AS_SHORT_RANGE(Blip, value); }
        }
        private Blip CreateBlip(Vector3 centerPosition, float width, float height)
        {
            try
            {
                uint handle = NativeFunction.Natives.ADD_BLIP_FOR_AREA<uint>(centerPosition, width, height);
                Blip blip = World.GetBlipByHandle(handle);
                // A failed lookup is logged and the method returns null, which leaves Blip null.
                if (blip == null)
                {
                    Game.LogTrivial("CYNOVIA: Error, blip is null");
                    return null;
                }
                NativeFunction.Natives.SET_BLIP_HIGH_DETAIL(blip, true);
                blip.Sprite = BlipSprite.Destination;
                // Blip must be assigned before the style properties below, because each of their
                // setters does nothing unless Blip exists.
                Blip = blip;
                Color = Color.DodgerBlue;
                Scale = 1f;
                Alpha = 1f;
                Rotation = 0f;
                IsShortRange = true;
                return blip;
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so construction still succeeds, with a
                // null Blip.
                Game.LogTrivial($"CYNOVIA: [ERROR] RechteckigerBlip: {ex}");
                return null;
            }
        }

        public void Delete()
        {
            // Only the underlying blip is removed, while the wrapper keeps its position and size.
            if (Blip.Exists()) Blip.Delete();
        }
    }
}
