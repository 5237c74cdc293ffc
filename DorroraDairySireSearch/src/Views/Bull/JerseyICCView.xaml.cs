/*
 * Passes a given bull to the view model found in the binding context after the markup loads, so
 * the view model can set its ideal commercial cow information.
 */
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Resources;
using Dorrora.DairySireSearch.ViewModels.Bull;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JerseyICCView : ContentView
    {
        public JerseyICCView(Models.Bull bull = null)
        {
            // This runs first because the binding context is read only afterwards.
            InitializeComponent();

            var context = BindingContext as JerseyICCViewModel;
            // With no bull, the view model is left untouched.
            if (bull != null)
            {
                context.SetIdealCommercialCowInformation(bull);
            }
        }
    }
}
