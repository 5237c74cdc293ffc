/*
 * Stores document exports and their bulls in the sync tables. Saving stamps the export and each
 * bull with the current user's Id and links every bull to the export's Id. It then saves the bulls
 * before the export. Loading one export with children reads its bulls back through that same link.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.Repository
{
    public class DocumentExportRepository : RepositoryBase<DocumentExport>
    {
        public DocumentExportRepository()
        {
        }

        public async Task<DocumentExport> FetchWithChildren(string id)
        {
            await EnsureSyncServiceIsReady();

            DocumentExport model = await Fetch(id);
            // Bulls are matched on PDFExportId, the value Save copies from the export's Id.
            model.Bulls = await AppRepository.Instance.DocumentExportBullRepository.FetchByDocumentExportId(id);
            return model;

        }

        public async Task<List<DocumentExport>> FetchAllWithChildren()
        {
            await EnsureSyncServiceIsReady();

            var exports = await FetchAll();
            return exports;
        }

        public override async Task Save(DocumentExport model)
        {
            // This is null when no user model matches the stored mobile services user Id, and that
            // null is then written to the export and to every bull.
            string userId = (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId))?.Id;
            if (string.IsNullOrEmpty(model.Id))
            {

                model.Id = Guid.NewGuid().ToString();
            }
            model.UserId = userId;
            // This is reset on every save, so an updated export carries the time of its latest
            // save.
            model.CreatedDate = DateTimeOffset.Now;
            // Give all children a generated Id if they dont have one, and pass in their ParentId so they are linked
            foreach (DocumentExportBull bull in model.Bulls)
            {
                if (string.IsNullOrEmpty(bull.Id))
                {

                    bull.Id = Guid.NewGuid().ToString();
                }
                bull.UserId = userId;
                bull.PDFExportId = model.Id;
            }

            // Save children
            foreach (DocumentExportBull bull in model.Bulls)
            {
                await AppRepository.Instance.DocumentExportBullRepository.Save(bull);
            }

            await base.Save(model);
        }

        public async Task AssignUserToNoUserRecords(string userId)
        {
            await EnsureSyncServiceIsReady();

            var query = Table.Where(x => x.UserId == null || x.UserId.Length == 0);
            var records = await FetchAll(query);
            foreach (var item in records)
            {
                item.UserId = userId;
                // This calls the base save so that the override does not replace the assigned
                // userId, reset CreatedDate or resave the bulls.
                await base.Save(item);
            }
        }
    }
}
