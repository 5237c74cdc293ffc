using System;
using System.Collections.ObjectModel;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// This class is used to present the ICC values of a holstein bull with data shown as a list
    /// </summary>
    public class HolsteinICCViewModel : BaseICCViewModel
    {
        private ObservableCollection<BullDetailTraitDisplayModel> iccTraits;

        private bool isPieChartVisible;

        private ObservableCollection<ICCChartModel> pieChartData;

        /// <summary>
        /// Public constructor
        /// </summary>
        public HolsteinICCViewModel()
        {
            PieChartData = new ObservableCollection<ICCChartModel>();
            ICCTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }

        /// <summary>
        /// Property to hold the holstein ICC values to be displayed in a list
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

            ICCTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("ProductionEfficiency"), DoublePrefaceConverter.Convert(bull.ProductionEfficiency).ToString()));
            ICCTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Health"), DoublePrefaceConverter.Convert(bull.Health).ToString()));
            ICCTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("FertilityAndFitness"), DoublePrefaceConverter.Convert(bull.FertilityAndFitness).ToString()));

            // The chart is hidden when all three components are null or all are exactly zero. A
            // mix of null and zero still shows the chart.
            if ((bull.FertilityAndFitness == null && bull.Health == null && bull.ProductionEfficiency == null) || (bull.FertilityAndFitness == 0 && bull.Health == 0 && bull.ProductionEfficiency == 0))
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
            var total = bull.ProductionEfficiency.GetValueOrDefault() + bull.FertilityAndFitness.GetValueOrDefault() + bull.Health.GetValueOrDefault();

            // Slice order is PREF, FERT, SUST, while the list above uses a different order; keep
            // the order in line with the chart's colours and legend if those rely on it.
            PieChartData.Add(new ICCChartModel("PREF", bull.ProductionEfficiency.GetValueOrDefault(), Convert.ToDouble(total)));
            PieChartData.Add(new ICCChartModel("FERT", bull.FertilityAndFitness.GetValueOrDefault(), Convert.ToDouble(total)));
            PieChartData.Add(new ICCChartModel("SUST", bull.Health.GetValueOrDefault(), Convert.ToDouble(total)));

            // This is raised explicitly because the collection instance is unchanged after the
            // adds.
            OnPropertyChanged("PieChartData");
        }
    }
}
