/*
 * Gives the notifications page a parameterless constructor that builds the page from its compiled
 * XAML.
 */
using Dorrora.DairySireSearch.Models.Common;
using Dorrora.DairySireSearch.Models.DataModel;
using Dorrora.DairySireSearch.Models.Enums;
using Dorrora.DairySireSearch.Models.VisitReportModel;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsView : ContentPage
    {
        public NotificationsView ()
        {
            // Builds the page's XAML content and sets its named element fields, which stay null
            // until this call has run.
            InitializeComponent ();
        }
    }
}
