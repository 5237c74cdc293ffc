using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.App
{
    public partial class BullSearchView : ContentPage
    {
        private DataTemplate CreateTraitItemTemplate()
        {
            // Invoked once per item.
            return new DataTemplate(() =>
            {
                ContentPresenter presenter = new ContentPresenter();
                // Resolved against each item's BindingContext, so every item supplies its own
                // view.
                presenter.SetBinding(ContentPresenter.ContentProperty, "TraitItemTemplate");
                return presenter;
            });
        }
    }
}
