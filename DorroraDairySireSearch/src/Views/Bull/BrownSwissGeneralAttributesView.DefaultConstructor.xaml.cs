/*
 * Parameterless constructor that loads the paired XAML layout into this ContentView.
 */
using Xamarin.Forms;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
	public partial class BrownSwissGeneralAttributesView : ContentView
	{
		public BrownSwissGeneralAttributesView()
		{
			// Named XAML elements stay null until this call loads the markup.
			InitializeComponent();
		}
	}
}
