/*
 * Sets up the notifications page: it loads the XAML, processes notifications, then binds the page
 * to itself.
 */
using Dorrora.DairySireSearch.Classes.BusinessLogic;
using Dorrora.DairySireSearch.Classes.Data;
using Dorrora.DairySireSearch.Classes.HelperClasses;
using Dorrora.DairySireSearch.Interfaces;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Notifications;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsView : ContentPage
    {
        public NotificationsView()
        {
            InitializeComponent();
            // Follows InitializeComponent so that XAML-defined elements exist before processing.
            this.ProcessNotifications();
            // Set last, so bindings first resolve after processing finishes.
            this.BindingContext = this;
        }
    }
}
