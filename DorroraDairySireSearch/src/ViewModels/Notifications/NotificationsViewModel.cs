/*
 * Loads news items for a list page, keeps those updated within the last three months with the
 * newest first, and opens a detail page for the selected one. OnPageLoadedAsync replaces
 * NotificationsList with the result of GetNotificationsList. The view's selection sets
 * CurrentNotification, and OpenNotificationDetails marks that item viewed, saves it and pushes the
 * detail page with the item as its parameter. MarkNotificationsListAsRead hands the currently
 * bound list to the repository.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Notifications;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Notifications
{
    public class NotificationsViewModel : BasePageViewModel
    {
        #region Constructors+OverridLifeCycleMethods
        public NotificationsViewModel()
        {
            OnBackClickedCommand = new Command(selectedItem => OnBackClicked(null));
            // Starts with an empty list so bindings see a non-null list before loading finishes.
            notificationsList = new List<NewsItem>();
        }      
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            NotificationsList = await GetNotificationsList();
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }
        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {
            await base.OnPageReturned(previousPage, viewParameter);
        }
        #endregion

        #region Properties

        public ICommand OnBackClickedCommand { get; set; }

        #endregion
        #region Commands
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PushAsync(new StartView(), true, false);
        }
        
        #endregion

        #region NotificationsList
        List<NewsItem> notificationsList;
        public List<NewsItem> NotificationsList
        {
            get { return notificationsList; }
            set
            {
                notificationsList = value;
                OnPropertyChanged(nameof(NotificationsList));
            }
        }



        NewsItem currentNotification;
        public NewsItem CurrentNotification
        {
            get { return currentNotification; }
            set
            {
                currentNotification = value;
                OnPropertyChanged(nameof(CurrentNotification));
            }
        }
        public async void OpenNotificationDetails()
        {
            // With no selection the call does nothing.
            if (CurrentNotification != null)
            {
                CurrentNotification.HasBeenViewed = true;
                // The item is saved in a one-element list with HasBeenViewed already set, before
                // navigation starts.
                AppRepository.Instance.NewsItemRepository.SaveNewsItemData(new List<NewsItem> { CurrentNotification });
                // The item itself is the view parameter, so the detail page's OnPageLoadedAsync
                // takes its NewsItem branch.
                await AppNavigation.PushAsync(new NotificationDetailView(), false, CurrentNotification);
            }
        }
        public async Task<List<NewsItem>> GetNotificationsList()
        {
            List<NewsItem> listOfNotifications = new List<NewsItem>();
            try
            {

                var repo = AppRepository.Instance.NewsItemRepository;
                var listOfNewsItems = await repo.GetNewsItemsForDisplay();
                DateTime minDate = DateTime.Now.AddMonths(-3);
                // Items with no UpdatedAt are dropped. The others are kept only if their clock
                // time, taken without its offset, is later than the local time exactly three
                // months before now.
                var listOfNotificationsFromLastThreeMonths = listOfNewsItems.Where(notification => notification.UpdatedAt != null ? notification.UpdatedAt.Value.DateTime > minDate : false).OrderByDescending(item => item.UpdatedAt).ToList();
                listOfNotifications = listOfNotificationsFromLastThreeMonths;
                listOfNotifications.ForEach(x => x.PopNotificationCallToAction());
            }
            catch (Exception)
            {

            }
            // If the repository call or the filtering throws, the empty list created at the start
            // is returned. If the final ForEach throws, the already filtered list is returned.
            return listOfNotifications;
        }
        public async Task MarkNotificationsListAsRead()
        {
            // This passes only the filtered, bound list, not every stored item.
            await AppRepository.Instance.NewsItemRepository.MarkAllAsReadAndSaveNewsItems(NotificationsList);
        }
        #endregion

    }
}
