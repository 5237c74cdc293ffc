/*
 * Page code-behind that switches off the navigation bar before InitializeComponent builds the
 * content declared in the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralTraitsFilterView : ContentPage
    {
        public GeneralTraitsFilterView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
