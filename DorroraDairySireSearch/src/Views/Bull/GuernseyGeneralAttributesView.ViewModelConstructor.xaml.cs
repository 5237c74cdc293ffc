/*
 * Loads the compiled XAML layout, then binds it to a new Guernsey general attributes view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuernseyGeneralAttributesView : ContentView
    {
        public GuernseyGeneralAttributesView()
        {
            InitializeComponent();

            // Each view gets a separate view model instance.
            BindingContext = new ViewModels.Bull.GuernseyGeneralAttributesViewModel();
        }

       
    }
}
