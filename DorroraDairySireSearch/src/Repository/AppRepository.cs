/*
 * Holds one shared set of per-entity repositories and a lazily opened SQLite connection for the
 * app. The static constructor creates the single instance, and its private constructor builds each
 * repository once. The static database property opens the connection on first read and waits until
 * four tables exist before returning it. Two async methods act across several repositories: one
 * moves saved filters and favorite lists from old tables to new ones, and the other gives records
 * that have no user to the signed-in local user.
 */
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using SQLite;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Repository
{
	public class AppRepository
	{
        #region Singleton
        /// <summary>
        /// Set once by the static constructor and never reassigned, so every caller of Instance
        /// shares the same repositories.
        /// </summary>
        private readonly static AppRepository instance;
        #endregion

        #region Variables
        /// <summary>
        /// Stays null until DairySireSearchDatabase is first read; after that, the same connection
        /// is returned on every read.
        /// </summary>
        private static SQLiteAsyncConnection dairySireSearchDatabase;
        #endregion

        #region Repositories
        public BullRepository BullRepository { get; private set; }
        public SavedFavoriteBullListRepository SavedFavoriteBullListRepository { get; private set; }
        public SavedFilterRepository SavedFilterRepository { get; set; }
        public UserRepository UserRepository { get; set; }
        public LogRepository LogRepository { get; set; }
        public DocumentExportBullRepository DocumentExportBullRepository { get; private set; }
        public DocumentExportRepository DocumentExportRepository { get; private set; }
        public BeefXDairyBlendsRepository BeefXDairyBlendsRepository { get; set; }
        public NewsItemRepository NewsItemRepository { get; private set; }
        public MarketingListRepository MarketingListRepository { get; private set; }
        public MarketingListBullRepository MarketingListBullRepository { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the database.
        /// </summary>
        public static SQLiteAsyncConnection DairySireSearchDatabase
        {
            get
            {
                if (dairySireSearchDatabase == null)
                {
                    // The file path comes from the platform's local storage service; the true
                    // argument makes sqlite-net store DateTime values as ticks.
                    dairySireSearchDatabase = new SQLiteAsyncConnection(
                        DependencyService.Get<ILocalStorageService>().DatabaseFilePath("DairySireSearch.db3"), true);
                    // Each Wait blocks the reading thread until its table exists, so the first
                    // caller gets a connection with all four tables ready.
                    dairySireSearchDatabase.CreateTableAsync<Bull>().Wait();
                    dairySireSearchDatabase.CreateTableAsync<FavoriteBullListModel>().Wait();
                    dairySireSearchDatabase.CreateTableAsync<SavedFilterModel>().Wait();
                    dairySireSearchDatabase.CreateTableAsync<NewsItem>().Wait();
                }
                return dairySireSearchDatabase;
            }
        }

        #endregion

        #region Singleton Methods
        public static AppRepository Instance => instance;

        /// <summary>
        /// Runs once, before Instance is first read, so Instance is never null.
        /// </summary>
        static AppRepository()
        {
            instance = new AppRepository();
        }
        #endregion

        #region Constructor
        private AppRepository()
        {
            BullRepository = new BullRepository();
            SavedFavoriteBullListRepository = new SavedFavoriteBullListRepository();
            SavedFilterRepository = new SavedFilterRepository();
            UserRepository = new UserRepository();
            LogRepository = new LogRepository();
            DocumentExportBullRepository = new DocumentExportBullRepository();
            DocumentExportRepository = new DocumentExportRepository();
            BeefXDairyBlendsRepository = new BeefXDairyBlendsRepository();
            NewsItemRepository = new NewsItemRepository();
            MarketingListRepository = new MarketingListRepository();
            MarketingListBullRepository = new MarketingListBullRepository();
        }
        #endregion

        public async Task MoveDataFromOneSqliteDBToTheOther()
        {
            // Each call is awaited in turn, so filters finish moving before favorite lists start.
            await SavedFilterRepository.MoveDataFromOldTableToNewTable();
            await SavedFavoriteBullListRepository.MoveDataFromOldTableToNewTable();
        }

        public async Task AssignDataWithNoUserToCurrentUser()
        {
            // With no stored mobile service id, nothing is reassigned.
            if (!string.IsNullOrEmpty(SettingsHelper.MobileServiceUserId))
            {
                //Get Local UserDetail Model
                var user = await Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                if (user != null)
                {
                    // Records are stamped with the local user's Id, not the mobile service id used
                    // to find that user.
                    await Instance.DocumentExportBullRepository.AssignUserToNoUserRecords(user.Id);
                    await Instance.DocumentExportRepository.AssignUserToNoUserRecords(user.Id);
                    await Instance.SavedFilterRepository.AssignUserToNoUserRecords(user.Id);
                    await Instance.SavedFavoriteBullListRepository.AssignUserToNoUserRecords(user.Id);
                }
            }
        }

    }
}
