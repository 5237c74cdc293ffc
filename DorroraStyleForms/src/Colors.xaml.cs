/*
 * A resource dictionary whose entries come from its paired XAML markup, which is compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.Style.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            // Without this call, the dictionary stays empty.
            InitializeComponent();
        }
    }
}
