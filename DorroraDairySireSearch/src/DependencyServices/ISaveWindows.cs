/*
 * Declares an asynchronous save of a memory stream as a named file with a content type.
 */
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface ISaveWindows
    {
        Task Save(string filename, string contentType, System.IO.MemoryStream stream);
    }
}
