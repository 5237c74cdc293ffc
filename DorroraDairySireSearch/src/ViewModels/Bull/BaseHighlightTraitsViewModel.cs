/*
 * Holds the highlight-tab state that every breed shares: the header strings, the merit values, the
 * trait rows, the pedigree view, and the VIP and pedigree flags. Breed subclasses set it all from
 * one bull in SetGeneralAttributes. Along the way they call CheckAndSetIsPedigreeVisible and
 * SetIsVIP and append their own rows to Traits. SetIsVIP depends on SelectedBull already being
 * set.
 */
using System.Collections.ObjectModel;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Base of the highlight tab view models: the long header (long name, proof, status, VIP),
    /// the merit boxes, the highlight trait rows and the pedigree view.
    /// </summary>
    public abstract class BaseHighlightTraitsViewModel : BaseBullViewModel
    {
        private string longName;
        private string currentProof;
        private string status;
        /// <summary>
        /// The VIP and pedigree flags start false, so the badge and section stay hidden until they
        /// are computed.
        /// </summary>
        private bool isVIP = false;
        private double lifetimeNetMerit;
        private double lifetimeCheeseMerit;
        /// <summary>
        /// This holds the trait rows that subclasses append to. They never replace the collection,
        /// so a view bound to it sees each Add.
        /// </summary>
        private ObservableCollection<BullDetailTraitDisplayModel> traits;
        private View pedigree;
        private bool isPedigreeVisible = false;

        public BaseHighlightTraitsViewModel()
        {
            // Traits is created here so that a subclass's SetGeneralAttributes can call Traits.Add
            // without a null check.
            Traits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value;
                OnPropertyChanged("LongName");
            }
        }

        public string CurrentProof
        {
            get { return currentProof; }
            set
            {
                currentProof = value;
                OnPropertyChanged("CurrentProof");
            }
        }

        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public bool IsVIP
        {
            get { return isVIP; }
            set
            {
                isVIP = value;
                OnPropertyChanged("IsVIP");
            }
        }

        public double LifetimeNetMerit
        {
            get { return lifetimeNetMerit; }
            set
            {
                lifetimeNetMerit = value;
                OnPropertyChanged("LifetimeNetMerit");
            }
        }

        public double LifetimeCheeseMerit
        {
            get { return lifetimeCheeseMerit; }
            set
            {
                lifetimeCheeseMerit = value;
                OnPropertyChanged("LifetimeCheeseMerit");
            }
        }

        public ObservableCollection<BullDetailTraitDisplayModel> Traits
        {
            get { return traits; }
            set
            {
                traits = value;
                OnPropertyChanged("Traits");
            }
        }

        public View Pedigree
        {
            get { return pedigree; }
            set
            {
                pedigree = value;
                OnPropertyChanged("Pedigree");
            }
        }

        public bool IsPedigreeVisible
        {
            get { return isPedigreeVisible; }
            set
            {
                isPedigreeVisible = value;
                OnPropertyChanged("IsPedigreeVisible");
            }
        }

        /// <summary>
        /// The pedigree section shows when the bull has a sire or a dam on record.
        /// </summary>
        public void CheckAndSetIsPedigreeVisible(Models.Bull bull)
        {
            // A bull with neither a sire nor a dam registration number, whether null or empty,
            // hides the pedigree section. Either one alone shows it. This reads the bull passed
            // in, not SelectedBull.
            IsPedigreeVisible = !string.IsNullOrEmpty(bull.SireRegistrationNumber) || !string.IsNullOrEmpty(bull.DamRegistrationNumber);
        }

        /// <summary>
        /// The VIP badge shows when the selected marketing list displays VIP bulls and the bull's
        /// availability marks it VIP, as in the favorites list.
        /// </summary>
        public async void SetIsVIP()
        {
            // SelectedBull is read only after this fetch completes, so it must already be set when
            // the method is called. As an async void method, its result lands on IsVIP whenever
            // the fetch finishes.
            var selectedMarketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
            // A missing marketing list, a missing bull or a null status gives false. The check is
            // a case-sensitive search for "V" anywhere in the status string.
            IsVIP = selectedMarketingList?.DisplayVIPBulls == true && SelectedBull?.AvailabilityStatus?.Contains("V") == true;
        }

        /// <summary>
        /// Subclasses fill every header, merit and trait property from the bull in this method.
        /// </summary>
        public abstract void SetGeneralAttributes(Models.Bull bull);
    }
}
