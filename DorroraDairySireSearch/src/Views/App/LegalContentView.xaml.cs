/*
 * Code-behind for a Xamarin.Forms view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.App
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LegalContentView : ContentView
    {
        public LegalContentView()
        {
            // Loads the XAML-declared content; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
