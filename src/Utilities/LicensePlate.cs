using System.Text;
using Rage;

namespace CYNOVIA.Common.Utilities;
    
public static class LicensePlate
{
    /// <summary>
    /// Set the specified vehicle with a random license plate.
    /// </summary>
    /// <param name="vehicle">Vehicle to set the license plate.</param>
    public static void RandomLicensePlateNumbers(this Vehicle vehicle) => vehicle.LicensePlate = CreateRandomNumbers();

    /// <summary>
    /// Create a random license plate.
    /// </summary>
    public static string CreateRandomNumbers()
    {
        // Format is two digits, three capital letters A to Z (Next's upper bound is exclusive),
        // then three digits, for example 12ABC345.
        var builder = new StringBuilder();
        builder.Append(RandomNumberGenerator1.Next(0, 10));
        builder.Append(RandomNumberGenerator1.Next(0, 10));

        for (int i = 0; i < 3; i++)
        {
            builder.Append((char)RandomNumberGenerator1.Next(65, 91));
        }

        builder.Append(RandomNumberGenerator1.Next(0, 10));
        builder.Append(RandomNumberGenerator1.Next(0, 10));
        builder.Append(RandomNumberGenerator1.Next(0, 10));

        return builder.ToString();
    }
}
