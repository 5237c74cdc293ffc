/*
 * Holds process-wide static safe-area insets, each zero until some code sets it.
 */
namespace Dorrora.DairySireSearch.Models
{
    public static class iOSSafeAreaModel
    {
        public static double Left { get; set; }
        public static double Right { get; set; }
        public static double Top { get; set; }
        public static double Bottom { get; set; }
    }
}
