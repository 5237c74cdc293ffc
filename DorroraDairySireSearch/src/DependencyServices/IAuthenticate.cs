/*
 * Declares platform sign-in: an interactive attempt chosen by an integer method, a silent attempt,
 * and a cache clear.
 */
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IAuthenticate
    {
        Task<bool> AuthenticateAsync(int authenticateMethod);
        Task AuthenticateSilentAsync();
        void ClearCache();
    }
}
