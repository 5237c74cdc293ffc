/*
 * Shows calving traits by reading the view model that its markup sets as binding context, and
 * filling it from a bull when one is given.
 */
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalvingTraitsView : ContentView
    {
        public CalvingTraitsView(Models.Bull bull = null)
        {
            InitializeComponent();

            // Read after InitializeComponent, so the markup's binding context is already set.
            var viewModel = BindingContext as CalvingTraitsViewModel;
            // Without a bull, the view model is left unpopulated.
            if (bull != null)
            {
                viewModel.PopulateCalvingTraits(bull);
            }
        }
    }
}
