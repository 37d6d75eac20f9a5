/*
 * Builds random serial-number strings for firearms from one shared random source,
 * Utilities.RandomNumberGenerator1. GenerateFirearmSerial picks a layout and fills it with digits
 * and with letters from GenerateRandomLetters, while GenerateManufacturerSerial makes a prefix
 * from a given name.
 */
using System;

namespace CYNOVIA.Common
{
    public class SerialNumber
    {
        // Firearms/Serialnummer
        private static readonly string[] ManufacturerPrefixes =
        {
            "GLOCK", "SIG", "COLT", "S&W", "HK", "FN", "BER", "REM", "WIN", "RUG",
            "KHR", "MOSS", "SAI", "DD", "BCM", "LMT"
        };

        public static string GenerateFirearmSerial()
        {
            // Next(5) yields 0 through 4, selecting one of the numbered cases.
            var format = Utilities.RandomNumberGenerator1.Next(5);

            switch (format)
            {
                case 0: // Format: GLOCK123456 (Herstellerkürzel + 6 Zahlen)
                    // The upper bound of Next is exclusive, so the number runs from 100000 to
                    // 999998 and always has six digits, e.g. "HK" + 482913 gives "HK482913".
                    return ManufacturerPrefixes[Utilities.RandomNumberGenerator1.Next(ManufacturerPrefixes.Length)] + Utilities.RandomNumberGenerator1.Next(100000, 999999);

                case 1: // Format: ABC1234 (3 Buchstaben + 4 Zahlen)
                    return GenerateRandomLetters(3) + Utilities.RandomNumberGenerator1.Next(1000, 9999);

                case 2: // Format: 123-45678 (3 Zahlen + - + 5 Zahlen)
                    return Utilities.RandomNumberGenerator1.Next(100, 999) + "-" + Utilities.RandomNumberGenerator1.Next(10000, 99999);

                case 3: // Format: M1234567 oder N1234567 (1 Buchstabe + 7 Zahlen)
                    return (Utilities.RandomNumberGenerator1.Next(2) == 0 ? "M" : "N") + Utilities.RandomNumberGenerator1.Next(1000000, 9999999);

                case 4: // Format: A123BC (1 Buchstabe + 3 Zahlen + 2 Buchstaben)
                    // This letter is drawn from all 26, so unlike GenerateRandomLetters it may be
                    // I, O or Q.
                    return ((char)('A' + Utilities.RandomNumberGenerator1.Next(26))).ToString() +
                           Utilities.RandomNumberGenerator1.Next(100, 999) +
                           GenerateRandomLetters(2);

                default: // Format: AB123456 (2 Buchstaben + 6 Zahlen)
                    return GenerateRandomLetters(2) + Utilities.RandomNumberGenerator1.Next(100000, 999999);
            }
        }

        private static string GenerateRandomLetters(int count)
        {
            var letters = new System.Text.StringBuilder();
            for (int i = 0; i < count; i++)
            {
                char letter;
                do
                {
                    // Rejected letters are drawn again, so each position ends up as one of the 23
                    // remaining letters.
                    letter = (char)('A' + Utilities.RandomNumberGenerator1.Next(26));
                }
                while (letter == 'I' || letter == 'O' || letter == 'Q'); // I, O und Q sind nicht erlaubt

                letters.Append(letter);
            }
            return letters.ToString();
        }

        public static string GenerateManufacturerSerial(string manufacturer)
        {
            // Math.Min keeps Substring in range for names under four characters, so "Beretta"
            // becomes "BERE" and "fn" becomes "FN"; a null name throws.
            manufacturer = manufacturer.ToUpper().Substring(0, Math.Min(manufacturer.Length, 4));
            // Five digits, from 10000 to 99998, follow the prefix.
            return manufacturer + Utilities.RandomNumberGenerator1.Next(10000, 99999);
        }
    }
}
