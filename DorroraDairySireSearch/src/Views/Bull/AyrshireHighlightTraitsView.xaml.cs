/*
 * Shows a bull's highlight traits in a Syncfusion data grid. The constructor loads the XAML and
 * passes the bull to the view model found in BindingContext. The grid's event handlers fit each
 * data row to its content and set the grid's height to the total of those rows.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Syncfusion.SfDataGrid.XForms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.Data.Extensions;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AryshireHighlightTraitsView : ContentView
    {
        public AryshireHighlightTraitsView(Models.Bull bull)
        {
            InitializeComponent();

            // The view model is read only after InitializeComponent; a null bull leaves its
            // attributes unset.
            var viewModel = BindingContext as AyrshireHighlightTraitsViewModel;

            if (bull != null)
            {
                viewModel.SetGeneralAttributes(bull);
            }
        }

        private void Grid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            // Row 0 and rows already changed from the default RowHeight are left alone; Handled
            // makes the grid use the new height.
            if (e.Height == this.listTraits.RowHeight)
            {
                if (e.RowIndex != 0)
                {
                    e.Height = this.listTraits.GetRowHeight(e.RowIndex);
                    e.Handled = true;
                }
            }
        }

        private void Grid_SizeChanged(object sender, EventArgs e)
        {
            // Starts at 15 and adds rows 1 to Count, skipping header row 0; for example, three
            // 40-high rows give 135.
            var totalHeight = 15d;

            for (var i = 1; i <= this.listTraits.View.Records.Count; i++)
            {
                totalHeight += this.listTraits.GetRowHeight(i);
            }

            this.listTraits.HeightRequest = totalHeight;
        }
    }
}
