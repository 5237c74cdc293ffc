/*
 * Shows a bull's highlight traits in a grid, loading the bull into the XAML-created view model and
 * growing the grid to fit its rows.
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
	public partial class JerseyHighlightTraitsView : ContentView
	{
		public JerseyHighlightTraitsView(Models.Bull bull = null)
		{
			InitializeComponent();

			var viewModel = BindingContext as JerseyHighlightTraitsViewModel;
			if (bull != null) viewModel.SetGeneralAttributes(bull);
		}

		private void Grid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
		{
			// Only rows still at the default height are measured; row 0, the header, keeps it.
			if (e.Height == listTraits.RowHeight)
			{
				if (e.RowIndex != 0)
				{
					e.Height = listTraits.GetRowHeight(e.RowIndex);
					e.Handled = true;
				}
			}
		}

		private void Grid_SizeChanged(object sender, EventArgs e)
		{
			var height = 15.0;

			// Data rows start at index 1 after the header, so the loop ends at Records.Count.
			for (var i = 1; i <= listTraits.View.Records.Count; i++)
			{
				height += listTraits.GetRowHeight(i);
			}

			listTraits.HeightRequest = height;
		}
	}
}
