using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Repository;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Controls
{
    /// <summary>
    /// Behind the menu button in each page's top bar: opens the master menu and tells the button
    /// whether unread news items exist.
    /// </summary>
    public class DorroraHamburgerMenuButtonViewModel : BaseViewModel
    {
        private bool hasUnreadNewsItems = false;

        public DorroraHamburgerMenuButtonViewModel()
        {
            MenuClickedCommand = new Command(OnMenuClicked);
        }

        public ICommand MenuClickedCommand { get; private set; }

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

        private void OnMenuClicked()
        {
            // This expects MainPage to be a MasterDetailPage whose Master is bound to a
            // MasterViewModel, as StartViewModel's menu command does.
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.IsPresented = true;
            var masterMenuViewModel = masterDetailPage.Master.BindingContext as MasterViewModel;
            masterMenuViewModel.CheckIfUnreadNewsItemsExist();
        }

        public async Task CheckIfUnreadNewsItemsExist()
        {
            var repo = AppRepository.Instance.NewsItemRepository;
            HasUnreadNewsItems = await repo.CheckIfAnyUnreadNotifications();
        }
    }
}
