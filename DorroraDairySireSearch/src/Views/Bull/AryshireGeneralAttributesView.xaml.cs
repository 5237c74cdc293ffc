/*
 * Loads a bull into this view's binding context view model, then stripes the BoxViews in the
 * general attributes grid. Styling runs after loading, because whether prices are shown decides
 * which boxes are styled.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;

using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    using Style = Xamarin.Forms.Style;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AryshireGeneralAttributesView : ContentView
    {
        public AryshireGeneralAttributesView(Models.Bull bull)
        {
            InitializeComponent();
            // A null bull skips loading, but the grid is still striped.
            if (bull != null)
            {
                var vm = BindingContext as AryshireGeneralAttributesViewModel;
                vm.SetGeneralAttributes(bull);
            }
            SetGeneralAttributesGridColors();
        }

        private void SetGeneralAttributesGridColors()
        {
            int count = 1;
            var vm = BindingContext as BaseGeneralAttributesViewModel;
            // When prices are hidden, the first three BoxViews keep their existing style.
            var priceCount = vm.IsShowingPrices ? 0 : 3;

            foreach (var child in gridGenAttributes.Children.Where(x => x.GetType().Equals(typeof(BoxView))).Skip(priceCount))
            {
                // Count starts at 1, so styled boxes alternate primary then alternate. With prices
                // hidden, the fourth BoxView is primary and the fifth is alternate.
                child.Style = ((count % 2) == 0) ? (Style)Application.Current.Resources["TraitGridAlternateBoxStyle"] :
                    (Style)Application.Current.Resources["TraitGridPrimaryBoxStyle"];
                count++;
            }
        }
    }
}
