/*
 * When the page appears, the document's stored cover letter is turned into a carousel position, so
 * the carousel opens on the saved cover or on the first image.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using DORRORA.Models.Proposals;
using DORRORA.Models.Users;
using Dorrora.DairySireSearch.Views.Reports;
using Dorrora.DairySireSearch.Services;
using DORRORA.Models;
using DORRORA.Models.ApplicationState;
using ffimageloading = FFImageLoading.Forms;
using DORRORA.Services;
using Dorrora.DairySireSearch.Views.Users;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    public partial class ProposalCoverImageView : ContentPage
    {
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // The null-conditional yields null when there is no document, which the switch sends
            // to the default case.
            var coverimage = this.vm.Document?.CoverImage;
            switch (coverimage)
            {
                // The letters A through G map in order to indices 0 through 6; for example, "C"
                // selects index 2.
                case "A":
                    this.coverImageCarousel.SelectedIndex = 0;
                    break;
                case "B":
                    this.coverImageCarousel.SelectedIndex = 1;
                    break;
                case "C":
                    this.coverImageCarousel.SelectedIndex = 2;
                    break;
                case "D":
                    this.coverImageCarousel.SelectedIndex = 3;
                    break;
                case "E":
                    this.coverImageCarousel.SelectedIndex = 4;
                    break;
                case "F":
                    this.coverImageCarousel.SelectedIndex = 5;
                    break;
                case "G":
                    this.coverImageCarousel.SelectedIndex = 6;
                    break;
                // Null, lowercase or any other value falls back to the first image, because the
                // string switch is case-sensitive.
                default:
                    this.coverImageCarousel.SelectedIndex = 0;
                    break;
            }
        }
    }
}
