/*
 * Declares a platform service that reads the file at a path into a byte array.
 */
using System;
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IPathToBytes
    {
        Byte[] ToBytes(String path);
    }
}
