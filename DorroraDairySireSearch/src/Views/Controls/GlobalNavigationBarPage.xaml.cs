/*
 * A bottom navigation bar with Home, Favorites and Saved Filters image buttons, each drawn as an
 * outlined and a filled image. Static flags shared by every instance record which tab is selected.
 * A tap plays a short press animation, updates the flags and pushes a new page, and that page's
 * bar reads the flags in its constructor to show the same selection.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Skyline.Forms;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalNavigationBarPage : ContentView
    {

        /// <summary>
        /// Each outlined/filled pair has exactly one flag true; the defaults show Home as selected
        /// (filled).
        /// </summary>
        static bool isHomeVisible = false;
        static bool isHomeFilledVisible = true;
        static bool isFavoriteIconVisible = true;
        static bool isFavoriteIconFilledVisible = false;
        static bool isSavedFiltersIconVisible = true;
        static bool isSavedFiltersFilledIconVisible = false;

        public GlobalNavigationBarPage()
        {
            InitializeComponent();

            // The new bar copies the static flags, so it shows the selection set by the last tap
            // before the push.
            imgBtnHome.IsVisible = isHomeVisible;
            imgBtnHomeFilled.IsVisible = isHomeFilledVisible;
            imgBtnFavoritesFilled.IsVisible = isFavoriteIconFilledVisible;
            imgBtnFavorites.IsVisible = isFavoriteIconVisible;
            imgBtnSavedFilters.IsVisible = isSavedFiltersIconVisible;
            imgBtnSavedFiltersFilled.IsVisible = isSavedFiltersFilledIconVisible;

            imgBtnHome.IsEnabled = true;
            imgBtnFavorites.IsEnabled = true;
            imgBtnSavedFilters.IsEnabled = true;
            // The bottom margin equals iOSSafeAreaModel.Bottom, so the bar sits above that inset.
            grid.Margin = new Thickness(0, 0, 0, iOSSafeAreaModel.Bottom);
        }

        async void imgBtnHome_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Animates whichever Home image is shown: a dip to 0.92 scale over 50 ms, then
                // back to 1 over 50 ms, about 100 ms in total.
                if (isHomeVisible)
                {
                    await imgBtnHome.ScaleTo(0.92, 50, Easing.CubicOut);
                    await imgBtnHome.ScaleTo(1, 50, Easing.CubicIn);
                }
                else
                {
                    await imgBtnHomeFilled.ScaleTo(0.92, 50, Easing.CubicOut);
                    await imgBtnHomeFilled.ScaleTo(1, 50, Easing.CubicIn);
                }
            }
            catch (Exception) { }

            // The flags must be set before PushAsync, because the pushed page's bar reads them
            // when it is constructed. Tapping Home while Home is selected still pushes another
            // StartView.
            isHomeVisible = false;
            isHomeFilledVisible = true;
            isFavoriteIconVisible = true;
            isFavoriteIconFilledVisible = false;
            isSavedFiltersIconVisible = true;
            isSavedFiltersFilledIconVisible = false;

            await AppNavigation.PushAsync(new StartView(), true);
        }

        async void imgBtnFavorites_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Selects the outlined or filled Favorites image, as for Home.
                if (isFavoriteIconVisible)
                {
                    await imgBtnFavorites.ScaleTo(0.92, 50, Easing.CubicOut);
                    await imgBtnFavorites.ScaleTo(1, 50, Easing.CubicIn);
                }
                else
                {
                    await imgBtnFavoritesFilled.ScaleTo(0.92, 50, Easing.CubicOut);
                    await imgBtnFavoritesFilled.ScaleTo(1, 50, Easing.CubicIn);
                }
            }
            catch (Exception) { }

            // Favorites becomes filled while the other two show outlined.
            isHomeVisible = true;
            isHomeFilledVisible = false;
            isFavoriteIconVisible = false;
            isFavoriteIconFilledVisible = true;
            isSavedFiltersIconVisible = true;
            isSavedFiltersFilledIconVisible = false;

            await AppNavigation.PushAsync(new Dorrora.DairySireSearch.Views.Bull.BullListOfFavoriteListsView(), true);
        }

        async void imgBtnSavedFilters_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (isSavedFiltersIconVisible)
                {
                    await imgBtnSavedFilters.ScaleTo(0.92, 50, Easing.CubicOut);
                    await imgBtnSavedFilters.ScaleTo(1, 50, Easing.CubicIn);
                }
                else
                {
                    await imgBtnSavedFiltersFilled.ScaleTo(0.92, 50, Easing.CubicOut);
                    await imgBtnSavedFiltersFilled.ScaleTo(1, 50, Easing.CubicIn);
                }
            }
            catch (Exception) { }

            // Saved Filters becomes filled while the other two show outlined.
            isHomeVisible = true;
            isHomeFilledVisible = false;
            isFavoriteIconVisible = true;
            isFavoriteIconFilledVisible = false;
            isSavedFiltersIconVisible = false;
            isSavedFiltersFilledIconVisible = true;

            await AppNavigation.PushAsync(new Dorrora.DairySireSearch.Views.Filters.SavedFiltersPage(), true);
        }
    }
}
