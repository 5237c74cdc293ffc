/*
 * Code-behind for a Xamarin.Forms view whose XAML is compiled at build time; it only builds the
 * declared controls.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Net.Http;
using Dorrora.DairySireSearch.ViewModels;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AryshireGeneralAttributesView : ContentView
    {
        public AryshireGeneralAttributesView()
        {
            // Named XAML elements stay null until this generated call runs.
            InitializeComponent();
        }
    }
}
