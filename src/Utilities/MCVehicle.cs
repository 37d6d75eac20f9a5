/*
 * A persistent vehicle that records its model name and its position plus heading, and gets a plate
 * from LicensePlate.CreateRandomNumbers in every constructor that takes arguments. Heading is
 * taken from Vector4.W or an explicit argument; the Model-and-Vector3 overload draws a random
 * integer from 0 to 360 and reads it back through Heading. The Position property here hides the
 * entity's Vector3 position and does not move the vehicle.
 */
using Rage;
using System.Runtime.CompilerServices;

namespace CYNOVIA.Common.Utilities
{
    public class MCVehicle : Vehicle
    {
        #region Properties

        public string Model { get; set; }
        public Vector4 Position { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves Model null, Position zero, persistence unset and the plate unassigned.
        /// </summary>
        public MCVehicle()
        {
        }

        public MCVehicle(string model, Vector4 position) : base(model, position.ToVector3(), position.W)
        {
            Model = model;
            Position = position;
            IsPersistent = true;
            // Inside this class, plain LicensePlate would refer to the vehicle's own plate
            // property, so the utility class has to be written with its full namespace.
            LicensePlate = CYNOVIA.Common.Utilities.LicensePlate.CreateRandomNumbers();
            
        }
        public MCVehicle(Model model, Vector4 position) : base(model, position.ToVector3(), position.W)
        {
            Model = model.Name;
            Position = position;
            IsPersistent = true;
            LicensePlate = CYNOVIA.Common.Utilities.LicensePlate.CreateRandomNumbers();
        }
        public MCVehicle(Vector4 position, string model) : base(model, position.ToVector3(), position.W)
        {
            Model = model;
            Position = position;
            IsPersistent = true;
            LicensePlate = CYNOVIA.Common.Utilities.LicensePlate.CreateRandomNumbers();
        }

        public MCVehicle(string model, Vector3 position, float heading) : base(model, position, heading)
        {
            Model = model;
            Position = new Vector4(position, heading);
            IsPersistent = true;
            LicensePlate = CYNOVIA.Common.Utilities.LicensePlate.CreateRandomNumbers();
        }

        public MCVehicle(Model model, Vector3 position, float heading) : base(model, position, heading)
        {
            Model = model.Name;
            Position = new Vector4(position, heading);
            IsPersistent = true;
            LicensePlate = CYNOVIA.Common.Utilities.LicensePlate.CreateRandomNumbers();
        }

        public MCVehicle(Model model, Vector3 position) : base(model, position, RandomNumberGenerator1.Next(0, 361))
        {
            Model = model.Name;
            // Heading is read after the base constructor so that W holds the random heading the
            // vehicle was actually given.
            Position = new Vector4(position, Heading);
            IsPersistent = true;
            LicensePlate = CYNOVIA.Common.Utilities.LicensePlate.CreateRandomNumbers();
        }

        #endregion

        #region Methods

        #endregion
    }
}
