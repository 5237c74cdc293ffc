/*
 * Gives the notifications page a localized title, then builds its compiled XAML layout.
 */
using Dorrora.Style.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Notifications
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class NotificationsView : ContentPage
	{
		public NotificationsView ()
		{
			// Because this runs before InitializeComponent, any Title set in the XAML would
			// replace it.
			Title = AppTools.LocalizeString ("Notifications");
			InitializeComponent ();
		}
	}
}
