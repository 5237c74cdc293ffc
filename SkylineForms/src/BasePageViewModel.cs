/*
 * View model base for pages that AppNavigation drives: it supplies the virtual hooks AppNavigation
 * calls during push and pop, two busy flags that raise change notifications, and a page name
 * derived from the type name.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Skyline.Forms
{
    public class BasePageViewModel : BaseViewModel
    {
        bool _isUpdatingData;
        bool isNavigationProcessing;
        public bool IsUpdatingData
        {
            get
            {
                return _isUpdatingData;
            }
            set
            {
                _isUpdatingData = value;
                OnPropertyChanged("IsUpdatingData");
            }
        }

        public bool IsNavigationProcessing
        {
            get
            {
                return isNavigationProcessing;
            }
            set
            {
                isNavigationProcessing = value;
                OnPropertyChanged("IsNavigationProcessing");
            }
        }

        /// <summary>
        /// True only when no navigation is in progress and this view model is bound to the page
        /// currently on top of the stack.
        /// </summary>
        public bool CanNavigate
        {
            get
            {
                return !IsNavigationProcessing && AppNavigation.GetCurrentPage().BindingContext == this;
            }
        }
        /// <summary>
        /// By default loading just forwards to OnPageLoadedAsync; overriders that skip the base
        /// call skip that hook.
        /// </summary>
        public virtual async Task LoadPage(Type previousPage, object viewParameter)
        {
            await OnPageLoadedAsync(previousPage, viewParameter);
        }
        /// <summary>
        /// This and the following hooks complete at once by default; subclasses override the ones
        /// they need.
        /// </summary>
        public virtual Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            return Task.FromResult((object)null);
        }
        public virtual Task OnPageReturned(Type previousPage, object viewParameter)
        {
            return Task.FromResult((object)null);
        }
        public virtual Task OnNavigationStarted()
        {
            return Task.FromResult((object)null);
        }
        public virtual Task OnNavigationComplete()
        {
            return Task.FromResult((object)null);
        }

        string _pageName;
        /// <summary>
        /// Computed once, then cached. Example: Skyline.Forms.LoginViewModel gives LoginView;
        /// Skyline.Forms.ViewModels.Foo gives unknownView, because the last "ViewModel" sits before
        /// the last period.
        /// </summary>
        public string PageName
        {
            get
            {
                if (string.IsNullOrEmpty(_pageName))
                {
                    var fullName = this.GetType().ToString();
                    var periodIndex = fullName.LastIndexOf('.');
                    var viewModelIndex = fullName.LastIndexOf("ViewModel");
                    if (viewModelIndex > periodIndex)
                    {
                        _pageName = fullName.Substring(periodIndex + 1, viewModelIndex - periodIndex - 1) + "View";
                    }
                    else
                    {
                        _pageName = "unknownView";
                    }
                }
                return _pageName;
            }
        }
    }
}
