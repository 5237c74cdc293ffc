/*
 * Builds the Holstein ideal commercial cow view and, when a bull is given, passes it to the view
 * model taken from the binding context.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HolsteinICCView : ContentView
    {
        public HolsteinICCView(Models.Bull bull = null)
        {
            InitializeComponent();

            // This is read after InitializeComponent has loaded the XAML; the as-cast gives null
            // if the context is another type.
            var viewModel = BindingContext as HolsteinICCViewModel;

            if (bull != null)
            {
                viewModel.SetIdealCommercialCowInformation(bull);
            }
        }
    }
}
