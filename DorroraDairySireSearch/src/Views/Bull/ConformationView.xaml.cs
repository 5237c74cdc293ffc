/*
 * Displays a bull's conformation chart. The constructor sets a ConformationViewModel as the
 * binding context, built from the bull when one is given. Each category axis label is then rebuilt
 * from that view model's ChartDataValuesAndDescriptors, using the label's axis position as the
 * index.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConformationView : ContentView
    {
        public ConformationView(Models.Bull bull = null)
        {
            InitializeComponent();
            if (bull != null)
            {
                this.BindingContext = new ConformationViewModel(bull);
            }
            else
            {
                this.BindingContext = new ConformationViewModel();
            }

            // Only on UWP are primary axis labels capped at a width of 120.
            if (Device.RuntimePlatform == "UWP")
                conformChart.PrimaryAxis.LabelStyle.MaxWidth = 120;
        }

        private void CategoryAxis_LabelCreated(object sender, ChartAxisLabelEventArgs e)
        {
            var viewModel = BindingContext as ConformationViewModel;
            // Each label becomes two lines, the formatted trait value above the trait text. The
            // position is cast to int, so position 2 reads item 2.
            e.LabelContent = viewModel.ChartDataValuesAndDescriptors[(int)e.Position].TraitValueAsFormattedString + "\n" +
                    viewModel.ChartDataValuesAndDescriptors[(int)e.Position].TraitValueText.ToString();
        }
    }
}
