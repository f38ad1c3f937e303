/*
 * Encrypts one 8-byte block with 32 TEA rounds using the shared static four-word KEY; main runs it
 * on three fixed blocks and prints each input and output in hex.
 */
using System;
using Trident;

namespace com.pritatro.xcmp
{
    /// <summary>
    /// Tea 暗号化するための
    /// </summary>
    public class Tea
    {
        // Delta constant of the key schedule.
        private const uint DELTA = 0x9e3779b9;
        //the key.
        public static uint[] KEY = { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        //encrypt the given array of bytes
        public byte[] Encrypt(byte[] clear)
        {
            uint[] v = new uint[2];
            byte[] encrypted = new byte[8];

            byte[] buf1 = new byte[4];
            byte[] buf2 = new byte[4];

            // Only bytes 0 to 7 of clear are read, so it must hold at least 8 bytes, and any bytes
            // after those are ignored.
            for (int i = 0; i < 4; i++)
            {
                buf1[i] = clear[i];
            }
            for (int i = 0; i < 4; i++)
            {
                buf2[i] = clear[i + 4];
            }
            // Each 4-byte half becomes one 32-bit word, in whatever byte order
            // ByteShift.GetUIntFromBuff applies.
            uint v0 = ByteShift.GetUIntFromBuff(buf1 , 0);
            uint v1 = ByteShift.GetUIntFromBuff(buf2 , 0);


            uint i0;/* set up */
            uint sum = 0;
            // KEY is copied at the start of each call, so a change to the static array applies
            // from the next block.
            uint k0 = KEY[0];
            uint k1 = KEY[1];
            uint k2 = KEY[2];
            uint k3 = KEY[3];
            for (i0 = 0; i0 < 32; i0++)
            {                       /* basic cycle start */
                // Each round first advances sum by DELTA, then updates v0 from v1 and v1 from the
                // new v0, so these two lines must stay in this order; the math relies on uint
                // values wrapping around.
                sum += DELTA;
                v0 += ((v1 << 4) + k0) ^ (v1 + sum) ^ ((v1 >> 5) + k1);
                v1 += ((v0 << 4) + k2) ^ (v0 + sum) ^ ((v0 >> 5) + k3);
            }                      /* end cycle */
            v[0] = ((uint)(v0 & 0xFFFFFFFF));
            v[1] = ((uint)(v1 & 0xFFFFFFFF));

            // Writes v[0] and then v[1], each most significant byte first: with shift 24, 16, 8
            // and 0, the word 0x12345678 becomes 12 34 56 78.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0, shift = 24; j < 4; j++, shift -= 8)
                {
                    encrypted[j + i * 4] = (byte)((v[i] & (0xff << shift)) >> shift);
                }
            }
            return encrypted;
        }


        /// <summary>
        /// Encrypts three fixed sample blocks with the current KEY and writes each block and its
        /// result as hex pairs separated by "-&gt;".
        /// </summary>
        public static void main(String[] args)
        {
            byte[] clear = { 0x48, 0x4B, 0x28, 0x52, 0x7E, 0x3A, 0x72, 0x74 };
            byte[] clear2 = { 0x22, 0x5E, 0x66, 0x14, 0x4F, 0x21, 0x29, 0x92 };
            byte[] clear3 = { 0x34, 0xF3, 0x56, 0xB7, 0x6C, 0x82, 0x26, 0xD8 };
            Tea t = new Tea();
            byte[] result = t.Encrypt(clear);
            byte[] result2 = t.Encrypt(clear2);
            byte[] result3 = t.Encrypt(clear3);
            for (int i = 0; i < clear.Length; i++)
            {
                Console.Write(ByteShift.To2Hex(clear[i]) + " ");
            }
            Console.Write("->");
            for (int i = 0; i < result.Length; i++)
            {
                Console.Write(ByteShift.To2Hex(result[i]) + " ");
            }
            Console.Write("");
            for (int i = 0; i < clear2.Length; i++)
            {
                Console.Write(ByteShift.To2Hex(clear2[i]) + " ");
            }
            Console.Write("->");
            for (int i = 0; i < result2.Length; i++)
            {
                Console.Write(ByteShift.To2Hex(result2[i]) + " ");
            }
            Console.Write("");
            for (int i = 0; i < clear3.Length; i++)
            {
                Console.Write(ByteShift.To2Hex(clear3[i]) + " ");
            }
            Console.Write("->");
            for (int i = 0; i < result3.Length; i++)
            {
                Console.Write(ByteShift.To2Hex(result3[i]) + " ");
            }
            Console.Write("");
        }
    }
}
