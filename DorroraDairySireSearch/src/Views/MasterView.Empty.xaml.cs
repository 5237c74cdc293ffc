using System.Linq.Expressions;
using Dorrora.Style.Forms;
using IxvoVio.Messages;
using Dorrora.DairySireSearch.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class MasterView : ContentPage
	{
	}
}
