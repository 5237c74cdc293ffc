using Dorrora.DairySireSearch.DTO;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;

using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One side-menu entry; its visibility and icons depend on sign-in state and unread news.
    /// </summary>
    public class NavigationMenuItem : BaseNavigationMenuItemComposite
    {
        bool hasUnreadNewsItems = false;
        public NavigationMenuItem()
        {
            IsNews = false;
            IsSubItem = false;
            IsSignInItem = false;
            IsVisible = true;
        }

        /// <summary>
        /// Every item is visible except a sign-out item, which shows only while a login token
        /// exists when it is built.
        /// </summary>
        public NavigationMenuItem(string image, string text, Action commandMethod, 
            bool isNews = false, bool isSubItem = false, bool isNextPageItem = false, bool isSignInItem = false, bool isVisible = true, bool isSignOutItem = false, bool isBottomSectionEntry = false)
        {
            this.Image = image;
            this.Text = text;
            this.Command = new Command(commandMethod);
            IsNews = isNews;
            IsSubItem = isSubItem;
            IsNextPageItem = isNextPageItem;
            IsSignInItem = isSignInItem;
            // Read once here; signing in or out later does not change this value by itself.
            IsVisible = isSignOutItem ? IsSignedIn : true;
            this.OnPropertyChanged("IsVisible");
            if(IsNews)
            {

                // Sets the badge right away, then again each time news items finish syncing.
                CheckIfUnreadNewsItemsExist();
                // The handler is never removed, so the static event keeps this item alive and
                // notified.
                NewsItemService.NewsItemsSynced += CheckNotifications;
            }
        }

      

        public string Image { get; set; }
        public string Text { get; set; }
        public bool IsNews { get; set; }
        public bool IsSubItem { get; set; }
        public bool IsNextPageItem { get; set; }
        public bool IsSignInItem { get; set; }
        public bool IsVisible { get; set; }

        public string SignedInMethodIconString
        {
            get
                {
                var result = "";
                if(LoginHelper.VerifyLoginDoesTokenExist())
                    {

                        // Values 1 to 5 each select a sign-in icon; any other value gives an empty
                        // string.
                        if (SettingsHelper.CurrentUserLoginMethod == 1)
                        {

                            result = Application.Current.Resources["SignInMicrosoftString"].ToString();
                        }
                        else if (SettingsHelper.CurrentUserLoginMethod == 2)
                        {
                            result = Application.Current.Resources["SignInGoogleString"].ToString();
                        }
                        else if (SettingsHelper.CurrentUserLoginMethod == 3)
                        {
                            result = Application.Current.Resources["SignInFacebookString"].ToString();
                        }
                        else if (SettingsHelper.CurrentUserLoginMethod == 4)
                        {
                            result = Application.Current.Resources["DorroraLogoString"].ToString();
                        }
                        else if (SettingsHelper.CurrentUserLoginMethod == 5)
                        {
                            result = Application.Current.Resources["SignInAppleString"].ToString();
                        }
                    return result;
                    }
                return result;
            }
        }
        

        public bool IsSignedIn
        {
            get 
            {
                return LoginHelper.VerifyLoginDoesTokenExist();
            }
        }

        public ICommand Command { get; set; }

        public int LoginMethodWidthRequest
        {
            get
            {
                // Method 4 shows the wider logo, so it gets 60 instead of 35.
                if(SettingsHelper.CurrentUserLoginMethod == 4)
                {
                    return 60;
                }
                else
                {
                    return 35;
                }
            }
        }


        void CheckNotifications(object sender, EventArgs e)
        {
                CheckIfUnreadNewsItemsExist();
        }

        /// <summary>
        /// Async void, so errors from the repository are not caught here; the badge is updated
        /// after the check completes.
        /// </summary>
        public async void CheckIfUnreadNewsItemsExist()
        {
            var repo = AppRepository.Instance.NewsItemRepository;
            var hasUnread = await repo.CheckIfAnyUnreadNotifications();
                HasUnreadNewsItems = hasUnread;
            // Raises a second change notice after the one in the setter; harmless but redundant.
            OnPropertyChanged("HasUnreadNewsItems");
        }

        public bool HasUnreadNewsItems 
        { 
            get 
            { 
                return hasUnreadNewsItems;
            } 
            set
            {
                hasUnreadNewsItems = value;
                OnPropertyChanged("HasUnreadNewsItems");
            }
        }
    }

}
