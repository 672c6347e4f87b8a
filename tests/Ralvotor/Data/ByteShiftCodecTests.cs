/*
 * Checks ByteShift's fixed-width string, BCD and 64-bit fields and its variable-length integer and
 * float encodings by encoding and then decoding each value. Each decode must give back the value
 * that was encoded.
 */
using System.IO;
using Ralvotor;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class ByteShiftCodecTests
    {
        [Fact]
        public void StringsBcdAndLongsRoundTrip()
        {
            byte[] buf = new byte[12];
            // "SITE" is written at offset 1 into a 10-byte field. The zeros after it are dropped
            // when the field is read back as a string.
            ByteShift.PutBytesInBuff(buf, 1, System.Text.Encoding.ASCII.GetBytes("SITE"), 10);
            Assert.Equal("SITE", ByteShift.GetStringFromBuf(buf, 1, 8, true));
            Assert.Equal("SITE", ByteShift.GetStringFromBuf(new MemoryStream(buf), 1, 8, true));
            // BCD 0x47 holds digits 4 and 7, giving 4 × 10 + 7 = 47.
            Assert.Equal(47, ByteShift.BcdToDec((byte)0x47));

            // Little-endian puts the low byte 0x08 first, at index 2.
            ByteShift.PutULongInBuff(buf, 2, 0x0102030405060708UL, ProcType.LittleEndian);
            Assert.Equal(0x08, buf[2]);
            // The same bytes read big-endian come out byte-reversed.
            Assert.Equal(0x0807060504030201UL, ByteShift.GetULongFromBuff(buf, 2, ProcType.BigEndian));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(300)]
        [InlineData(16384)]      // an inner 7-bit group of zero
        [InlineData(0x12345678)] // needs a fifth octet
        public void VlUintRoundTrips(int value)
        {
            byte[] enc = ByteShift.EncodeVlUint(value);
            Assert.Equal((uint)value, ByteShift.DecodeVlUint(new MemoryStream(enc)));
        }

        [Fact]
        public void VlSignedNumbersRoundTrip()
        {
            Assert.Equal(-300, ByteShift.DecodeVlSint(ByteShift.EncodeVlSint(-300)));
            Assert.Equal(-2.5f, ByteShift.DecodeVlSfloat(ByteShift.EncodeVlSfloat(-2.5f, 1)));
            Assert.Equal(0.001f, ByteShift.DecodeVlUfloat(ByteShift.EncodeVlUfloat(0.001f, 3)), 5);
            // a fraction that rounds up to the full multiplier
            Assert.Equal(0.999f, ByteShift.DecodeVlUfloat(ByteShift.EncodeVlUfloat(0.999f, 1)), 1);
        }
    }
}
