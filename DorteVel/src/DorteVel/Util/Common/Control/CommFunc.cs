/*
 * Provides static helpers: splitting text on one or two separators, spreading the nibbles of a
 * 16-bit value over an eight-byte array, and computing a bitwise CRC-16 over a byte range. It also
 * converts between strings and zero-terminated two-byte-per-char arrays in either byte order,
 * builds a docked caption label, and supplies a Validating handler for numeric controls. The
 * methods keep no state. Only the CRC overloads call one another, and all of them end in the
 * ranged version.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace DorteVel.Util.Common.Control
{
    public class CommFunc
    {
        /// <summary>
        /// Splits on split_char alone when split_char1 is empty, and on either separator otherwise.
        /// Empty entries are kept, so "a,,b" split on "," gives a, an empty string and b.
        /// </summary>
        public static string[] GetStringArr(string str, string split_char, string split_char1)
        {
            string[] split_string;

            if (split_char1.Equals(string.Empty))
            {
                split_string = str.Split(new string[] { split_char }, StringSplitOptions.None);
            }
            else
            {
                split_string = str.Split(new string[] { split_char, split_char1 }, StringSplitOptions.None);
            }

            return split_string;
        }

        /// <summary>
        /// Each nibble of cv lands in its own byte. The first and third nibbles stay in the upper
        /// half of their byte, and the second and fourth in the lower half. Example: 0x1234 gives
        /// 00 10 02 00 30 04 00 00.
        /// </summary>
        public static byte[] GetOtaEncryptionKey(UInt16 cv)
        {
            return new byte[]{  0x00, (byte)(((cv & 0xF000) >> 8) | 0x00),
                                (byte)(((cv & 0x0F00) >> 8) | 0x00),
                                0x00, (byte)((cv & 0x00F0) | 0x00),
                                (byte)((cv & 0x000F) | 0x00),
                                0x00, 0x00 };
        }
		
		/// <summary>
		/// Checksums the whole stream content through ToArray, whatever the stream's current
		/// Position.
		/// </summary>
		public static int GetCrc16ForFileHeader(MemoryStream ms)
        {
            return GetCrc16CCITT(ms.ToArray());
        }
        public static int GetCrc16CCITT(byte[] bytes)
        {
            return GetCrc16CCITT(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// Processes each byte starting from its most significant bit, with polynomial 0x1021 and a
        /// starting value of 0, then inverts the low 16 bits. cRc is an int, so shifted-out bits
        /// pile up above bit 15; only bit 15 is tested, and the final mask drops the rest. The
        /// range from start to start+len-1 must lie within buf, or the indexing throws.
        /// </summary>
        public static int GetCrc16CCITT(byte[] buf, long start, long len)
        {
            int cRc = 0;

            int polyNomial = 0x1021;
            for (long i = 0; i < len; i++)
            {
                byte b = buf[start + i];
                for (int j = 0; j < 8; j++)
                {
                    // The polynomial is applied when the incoming data bit differs from the
                    // register's top bit.
                    bool bit = (((b >> (7 - j)) & 1) == 1);
                    bool c15 = (((cRc >> 15) & 1) == 1);
                    cRc <<= 1;
                    if (c15 ^ bit)
                    {
                        cRc ^= polyNomial;
                    }
                }
            }
            cRc ^= 0xFFFF;
            cRc &= 0xffff;

            return cRc;
        }
        /// <summary>
        /// Writes each char as two bytes, low byte first, and appends two zero bytes as a
        /// terminator; an empty string gives just the two zeros.
        /// </summary>
        public static byte[] StringToLe(string str)
        {
            MemoryStream writer = new MemoryStream();
            char[] chars = str.ToCharArray();
            foreach (char ch in chars)
            {
                writer.WriteByte((byte)(ch & 0x00FF));
                writer.WriteByte((byte)(ch >> 8));
            }

            writer.WriteByte(0);
            writer.WriteByte(0);

            return writer.ToArray();
        }

        /// <summary>
        /// Reads byte pairs from start, low byte first, and stops at the first pair whose two bytes
        /// are both zero or after len bytes. Throws when start+len exceeds the buffer length.
        /// Example: 41 00 42 00 00 00 gives "AB".
        /// </summary>
        public static string LeToString(byte[] buf, int start, int len)
        {
            if (buf.Length >= (start + len))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = start; i < start + len; i += 2)
                {
                    // Bytes are never negative, so the sum is zero only when both bytes are zero.
                    if (((int)buf[i] + (int)buf[i + 1]) == 0)
                        break;
                    char value = (char)buf[i];
                    value = (char)(value | (char)(buf[i + 1] << 8));
                    sb.Append(value);
                }

                return sb.ToString();
            }
            else
                throw new Exception("Incorrect index.");
        }

        /// <summary>
        /// Same as StringToLe, except the high byte of each char is written first.
        /// </summary>
        public static byte[] StringToBe(string str)
        {
            MemoryStream writer = new MemoryStream();
            char[] chars = str.ToCharArray();
            foreach (char ch in chars)
            {
                writer.WriteByte((byte)(ch >> 8));
                writer.WriteByte((byte)(ch & 0x00ff));
            }

            writer.WriteByte(0);
            writer.WriteByte(0);

            return writer.ToArray();
        }

        /// <summary>
        /// Mirror of LeToString for high-byte-first pairs, with the same terminator rule and the
        /// same index check.
        /// </summary>
        public static string BetoString(byte[] buf, int start, int len)
        {
            if (buf.Length >= (start + len))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = start; i < start + len; i += 2)
                {
                    if (((int)buf[i] + (int)buf[i + 1]) == 0)
                        break;
                    char value = (char)(buf[i] << 8);
                    value = (char)(value | buf[i + 1]);
                    sb.Append(value);
                }

                return sb.ToString();
            }
            else
                throw new Exception("Incorrect index.");
        }

        /// <summary>
        /// Validating handler that puts the current Value back when the text was emptied. It never
        /// cancels.
        /// </summary>
        /// <summary>
        /// The caption bar at the top of a detail screen or of one of its groups.
        /// </summary>
        public static Label NewCaption(string name, string text)
        {
            Label lbl = new Label();
            lbl.Name = name;
            lbl.Text = text;
            lbl.BackColor = SystemColors.GradientActiveCaption;
            lbl.ForeColor = SystemColors.ActiveCaptionText;
            lbl.Dock = DockStyle.Top;
            lbl.Height = 20;
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            return lbl;
        }

        public static void NoBlanksNumeric(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validate all of the textbox values.

            NumericUpDown tb = sender as NumericUpDown;

            // Confirm that the textbox value is not an empty string.
            if (tb.Text.Equals(string.Empty))
            {
                // Value still holds the last accepted number, so only the display is restored.
                tb.Text = tb.Value.ToString();
            }
        }
    }
}
