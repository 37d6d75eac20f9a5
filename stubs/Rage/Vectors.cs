// Stand-in for RagePluginHook's vector and rotation types (namespace Rage); see README.md.
using System;
using System.Globalization;

namespace Rage
{
    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
    }

    /// <summary>
    /// No arithmetic operators or length members are defined here, unlike the RagePluginHook
    /// Vector3, so offsets are built component by component.
    /// </summary>
    public struct Vector3
    {
        private static readonly Random random = new Random();
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 Zero => new Vector3();

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));

        public float DistanceTo(Vector3 other) => Distance(this, other);
        public float DistanceTo(Entity entity) => Distance(this, entity.Position);

        /// <summary>A point at the given distance in a random direction on the ground plane.</summary>
        public Vector3 Around(float distance) => Around(distance, distance);

        public Vector3 Around(float minDistance, float maxDistance)
        {
            double angle, distance;
            lock (random)
            {
                angle = random.NextDouble() * 2 * Math.PI;
                distance = minDistance + random.NextDouble() * (maxDistance - minDistance);
            }
            return new Vector3(X + (float)(Math.Cos(angle) * distance), Y + (float)(Math.Sin(angle) * distance), Z);
        }

        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3 v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", X, Y, Z);
    }

    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(Vector3 xyz, float w) { X = xyz.X; Y = xyz.Y; Z = xyz.Z; W = w; }
    }

    public struct Rotator
    {
        /// <summary>
        /// The angles are private and only ToString shows them, whereas the RagePluginHook Rotator
        /// exposes Pitch, Roll and Yaw.
        /// </summary>
        private readonly float pitch, roll, yaw;
        public Rotator(float pitch, float roll, float yaw) { this.pitch = pitch; this.roll = roll; this.yaw = yaw; }
        public static Rotator Zero => new Rotator();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "[{0:0.##}, {1:0.##}, {2:0.##}]", pitch, roll, yaw);
    }

    public static class MathHelper
    {
        private static readonly Random random = new Random();
        public static float ConvertMetersPerSecondToKilometersPerHour(float metersPerSecond) => metersPerSecond * 3.6f;
        public static float ConvertMilesPerHourToMetersPerSecond(float milesPerHour) => milesPerHour * 0.44704f;
        public static float Clamp(float value, float min, float max) => Math.Min(max, Math.Max(min, value));
        public static float GetRandomSingle(float min, float max) { lock (random) return min + (float)random.NextDouble() * (max - min); }
    }
}
