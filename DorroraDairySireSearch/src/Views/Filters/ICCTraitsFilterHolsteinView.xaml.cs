/*
 * Compiled XAML page whose constructor hides the navigation bar, then lets InitializeComponent
 * create the controls its XAML declares.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ICCTraitsFilterHolsteinView : ContentPage
    {
        public ICCTraitsFilterHolsteinView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
