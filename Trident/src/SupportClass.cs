using System.IO;

namespace Trident
{
    /// <summary>
    /// Small conversion and stream helpers.
    /// </summary>
    public static class SupportClass
    {
        /// <summary>
        /// One byte per character (the low 8 bits), so the result has str.Length bytes; "A1" gives
        /// 41 31. The text is not parsed as hex.
        /// </summary>
        public static byte[] ToByteArray(string str)
        {
            byte[] ret = new byte[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                ret[i] = (byte)str[i];
            }
            return ret;
        }

        /// <summary>
        /// Reads count bytes from the stream into target at start, fewer only if the stream
        /// ends. Returns the number of bytes read.
        /// </summary>
        public static int ReadInput(Stream sourceStream, byte[] target, int start, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = sourceStream.Read(target, start + read, count - read);
                if (n <= 0)
                    break;
                read += n;
            }
            return read;
        }
    }
}
