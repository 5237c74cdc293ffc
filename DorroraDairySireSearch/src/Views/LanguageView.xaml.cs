using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views
{
    /// <summary>
    /// Language choice, pushed by App when no language is saved and by the menu; its view model
    /// stores the choice and moves on to the licence page or the start page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageView : ContentPage
    {
        public LanguageView()
        {
            InitializeComponent();
        }
    }
}
