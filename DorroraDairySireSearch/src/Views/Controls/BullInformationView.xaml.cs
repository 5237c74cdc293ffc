/*
 * A reusable Xamarin.Forms view, built from compiled XAML, that exposes one bindable flag,
 * IsHighlight, kept in the bindable property system so XAML bindings can set it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BullInformationView : ContentView
	{
		public bool IsHighlight
		{
			get { return (bool)GetValue(IsHighlightProperty); }
			set { SetValue(IsHighlightProperty, value); }
		}

		public BullInformationView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Defaults to false; TwoWay mode means a binding that omits Mode also writes values set on
		/// the view back to its source.
		/// </summary>
		public static readonly BindableProperty IsHighlightProperty = BindableProperty.Create(
			 propertyName: nameof(IsHighlight),
			 returnType: typeof(bool),
			 defaultValue: default(bool),
			 declaringType: typeof(BullInformationView),
			 defaultBindingMode: BindingMode.TwoWay);
	}
}
