/*
 * A persistent world object that also records the model name and the position and heading it was
 * created with. The constructors take the model as a string or Model, and the position either as a
 * Vector4 whose W is the heading or as a Vector3 with an optional heading. When no heading is
 * given, the base gets a random whole-number heading from 0 to 360, and Heading is read back
 * afterwards so that Position.W matches it.
 */
using Rage;
using RAGENativeUI.Elements;

namespace CYNOVIA.Common.Utilities
{
    public class MCObject : Object
    {
        #region Properties

        public string Model { get; set; }
        /// <summary>
        /// This Vector4 hides the entity's own Vector3 Position, so setting it does not move the
        /// object, and nothing here keeps it in step with the object's real location.
        /// </summary>
        public Vector4 Position { get; set; }

        #endregion

        #region Constructors

        public MCObject(string model, Vector4 position) : base(model, position.ToVector3(), position.W)
        {
            Model = model;
            Position = position;
            // A persistent entity is not removed by the game automatically, so whoever creates
            // this object is responsible for deleting it.
            IsPersistent = true;
        }

        public MCObject(Vector4 position, string model) : base(model, position.ToVector3(), position.W)
        {
            Model = model;
            Position = position;
            IsPersistent = true;
        }

        /// <summary>
        /// Next(0, 361) has an exclusive upper bound, so the heading is an integer from 0 to 360.
        /// </summary>
        public MCObject(Vector3 position, string model) : base(model, position, RandomNumberGenerator1.Next(0, 361))
        {
            Model = model;
            Position = new Vector4(position, Heading);
            IsPersistent = true;

        }

        public MCObject(string model, Vector3 position) : base(model, position, RandomNumberGenerator1.Next(0, 361))
        {
            Model = model;
            Position = new Vector4(position, Heading);
            IsPersistent = true;
        }

        public MCObject(Model model, Vector3 position) : base(model, position, RandomNumberGenerator1.Next(0, 361))
        {
            Model = model.ToString();
            Position = new Vector4(position, Heading);
            IsPersistent = true;

        }

        public MCObject(Model model, Vector3 position, float heading) : base(model, position, heading)
        {
            Model = model.ToString();
            Position = new Vector4(position, heading);
            IsPersistent = true;
        }

        public MCObject(Model model, Vector4 position) : base(model, position.ToVector3(), position.W)
        {
            Model = model.Name;
            Position = position;
            IsPersistent = true;
        }

        #endregion

            #region Methods


            #endregion
        }
    }
