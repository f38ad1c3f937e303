using System;
using System.IO;
using System.Text;

namespace Trident
{
    /// <summary>
    /// Packs numbers into bytes and back. Every ProcType is MSB first, so 0x12345678 is
    /// 12 34 56 78. The Stream overloads work at the stream's current position and move it past
    /// the bytes they read or write.
    /// </summary>
    public static class ByteShift
    {
        #region Stream
        /// <summary>
        /// Reads 2 bytes, MSB first.
        /// </summary>
        public static ushort GetUShortFromBuff(Stream s)
        {
            return GetUShortFromBuff(s, ProcType.BIG_ENDIAN);
        }

        /// <summary>
        /// Reads 2 bytes, MSB first for every order.
        /// </summary>
        public static ushort GetUShortFromBuff(Stream s, ProcType order)
        {
            int hi = s.ReadByte();
            int lo = s.ReadByte();
            return (ushort)(((hi & 0xFF) << 8) | (lo & 0xFF));
        }

        /// <summary>
        /// Reads 4 bytes, MSB first for every order.
        /// </summary>
        public static uint GetUIntFromBuff(Stream s, ProcType order)
        {
            uint hi = GetUShortFromBuff(s, order);
            uint lo = GetUShortFromBuff(s, order);
            return (hi << 16) | lo;
        }

        /// <summary>
        /// Writes 2 bytes, MSB first.
        /// </summary>
        public static void PutUShortInBuff(ushort value, Stream s)
        {
            PutUShortInBuff(value, s, ProcType.BIG_ENDIAN);
        }

        /// <summary>
        /// Writes 2 bytes, MSB first for every order.
        /// </summary>
        public static void PutUShortInBuff(ushort value, Stream s, ProcType order)
        {
            s.WriteByte((byte)(value >> 8));
            s.WriteByte((byte)value);
        }

        /// <summary>
        /// Writes 4 bytes, MSB first for every order.
        /// </summary>
        public static void PutUIntInBuff(uint value, Stream s, ProcType order)
        {
            PutUShortInBuff((ushort)(value >> 16), s, order);
            PutUShortInBuff((ushort)value, s, order);
        }

        /// <summary>
        /// Reads exactly len bytes (fewer only at the end of the stream) and returns the text from
        /// byte offset of them on, one byte per character (0x00-0xFF map to U+0000-U+00FF, the
        /// same as writing (byte)ch for each character). With toNul the text ends before the first
        /// 0x00 byte, the rest of the len bytes still being consumed; without it every byte is
        /// kept, so padding comes back as '\0' characters for the caller to trim.
        /// </summary>
        public static string GetStringFromBuf(Stream s, int offset, int len, bool toNul)
        {
            byte[] buf = new byte[len];
            int read = 0;
            while (read < len)
            {
                int n = s.Read(buf, read, len - read);
                if (n <= 0)
                    break;
                read += n;
            }

            StringBuilder sb = new StringBuilder();
            for (int i = offset; i < read; i++)
            {
                if (toNul && buf[i] == 0)
                    break;
                sb.Append((char)buf[i]);
            }
            return sb.ToString();
        }
        #endregion

        #region Array
        /// <summary>
        /// Reads 4 bytes at pos, MSB first.
        /// </summary>
        public static uint GetUIntFromBuff(byte[] buf, int pos)
        {
            return GetUIntFromBuff(buf, pos, ProcType.BIG_ENDIAN);
        }

        /// <summary>
        /// Reads 4 bytes at pos, MSB first for every order.
        /// </summary>
        public static uint GetUIntFromBuff(byte[] buf, int pos, ProcType order)
        {
            return ((uint)buf[pos] << 24) | ((uint)buf[pos + 1] << 16) | ((uint)buf[pos + 2] << 8) | buf[pos + 3];
        }

        /// <summary>
        /// Reads 2 bytes at pos, MSB first for every order.
        /// </summary>
        public static ushort GetUShortFromBuff(byte[] buf, int pos, ProcType order)
        {
            return (ushort)((buf[pos] << 8) | buf[pos + 1]);
        }

        /// <summary>
        /// Writes 2 bytes at pos, MSB first for every order.
        /// </summary>
        public static void PutUShortInBuff(byte[] buf, int pos, ushort value, ProcType order)
        {
            buf[pos] = (byte)(value >> 8);
            buf[pos + 1] = (byte)value;
        }

        /// <summary>
        /// Copies the first len bytes of src into buf starting at pos.
        /// </summary>
        public static void PutBytesInBuff(byte[] buf, int pos, byte[] src, int len)
        {
            Array.Copy(src, 0, buf, pos, len);
        }

        /// <summary>
        /// Returns the 2 bytes of value, MSB first.
        /// </summary>
        public static byte[] ToUshortBuf(ushort value)
        {
            byte[] ret = new byte[2];
            PutUShortInBuff(ret, 0, value, ProcType.BIG_ENDIAN);
            return ret;
        }

        /// <summary>
        /// Two upper-case hex digits, e.g. 0x0A gives "0A".
        /// </summary>
        public static string To2Hex(byte b)
        {
            return b.ToString("X2");
        }
        #endregion
    }
}
