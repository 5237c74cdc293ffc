/*
 * Holds the constructor for the proposal pricing page and a Syncfusion grid style that replaces
 * two of the default grid colors with colors from the shared Dorrora palette.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Interfaces;
using Dorrora.DairySireSearch.Models;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProposalPricingView : ContentPage
	{
        public ProposalPricingView()
		{
			// Builds the controls declared in the page's XAML, so it must run before any named
			// element is used.
			InitializeComponent();
        }
    }

    /// <summary>
    /// Every color not overridden here keeps the DataGridStyle default.
    /// </summary>
    public class PricingGridColor : DataGridStyle
    {
        public override Color GetCurrentCellBorderColor()
        {
            return Dorrora.Style.Forms.DorroraColors.Alert;
        }

        public override Color GetSelectionForegroundColor()
        {
            return Dorrora.Style.Forms.DorroraColors.Black;
        }
    }
}
