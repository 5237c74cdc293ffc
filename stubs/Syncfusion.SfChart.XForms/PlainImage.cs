// Part of the chart stand-in (Syncfusion.SfChart.XForms): writes a one-colour PNG, the plain image
// SfChart.GetStream hands back in place of a drawn chart.
using System.IO;
using System.IO.Compression;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    static class PlainImage
    {
        public static Stream Png(int width, int height, Color color)
        {
            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 3];
                for (var x = 0; x < width; x++)
                {
                    row[1 + x * 3] = (byte)(color.R * 255);
                    row[2 + x * 3] = (byte)(color.G * 255);
                    row[3 + x * 3] = (byte)(color.B * 255);
                }
                for (var y = 0; y < height; y++)
                    zlib.Write(row, 0, row.Length);
            }

            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            WriteInt(header, width);
            WriteInt(header, height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
            WriteChunk(png, "IHDR", header.ToArray());
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            png.Position = 0;
            return png;
        }

        static void WriteChunk(Stream stream, string type, byte[] data)
        {
            WriteInt(stream, data.Length);
            var typeBytes = Encoding.ASCII.GetBytes(type);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);
            var crc = Crc(Crc(0xFFFFFFFFu, typeBytes), data) ^ 0xFFFFFFFFu;
            WriteInt(stream, (int)crc);
        }

        static uint Crc(uint crc, byte[] data)
        {
            foreach (var b in data)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return crc;
        }

        static void WriteInt(Stream stream, int value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }
    }
}
