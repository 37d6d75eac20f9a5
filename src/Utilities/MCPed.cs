/*
 * A ped that is created persistent and set to ignore ambient events and keep its assigned tasks,
 * while recording its model name and its position plus heading. Heading comes either from
 * Vector4.W, from an explicit argument, or, for the Vector3-only constructors, from a random
 * integer from 0 to 360 that is read back through Heading after the base runs. Model and Position
 * hide the base members of those names; writing Position does not move the ped.
 */
using Rage;
using System.Runtime.CompilerServices;

namespace CYNOVIA.Common.Utilities
{
    public class MCPed : Ped
    {
        #region Properties

        public string Model { get; set; }
        public Vector4 Position { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Does nothing beyond the base constructor: Model stays null, Position stays zero, and
        /// none of the persistence or task flags are set.
        /// </summary>
        public MCPed()
        {

        }
        public MCPed(string model, Vector4 position) : base(model, position.ToVector3(), position.W)
        { 
            Model = model;
            Position = position;
            IsPersistent = true;
            // Together with KeepTasks, this stops the ped reacting to world events and dropping
            // tasks that callers assign to it later.
            BlockPermanentEvents = true;
            KeepTasks = true;
        }
        public MCPed(Vector4 position, string model) : base(model, position.ToVector3(), position.W)
        {
            Position = position;
            Model = model;
            IsPersistent = true;
            BlockPermanentEvents = true;
            KeepTasks = true;

        }

        /// <summary>
        /// With no heading given, a random heading is chosen, and Heading is read after the base
        /// call so that Position.W records the value actually used.
        /// </summary>
        public MCPed(string model, Vector3 position) : base(model, position, RandomNumberGenerator1.Next(0, 361))
        {
            Model = model;
            Position = new Vector4(position, Heading);
            IsPersistent = true;
            BlockPermanentEvents = true;
            KeepTasks = true;
        }

        public MCPed(Vector3 position, string model) : base(model, position, RandomNumberGenerator1.Next(0, 361))
            
        {
            Model = model;
            Position = new Vector4(position, Heading);
            IsPersistent = true;
            BlockPermanentEvents = true;
            KeepTasks = true;
        }

        public MCPed(string model, Vector3 position, float heading) : base(model, position, heading)
        {
            Model = model;
            Position = new Vector4(position, heading);
            IsPersistent = true;
            BlockPermanentEvents = true;
            KeepTasks = true;
        }

        /// <summary>
        /// Model-typed overloads store model.Name, whereas string overloads store the string
        /// exactly as passed.
        /// </summary>
        public MCPed(Model model, Vector3 position, float heading) : base(model, position, heading)
        {
            Model = model.Name;
            Position = new Vector4(position, heading);
            IsPersistent = true;
            BlockPermanentEvents = true;
            KeepTasks = true;
        }

        public MCPed(Model model, Vector4 position) : base(model, position.ToVector3(), position.W)
        {
            Model = model.Name;
            Position = new Vector4(position.ToVector3(), position.W);
            IsPersistent = true;
            BlockPermanentEvents= true;
            KeepTasks = true;

        }
        #endregion

        #region Methods

        #endregion
    }
}
