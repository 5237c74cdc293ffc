using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Notifications
{
    /// <summary>
    /// One news item, handed in as the navigation parameter (from the news list or an app link):
    /// its picture and texts, its call to action and a share button.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailView : ContentPage
    {
        public NotificationDetailView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }
    }
}
