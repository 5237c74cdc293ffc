/*
 * Code-behind for a compiled XAML page that hides the navigation bar and then builds its content
 * from the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalvingTraitsFilterView : ContentPage
    {
        public CalvingTraitsFilterView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
