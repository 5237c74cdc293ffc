namespace Dorrora.DairySireSearch.Views.Proposals
{
    using Dorrora.DairySireSearch.ViewModels.Proposals;
    using System;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Cover image view.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProposalCoverImageView : ContentPage
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProposalCoverImageView"/> class.
        /// </summary>
        public ProposalCoverImageView()
        {
            InitializeComponent();
            // Replaces the view model declared in the XAML, so every binding on the page resolves
            // against this instance.
            this.BindingContext = new ProposalCoverImageViewModel();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Cover image carousel selected index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void coverImageCarousel_SelectedIndexChanged(object sender, Syncfusion.SfRotator.XForms.ValueEventArgs e)
        {
            if (e.Value is int)
            {
                var value = (int)e.Value;
                // Both arrows are shown again first, so leaving an end index brings back the arrow
                // hidden there.
                this.NextImageButton.DisplaySourceImage = true;
                this.PreviousImageButton.DisplaySourceImage = true;
                // With one item, index 0 hides only Previous, because the else-if never checks the
                // last index.
                if (value == 0)
                {
                    this.PreviousImageButton.DisplaySourceImage = false;
                } 
                else if (value == this.coverImageCarousel.ItemsSource.Count() - 1 )
                {
                    // For five items, index 4 hides Next. The carousel loops, so swiping can still
                    // wrap past either end.
                    this.NextImageButton.DisplaySourceImage = false;
                }
            }
        }

        #endregion

        #region Custom Event Handlers

        /// <summary>
        /// Close action button tapped
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        public void CloseActionMenuTapped(object sender, EventArgs e)
        {
            // IsVisible is bound TwoWay to IsActionMenuVisible, so this value also reaches the
            // view model.
            this.ActionMenu.IsVisible = false;
        }

        /// <summary>
        /// Show action button tapped
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        public void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            this.ActionMenu.IsVisible = true;
        }

        #endregion
    }
}
