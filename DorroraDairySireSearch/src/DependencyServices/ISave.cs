/*
 * Declares a platform service that saves a memory stream under a file name with a content type.
 */
using System.IO;
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface ISave
    {
        void Save(string filename, string contentType, MemoryStream stream);
    }
}
