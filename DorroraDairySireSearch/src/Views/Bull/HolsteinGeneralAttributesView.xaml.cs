/*
 * Builds the bull's general-attributes view: a bull passed in fills the view model, and the
 * attribute grid's BoxViews then get alternating styles, skipping the first three boxes when
 * prices are hidden.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;

namespace Dorrora.DairySireSearch.Views.Bull
{
    using Style = Xamarin.Forms.Style;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HolsteinGeneralAttributesView : ContentView
    {
        public HolsteinGeneralAttributesView(Models.Bull bull = null)
        {
            InitializeComponent();

            var viewModel = BindingContext as HolsteinGeneralAttributesViewModel;
            if (bull != null)
            {
                viewModel.SetGeneralAttributes(bull);
            }
            // Styling runs after the optional fill, so it reads IsShowingPrices after any change
            // the bull makes.
            SetGeneralAttributesGridColors();
        }

        private void SetGeneralAttributesGridColors()
        {
            int counter = 1;
            var viewModel = (BindingContext as BaseGeneralAttributesViewModel);
            var skipCount = viewModel.IsShowingPrices ? 0 : 3;
            foreach (var view in gridGenAttributes.Children.Where(x => x.GetType() == typeof(BoxView)).Skip(skipCount))
            {
                // Counter starts at 1, so styled boxes go primary, alternate, primary in turn.
                view.Style = (counter % 2 == 0) ? (Style)Application.Current.Resources["TraitGridAlternateBoxStyle"] : (Style)Application.Current.Resources["TraitGridPrimaryBoxStyle"];
                counter++;
            }
        }
    }
}
