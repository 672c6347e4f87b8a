/*
 * Encrypts one 8-byte block with TEA under a key built from 32 hex digits. The constructor parses
 * the digits into four 32-bit words. Encrypt reads the block as two words, runs the cycles and
 * writes the result into a new array.
 */
using System;
using System.Globalization;
using Ralvotor;

namespace com.pritatro.xcmp
{
    /// <summary>
    /// The TEA block cipher (64-bit block, 128-bit key, 32 cycles), big-endian words. The key is
    /// the XnlAuthKey program setting, 32 hex digits.
    /// </summary>
    public class Tea
    {
        private const uint DELTA = 0x9E3779B9;

        private uint[] key = new uint[4];

        public Tea()
            : this(Neptune_Option_Board_CPS.Properties.Settings.Default.XnlAuthKey)
        {
        }

        public Tea(string hexKey)
        {
            for (int i = 0; i < 4; i++)
            {
                // Word i comes from hex digits 8i to 8i+7, so key[3] uses digits 24 to 31. A
                // shorter string makes Substring throw, and non-hex text makes Parse throw.
                key[i] = UInt32.Parse(hexKey.Substring(i * 8, 8), NumberStyles.HexNumber);
            }
        }

        public byte[] Encrypt(byte[] clear)
        {
            uint v0 = ByteShift.GetUIntFromBuff(clear, 0, ByteShift.g_procType);
            uint v1 = ByteShift.GetUIntFromBuff(clear, 4, ByteShift.g_procType);
            uint sum = 0;
            for (int i = 0; i < 32; i++)
            {
                // The sum grows by DELTA before each cycle, and each half is mixed with the other
                // half's value as just updated.
                sum += DELTA;
                v0 += ((v1 << 4) + key[0]) ^ (v1 + sum) ^ ((v1 >> 5) + key[1]);
                v1 += ((v0 << 4) + key[2]) ^ (v0 + sum) ^ ((v0 >> 5) + key[3]);
            }
            byte[] enc = new byte[8];
            ByteShift.PutUIntInBuff(enc, 0, v0, ByteShift.g_procType);
            ByteShift.PutUIntInBuff(enc, 4, v1, ByteShift.g_procType);
            return enc;
        }
    }
}
