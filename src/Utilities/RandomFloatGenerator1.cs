/*
 * Builds random floats by formatting a random integer part and a random part from 0 to 999 as
 * "int.decimal" text, then parsing it with the invariant culture so the dot is read as the decimal
 * separator in any locale. The second part is read as decimal digits, not thousandths: 12 and 5
 * give "12.5", which is 12.5, and -3 and 250 give "-3.250", which is -3.25.
 */
using System.Globalization;

namespace CYNOVIA.Common.Utilities
{
    public class RandomFloatGenerator1
    {
        public static float GetRandomFloat()
        {
            // Integer part ranges from -4000 to 7999, because the upper bound is exclusive.
            int intpart = RandomNumberGenerator1.Next(-4000, 8000);
            int decimalpart = RandomNumberGenerator1.Next(0, 1000);
            string structured_float = $"{intpart}.{decimalpart}";
            return float.Parse(structured_float, CultureInfo.InvariantCulture);
        }

        public static float GetRandomXFloatInGTA()
        {
            float intpart = RandomFloatX();
            int decimalpart = RandomNumberGenerator1.Next(0, 1000);
            string structuredFloat = $"{intpart}.{decimalpart}";
            return float.Parse(structuredFloat, CultureInfo.InvariantCulture);
        }

        public static float GetRandomYFloatInGTA()
        {
            float intpart = RandomFloatY();
            int decimalpart = RandomNumberGenerator1.Next(0, 1000);
            string structuredFloat = $"{intpart}.{decimalpart}";
            return float.Parse(structuredFloat, CultureInfo.InvariantCulture);
        }

        public static float GetRandomZFloatInGTA()
        {
            float intpart = RandomFloatZ();
            int decimalpart = RandomNumberGenerator1.Next(0, 1000);
            string structuredFloat = $"{intpart}.{decimalpart}";
            return float.Parse(structuredFloat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whole-number ranges: X from -3900 to 5999, Y from -4000 to 7999, and Z from -999 to 998.
        /// </summary>
        public static float RandomFloatX() => RandomNumberGenerator1.Next(-3900, 6000);

        public static float RandomFloatY() => RandomNumberGenerator1.Next(-4000, 8000);

        public static float RandomFloatZ() => RandomNumberGenerator1.Next(-999, 999);

    }
}
