using FFImageLoading;
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Microsoft.AppCenter.Analytics;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Services
{
    public class BullDataService
    {
        const string BullFolderName = "Bulls";

        const int pageSize = 5000;
        HttpClient httpClient;
        public bool IsInServiceCall { get; set; }

        static readonly BullDataService instance = new BullDataService();
        static MobileServiceClient client;

        public event EventHandler BullsUpdateComplete;

        public static BullDataService Instance
        {
            get { return instance; }
        }

        static BullDataService()
        {
        }

        private BullDataService()
        {
        }

        public static MobileServiceClient Client
        {
            get
            {
                if (client == null)
                {
                    client = new MobileServiceClient(BackendAddress.MobileBackend);
                }

                return client;
            }
        }

        public object ILocalStorageServices { get; private set; }

        public async Task GetBullDataAsync()
        {
            // Start at record 0 (sets left at default 0 if we shouldn't resume to where we left off
            int startAt = 0;

            // If we are already in the loop, return
            if (IsInServiceCall) return;

            // If we do not have a connection, return. We do this again here because notifications will
            // automatically trigger the download of bull data.
            if (!await ConnectivityService.Instance.IsConnectedAndReachable()) return;

            IsInServiceCall = true;

            try
            {
                await LoadingScreenHelper.ShowLoadingScreen();
                LoadingScreenHelper.UpdateTitle(TranslationHelper.Translate("PleaseWait"));

                // Connect to the bull URL and download files.
                var handler = new HttpClientHandler
                {
                    AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
                };

                httpClient = new HttpClient(handler);

                httpClient.Timeout = TimeSpan.FromMilliseconds(2 * 60 * 1000);

                httpClient.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", "***KEY***");
                httpClient.DefaultRequestHeaders.Add("ZUMO-API-VERSION", "2.0.0");

                // A count of 0 from a failed or unreachable check still compares against the
                // stored count, so a stored 0 resumes from BullDataDownloadCount rather than
                // restarting.
                int currentBullLatestCount = await GetBullDataLatestAsync();

                // "If the latest bull count we have in Settings is the same as what the
                // server is reporting, then retrieve where we left off
                if (currentBullLatestCount == SettingsHelper.LatestBullCount)
                    startAt = SettingsHelper.BullDataDownloadCount;
                else
                {
                    // Sear count doesn't match. We need to start from scratch.
                    // Reset any setting related to data we have downloaded and delete 
                    // downloaded files.
                    SettingsHelper.ResetDownloadStatus();
                    // Stale page files must go before downloading, because file names encode only
                    // skip and end, and a leftover file with a matching name would be read back as
                    // current data.
                    await DeleteDownloadedBullData();
                }

                int bullCount = 0;

                if (await AppRepository.Instance.BullRepository.BullDataExists())
                {
                    // With data already stored, the total comes from Settings (the server's
                    // changed-bull count), not the full catalogue count, so only changed bulls are
                    // paged.
                    bullCount = SettingsHelper.LatestBullCount;
                    LoadingScreenHelper.UpdateTitle(string.Format(TranslationHelper.Translate("FoundNBulls"), bullCount.ToString("N0")));

                    await GetBullDetailsAsync(httpClient, startAt, pageSize, bullCount, currentBullLatestCount, true);
                }
                else
                {
                    // A first download asks the server for the whole catalogue size; paging and
                    // file naming below depend on this number.
                    bullCount = await Client.InvokeApiAsync<int>("bulldetail/GetBullCount", HttpMethod.Get, null);
                    LoadingScreenHelper.UpdateTitle(string.Format(TranslationHelper.Translate("FoundNBulls"), bullCount.ToString("N0")));

                    await GetBullDetailsAsync(httpClient, startAt, pageSize, bullCount, currentBullLatestCount, false);
                }

                // Deserialize the downloaded bull files
                List<BullDetail> bullDetails = await DeserializeBullData(pageSize, bullCount);

                // Now that we have all the bull details, save them to the database.
                LoadingScreenHelper.UpdateMessage(TranslationHelper.Translate("SavingBulls"));
                // Page files and resume settings are cleared only after the save succeeds; if
                // saving throws, the next run can resume from the files already on disk.
                await AppRepository.Instance.BullRepository.SaveBullData(bullDetails);
                SettingsHelper.BullsAreLoaded = true;
                
                SettingsHelper.ResetDownloadStatus();
                await DeleteDownloadedBullData();

                LoadingScreenHelper.UpdateMessage(TranslationHelper.Translate("DownloadComplete"));
                // Holds the completion message on screen for two seconds before the loading screen
                // is hidden.
                await Task.Delay(2000);
            }
            catch (Exception exc)
            {
                IsInServiceCall = false;
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("FailedToDownloadBullsTitle"), TranslationHelper.Translate("FailedToDownloadBullsMessage"), TranslationHelper.Translate("Ok"));

                // Record custom event in app center telling us this sync failed
                Analytics.TrackEvent("Download_Bulls_Failed");
                Logger.Log(exc);
            }

            // Set flag indicating that we exited in an orderly manner.
            IsInServiceCall = false;
            await LoadingScreenHelper.HideLoadingScreen();

            // Raised after every run, including failed ones and early returns excluded, so
            // listeners must not assume new data arrived.
            BullsUpdateComplete?.Invoke(null, null);
        }

        public async Task DeleteAllBullsFromTable()
        {
            await DeleteDownloadedBullData();
            SettingsHelper.ResetDownloadStatus();
            await AppRepository.Instance.BullRepository.DeleteAllBulls();
        }

        public async Task GetBullDetailsAsync(HttpClient client, int startAt, int pageSize, int bullCount, int currentBullLatestCount, bool bullDataExists)
        {
            // A resume point at or past the total means every page is already on disk, so nothing is
            // fetched.
            if (startAt >= bullCount) return;

            // counter is the 1-based number of the next page; with pageSize 5000 and startAt 10000
            // it is 3, so after this page skip becomes 15000.
            int counter = (startAt / pageSize) + 1;
            int skip = startAt;

            LoadingScreenHelper.UpdateMessage(string.Empty);

            string display =  string.Format(TranslationHelper.Translate("LoadingXofYBulls"), skip.ToString("N0"), Math.Min(skip + pageSize, bullCount).ToString("N0"));
            LoadingScreenHelper.UpdateMessage(display);

            JsonSerializer serializer = new JsonSerializer();
            List<string> jsonList = new List<string>();

            // The change feed is used whenever bull data already exists; it is paged like the
            // full download.
            if (bullDataExists)
            {
                //We are doing a slow sync for bull changes
                do
                {
                    DateTime date = await AppRepository.Instance.BullRepository.GetLatestBullUpdateDate();
                    // The date is the newest update stored locally, so the server returns only
                    // bulls changed after it.
                    string uri = BackendAddress.MobileBackend + "/api/bulldetail/GetChangedBullDetails?skip=" + skip.ToString() + "&take=" + pageSize.ToString() + "&date=" + date.ToString("yyy-MM-ddTHH:mm:ss.fff");

                    var res = await client.GetAsync(new Uri(uri));
                    res.EnsureSuccessStatusCode();

                    string json = await res.Content.ReadAsStringAsync();
            
                    // Make sure the downloaded json is valid.
                    if (!json.Contains("[{") || !json.Contains("}]"))
                        throw new WebException("The json returned from the server was invalid. Loss of connection may have caused only part of the json to be returned.");

                    // Save the downloaded file locally. We will deserialize it later.
                    await SaveDownloadData(json, BullFolderName, "Bulls_" + skip.ToString() + "_To_" + Math.Min(skip + pageSize, bullCount).ToString() + ".json");

                    // Incrament our skip
                    skip = pageSize * counter;

                    // Set our settings
                    SettingsHelper.LatestBullCount = currentBullLatestCount;
                    // Written after the file is saved, so a break between pages resumes at the
                    // first page not yet on disk.
                    SettingsHelper.BullDataDownloadCount = skip;

                    display = string.Format(TranslationHelper.Translate("LoadingXofYBulls"), skip.ToString("N0"), Math.Min(skip + pageSize, bullCount).ToString("N0"));
                    LoadingScreenHelper.UpdateMessage(display);

                    counter += 1;

                } while (skip < bullCount);
            }
            else
            {
                //This is our first time download bull details
                do
                {
                    string uri = BackendAddress.MobileBackend + "/api/bulldetail/getbulldetails?skip=" + skip.ToString() + "&take=" + pageSize.ToString();

                    var res = await client.GetAsync(new Uri(uri));
                    res.EnsureSuccessStatusCode();
                    
                    string json = await res.Content.ReadAsStringAsync();

                    // Make sure the downloaded json is valid.
                    if (!json.Contains("[{") || !json.Contains("}]"))
                        throw new WebException("The json returned from the server was invalid. Loss of connection may have caused only part of the json to be returned.");

                    // Save the downloaded file locally. We will deserialize it later.
                    await SaveDownloadData(json, BullFolderName, "Bulls_" + skip.ToString() + "_To_" + Math.Min(skip + pageSize, bullCount).ToString() + ".json");
                    // Incrament our skip
                    skip = pageSize * counter;

                    // Set our settings
                    SettingsHelper.LatestBullCount = currentBullLatestCount;
                    SettingsHelper.BullDataDownloadCount = skip;

                    display = string.Format(TranslationHelper.Translate("LoadingXofYBulls"), skip.ToString("N0"), Math.Min(skip + pageSize, bullCount).ToString("N0"));
                    LoadingScreenHelper.UpdateMessage(display);

                    counter += 1;

                } while (skip < bullCount);
            }
        }

        /// <summary>
        /// Returns 0 when offline or when the call fails, which callers read the same as "no
        /// changes".
        /// </summary>
        public async Task<int> GetBullDataLatestAsync()
        {
            int bullDataCount = 0;

            // Only do this if we have a connection
            if (await ConnectivityService.Instance.IsConnectedAndReachable())
            {
                DateTime clientDate = await AppRepository.Instance.BullRepository.GetLatestBullUpdateDate();

                try
                {
                    string uri = "/api/bulldetail/getbulllatestcount?date=" + clientDate.ToString("yyy-MM-ddTHH:mm:ss.fff");
                    bullDataCount = await Client.InvokeApiAsync<int>(uri, HttpMethod.Get, null);

                }
                catch (Exception exc)
                {
                    Logger.Log(exc);
                }
            }

            return bullDataCount;
        }

        public async Task<bool> IsBullDataRefreshRequired()
        {
            bool isBullDataRefreshRequired = false;

            // Do we have bull data?
            bool bullDataExists = await AppRepository.Instance.BullRepository.BullDataExists();

            if (!bullDataExists)
                isBullDataRefreshRequired = true;
            else
            {
                // We have data. Let's see if there is more data on the server than on the client.
                int latestBullDataCount = await GetBullDataLatestAsync();

                // A positive count means the server has bulls changed since the newest local
                // update; storing it lets GetBullDataAsync size the change download.
                if (latestBullDataCount > 0)
                {
                    SettingsHelper.BullsAreLoaded = true;
                    SettingsHelper.LatestBullCount = latestBullDataCount;

                    isBullDataRefreshRequired = true;
                }
            }

            return isBullDataRefreshRequired;
        }

        private async Task SaveDownloadData(string json, string folder, string filename)
        {
            await Task.Factory.StartNew(() =>
              {
                  // First we need to save the file locally (we will deserialize it seperately)
                  DependencyService.Get<ILocalStorageService>().SaveFile(folder, filename, json);
              });
        }

        private async Task DeleteDownloadedBullData()
        {
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    DependencyService.Get<ILocalStorageService>().DeleteAllFiles(BullFolderName);
                });
            }
            catch (Exception exc)
            {
                // Deletion failures are swallowed so a missing folder or locked file does not
                // abort the download.
                exc.GetBaseException();
            }
        }

        private async Task<List<BullDetail>> DeserializeBullData(int pageSize, int bullCount)
        {
            int skip = 0;
            int counter = 1;
            List<BullDetail> bullDetails = new List<BullDetail>();

            // We don't want to use the page size as the downloaded file count when we do not have
            // enough bulls to fill a page. This will cause us to have an issue trying 
            // to open an empty file. If we have less bulls than the page size, we want to use the number of bulls as 
            // the page size.
            pageSize = pageSize > bullCount ? bullCount : pageSize;

            string display = string.Format(TranslationHelper.Translate("DeserializingXofYBulls"), "0", pageSize.ToString("N0"));
            LoadingScreenHelper.UpdateMessage(display);

            do
            {
                // Names must follow the same skip/end pattern the download used; a mismatch means
                // the file is not found.
                string file = "Bulls_" + skip.ToString() + "_To_" + Math.Min(skip + pageSize, bullCount).ToString() + ".json";

                // Load the json file
                string json = DependencyService.Get<ILocalStorageService>().LoadFile(BullFolderName, file);

                // Deserialize the json file into an object
                List<BullDetail> bulls = await Task.Factory.StartNew(() => JsonConvert.DeserializeObject<List<BullDetail>>(json));

                // Pages are appended in skip order, so the list keeps server page order.
                bullDetails.AddRange(bulls);

                // Incrament our skip
                skip = pageSize * counter;

                display = string.Format(TranslationHelper.Translate("DeserializingXofYBulls"), skip.ToString("N0"), Math.Min(skip + pageSize, bullCount).ToString("N0"));
                LoadingScreenHelper.UpdateMessage(display);

                counter += 1;

            } while (skip < bullCount);

            return bullDetails;
        }
    }
}
