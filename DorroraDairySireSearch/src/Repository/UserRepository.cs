using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Repository
{
    /// <summary>
    /// Repository for the signed-in user's details, kept in the UserDetail sync table. UserId holds
    /// the mobile service user id, Id is the row's own Guid.
    /// </summary>
    public class UserRepository : RepositoryBase<UserDetail>
    {
        public UserRepository()
        {
        }

        /// <summary>
        /// The first user whose UserId is the mobile service user id, or null if there is none.
        /// </summary>
        public async Task<UserDetail> GetUserModelByMobileServicesId(string mobileServicesId)
        {
            await EnsureSyncServiceIsReady();

            var query = Table.Where(x => x.UserId == mobileServicesId);
            return (await FetchAll(query)).FirstOrDefault();
        }

        /// <summary>
        /// Matches the login e-mail without regard to case, as the e-mail pull does. The first
        /// match is returned, or null if there is none.
        /// </summary>
        public async Task<UserDetail> FetchByLoginEmail(string loginEmail)
        {
            await EnsureSyncServiceIsReady();

            var query = Table.Where(x => x.LoginEmailAddress.ToLower() == loginEmail.ToLower());
            return (await FetchAll(query)).FirstOrDefault();
        }
    }
}
