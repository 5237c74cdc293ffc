/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.App {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsContentView : ContentView {

        public ContactUsContentView() {
            // Builds the XAML-declared children, so it must run before they are used.
            this.InitializeComponent();
        }
    }
}
