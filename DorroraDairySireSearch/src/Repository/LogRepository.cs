/*
 * Gives Log records the shared sync-table save, fetch, delete and purge calls.
 */
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Repository
{
    public class LogRepository : RepositoryBase<Log>
    {
        public LogRepository()
        {
        }
    }
}
