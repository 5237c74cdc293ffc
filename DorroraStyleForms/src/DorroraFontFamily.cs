/*
 * Exposes font family names for four weights as assignable static strings, and the empty
 * constructor only runs the DorroraStyle base constructor.
 */
using Xamarin.Forms;

namespace Dorrora.Style.Forms
{
    public class DorroraFontFamily : DorroraStyle
    {
        public static string Regular = "Poppins-Regular";
        public static string Bold = "Poppins-Bold";
        public static string Medium = "Poppins-Medium";
        public static string Light = "Poppins-Light";

        public DorroraFontFamily()
        {

        }

    }
}
