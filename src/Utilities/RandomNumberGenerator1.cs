/*
 * Wraps one shared System.Random. The two-argument Next throws ArgumentException unless min is
 * less than max, and it excludes max.
 */
using Rage;

namespace CYNOVIA.Common.Utilities
{
    public class RandomNumberGenerator1
    {
        private static System.Random random = new System.Random();

        public static int Next(int maxValue) => random.Next(maxValue);
        public static int Next(int minValue, int maxValue) => minValue < maxValue ? random.Next(minValue, maxValue) : throw new System.ArgumentException("minValue must be less than maxValue");
    }
}
