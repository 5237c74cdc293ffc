/*
 * Declares a platform hook that registers for notifications again.
 */
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface INotificationService
    {
        void Reregister();
    }
}
