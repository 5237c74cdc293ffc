/*
 * Xamarin.Forms page whose layout comes from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DatePickerView : ContentPage
    {
        public DatePickerView()
        {
            // Builds the XAML layout; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
