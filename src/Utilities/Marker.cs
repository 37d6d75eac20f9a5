/*
 * Holds the settings of a game marker and draws it through the DRAW_MARKER native. Because that
 * native draws for a single frame, Process must be called every frame for the marker to stay
 * visible; clearing IsEnabled hides it without discarding its settings.
 */
using System;
using Rage;
using Rage.Native;
using System.Drawing;

namespace CYNOVIA.Common.Utilities
{
    public class Marker
    {
        /// <summary>
        /// Each value is cast to int and passed as the native's marker type, so the order is
        /// significant: inserting or reordering members shifts every later number.
        /// </summary>
        public enum MarkerType
        {
            UpsideDownCone,
            VerticalCylinder,
            ThickChevronUp,
            ThinChevronUp,
            CheckeredFlagRect,
            CheckeredFlagCircle,
            VerticleCircle,
            PlaneModel,
            LostMCDark,
            LostMCLight,
            Number0,
            Number1,
            Number2,
            Number3,
            Number4,
            Number5,
            Number6,
            Number7,
            Number8,
            Number9,
            ChevronUpx1,
            ChevronUpx2,
            ChevronUpx3,
            HorizontalCircleFat,
            ReplayIcon,
            HorizontalCircleSkinny,
            HorizontalCircleSkinny_Arrow,
            HorizontalSplitArrowCircle,
            DebugSphere,
            DallorSign,
            HorizontalBars,
            WolfHead,
        }

        public MarkerType Type { get; set; }
        public Vector3 Position { get; set; }
        public Vector3 Scale { get; set; }
        public Color Color {  get; set; }
        public bool IsEnabled { get; set; } = true;

        // constructor has to have position, the restc are optional
        public Marker(Vector3 position, Color? color = null, MarkerType type = MarkerType.VerticalCylinder, Vector3 scale = new Vector3() )
        {
            Type = type;
            Position = position;
            Color = color ?? Color.Yellow;

            if (scale == new Vector3())
            {
                Scale = new Vector3(1.0f, 1.0f, 1.0f);
            }
            else Scale = scale;
        }

        /// <summary>
        /// Draw's the marker, enter parameters.
        /// </summary>
        public void DrawMarker(MarkerType type, Vector3 position, Vector3 scale, System.Drawing.Color color)
        {
            // Direction and rotation are passed as zero vectors, and the colour is split into R,
            // G, B and alpha bytes.
            NativeFunction.Natives.DRAW_MARKER((int)type, position, Vector3.Zero, Vector3.Zero
                , scale, color.R, color.G, color.B, color.A, false, true, 2, false, 0, 0, false);
        }
        /// <summary>
        /// Draws from the current property values, so changes made between frames show up on the
        /// next call.
        /// </summary>
        public void Process()
        {
            if (IsEnabled)
            {
                DrawMarker(Type, Position, Scale, Color);
            }
        }
    }
}
