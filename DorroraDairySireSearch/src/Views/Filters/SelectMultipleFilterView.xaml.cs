/*
 * Compiled XAML page: the constructor switches the navigation bar off, then InitializeComponent
 * creates the content that the XAML declares.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectMultipleFilterView : ContentPage
    {
        public SelectMultipleFilterView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
