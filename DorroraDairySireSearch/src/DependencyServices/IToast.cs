/*
 * Declares a platform service that shows a short message as a toast.
 */
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IToast
    {
        void Show(string message);
    }
}
