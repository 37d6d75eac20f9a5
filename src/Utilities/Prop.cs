/*
 * Holds one ped prop as three ints, a slot, a drawable index and a texture index, built from
 * either a raw int or the RealPropId enum.
 */
namespace CYNOVIA.Common.Utilities
{
    public class Prop
    {
        /// <summary>
        /// Values skip from 2 to 6, so slots 3 to 5 have no name. Passing one of them through the
        /// int constructor still works.
        /// </summary>
        public enum RealPropId
        {
            Helmets_0,
            Glasses_1,
            Ear_Accessoires_2,
            Watches_LeftHand_6 = 6,
            Bracelets_RightHand_7 = 7
        }

        public Prop(int propId, int drawableId, int textureId)
        {
            PropId = propId;
            DrawableId = drawableId;
            TextureId = textureId;
        }

        public Prop(RealPropId propId, int drawableId, int textureId)
        {
            PropId = (int)propId;
            DrawableId = drawableId;
            TextureId = textureId;
        }

        /// <summary>
        /// Leaves all ids at 0 for property-based setup.
        /// </summary>
        public Prop()
        {
        }

        public int PropId { get; set; }
        public int DrawableId { get; set; }
        public int TextureId { get; set; }
    }
}
