using System;
using System.Collections.ObjectModel;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// This class is used to present the ICC values of a jersey bull with data shown as a list
    /// </summary>
    public class JerseyICCViewModel : BaseICCViewModel
    {
        private ObservableCollection<BullDetailTraitDisplayModel> iccTraits;

        private bool isPieChartVisible;

        private ObservableCollection<ICCChartModel> pieChartData;

        /// <summary>
        /// Public constructor
        /// </summary>
        public JerseyICCViewModel()
        {
            PieChartData = new ObservableCollection<ICCChartModel>();
            ICCTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }

        /// <summary>
        /// Property to hold the jersey ICC values to be displayed in a list
        /// </summary>
        public ObservableCollection<BullDetailTraitDisplayModel> ICCTraits
        {
            get { return iccTraits; }
            set
            {
                iccTraits = value;
                OnPropertyChanged("ICCTraits");
            }
        }

        /// <summary>
        /// Property to hold whether or not to show the pie chart
        /// </summary>
        public bool IsPieChartVisible
        {
            get { return isPieChartVisible; }
            set
            {
                isPieChartVisible = value;
                OnPropertyChanged("IsPieChartVisible");
            }
        }

        /// <summary>
        /// Sets all the general attributes for the ICC details page
        /// </summary>
        /// <param name="bull">The bull that we are getting the attributes from</param>
        public override void SetIdealCommercialCowInformation(Models.Bull bull)
        {
            SelectedBull = bull;
            SetBullFavoriteIcon();

            ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";
            ICC = bull.ICC;

            ICCTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CheeseMaximizer"), DoublePrefaceConverter.Convert(bull.CheeseMaximizer).ToString()));
            ICCTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Sustainability"), DoublePrefaceConverter.Convert(bull.Sustainability).ToString()));
            ICCTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Fertility"), DoublePrefaceConverter.Convert(bull.Fertility).ToString()));

            // The chart is hidden only when all three components are null or all are zero; mixed
            // null and zero values still show it.
            if ((bull.CheeseMaximizer == null && bull.Fertility == null && bull.Sustainability == null) || (bull.CheeseMaximizer == 0 && bull.Fertility == 0 && bull.Sustainability == 0))
            {
                IsPieChartVisible = false;
            }
            else
            {
                IsPieChartVisible = true;
                AddRowsToPieChartData(bull);
            }
        }

        /// <summary>
        /// Property to hold the data of the ICC's
        /// </summary>
        public ObservableCollection<ICCChartModel> PieChartData
        {
            get { return pieChartData; }
            set
            {
                pieChartData = value;
                OnPropertyChanged("PieChartData");
            }
        }

        public void AddRowsToPieChartData(Models.Bull bull)
        {
            var total = bull.CheeseMaximizer.GetValueOrDefault() + bull.Sustainability.GetValueOrDefault() + bull.Fertility.GetValueOrDefault();

            // Slice order is ChMAX, SUST, FERT, which differs from the list order above.
            PieChartData.Add(new ICCChartModel("ChMAX", bull.CheeseMaximizer.GetValueOrDefault(), Convert.ToDouble(total)));
            PieChartData.Add(new ICCChartModel("SUST", bull.Sustainability.GetValueOrDefault(), Convert.ToDouble(total)));
            PieChartData.Add(new ICCChartModel("FERT", bull.Fertility.GetValueOrDefault(), Convert.ToDouble(total)));

            // Raised by hand because adding rows does not replace the collection.
            OnPropertyChanged("PieChartData");
        }
    }
}
