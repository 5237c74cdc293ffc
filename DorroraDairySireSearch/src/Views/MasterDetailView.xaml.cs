/*
 * Hides the navigation chrome for a master-detail page and, each time the master pane opens, tells
 * the master view model to pop its navigation menu items.
 */
using System;
using Dorrora.DairySireSearch.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDetailView : MasterDetailPage
    {
        public MasterDetailView()
        {
            // Clears the bar and back button that a hosting NavigationPage would otherwise show
            // for this page.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            this.InitializeComponent();

            this.IsPresentedChanged += new EventHandler(this.MasterDetailView_IsPresentedChanged);
        }

        /// <summary>
        /// Event that occurs when [is presented changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void MasterDetailView_IsPresentedChanged(object sender, EventArgs e)
        {
            // If the master is not a MasterView, or its binding context is not a MasterViewModel,
            // the handler does nothing.
            MasterView page = this.Master as MasterView;
            if (page != null)
            {
                // Closing the pane also raises this event, but only opening it pops menu items.
                if (this.IsPresented)
                {
                    MasterViewModel model = page.BindingContext as MasterViewModel;
                    if (model != null)
                    {
                        model.PopNavigationMenuItems();
                    }

                }
            }
        }
    }
}
