using System.IO;
using System.IO.Compression;

namespace daltavik.Utility.XSwfPlayerforWin
{
    /// <summary>
    /// The header of a SWF movie: its frame size in pixels.
    /// </summary>
    public class SwfInfo
    {
        public int FrameXmax;
        public int FrameYmax;

        /// <summary>
        /// Reads the frame size from the header: signature FWS, or CWS whose body after the
        /// 8-byte header is zlib-compressed. The frame RECT holds a 5-bit field size and then
        /// Xmin, Xmax, Ymin, Ymax in twips. Null when the file is not a SWF movie.
        /// </summary>
        public static SwfInfo Read(string path)
        {
            byte[] header = new byte[8];
            byte[] rect = new byte[17];
            using (FileStream file = File.OpenRead(path))
            {
                if (file.Read(header, 0, 8) < 8 || header[1] != 'W' || header[2] != 'S' || (header[0] != 'F' && header[0] != 'C'))
                {
                    return null;
                }
                Stream body = file;
                if (header[0] == 'C')
                {
                    // The two bytes of the zlib header come before the deflate data.
                    file.Seek(2, SeekOrigin.Current);
                    body = new DeflateStream(file, CompressionMode.Decompress);
                }
                try
                {
                    for (int read = 0, count = 1; read < rect.Length && count > 0; read += count)
                    {
                        count = body.Read(rect, read, rect.Length - read);
                    }
                }
                catch (InvalidDataException)
                {
                    return null;
                }
            }
            int bits = rect[0] >> 3;
            SwfInfo info = new SwfInfo();
            info.FrameXmax = ReadBits(rect, 5 + bits, bits) / 20;
            info.FrameYmax = ReadBits(rect, 5 + 3 * bits, bits) / 20;
            return info.FrameXmax > 0 && info.FrameYmax > 0 ? info : null;
        }

        /// <summary>
        /// The signed value of count bits from bit start, most significant bit first.
        /// </summary>
        private static int ReadBits(byte[] data, int start, int count)
        {
            long value = 0;
            for (int i = start; i < start + count; i++)
            {
                value = (value << 1) | (uint)((data[i >> 3] >> (7 - (i & 7))) & 1);
            }
            if (count > 0 && (value & (1L << (count - 1))) != 0)
            {
                value -= 1L << count;
            }
            return (int)value;
        }
    }
}
