using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.App
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeefXDairyView : ContentPage
    {
        public BeefXDairyView()
        {
            //Remove the nav bar, the page has its own back button
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
        }
    }
}
