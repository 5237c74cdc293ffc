/*
 * Resource dictionary whose entries are loaded from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.Style.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontSizes : ResourceDictionary
    {
        public FontSizes()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
