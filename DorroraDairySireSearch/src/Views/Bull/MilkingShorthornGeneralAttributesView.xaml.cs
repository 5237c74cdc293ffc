/*
 * Shows a Milking Shorthorn bull's general attributes. The constructor loads the layout, fills the
 * bound view model from the bull when one is given, then styles the grid's boxes in alternating
 * rows.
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
    public partial class MilkingShorthornGeneralAttributesView : ContentView
    {
        public MilkingShorthornGeneralAttributesView(Models.Bull bull)
        {
            InitializeComponent();
            // After InitializeComponent the binding context must be this view model, or viewModel
            // is null.
            BaseGeneralAttributesViewModel viewModel = BindingContext as MilkingShorthornGeneralAttributesViewModel;
            if (bull != null)
            {
                viewModel.SetGeneralAttributes(bull);
            }

            SetGeneralAttributesGridColors();
        }

        #region Set View Components Colors

        readonly Style primaryStyle = (Style)Application.Current.Resources["TraitGridPrimaryBoxStyle"];
        readonly Style alternateStyle = (Style)Application.Current.Resources["TraitGridAlternateBoxStyle"];

        private void SetGeneralAttributesGridColors()
        {
            int counter = 1;
            BaseGeneralAttributesViewModel viewModel = BindingContext as BaseGeneralAttributesViewModel;

            // With prices hidden, the first three boxes are skipped and keep their own style.
            int childIndexStartSettingColor = viewModel.IsShowingPrices == true ? 0 : 3;

            foreach (BoxView view in gridGenAttributes.Children.Where(x => x.GetType() == typeof(BoxView)).Skip(childIndexStartSettingColor))
            {
                // counter starts at 1, so styled boxes go primary, alternate, primary, and so on.
                view.Style = counter % 2 == 0 ? alternateStyle : primaryStyle;
                counter++;
            }
        }
        #endregion
    }
}
