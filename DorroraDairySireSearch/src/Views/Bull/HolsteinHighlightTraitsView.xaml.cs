/*
 * Shows a bull's highlight traits in a data grid, filling the view model from an optional bull and
 * setting the grid's height request to the summed height of its record rows.
 */
using System;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HolsteinHighlightTraitsView : ContentView
	{
		public HolsteinHighlightTraitsView(Models.Bull bull = null)
		{
			InitializeComponent();

			var viewModel = this.BindingContext as HolsteinHighlightTraitsViewModel;

			if (bull != null)
			{
				viewModel.SetGeneralAttributes(bull);				
			}
		}

		void Grid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
		{
			// Only rows still at the default row height are measured; row 0 keeps its height.
			if (e.Height == listTraits.RowHeight)
			{
				if (e.RowIndex != 0)
				{
					e.Height = listTraits.GetRowHeight(e.RowIndex);
					e.Handled = true;
				}
			}
		}

		void Grid_SizeChanged(object sender, EventArgs e)
        {
			// Adds 15 to the heights of rows 1 through the record count, skipping row 0; three
			// 40-high rows give 135.
			double column1Height = 15;

			for (int i = 1; i <= listTraits.View.Records.Count; i++)
			{
				column1Height += listTraits.GetRowHeight(i);
			}

			listTraits.HeightRequest = column1Height;

        }
    }
}
