/*
 * Loads the bull pedigree layout and, when given a bull, passes it to the view model held in its
 * binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullPedigreeView : ContentView
    {
        public BullPedigreeView(Models.Bull bull = null)
        {
            InitializeComponent();
            // A null bull skips the assignment, so the view model's current bull stays unchanged.
            if(bull != null)
            {
                var viewModel = BindingContext as BullPedigreeViewModel;
                viewModel.CurrentBull = bull;
            }
        }
    }
}
