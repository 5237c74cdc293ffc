/*
 * Holds type-scale sizes as assignable static doubles for Xamarin.Forms FontSize, with headings
 * falling from 42 to 16 and other text from 14 to 8.
 */
using Xamarin.Forms;

namespace Dorrora.Style.Forms
{
    public static class DorroraFontSizes
    {
        public static double H1 = 42;

        public static double H2 = 36;

        public static double H3 = 28;

        public static double H4 = 24;

        public static double H5 = 18;

        public static double H6 = 16;

        public static double Body1 = 14;

        public static double Body2 = 12;

        public static double Subtitle1 = 11;

        public static double Subtitle2 = 10;

        /// <summary>
        /// Button shares Body2's value of 12.
        /// </summary>
        public static double Button = 12;

        public static double Caption = 10;

        public static double Overline = 10;

        public static double CaptionSmall = 8;
    }
}
