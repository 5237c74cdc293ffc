/*
 * Code-behind for a compiled XAML page; its constructor hides the navigation bar and then builds
 * the page from the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ICCTraitsFilterJerseyView : ContentPage
    {
        public ICCTraitsFilterJerseyView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
