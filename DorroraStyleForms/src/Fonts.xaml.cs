/*
 * A resource dictionary populated from paired XAML, compiled at build time and loaded on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.Style.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Fonts : ResourceDictionary
    {
		public Fonts()
        {
			InitializeComponent();
        }
    }
}
