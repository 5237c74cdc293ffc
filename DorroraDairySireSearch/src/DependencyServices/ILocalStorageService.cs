/*
 * Declares platform file storage for text, addressed by name or by folder and name. It also covers
 * existence checks, deleting one file or all files in a folder, and looking up a database file's
 * path.
 */
using System;
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface ILocalStorageService
    {
        void SaveFile(String fileName, String text); 
        void SaveFile(String folder, String filename, String text);
        String LoadFile(String fileName); 
        string LoadFile(string folder, String fileName);
        bool FileExists(string fileName);
        void DeleteFile(string filename);
        void DeleteAllFiles(string folder);
        string DatabaseFilePath(string filename);
    }
}
