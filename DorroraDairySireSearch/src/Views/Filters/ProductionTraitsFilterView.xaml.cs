/*
 * Loads the production-traits filter page's XAML layout, sets its background from the shared
 * "White" resource and binds a new view model to each page instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Views.Controls;
using Syncfusion.SfRangeSlider.XForms;

namespace Dorrora.DairySireSearch.Views.Filters
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductionTraitsFilterView : ContentPage
	{
		public ProductionTraitsFilterView()
		{
			InitializeComponent();

			// The lookup throws if "White" is missing, and the cast throws if that resource is not
			// a Color.
			this.BackgroundColor = (Color)Application.Current.Resources["White"];
			BindingContext = new ProductionTraitsFilterViewModel();
		}
	}
}
