/*
 * Round-trips numbers through ByteShift in both byte orders, over a byte array and over streams,
 * and checks that ConvertFileToByteArray returns a file's whole contents. TrickleStream hands out
 * one byte per Read, so the stream reader must keep calling Read until it has all four bytes of
 * the value.
 */
using System.IO;
using Ralvotor;
using Xunit;

namespace Tests.Ralvotor
{
    public class ByteShiftTests
    {
        /// <summary>
        /// Gives at most one byte a read, as a network stream may.
        /// </summary>
        private class TrickleStream : MemoryStream
        {
            public TrickleStream(byte[] buffer) : base(buffer) { }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Capping count at 1 makes each Read return a single byte until the end of the
                // buffer.
                return base.Read(buffer, offset, System.Math.Min(count, 1));
            }
        }

        [Fact]
        public void ValuesRoundTripInBothByteOrders()
        {
            byte[] buf = new byte[4];
            ByteShift.PutUShortInBuff(buf, 0, 0x1234, ProcType.BigEndian);
            Assert.Equal(new byte[] { 0x12, 0x34, 0, 0 }, buf);
            // The same two bytes read little-endian give 0x34 | 0x12 << 8 = 0x3412.
            Assert.Equal(0x3412, ByteShift.GetUShortFromBuff(buf, 0, ProcType.LittleEndian));

            MemoryStream ms = new MemoryStream();
            ByteShift.PutUIntInBuff(0x1F389AFCu, ms, ProcType.LittleEndian);
            Assert.Equal(new byte[] { 0xFC, 0x9A, 0x38, 0x1F }, ms.ToArray());
            ms.Position = 0;
            Assert.Equal(0x1F389AFCu, ByteShift.GetUIntFromBuff(ms, ProcType.LittleEndian));
            // This passes only if GetUIntFromBuff keeps reading after a short read.
            Assert.Equal(0x1F389AFCu, ByteShift.GetUIntFromBuff(new TrickleStream(ms.ToArray()), ProcType.LittleEndian));
        }

        [Fact]
        public void FileIsReadWholeAndLeftClosed()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, ByteShift.ConvertFileToByteArray(path));
            // Rewriting and deleting the file after the read fail on platforms that lock open
            // files unless ConvertFileToByteArray has closed it.
            File.WriteAllBytes(path, new byte[] { 4 });
            File.Delete(path);
        }
    }
}
