// Stand-in for RagePluginHook's entities, models, blips and tasks (namespace Rage): plain objects
// with a handle, whose state is stored and read back; see README.md.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Rage
{
    public struct Model
    {
        public string Name { get; }
        private Model(string name) { Name = name; }
        public static implicit operator Model(string name) => new Model(name);
        public override string ToString() => Name;

        /// <summary>Every model has the same plain box.</summary>
        public void GetDimensions(out Vector3 min, out Vector3 max)
        {
            // RagePluginHook returns the model's real bounds, while here every model measures 2 by
            // 5 by 1.5 units.
            min = new Vector3(-1f, -2.5f, -0.75f);
            max = new Vector3(1f, 2.5f, 0.75f);
        }
    }

    public struct AnimationDictionary
    {
        private readonly string name;
        public AnimationDictionary(string name) { this.name = name; }
        public static implicit operator AnimationDictionary(string name) => new AnimationDictionary(name);
        public static implicit operator string(AnimationDictionary dictionary) => dictionary.name;
        public override string ToString() => name;
        /// <summary>
        /// This only requests the dictionary and returns at once, whereas RagePluginHook's
        /// LoadAndWait waits until the dictionary is loaded.
        /// </summary>
        public void LoadAndWait() => Native.NativeFunction.Natives.REQUEST_ANIM_DICT(name);
    }

    [Flags]
    public enum AnimationFlags { None = 0, Loop = 1, StayInEndFrame = 2, UpperBodyOnly = 4, SecondaryTask = 8 }
    public enum PedBoneId { LeftHand = 1, LeftPhHand, RightPhHand }
    public enum TaskStatus { NoTask, Aborted, Interrupted }
    public enum BlipSprite { Destination = 8 }
    public enum VehicleDrivingFlags { }
    public enum LicensePlateStyle { Style0, Style1, Style2, Style3, Style4, Style5 }

    public class Entity
    {
        private static uint lastHandle;
        internal uint Handle { get; }
        internal bool IsInWorld { get; private set; }

        internal Entity() { }

        internal Entity(Model model, Vector3 position, float heading)
        {
            lock (typeof(Entity)) Handle = ++lastHandle;
            Model = model;
            Position = position;
            Heading = heading;
            IsInWorld = true;
            Game.Write($"{this} spawned: {model.Name} at {position}, heading {heading}");
        }

        public Model Model { get; }
        public virtual Vector3 Position { get; set; }
        public float Heading { get; internal set; }
        public bool IsPersistent { get; set; }

        public virtual void Delete()
        {
            IsInWorld = false;
            Game.Write($"{this} deleted");
        }

        public void Dismiss()
        {
            IsPersistent = false;
            Game.Write($"{this} dismissed");
        }

        /// <summary>X is the entity's right, Y its front, Z up; they turn with the heading (0 = north, +Y).</summary>
        public Vector3 GetOffsetPosition(Vector3 offset)
        {
            double h = Heading * Math.PI / 180;
            float sin = (float)Math.Sin(h), cos = (float)Math.Cos(h);
            return new Vector3(Position.X + offset.X * cos - offset.Y * sin, Position.Y + offset.X * sin + offset.Y * cos, Position.Z + offset.Z);
        }

        public static implicit operator bool(Entity entity) => entity != null && entity.IsInWorld;
        public override string ToString() => $"{GetType().Name} {Handle}";
    }

    public class Ped : Entity
    {
        private TaskInvoker tasks;
        private bool isDead;
        internal Vehicle CurrentVehicle;

        protected Ped() { }
        public Ped(Model model, Vector3 position, float heading) : base(model, position, heading) { }

        public bool IsCuffed { get; set; }
        public bool IsDead => isDead;
        public bool IsAlive => this && !isDead;
        public bool IsMale => Sex == "m";
        // The sex is the second part of the model name: a_m_…, a_f_…, s_f_y_…, mp_m_…
        internal string Sex => Model.Name?.Split('_').ElementAtOrDefault(1)?.ToLowerInvariant();
        public bool BlockPermanentEvents { get; set; }
        public bool KeepTasks { get; set; }
        public Vector3 FrontPosition => GetOffsetPosition(new Vector3(0f, 1f, 0f));
        public TaskInvoker Tasks => tasks ?? (tasks = new TaskInvoker(this));

        /// <summary>For tests: the ped dies.</summary>
        public void Kill()
        {
            isDead = true;
            Game.Write($"{this} died");
        }

        public override Vector3 Position
        {
            get => CurrentVehicle ? CurrentVehicle.Position : base.Position;
            set { Leave(); base.Position = value; }
        }

        /// <summary>
        /// atGetIn is ignored, so a ped still getting in never counts; RagePluginHook counts it
        /// when atGetIn is true.
        /// </summary>
        public bool IsInVehicle(Vehicle vehicle, bool atGetIn) => this && vehicle && CurrentVehicle == vehicle;

        public void WarpIntoVehicle(Vehicle vehicle, int seat)
        {
            Seat(vehicle, seat);
            Game.Write($"{this} warped into {vehicle} seat {seat}");
        }

        internal void Seat(Vehicle vehicle, int seat)
        {
            Leave();
            if (vehicle.Seats.TryGetValue(seat, out var other)) other.CurrentVehicle = null;
            vehicle.Seats[seat] = this;
            CurrentVehicle = vehicle;
        }

        private void Leave()
        {
            if (CurrentVehicle == null) return;
            foreach (var seat in CurrentVehicle.Seats.Where(s => s.Value == this).ToList()) CurrentVehicle.Seats.Remove(seat.Key);
            base.Position = CurrentVehicle.Position;
            CurrentVehicle = null;
        }

        public override void Delete()
        {
            Leave();
            base.Delete();
        }

        /// <summary>
        /// This returns the enum value itself, whereas RagePluginHook looks up this ped's index for
        /// that bone.
        /// </summary>
        public int GetBoneIndex(PedBoneId bone) => (int)bone;
        public float DistanceTo(Vector3 position) => Vector3.Distance(Position, position);
        public float DistanceTo(Ped ped) => Vector3.Distance(Position, ped.Position);
    }

    public class Vehicle : Entity
    {
        internal readonly Dictionary<int, Ped> Seats = new Dictionary<int, Ped>();

        protected Vehicle() { }
        public Vehicle(Model model, Vector3 position, float heading) : base(model, position, heading) { }

        public float Speed { get; set; }
        public Color PrimaryColor { get; set; }
        public Color SecondaryColor { get; set; }
        public Color RimColor { get; set; }
        public string LicensePlate { get; set; } = "";
        public LicensePlateStyle LicensePlateStyle { get; set; }
        public bool IsStolen { get; set; }
        public bool IsSirenOn { get; set; }
        public Ped[] Occupants => Seats.Values.Where(p => p).ToArray();
        public Ped Driver => Seats.TryGetValue(-1, out var driver) && driver ? driver : null;
        public bool HasDriver => Driver != null;

        /// <summary>
        /// This only logs and the vehicle takes no damage, unlike RagePluginHook.
        /// </summary>
        public void Deform(Vector3 offset, float radius, float amount) =>
            Game.Write($"{this} deformed at {offset}, radius {radius}, amount {amount}");
    }

    public class Object : Entity
    {
        public Object(Model model, Vector3 position, float heading) : base(model, position, heading) { }

        /// <summary>
        /// This only logs, so the object does not follow the ped's bone afterwards, unlike
        /// RagePluginHook.
        /// </summary>
        public void AttachTo(Ped ped, int boneIndex, Vector3 offset, Rotator rotation) =>
            Game.Write($"{this} attached to {ped} bone {boneIndex}, offset {offset}, rotation {rotation}");
    }

    public class Blip
    {
        private static readonly Dictionary<uint, Blip> blips = new Dictionary<uint, Blip>();
        private static uint lastHandle;
        private readonly Entity entity;
        private Vector3 position;
        private Color color;
        private float alpha = 1f;
        internal uint Handle { get; }

        public Blip(Vector3 position, float radius)
        {
            lock (blips) { Handle = ++lastHandle; blips[Handle] = this; }
            this.position = position;
            Game.Write($"{this} created at {position}, radius {radius}");
        }

        public Blip(Entity entity)
        {
            lock (blips) { Handle = ++lastHandle; blips[Handle] = this; }
            this.entity = entity;
            Game.Write($"{this} created on {entity}");
        }

        internal static Blip Find(uint handle) { lock (blips) return blips.TryGetValue(handle, out var blip) ? blip : null; }

        public Vector3 Position { get => entity != null ? entity.Position : position; set => position = value; }
        public Color Color { get => color; set { color = value; Game.Write($"{this} colour {value.Name}"); } }
        public float Alpha { get => alpha; set { alpha = value; Game.Write($"{this} alpha {value}"); } }
        public bool IsRouteEnabled { get; set; }
        public BlipSprite Sprite { get; set; }
        public float Angle { get; set; }

        public void Flash(int interval, int duration) => Game.Write($"{this} flashes every {interval} ms for {duration} ms");

        public void Delete()
        {
            lock (blips) blips.Remove(Handle);
            Game.Write($"{this} deleted");
        }

        public static implicit operator bool(Blip blip) => blip != null && Find(blip.Handle) == blip;
        public override string ToString() => $"Blip {Handle}";
    }

    public static class ExtensionMethods
    {
        public static bool Exists(this Entity entity) => entity;
        public static bool Exists(this Blip blip) => blip;
        public static bool IsValid(this Ped ped) => ped;
    }

    /// <summary>Tasks run to their end at once.</summary>
    public class TaskInvoker
    {
        private readonly Ped ped;
        internal TaskInvoker(Ped ped) { this.ped = ped; }

        private Task Done(string what)
        {
            Game.Write($"{ped} {what}");
            return new Task();
        }

        public Task PlayAnimation(AnimationDictionary dictionary, string name, float blendIn, AnimationFlags flags) =>
            Done($"plays animation {dictionary}/{name} ({flags})");

        public Task PlayAnimation(AnimationDictionary dictionary, string name, int timeout, float blendIn, float blendOut, float startPosition, AnimationFlags flags) =>
            Done($"plays animation {dictionary}/{name} for {timeout} ms ({flags})");

        public Task FollowNavigationMeshToPosition(Vector3 position, float heading, float speed)
        {
            ped.Position = position;
            ped.Heading = heading;
            return Done($"walks to {position}");
        }

        public Task EnterVehicle(Vehicle vehicle, int seat)
        {
            ped.Seat(vehicle, seat);
            return Done($"enters {vehicle} seat {seat}");
        }

        public void CruiseWithVehicle(Vehicle vehicle, float speed, VehicleDrivingFlags flags) => Done($"cruises with {vehicle} at {speed}");
        public void Clear() => Done("tasks cleared");
        public void ClearImmediately() => Done("tasks cleared immediately");
        /// <summary>
        /// This is always NoTask, whereas RagePluginHook reports the status of the ped's current
        /// task.
        /// </summary>
        public TaskStatus CurrentTaskStatus => TaskStatus.NoTask;
    }

    public class Task
    {
        public float CurrentTimeRatio => 1f;
        public bool IsActive => false;
        /// <summary>
        /// This returns at once, whereas RagePluginHook blocks the calling fiber until the task
        /// ends or the timeout passes.
        /// </summary>
        public void WaitForCompletion(int timeout) { }
    }
}
