/*
 * Fills a bull's production trait list through the view model found in BindingContext, then sizes
 * the list to its rows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductionView : ContentView
    {
        public ProductionView(Models.Bull bull = null)
        {
            InitializeComponent();

            var viewModel = BindingContext as ProductionViewModel;

            // Without a bull the view model is not filled, and the list keeps whatever items it
            // already has.
            if (bull != null)
            {
                viewModel.PopulateProductionView(bull);
            }

            int count = (listProductionView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<BullDetailTraitDisplayModel>).Count;
            // At 40 units per row, 5 traits give a height of 200 and an empty list gives 0.
            listProductionView.HeightRequest = count * 40;
        }
    }
}
