/*
 * Reads and updates bull records that belong to a document export, through the generic sync table.
 * Lookups match the export Id held in PDFExportId, and bulls with no owner can be given to a user.
 */
using Dorrora.DairySireSearch.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.Repository
{
    public class DocumentExportBullRepository : RepositoryBase<DocumentExportBull>
    {
        public DocumentExportBullRepository()
        {
        }

        public async Task<List<DocumentExportBull>> FetchByDocumentExportId(string DocumentExportId)
        {
            await EnsureSyncServiceIsReady();

            var query = Table.Where(x => x.PDFExportId == DocumentExportId);
            return await FetchAll(query);
        }

        public async Task AssignUserToNoUserRecords(string userId)
        {
            await EnsureSyncServiceIsReady();

            // Null and empty UserId both count as no owner. Each match is saved on its own, and
            // because it already exists in the table the save updates it.
            var query = Table.Where(x => x.UserId == null || x.UserId.Length == 0);
            var records = await FetchAll(query);
            foreach (var item in records)
            {
                item.UserId = userId;
                await Save(item);
            }
        }
    }
}
