/*
 * Builds a resource dictionary whose entries come from its companion XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.Style.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DorroraStyle : ResourceDictionary
    {
        public DorroraStyle()
        {
            // Without this call the XAML-declared resources are never added.
            InitializeComponent();
        }
    }
}
