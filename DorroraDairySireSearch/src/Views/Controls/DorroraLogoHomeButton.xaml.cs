/*
 * A tappable logo view plays a short press animation and then returns navigation to the start
 * page. The constructor routes the XAML tap gesture through a command to the async handler, which
 * pops to the root and pushes a new StartView when the root is a different page.
 */
using System;
using System.Windows.Input;
using Skyline.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DorroraLogoHomeButton : ContentView
    {
        /// <summary>
        /// Gets or sets bindingCommand.
        /// </summary>
        /// <value>
        /// The binding command.
        /// </value>
        public ICommand bindingCommand { get; set; }

        public object bindingCommandParameter { get; set; }

        public ICommand ContentTapCommand { get; private set; }

        public DorroraLogoHomeButton()
        {
            InitializeComponent();

            // The gesture's command parameter is discarded, and the handler always receives null.
            this.ContentTapCommand = new Command(selectedItem => this.OnContentTappedAsync(null));
            this.ContentTapGesture.Command = this.ContentTapCommand;
        }

        /// <summary>
        /// Called when the content is tapped.
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        private async void OnContentTappedAsync(object selectedItem)
        {
            // Animation failures are swallowed so that navigation still runs.
            try
            {
                // Shrinks to 92% over 50 ms, then restores full size over another 50 ms.
                await this.ScaleTo(.92, 50, Easing.CubicOut);
                await this.ScaleTo(1, 50, Easing.CubicIn);
            }
            catch (System.Exception)
            {
            }

            await AppNavigation.PopToRootAsync();

            // After popping, a root that is not a StartView gets a fresh StartView pushed on top.
            if (!(AppNavigation.GetCurrentPage() is StartView))
            {
                await AppNavigation.PopToRootAsync();
                await AppNavigation.PushAsync(new StartView());
            }
        }
    }
}
