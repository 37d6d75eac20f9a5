/*
 * Builds random serial-number strings in several fixed shapes, drawing every random value from
 * RandomNumberGenerator1. GenerateFirearmSerial picks a shape and fills it, using
 * GenerateRandomLetters for runs of letters; GenerateManufacturerSerial instead starts the serial
 * with a name the caller passes in.
 */
using System;
using System.Text;

using static CYNOVIA.Common.Utilities.RandomNumberGenerator1;

namespace CYNOVIA.Common.Utilities
{
    public class SerialNumber
    {
        /// <summary>
        /// Pool for the prefix shape; prefixes run from two to five characters, so serials of that
        /// shape vary in length.
        /// </summary>
        private static readonly string[] ManufacturerPrefixes = new[]
        {
        "GLOCK", "SIG", "COLT", "S&W", "HK", "FN", "BER", "REM", "WIN",
        "RUG", "KHR", "MOSS", "SAI", "DD", "BCM", "LMT"
    };

        public static string GenerateFirearmSerial()
        {
            // The value drawn here selects the shape; any value outside 0 to 4 falls through to
            // the default case.
            int formatType = RandomNumberGenerator1.Next(5);

            switch (formatType)
            {
                case 0: // Manufacturer prefix + numbers
                    string manufacturer = ManufacturerPrefixes[RandomNumberGenerator1.Next(ManufacturerPrefixes.Length)];
                    int serialNumber = RandomNumberGenerator1.Next(100000, 999999);
                    return $"{manufacturer}{serialNumber}";

                case 1: // Letters + numbers
                    string prefix = GenerateRandomLetters(3);
                    int numberPart = RandomNumberGenerator1.Next(1000, 9999);
                    return $"{prefix}{numberPart}";

                case 2: // Number groups with dash
                    int firstGroup = RandomNumberGenerator1.Next(100, 999);
                    int secondGroup = RandomNumberGenerator1.Next(10000, 99999);
                    return $"{firstGroup}-{secondGroup}";

                case 3: // International format
                    string countryCode = RandomNumberGenerator1.Next(2) == 0 ? "M" : "N";
                    int uniqueNumber = RandomNumberGenerator1.Next(1000000, 9999999);
                    return $"{countryCode}{uniqueNumber}";

                case 4: // Letter + numbers + letter suffix
                    // Unlike the letters from GenerateRandomLetters, this single letter may be I,
                    // O or Q.
                    char startLetter = (char)('A' + RandomNumberGenerator1.Next(26));
                    int middleNumber = RandomNumberGenerator1.Next(100, 999);
                    string suffix = GenerateRandomLetters(2);
                    return $"{startLetter}{middleNumber}{suffix}";

                default: // Pure alphanumeric
                    string letters = GenerateRandomLetters(2);
                    int mainNumber = RandomNumberGenerator1.Next(100000, 999999);
                    return $"{letters}{mainNumber}";
            }
        }

        /// <summary>
        /// Returns count letters from A to Z; any draw that lands on I, O or Q is rejected and
        /// drawn again, leaving 23 possible letters. A count of zero or less returns an empty
        /// string.
        /// </summary>
        private static string GenerateRandomLetters(int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                char letter;
                do
                {
                    letter = (char)('A' + RandomNumberGenerator1.Next(26));
                } while (letter == 'I' || letter == 'O' || letter == 'Q'); // Avoid ambiguous letters

                sb.Append(letter);
            }
            return sb.ToString();
        }

        public static string GenerateManufacturerSerial(string manufacturer)
        {
            // Keeps at most the first four characters, in upper case: "Beretta" becomes "BERE" and
            // "FN" stays "FN". A null name throws here.
            manufacturer = manufacturer.ToUpper().Substring(0, Math.Min(manufacturer.Length, 4));
            int number = RandomNumberGenerator1.Next(10000, 99999);
            return $"{manufacturer}{number}";
        }
    }
}
