/*
 * Wires the favorites page's export buttons to the page's export routines and supplies a grid
 * style with fixed row and header colors. Each handler only awaits one export method of the same
 * partial class, so the export format and scope are chosen by which handler a button is bound to.
 * The handlers are async void because event delegates return void, so nothing awaits them and the
 * page stays responsive while an export runs.
 */
using System;                          
using Dorrora.DairySireSearch.Models;    
using Dorrora.DairySireSearch.Resx;
using Dorrora.DairySireSearch.Resx.Controls;
using Dorrora.DairySireSearch.Views.Account;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Misc;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XlsIO;
using Syncfusion.XlsIO.Implementation;
using Plugin.Messaging;
using Dorrora.DairySireSearch.Extension;
using Dorrora.DairySireSearch.Views.Proposal;
using Syncfusion.Pdf;
using Dorrora.DairySireSearch.ViewModels.Proposal;
using Dorrora.DairySireSearch.Resx.Proposal;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Bull.BullSearch;
using AutoMapper;
using Dorrora.DairySireSearch.Views.AI;
namespace Dorrora.DairySireSearch.Views.Bull
{
    /// <summary>
    /// BullFavoritesPage.
    /// </summary>
    public partial class BullFavoritesPage : ContentPage
    {
        #region AlternateRowsGridStyle

        /// <summary>
        /// Grid style that overrides only two colors and leaves every other style value at the
        /// DataGridStyle defaults.
        /// </summary>
        public class AlternateRowsGridStyle : Syncfusion.SfDataGrid.XForms.DataGridStyle
        {
            public AlternateRowsGridStyle() { }

            /// <summary>
            /// A fixed hex color, so alternating rows look the same whatever the data or theme.
            /// </summary>
            public override Color GetAlternatingRowBackgroundColor()
            {
                return Color.FromHex("#f9f9f9");
            }

            public override Color GetHeaderBackgroundColor()
            {
                return Color.FromHex("#E1E0E0");
            }
        }

    #endregion

        #region event handlers

        /// <summary>
        /// The four export handlers differ only in two flags: the first is true for the Excel
        /// handlers and false for the CSV ones, and the second is true for the Selected handlers
        /// and false for the All ones.
        /// </summary>
        private async void ExportSelectedExcelButton_PointerPressed(object sender, EventArgs args)
        {
            await ExportAllOrPrimaryTraits(true, true);
        }

        private async void ExportSelectedCSVButton_PointerPressed(object sender, EventArgs args)
        {
            await ExportAllOrPrimaryTraits(false, true);
        }

        private async void ExportAllExcelButton_PointerPressed(object sender, EventArgs args)
        {
            await ExportAllOrPrimaryTraits(true, false);
        }

        private async void ExportAllCSVButton_PointerPressed(object sender, EventArgs args)
        {
            await ExportAllOrPrimaryTraits(false, false);
        }
        /// <summary>
        /// These three handlers take no flags and forward straight to their own export methods.
        /// </summary>
        private async void ExportGeneticSummaryButton_Clicked(object sender, EventArgs args)
        {
            await ExportGeneticSummary();
        }

        private async void ExportBullListButton_Clicked(object sender, EventArgs args)
        {
            await ExportBullList();
        }
        private async void ExportBullDetailButton_Clicked(object sender, EventArgs args)
        {
            await ExportBullDetails();
        }

        #endregion
    }
}
