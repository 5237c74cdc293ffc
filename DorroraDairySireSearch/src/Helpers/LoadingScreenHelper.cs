/*
 * Shows, updates and hides one shared loading view as a modal page through AppNavigation.
 * IsLoadingScreenVisible changes only after the push or pop has been awaited. Each show should be
 * matched by one hide.
 */
using System;
using System.Threading.Tasks;
using Skyline.Forms;
using Dorrora.DairySireSearch.Views.App;

namespace Dorrora.DairySireSearch.Helpers
{
    public static class LoadingScreenHelper
    {
        /// <summary>
        /// This one instance is reused by every call, so its text carries over between uses unless
        /// reset.
        /// </summary>
        private static LoadingView loadingView = new LoadingView();

        public static bool IsLoadingScreenVisible { get; set; }

        #region Show

        public static async Task ShowLoadingScreen()
        {
            // Clears text left from an earlier use.
            loadingView.Update(string.Empty, string.Empty);
            await AppNavigation.PushModalAsync(loadingView);
            IsLoadingScreenVisible = true;
        }

        public static async Task ShowLoadingScreen(string title)
        {
            loadingView.Update(title, string.Empty);
            await AppNavigation.PushModalAsync(loadingView);
            IsLoadingScreenVisible = true;
        }

        public static async Task ShowLoadingScreen(string title, string message)
        {
            loadingView.Update(title, message);
            await AppNavigation.PushModalAsync(loadingView);
            IsLoadingScreenVisible = true;
        }

        #endregion

        #region Hide

        public static async Task HideLoadingScreen()
        {
            loadingView.Update(string.Empty, string.Empty);
            // Pops whichever modal is on top, without checking that it is the loading view.
            await AppNavigation.PopModalAsync();
            IsLoadingScreenVisible = false;
        }

        #endregion

        #region Update

        /// <summary>
        /// Works even while hidden, but the next Show overwrites the text.
        /// </summary>
        public static void Update(string title, string message)
        {
            loadingView.Update(title, message);
        }

        public static void UpdateTitle(string title)
        {
            loadingView.UpdateTitle(title);
        }

        public static void UpdateMessage(string message)
        {
            loadingView.UpdateMessage(message);
        }

        #endregion

    }
}
