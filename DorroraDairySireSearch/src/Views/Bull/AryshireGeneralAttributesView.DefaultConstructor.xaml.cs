/*
 * Defines a Xamarin.Forms view whose XAML layout, compiled at build time, is created by the
 * parameterless constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.ViewModels.Bull;


namespace Dorrora.DairySireSearch.Views.Bull
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AryshireGeneralAttributesView : ContentView
	{
        AryshireGeneralAttributesViewModel viewModel;

        public AryshireGeneralAttributesView()
		{
			// Named XAML elements stay null until this call builds them.
			InitializeComponent();            
		}
    }
}
