/*
 * Shows a bull's Guernsey highlight traits in a grid, passing the bull to the view model already
 * in BindingContext and sizing rows and the grid to their measured heights.
 */
using System;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuernseyHighlightTraitsView : Xamarin.Forms.ContentView
    {
        public GuernseyHighlightTraitsView(Models.Bull bull)
        {
            InitializeComponent();

            var viewModel = BindingContext as ViewModels.Bull.GuernseyHighlightTraitsViewModel;

            // A null bull leaves the view model untouched.
            if (bull != null)
            {
                 viewModel.SetGeneralAttributes(bull);
            }
        }
        void Grid_QueryRowHeight(object sender, Syncfusion.SfDataGrid.XForms.QueryRowHeightEventArgs e)
        {
            // Only rows still at the grid's default height are remeasured, and row 0 keeps its
            // height.
            if (e.Height == listTraits.RowHeight)
            {
                if (e.RowIndex != 0)
                {
                    // without this code the other rows sizes would be set to 36
                    e.Height = listTraits.GetRowHeight(e.RowIndex);
                    e.Handled = true;
                }
            }
        }
        private void Grid_SizeChanged(object sender, EventArgs e)
        {
            // Starts from 15 and adds the heights of rows 1 through the record count, skipping row
            // 0, so three rows of 30 give 105.
            double gridRowHeight = 15;

            for (int i = 1; i <= listTraits.View.Records.Count; i++)
                gridRowHeight += listTraits.GetRowHeight(i);

            listTraits.HeightRequest = gridRowHeight;
        }
    }

}
