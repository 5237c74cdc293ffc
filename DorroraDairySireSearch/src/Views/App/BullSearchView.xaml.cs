/*
 * Builds the bull search page by hiding the navigation bar, binding a new BullSearchViewModel and
 * passing breed and trait rotator index changes to that view model's commands.
 */
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.App
{
    public partial class BullSearchView : ContentPage
    {
        public BullSearchView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            var viewModel = new BullSearchViewModel();
            BindingContext = viewModel;
            InitializeComponent();
            // This must come after InitializeComponent, which creates traitRotator.
            traitRotator.ItemTemplate = CreateTraitItemTemplate();
            // The rotators hand the index the user moved to on to the view model's commands.
            breedRotator.SelectedIndexChanged += (sender, e) => viewModel.BreedSelectedIndexChangedCommand.Execute(e.Index);
            traitRotator.SelectedIndexChanged += (sender, e) => viewModel.TraitSelectedIndexChangedCommand.Execute(e.Index);
        }

        private DataTemplate CreateTraitItemTemplate()
        {
            return new DataTemplate(() =>
            {
                ContentPresenter presenter = new ContentPresenter();
                // Each trait item shows the content held in the TraitItemTemplate property of its
                // binding context.
                presenter.SetBinding(ContentPresenter.ContentProperty, "TraitItemTemplate");
                return presenter;
            });
        }
    }
}
