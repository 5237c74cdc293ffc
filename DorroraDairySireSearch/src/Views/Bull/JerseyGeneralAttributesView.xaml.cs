/*
 * Builds a view of a Jersey bull's general attributes. The constructor passes the optional bull to
 * the view model that XAML sets as BindingContext, then stripes the grid's BoxViews with
 * alternating styles from application resources.
 */
using System.Linq;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    using Style = Xamarin.Forms.Style;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JerseyGeneralAttributesView : ContentView
    {
        public JerseyGeneralAttributesView(Models.Bull bull = null)
        {
            InitializeComponent();

            var viewModel = BindingContext as JerseyGeneralAttributesViewModel;

            if (bull != null)
            {
                viewModel.SetGeneralAttributes(bull);
            }

            SetGeneralAttributesGridColors();
        }

        private void SetGeneralAttributesGridColors()
        {
            var counter = 1;
            var viewModel = BindingContext as BaseGeneralAttributesViewModel;
            // When prices are hidden, the first three BoxViews are left unstyled and striping
            // starts at the fourth.
            var numberOfChildrenToSkip = viewModel.IsShowingPrices ? 0 : 3;

            foreach (var child in gridGenAttributes.Children
                .Where(x => x.GetType() == typeof(BoxView))
                .Skip(numberOfChildrenToSkip))
            {
                // Counter starts at 1, so the styled boxes go primary, alternate, primary, and so
                // on.
                child.Style = counter % 2 == 0
                ? (Style)Application.Current.Resources["TraitGridAlternateBoxStyle"]
                : (Style)Application.Current.Resources["TraitGridPrimaryBoxStyle"];

                counter++;
            }
        }
    }
}
