using System;

namespace Dorrora.DairySireSearch.Helpers
{
    public static class TraitValueAdjustor
    {
        /// <summary>
        /// Formats with exactly 0, 1 or 2 decimals in the current culture. For example, 3.14159
        /// gives "3.14" for 2 and "3" for 0. Any other count uses the double's default ToString.
        /// </summary>
        public static string AdjustValueToReflectNumberOfDecimals(double? value, int numberOfDecimals)
        {
            // A null value converts to 0 here and is then discarded by the null check. NaN or
            // infinity throws OverflowException at this point.
            var decimalValue = Convert.ToDecimal(value);

            //there is a null check on the binding value, but some values are still sneaking in
            //so just return a null.
            if (value == null)
            {
                // Callers must accept null, not an empty string.
                return null;
            }

            if (numberOfDecimals == 1)
            {
                return decimalValue.ToString("0.0");
            }
            else if (numberOfDecimals == 2)
            {
                return decimalValue.ToString("0.00");
            }
            else if (numberOfDecimals == 0)
            {
                return decimalValue.ToString("0");
            }

            return value.ToString();
        }
    }
}
