/*
 * Reads a stream's remaining contents into a new byte array.
 */
using System.IO;

namespace Dorrora.DairySireSearch
{
    /// <summary>
    /// ref: https://stackoverflow.com/a/48599119
    /// </summary>
    public static class StreamExtensions
    {
        public static byte[] ReadAllBytes(this Stream instream)
        {
            // MemoryStream.ToArray copies the whole buffer regardless of Position, while other
            // streams are copied from their current position.
            if (instream is MemoryStream stream)
                return stream.ToArray();

            using (var memoryStream = new MemoryStream())
            {
                instream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
