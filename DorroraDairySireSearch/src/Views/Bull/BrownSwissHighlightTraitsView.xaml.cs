using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrownSwissHighlightTraitsView : ContentView
    {
        public BrownSwissHighlightTraitsView(Models.Bull bull = null)
        {
            InitializeComponent();
            // The view model is created by the XAML BindingContext, so it exists only after
            // InitializeComponent runs.
            BrownSwissHighlightTraitsViewModel viewModel = BindingContext as BrownSwissHighlightTraitsViewModel;
            if (bull!=null)
            {
                viewModel.SetGeneralAttributes(bull);
            }
        }

        private void Grid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            //By default, data grid calculates the size by ignoring the text wrapping option. So calculate the size for user defined row height from second row. 
            if (e.Height == this.listTraits.RowHeight)
            {
                // Row 0 is the header row, which is kept at zero height.
                if (e.RowIndex != 0)
                {
                    e.Height = listTraits.GetRowHeight(e.RowIndex);
                    e.Handled = true;
                }
            }
        }

        private void Grid_SizeChanged(object sender, System.EventArgs e)
        {
            //Calculate the page height with respect to the Grid
            double height = 15;
            // Starts at 1 to skip the header row. With three records at the default 36, the height
            // is 15 + 108 = 123.
            for (int i = 1; i <= listTraits.View.Records.Count; i++)
                height += listTraits.GetRowHeight(i);

            listTraits.HeightRequest = height;
        }
    }
}
