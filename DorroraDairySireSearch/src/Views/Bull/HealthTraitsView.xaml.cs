/*
 * Shows a bull's health traits in a data grid and fills the view model declared in XAML when a
 * bull is passed. Data rows are sized from their content, and the grid's requested height is set
 * to the sum of those row heights.
 */
using System;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.SFDataGridStyles;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.ListView.XForms;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthTraitsView : ContentView
    {
        public HealthTraitsView(Models.Bull bull = null)
        {
            InitializeComponent();
            // BindingContext must already be a HealthTraitsViewModel from the XAML; otherwise the
            // cast yields null.
            HealthTraitsViewModel model = BindingContext as HealthTraitsViewModel;
            if (bull != null)
            {
                model.PopulateHealthTraits(bull);
            }
        }

        private void ListHealthView_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            // Only rows still at the default RowHeight are resized; row 0 keeps the default.
            if (e.Height == this.listHealthView.RowHeight)
            {
                if (e.RowIndex != 0)
                {
                    e.Height = this.listHealthView.GetRowHeight(e.RowIndex);
                    e.Handled = true;
                }
            }
        }

        private void ListHealthView_SizeChanged(object sender, EventArgs e)
        {
            double height = 0;
            // Starts at 1 to skip row 0, so three records sum the heights of rows 1 to 3.
            for (int rowIndex = 1; rowIndex <= this.listHealthView.View.Records.Count; rowIndex++)
                height += this.listHealthView.GetRowHeight(rowIndex);
            this.listHealthView.HeightRequest = height;
        }
    }
}
