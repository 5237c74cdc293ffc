/*
 * Rounds a double down or up to a given number of decimal places by scaling by a power of ten,
 * flooring or ceiling, then scaling back.
 */
using System;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch
{
    public static class DoubleExtension
    {
        public static double Floor(this double value, int decimalPlaces)
        {
            var pow = Math.Pow(10, decimalPlaces);
            // Clears binary noise first: 1.15 * 100 is 114.99999999999999, which would floor to
            // 1.14; rounding gives 115, and the result is 1.15.
            var rounded = Math.Round(value * pow, 5);
            var newValue = Math.Floor(rounded) / pow;
            return newValue;
        }

        public static double Ceiling(this double value, int decimalPlaces)
        {
            var pow = Math.Pow(10, decimalPlaces);
            var rounded = Math.Round(value * pow, 5);
            var newValue = Math.Ceiling(rounded) / pow;
            return newValue;
        }
    }
}
