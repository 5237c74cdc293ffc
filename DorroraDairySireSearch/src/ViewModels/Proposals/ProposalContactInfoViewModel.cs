/*
 * Fills a DocumentExport's contact fields from the signed-in user's stored profile when the page
 * loads, lets the page edit them, and on confirmation copies the trimmed values back into that
 * profile. The profile fetched at load is kept in a field and reused by the confirm step, so
 * loading must happen first. Reset and back change only the document, never the profile.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Skyline.Forms;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Proposals
{
    public class ProposalContactInfoViewModel : BasePageViewModel
    {
        /// <summary>
        /// Set only in OnPageLoadedAsync; stays null when no DocumentExport was passed or no
        /// profile matches, and then confirm skips saving.
        /// </summary>
        private UserDetail user;
        private DocumentExport document;
        private bool isActionMenuVisible = false;

        public ICommand OnBackClickedCommand { get; set; }
        public ICommand OnResetClickedCommand { get; set; }
        public ICommand OnConfrimContactInfoClickedCommand { get; set; }

        /// <summary>
        /// Each command ignores its command parameter and passes null to its handler.
        /// </summary>
        public ProposalContactInfoViewModel()
        {
            this.OnBackClickedCommand = new Command(selectedItem => this.OnBackClicked(null));
            this.OnResetClickedCommand = new Command(selectedItem => this.OnResetClicked(null));

            this.OnConfrimContactInfoClickedCommand = new Command(selectedItem => this.OnConfirmContactInfoClicked(null));
        }

        public bool IsActionMenuVisible
        {
            get
            {
                return this.isActionMenuVisible;
            }

            set
            {
                this.isActionMenuVisible = value;
                OnPropertyChanged(nameof(IsActionMenuVisible));
            }
        }

        public DocumentExport Document
        {
            get
            {
                return document;
            }

            set
            {
                document = value;
                OnPropertyChanged(nameof(Document));
            }
        }


        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            await base.OnPageLoadedAsync(previousPage, viewParameter);
            // Any other parameter type leaves Document and user unchanged.
            if (viewParameter is DocumentExport)
            {
                Document = viewParameter as DocumentExport;
                user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                // With no profile found, each field becomes an empty string, replacing whatever
                // the document already held.
                Document.Name = user?.Name ?? string.Empty;
                Document.OrganizationName = user?.OrganizationName ?? string.Empty;
                Document.PhoneNumber = user?.PhoneNumber ?? string.Empty;
                Document.EmailAddress = user?.EmailAddress ?? string.Empty;
                // The Document setter raised its notification before these fields were filled, so
                // it is raised again for bindings to read the new values.
                OnPropertyChanged("Document");
            }
        }

        private async Task OnConfirmContactInfoClicked(object p)
        {
            try
            {
                // Without a stored profile there is nothing to update; the entered values stay on
                // the document and the page closes.
                if (user == null)
                {
                    await AppNavigation.PopAsync();
                    return;
                }

                // Only the profile gets trimmed values, for example " Ann " is saved as "Ann",
                // while the document keeps the text as typed.
                user.Name = Document.Name.Trim();
                user.OrganizationName = Document.OrganizationName.Trim();
                user.PhoneNumber = Document.PhoneNumber.Trim();
                user.EmailAddress = Document.EmailAddress.Trim();

                await AppRepository.Instance.UserRepository.Save(user);
                // The push is requested after the save completes and is not awaited, so the page
                // pops without waiting for it.
                AppSyncService.Instance.PushAsync(true);

                await AppNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }
        private async void OnBackClicked(object selectedItem)
        {
            // Pops without saving; edits remain on the DocumentExport instance that was passed in.
            await AppNavigation.PopAsync();
        }

        private async void OnResetClicked(object selectedItem)
        {
            // Clears the document only; confirming afterwards would save these empty values to the
            // profile.
            Document.Name = string.Empty;
            Document.OrganizationName = string.Empty;
            Document.PhoneNumber = string.Empty;
            Document.EmailAddress = string.Empty;
            OnPropertyChanged("Document");
        }
    }
}
