/*
 * Creates this content page without arguments, building its layout from XAML compiled at build
 * time.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductionTraitsFilterView : ContentPage
    {
        public ProductionTraitsFilterView()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
