/*
 * Shows a bull's highlight traits in a data grid and passes the bull to the view model that serves
 * as the binding context. Data rows take heights from SfDataGridHelpers, and the grid's height
 * request is set to the sum of those heights plus 15.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.SfDataGrid.XForms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MilkingShorthornHighlightTraitsView : ContentView
    {
        public MilkingShorthornHighlightTraitsView(Models.Bull bull)
        {
            InitializeComponent();

            var _viewModel = BindingContext as MilkingShorthornHighlightTraitsViewModel;

            // A null bull leaves the view model's attributes unset.
            if (bull != null)
            {
                _viewModel.SetGeneralAttributes(bull);
            }
        }

        void Grid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            // Only heights still at the grid's default are replaced.
            if (e.Height != listTraits.RowHeight)
            {
                return;
            }
            // Row 0 keeps the default height.
            if (e.RowIndex != 0)
            {
                e.Height = SfDataGridHelpers.GetRowHeight(this.listTraits, e.RowIndex);
                e.Handled = true;
            }
        }

        private void Grid_SizeChanged(object sender, EventArgs e)
        {
            double totalHeight = 15;

            // Indexes 1 to Count match the rows QueryRowHeight sizes; three records of 40 give 15
            // + 120 = 135.
            for (int i = 1; i <= listTraits.View.Records.Count; i++)
            {
                totalHeight += SfDataGridHelpers.GetRowHeight(this.listTraits, i);
            }

            listTraits.HeightRequest = totalHeight;
        }
    }
}
