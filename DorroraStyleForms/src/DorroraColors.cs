/*
 * Defines the app's color palette as static Xamarin.Forms Color fields, each parsed by
 * Color.FromHex from a six-digit RGB hex string when the class is first initialized. Nested Beef
 * and Dairy classes group colors for those two categories. The fields are public and not readonly,
 * so assigning one changes the color every later reader sees.
 */
using System;

using Xamarin.Forms;

namespace Dorrora.Style.Forms
{
    public static class DorroraColors
    {
        public static Color Action = Color.FromHex("#00948D");

        public static Color Highlight = Color.FromHex("#A1D8D0");

        public static Color Background = Color.FromHex("#065056");

        public static Color Alert = Color.FromHex("#FF9929");

        /// <summary>
        /// Color.FromHex accepts the string with or without a leading '#', so this parses to opaque
        /// red just like the '#'-prefixed entries.
        /// </summary>
        public static Color Error = Color.FromHex("FF0000");

        public static Color ActionVeryDark = Color.FromHex("021F21");

        public static Color Black = Color.FromHex("#000000");

        public static Color DarkGray = Color.FromHex("#555659");

        public static Color MediumGray = Color.FromHex("#999898");

        public static Color MediumLightGray = Color.FromHex("#B3B3B3");

        public static Color LightGray = Color.FromHex("#D1CFCD");

        public static Color VeryLightGray = Color.FromHex("#F2F2F2");

        public static Color White = Color.FromHex("#FFFFFF");

        public static class Beef
        {
            public static Color General = Color.FromHex("#25798a");

            public static Color Production = Color.FromHex("#0b2c4c");

            public static Color Maternal = Color.FromHex("#3a1e4a");

            public static Color Carcass = Color.FromHex("#4c2e0d");

            public static Color Index = Color.FromHex("#57110f");

            /// <summary>
            /// Media uses the same hex value as Index, so both render identically.
            /// </summary>
            public static Color Media = Color.FromHex("#57110f");
        }

        public static class Dairy
        {
            public static Color Highlights = Color.FromHex("#00958e");

            public static Color General = Color.FromHex("#1E6371");

            public static Color ICC = Color.FromHex("#2B8FA1");

            public static Color Production = Color.FromHex("#442356");

            public static Color Health = Color.FromHex("#0D3359");

            public static Color Calving = Color.FromHex("#3EB2CD");

            public static Color Conformation = Color.FromHex("#7F993A");

            public static Color VIPColor = Color.FromHex("#442356");

            /// <summary>
            /// Company repeats the top-level Action value but is a separate field, so reassigning
            /// either leaves the other unchanged.
            /// </summary>
            public static Color Company = Color.FromHex("#00948D");
        }
    }
}
