/*
 * Declares a platform service that shares a memory stream as a named file with a content type and
 * an optional title.
 */
using System;
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IShareFile
    {
        void ShareFile(string filename, string contentType, System.IO.MemoryStream stream, String title = "");
    }
}
