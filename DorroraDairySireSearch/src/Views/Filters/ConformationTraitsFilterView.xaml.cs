/*
 * Code-behind of a compiled XAML page: it turns off the navigation bar, then loads the content
 * declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConformationTraitsFilterView : ContentPage
    {
        public ConformationTraitsFilterView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
