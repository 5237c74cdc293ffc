/*
 * Static navigation hub that wraps one NavigationPage and an optional MasterDetailPage, both
 * stored by Initialize, which must run before any other member is used. Push and pop calls go
 * through it so that page view models derived from BasePageViewModel get lifecycle callbacks. On
 * push, OnNavigationStarted and then LoadPage run before the page is shown, and
 * OnNavigationComplete runs after. On pop, OnPageReturned runs on the page that becomes current.
 * Each callback receives the Type of the page being left and an optional view parameter, while the
 * popover master pane is closed and the Android toolbar menu managed through IMasterDetailView.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Skyline.Forms
{
    public static class AppNavigation
    {
        /// <summary>
        /// Holds the page stack; its CurrentPage supplies both the previous page type and the view
        /// model that receives callbacks.
        /// </summary>
        static NavigationPage _navigationPage = null;
        /// <summary>
        /// May be null; the popover checks guard for that, and the Android toolbar calls go through
        /// a conditional cast.
        /// </summary>
        static MasterDetailPage _masterDetailPage = null;

        public static void Initialize(NavigationPage navigationPage, MasterDetailPage masterDetailPage)
        {
            _navigationPage = navigationPage;
            _masterDetailPage = masterDetailPage;
        }

        /// <summary>
        /// Runs the load hook of the first page, which was not shown through PushAsync, so previous
        /// page and parameter are both null.
        /// </summary>
        public static void OnStart()
        {
            var vm = _navigationPage.CurrentPage.BindingContext as BasePageViewModel;
            if (vm != null)
            {
                vm.OnPageLoadedAsync(null, null);
            }
        }
        /// <summary>
        /// The three shorter overloads fill in removePageHistory as false and/or a null parameter
        /// and delegate to the four-argument version.
        /// </summary>
        public static async Task PushAsync(Page newPage)
        {
            if (_masterDetailPage != null)
            {
                if (_masterDetailPage.IsPresented && _masterDetailPage.MasterBehavior == MasterBehavior.Popover)
                    _masterDetailPage.IsPresented = false;
            }
            await PushAsync(newPage, false, null);
        }
        
        public static async Task PushAsync(Page newPage, object viewParameter)
        {
            if (_masterDetailPage != null)
            {
                if (_masterDetailPage.IsPresented && _masterDetailPage.MasterBehavior == MasterBehavior.Popover)
                    _masterDetailPage.IsPresented = false;
            }
            await PushAsync(newPage, false, viewParameter);
        }

        public static async Task PushAsync(Page newPage, bool removePageHistory)
        {
            if (_masterDetailPage != null)
            {
                if (_masterDetailPage.IsPresented && _masterDetailPage.MasterBehavior == MasterBehavior.Popover)
                    _masterDetailPage.IsPresented = false;
            }
            await PushAsync(newPage, removePageHistory, null);
        }
        public static async Task PushAsync(Page newPage, bool removePageHistory, object viewParameter)
        {
            // Taken before the push, so LoadPage learns which page type the user came from.
            Type previousPage = _navigationPage.CurrentPage.GetType();
            if (_masterDetailPage != null)
            {
                if (_masterDetailPage.IsPresented && _masterDetailPage.MasterBehavior == MasterBehavior.Popover)
                    _masterDetailPage.IsPresented = false;
            }

            // On Android the toolbar menu is added on every push; PopToRootAsync removes it again
            // through RemoveToolbarMenu.
            if (Device.RuntimePlatform == Device.Android)
            {
                (_masterDetailPage as IMasterDetailView)?.AddToolbarMenu();
            }
            // A page whose BindingContext is not a BasePageViewModel is pushed with no callbacks.
            var viewModel = newPage.BindingContext as BasePageViewModel;
            if (viewModel != null)
            {
                await viewModel.OnNavigationStarted();
                // Awaited before the push, so the page's data can load before it appears.
                await viewModel.LoadPage(previousPage, viewParameter);
            }

            // ios has issue after popping view and calling any method from NavigationPage's Navigation property
            if (Device.RuntimePlatform == Device.iOS && _masterDetailPage.Navigation.ModalStack.Count > 0)
            {
                _navigationPage.PushAsync(newPage);
            }
            else
            {
                await _navigationPage.PushAsync(newPage);
            }

            try
            {
                // Example: the stack is [A, B, C] after pushing C; index 0 is removed while more
                // than one page remains, first A and then B, leaving C as the new root.
                if (removePageHistory)
                {
                    while (_navigationPage.Navigation.NavigationStack.Count > 1)
                    {
                        _navigationPage.Navigation.RemovePage(_navigationPage.Navigation.NavigationStack[0]);
                    }
                }
            }
            catch
            {
            }

            if (viewModel != null)
                viewModel.OnNavigationComplete();
        }
        public static async Task PopAsync()
        {
            await PopAsync(null);
        }
        /// <summary>
        /// The page type is read before popping so the page that becomes current learns which page
        /// closed.
        /// </summary>
        public static async Task PopAsync(object viewParameter)
        {
            Type previousPage = _navigationPage.CurrentPage.GetType();
            await _navigationPage.PopAsync();
            if (_navigationPage.CurrentPage != null)
            {
                var viewModel = _navigationPage.CurrentPage.BindingContext as BasePageViewModel;
                if (viewModel != null)
                {
                    await viewModel.OnPageReturned(previousPage, viewParameter);
                }
            }
        }
        /// <summary>
        /// Besides popping, this closes a popover master pane and removes the Android toolbar menu;
        /// previousPage is read with a null-conditional and may be null.
        /// </summary>
        public static async Task PopToRootAsync(object viewParameter = null)
        {
            if (_masterDetailPage != null)
            {
                if (_masterDetailPage.IsPresented && _masterDetailPage.MasterBehavior == MasterBehavior.Popover)
                    _masterDetailPage.IsPresented = false;
            }
            RemoveToolbarMenu();

            Type previousPage = _navigationPage.CurrentPage?.GetType();
            await _navigationPage.PopToRootAsync();
            if (_navigationPage.CurrentPage != null)
            {
                var viewModel = _navigationPage.CurrentPage.BindingContext as BasePageViewModel;
                if (viewModel != null)
                {
                    await viewModel.OnPageReturned(previousPage, viewParameter);
                }
            }
        }

        public static async Task DisplayAlert(string title, string message, string cancel)
        {
            await _navigationPage.DisplayAlert(title, message, cancel);
        }
        public static async Task<bool> DisplayAlert(string title, string message, string ok, string cancel)
        {
            return await _navigationPage.DisplayAlert(title, message, ok, cancel);
        }

		public static async Task<string> DisplayActionSheet(string title, string cancel, List<string> selections)
		{
            // No destructive button is passed, and the list is copied to an array of button
            // titles.
            return await _navigationPage.DisplayActionSheet(title, cancel, null, selections.ToArray());
		}

        public static async Task PushModalAsync(Page page)
        {
            // Only one modal at a time: a push while any modal is open is ignored.
            if (_masterDetailPage.Navigation.ModalStack.Count == 0)
            {
                await _masterDetailPage.Navigation.PushModalAsync(page);
            }
        }

        public static async Task PopModalAsync()
        {
            // Popping when no modal is open does nothing.
            if (_masterDetailPage.Navigation.ModalStack.Count > 0)
            {
                await _masterDetailPage.Navigation.PopModalAsync();
            }
        }

        public static void RemoveToolbarMenu()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                (_masterDetailPage as IMasterDetailView)?.RemoveToolbarMenu();
            }
        }

        /// <summary>
        /// BasePageViewModel.CanNavigate uses this to check whether a view model still owns the
        /// visible page.
        /// </summary>
        public static Page GetCurrentPage()
        {
            return _navigationPage.CurrentPage;
        }
    }
}
