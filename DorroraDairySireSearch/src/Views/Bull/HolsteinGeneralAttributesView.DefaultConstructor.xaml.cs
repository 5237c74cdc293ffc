/*
 * Creates a content view whose layout is defined in its paired XAML, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HolsteinGeneralAttributesView : ContentView
    {
        public HolsteinGeneralAttributesView()
        {
            // Loads the XAML layout; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
