/*
 * Lets the user pick a cover image for a DocumentExport passed in as the page parameter and writes
 * that choice back to it. OnPageLoadedAsync must run first: it stores the document, fills the
 * image list from application resources and preselects the entry whose name matches the document's
 * current cover image. The previous and next commands move SelectedImageIndex around the list and
 * wrap at both ends. Confirm copies SelectedImage's name onto the document, marks the cover sheet
 * as included and pops the page. Back pops without touching the document.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Models;
using Skyline.Forms;
using Xamarin.Forms;
using System.Linq;
using Dorrora.Style.Forms;
using Skyline;

namespace Dorrora.DairySireSearch.ViewModels.Proposals
{
    public class ProposalCoverImageViewModel : BasePageViewModel
    {
        public ProposalCoverImageViewModel()
        {
            // These command lambdas ignore the bound command parameter and always pass null, and
            // the Task from OnConfirmCoverImageClicked is not awaited by the command.
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            OnResetClickedCommand = new Command((selectedItem) => OnResetClicked(null));
            OnConfirmCoverImageClickedCommand = new Command((selectedItem) => OnConfirmCoverImageClicked(null));

            PreviousImageCommand = new Command(PreviousImageClicked);
            NextImageCommand = new Command(NextImageClicked);
            ImageSelectedIndexChangedCommand = new Command<string>(ImageSelectedIndexChanged);
        }

        /// <summary>
        /// Starts empty rather than null, so the lookups below work before the page has loaded.
        /// </summary>
        List<CoverImageModel> coverImageCollection = new List<CoverImageModel>();
        public List<CoverImageModel> CoverImageCollection
        {
            get
            {
                return coverImageCollection;
            }
            set
            {
                coverImageCollection = value;
            }
        }

        CoverImageModel selectedImage;
        public CoverImageModel SelectedImage
        {
            get
            {
                return selectedImage;
            }
            set
            {
                selectedImage = value;
                OnPropertyChanged("SelectedImage");
            }
        }

        DocumentExport document;
        public DocumentExport Document
        {
            get
            {
                return document;
            }

            set
            {
                document = value;
                OnPropertyChanged("Document");
            }
        }

        public ICommand OnBackClickedCommand { get; set; }
        public ICommand OnResetClickedCommand { get; set; }
        public ICommand OnConfirmCoverImageClickedCommand { get; set; }
        public ICommand PreviousImageCommand { get; private set; }
        public ICommand NextImageCommand { get; private set; }
        public ICommand ImageSelectedIndexChangedCommand { get; private set; }

        /// <summary>
        /// Appends one model per resource key, named "A" to "F", to whatever the list already
        /// holds, so a second call adds six more entries. A missing resource key makes the indexer
        /// throw.
        /// </summary>
        public void PopulateCoverImageCollection()
        {
            CoverImageCollection.Add(new CoverImageModel("A", Application.Current.Resources["CoverPageOneImageString"].ToString()));
            CoverImageCollection.Add(new CoverImageModel("B", Application.Current.Resources["CoverPageTwoImageString"].ToString()));
            CoverImageCollection.Add(new CoverImageModel("C", Application.Current.Resources["CoverPageThreeImageString"].ToString()));
            CoverImageCollection.Add(new CoverImageModel("D", Application.Current.Resources["CoverPageFourImageString"].ToString()));
            CoverImageCollection.Add(new CoverImageModel("E", Application.Current.Resources["CoverPageFiveImageString"].ToString()));
            CoverImageCollection.Add(new CoverImageModel("F", Application.Current.Resources["CoverPageSevenImageString"].ToString()));
        }

        bool pageLoading = false;
        public bool PageLoading
        {
            get
            {
                return pageLoading;
            }
            set
            {
                pageLoading = value;
                OnPropertyChanged("PageLoading");
            }
        }

        /// <summary>
        /// The images are set up in OnPageLoadedAsync, so appearing only ends the loading state.
        /// </summary>
        public Task OnAppear()
        {
            PageLoading = false;
            return Task.CompletedTask;
        }

        bool isActionMenuVisible = false;
        public bool IsActionMenuVisible
        {
            get
            {
                return isActionMenuVisible;
            }
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged("IsActionMenuVisible");
            }
        }

        /// <summary>
        /// Does nothing beyond the base call unless the parameter is a DocumentExport, which leaves
        /// Document and SelectedImage null.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            await base.OnPageLoadedAsync(previousPage, viewParameter);

            if (viewParameter is DocumentExport)
            {

                Document = viewParameter as DocumentExport;
                PopulateCoverImageCollection();
                // Matches by ImageName against the document's stored cover name and falls back to
                // the first entry when nothing matches, for example when CoverImage is null. The
                // list has just been filled, so index 0 exists.
                SelectedImage = CoverImageCollection.Where(c => c.ImageName == Document?.CoverImage).FirstOrDefault() ?? CoverImageCollection[0];

                // A document with no cover yet starts on the first image, index 0, in step with
                // the fallback above.
                if (Document.CoverImage == null)
                {
                    SelectedImageIndex = 0;
                }
                else
                {
                    SelectedImageIndex = CoverImageCollection.FindIndex(c => c.ImageName == Document?.CoverImage);
                }

                OnPropertyChanged("Document");
                OnPropertyChanged("SelectedImage");

            }
        }

        /// <summary>
        /// Selects the first entry by both index and name, since the index and SelectedImage are
        /// kept separately.
        /// </summary>
        private void SetDefaultSelectedImage()
        {
            SelectedImageIndex = 0;
            ImageSelectedIndexChanged("A");
        }

        /// <summary>
        /// Looks the image up by name. An unknown name such as "Z" finds nothing, so the current
        /// selection is kept rather than cleared.
        /// </summary>
        private async void ImageSelectedIndexChanged(string selectedImageName)
        {
            var resultImage = CoverImageCollection.FirstOrDefault(b => b.ImageName == selectedImageName);

            CoverImageModel Image = resultImage ?? null;

            SelectedImage = Image ?? selectedImage;
        }

        /// <summary>
        /// Hides the previous arrow at index 0 and the next arrow at the last index. With six
        /// images, index 5 gives previous visible and next hidden, and any middle index shows both.
        /// </summary>
        private void CheckAndSetPreviousAndNextVisibilityBasedOnSelectedImageIndex()
        {
            if (selectedImageIndex == 0)
            {
                IsPreviousImageVisible = false;
                IsNextImageVisible = true;
            }
            else if (selectedImageIndex == CoverImageCollection.Count - 1)
            {
                IsPreviousImageVisible = true;
                IsNextImageVisible = false;
            }
            else
            {
                IsPreviousImageVisible = true;
                IsNextImageVisible = true;
            }
        }

        bool isPreviousImageVisible = false;
        public bool IsPreviousImageVisible
        {
            get
            {
                return isPreviousImageVisible;
            }
            set
            {
                isPreviousImageVisible = value;
                OnPropertyChanged("IsPreviousImageVisible");
            }
        }

        /// <summary>
        /// Starts true because the initial index 0 shows only the next arrow.
        /// </summary>
        bool isNextImageVisible = true;
        public bool IsNextImageVisible
        {
            get
            {
                return isNextImageVisible;
            }
            set
            {
                isNextImageVisible = value;
                OnPropertyChanged("IsNextImageVisible");
            }
        }

        int selectedImageIndex = 0;
        public int SelectedImageIndex
        {
            get
            {
                return selectedImageIndex;
            }
            set
            {
                selectedImageIndex = value;
                OnPropertyChanged("SelectedImageIndex");
            }
        }
        /// <summary>
        /// Wraps to the end: at index 0 with six images the index becomes 5. Only
        /// SelectedImageIndex changes here. SelectedImage is not updated.
        /// </summary>
        private void PreviousImageClicked()
        {
            var coverImageCount = CoverImageCollection.Count - 1;
            if ((SelectedImageIndex - 1) >= 0)
            {
                SelectedImageIndex = SelectedImageIndex - 1;
            }
            else
            {
                SelectedImageIndex = coverImageCount;
            }
        }
        /// <summary>
        /// Wraps to the start: at index 5 of six the index returns to 0, otherwise it steps forward
        /// by one.
        /// </summary>
        private void NextImageClicked()
        {
            var coverImageCount = CoverImageCollection.Count - 1;
            if ((SelectedImageIndex + 1) <= coverImageCount)
            {
                SelectedImageIndex = SelectedImageIndex + 1;
            }
            else
            {
                SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// Needs Document and SelectedImage to be set by OnPageLoadedAsync. The document is changed
        /// in place before the page is popped, so the caller sees the new cover name and the
        /// included flag.
        /// </summary>
        private async Task OnConfirmCoverImageClicked(object p)
        {

            try
            {
                Document.CoverImage = SelectedImage.ImageName;
                Document.IsCoverSheetIncluded = true;
                await AppNavigation.PopAsync(); 
            }
            catch (Exception e)
            {

                e.GetBaseException();
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Leaves the page without writing anything to the document.
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        private async void OnResetClicked(object selectedItem)
        {

        }
    }

}
