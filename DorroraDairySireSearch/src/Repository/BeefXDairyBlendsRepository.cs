/*
 * Repository for BeefXDairyBlend records, with all behaviour inherited from RepositoryBase.
 */
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Repository
{
    public class BeefXDairyBlendsRepository :RepositoryBase<BeefXDairyBlend>
    {
        public BeefXDairyBlendsRepository()
        {
        }
    }
}
