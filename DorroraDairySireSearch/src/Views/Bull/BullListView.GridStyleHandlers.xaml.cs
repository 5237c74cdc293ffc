using System.Drawing;
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.Style.Forms;
using Newtonsoft.Json;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;



namespace Dorrora.DairySireSearch.Views.Bull
{
    /// <summary>
    /// Bull list view
    /// </summary>
    public partial class BullListView : ContentPage
    {
        #region Public Classes

        /// <summary>
        /// Grid style for the bull list. Only the members overridden here change; every other
        /// colour and setting keeps the DataGridStyle default.
        /// </summary>
        public class AlternateRowsGridStyle : DataGridStyle
        {
            /// <summary>
            /// Sets no state, so each instance behaves the same whenever the grid asks for a value.
            /// </summary>
            public AlternateRowsGridStyle()
            {
            }

            /// <summary>
            /// Shading for every other row, taken from the shared Dorrora palette so it follows
            /// any palette change.
            /// </summary>
            public override Color GetAlternatingRowBackgroundColor()
            {
                return DorroraColors.VeryLightGray;
            }

            /// <summary>
            /// Only vertical lines are drawn, so rows are told apart by the alternating shading,
            /// not by horizontal rules.
            /// </summary>
            public override GridLinesVisibility GetGridLinesVisibility()
            {
                return GridLinesVisibility.Vertical;
            }

            /// <summary>
            /// The header colour is a fixed hex value, not a palette entry, so palette changes
            /// leave it untouched.
            /// </summary>
            public override Color GetHeaderBackgroundColor()
            {
                return Color.FromHex("#E1E0E0");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Method for export all traits
        /// </summary>
        private void MenuExportAllAll_Clicked() => ExportAllTraits(true);

        /// <summary>
        /// Method to export all bulls with the reduced trait set
        /// </summary>
        private void MenuExportTraitsAll_Clicked() => ExportAllTraits(false);

        /// <summary>
        /// Method to export selected traits
        /// </summary>
        private void ExportSelectedAll_Clicked() => ExportSelectedTraits(true);

        /// <summary>
        /// Method to export selected traits
        /// </summary>
        private void ExportSelectedCSV_Clicked() => ExportSelectedTraits(false);

        /// <summary>
        /// Method for conventional tab tapped
        /// </summary>
        private void ConventionalTab_Tapped(object param) => OnTabTapped(param.ToString());

        /// <summary>
        /// Method for sexed tab tapped
        /// </summary>
        private void SexedTab_Tapped(object param) => OnTabTapped(param.ToString());

        #endregion

    }
}
