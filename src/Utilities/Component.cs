/*
 * Holds one clothing component as three ints: a slot number, a drawable index and a texture index.
 * The slot can be given as a raw int or as either enum, and both enums are cast to the same int.
 */
namespace CYNOVIA.Common.Utilities
{
    public class Component
    {
        /// <summary>
        /// Members number from 0 in order, so each name here shares its int with the
        /// RealComponentId member in the same position; for example comp_face and Head_0 are both
        /// 0.
        /// </summary>
        public enum ComponentIds
        {
            comp_face,
            comp_beard,
            comp_hair,
            comp_shirt,
            comp_pants,
            comp_hands,
            comp_shoes,
            comp_eyes,
            comp_accessories,
            comp_tasks,
            comp_decals,
            comp_shirtoverlay
        }

        public enum RealComponentId
        {
            Head_0,
            Masks_1,
            Hair_2,
            ArmsStyle_3,
            Trousers_4,
            Parachutes_5,
            Shoes_6,
            Chains_7,
            TShirtPartsMiddle_8,
            PoliceVests_9,
            Nothing_10,
            TShirts_Jackets_11
        }

        public Component(int componentId, int drawableId, int textureId)
        {
            ComponentId = componentId;
            DrawableId = drawableId;
            TextureId = textureId;
        }

        public Component(ComponentIds componentId, int drawableId, int textureId)
        {
            ComponentId = (int)componentId;
            DrawableId = drawableId;
            TextureId = textureId;
        }

        public Component(RealComponentId componentId, int drawableId, int textureId)
        {
            ComponentId = (int)componentId;
            DrawableId = drawableId;
            TextureId = textureId;
        }

        /// <summary>
        /// Leaves all three ids at 0 for callers that set the properties afterwards.
        /// </summary>
        public Component()
        {
        }


        public int ComponentId { get; set; }
        public int DrawableId { get; set; }

        public int TextureId { get; set; }
    }
}
