using System;
using System.Windows.Input;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Bull;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Base of the bull detail tab view models: the bull shown, the header that
    /// BullInformationView binds (name, NAAB code, breed/country/registration) and the favorite
    /// button.
    /// </summary>
    public class BaseBullViewModel : BaseViewModel
    {
        private Models.Bull selectedBull;
        private string shortName;
        private string nAABCode;
        private string breedCountryRegistrationNumber;
        private string saveToFavoritesString = "favorite.png";
        private bool isBullAFavorite = false;

        public BaseBullViewModel()
        {
            SaveToFavoritesClickedCommand = new Command(OnSaveToFavoritesClicked);
        }

        public virtual Models.Bull SelectedBull
        {
            get { return selectedBull; }
            set
            {
                selectedBull = value;
                OnPropertyChanged("SelectedBull");
            }
        }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                shortName = value;
                OnPropertyChanged("ShortName");
            }
        }

        public string NAABCode
        {
            get { return nAABCode; }
            set
            {
                nAABCode = value;
                OnPropertyChanged("NAABCode");
            }
        }

        public string BreedCountryRegistrationNumber
        {
            get { return breedCountryRegistrationNumber; }
            set
            {
                breedCountryRegistrationNumber = value;
                OnPropertyChanged("BreedCountryRegistrationNumber");
            }
        }

        /// <summary>
        /// The heart icon: filled when the bull is in any favorite list.
        /// </summary>
        public string SaveToFavoritesString
        {
            get { return saveToFavoritesString; }
            set
            {
                saveToFavoritesString = value;
                OnPropertyChanged("SaveToFavoritesString");
            }
        }

        public ICommand SaveToFavoritesClickedCommand { get; private set; }

        public async void SetBullFavoriteIcon()
        {
            isBullAFavorite = await AppRepository.Instance.SavedFavoriteBullListRepository.IsBullAFavorite(SelectedBull);
            SaveToFavoritesString = isBullAFavorite ? "favorite_filled.png" : "favorite.png";
        }

        /// <summary>
        /// Opens the favorite lists to add the bull to, with the lists it is already in selected.
        /// </summary>
        private async void OnSaveToFavoritesClicked()
        {
            await AppNavigation.PushAsync(new BullListOfFavoriteListsView(), new Tuple<Models.Bull, bool>(SelectedBull, isBullAFavorite));
        }
    }
}
