using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using SC = System.ComponentModel;

namespace Ralvotor
{
    /// <summary>
    /// Static helpers that pack and unpack numbers in byte buffers and streams, including the
    /// variable-length VL_UINT, VL_SINT, VL_UFLOAT and VL_SFLOAT forms. The private constructor
    /// keeps the class from being instantiated.
    /// </summary>
    public class ByteShift
    {
        private ByteShift() { }

        /// <summary>
        /// The byte order that the overloads without a ProcType use.
        /// </summary>
        public static ProcType g_procType = ProcType.BigEndian;

        public static UInt16 GetUShortFromBuff(System.IO.Stream ios)
        {
            return GetUShortFromBuff(ios, g_procType);
        }

        public static void PutUShortInBuff(UInt16 val, System.IO.Stream s)
        {
            PutUShortInBuff(val, s, g_procType);
        }

        public static uint GetUIntFromBuff(System.IO.Stream ios)
        {
            return GetUIntFromBuff(ios, g_procType);
        }

        public static void PutUIntInBuff(uint val, System.IO.Stream s)
        {
            PutUIntInBuff(val, s, g_procType);
        }

        /// <summary>
        /// Converts a short value from a stream of bytes using the specified 
        /// processing method.
        /// </summary>
        /// <param name="ios"></param>
        /// <param name="procType"></param>
        /// <returns></returns>
        public static UInt16 GetUShortFromBuff(System.IO.Stream ios, ProcType procType)
        {
            UInt16 ret = 0;
            byte[] f1 = new byte[2];

            // Read again until both bytes are in, as a network stream may return fewer; bytes past
            // the end of the stream stay zero.
            for (int n = 0, r = 1; n < 2 && r > 0; n += r) r = ios.Read(f1, n, 2 - n);
            ret = GetUShortFromBuff(f1, 0, procType);

            return ret;
        }

        public static UInt16 GetUShortFromBuff(Byte[] buff, int start, ProcType procType)
        {
            int valHi = 0;
            int valLo = 0;
            UInt16 val = 0;

            // Two bytes are needed at start and start+1, so the length must be at least start+2. A
            // negative start is not checked and indexes out of range.
            if (buff.Length > (start + 1))
            {
                if (procType == ProcType.BigEndian)
                {
                    valHi = buff[start];
                    valLo = buff[start + 1];
                }
                else
                {
                    valLo = buff[start];
                    valHi = buff[start + 1];
                }

                // Example: the bytes 0x12 0x34 read big-endian give 0x1234 (4660), and read
                // little-endian give 0x3412.
                val = Convert.ToUInt16((valHi << 8) + valLo);
            }
            else
            {
                throw new Exception("Buffer length cannot support ushort from index " + start + ".");
            }

            return val;
        }

        /// <summary>
        /// Converts a short value to a stream of bytes using the specified processing
        /// type. Uses the default 255 max octet size.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="s"></param>
        /// <param name="procType"></param>
        /// <returns></returns>
        public static void PutUShortInBuff(UInt16 val,
            System.IO.Stream s, ProcType procType)
        {
            byte[] buff = new byte[2];
            PutUShortInBuff(buff, 0, val, procType);
            s.Write(buff, 0, buff.Length);
        }

        public static void PutUShortInBuff(Byte[] buff, int start, UInt16 val, ProcType procType)
        {
            int valHi = 0;
            int valLo = 0;

            if (buff.Length > (start + 1))
            {
                valHi = (val & 0xFF00) >> 8;
                valLo = (val & 0x00FF);

                if (procType == ProcType.BigEndian)
                {
                    buff[start] = (byte)valHi;
                    buff[start + 1] = (byte)valLo;
                }
                else
                {
                    buff[start] = (byte)valLo;
                    buff[start + 1] = (byte)valHi;
                }
            }
            else
            {
                throw new Exception("Buffer length can not support ushort from index " + start + ".");
            }
        }

        /// <summary>
        /// Converts a uint value from a stream of bytes using the specified 
        /// processing method.
        /// </summary>
        /// <param name="ios"></param>
        /// <param name="procType"></param>
        /// <returns></returns>
        public static uint GetUIntFromBuff(System.IO.Stream ios, ProcType procType)
        {
            uint ret = 0;
            byte[] uintBytes = new byte[4];

            // As with the ushort read, bytes past the end of the stream stay zero.
            for (int n = 0, r = 1; n < 4 && r > 0; n += r) r = ios.Read(uintBytes, n, 4 - n);
            ret = GetUIntFromBuff(uintBytes, 0, procType);

            return ret;
        }

        public static uint GetUIntFromBuff(System.Byte[] buff, int start, ProcType procType)
        {
            int val1 = 0;
            int val2 = 0;
            int val3 = 0;
            int val4 = 0;
            uint ret = 0;

            if (buff.Length > (start + 3))
            {
                if (procType == ProcType.BigEndian)
                {
                    val1 = buff[start];
                    val2 = buff[start + 1];
                    val3 = buff[start + 2];
                    val4 = buff[start + 3];
                }
                else
                {
                    val4 = buff[start];
                    val3 = buff[start + 1];
                    val2 = buff[start + 2];
                    val1 = buff[start + 3];
                }

                // The shifts are done in int, and val1 << 24 can go negative for bytes of 0x80 and
                // up. The cast to uint restores the same bit pattern, so 0xFF 0xFF 0xFF 0xFF still
                // gives 0xFFFFFFFF.
                ret = (uint)((val1 << 24) + (val2 << 16) +
                    (val3 << 8) + val4);
            }
            else
            {
                throw new Exception("Buffer length can not suport uint from index " + start + ".");
            }

            return ret;
        }

        public static void PutUIntInBuff(uint val, System.IO.Stream s,
            ProcType procType)
        {
            byte[] buf = new byte[4];
            PutUIntInBuff(buf, 0, val, procType);
            s.Write(buf, 0, buf.Length);
        }

        public static void PutUIntInBuff(Byte[] buff, int start, uint val, ProcType procType)
        {
            int val1 = 0;
            int val2 = 0;
            int val3 = 0;
            int val4 = 0;

            if (buff.Length > (start + 3))
            {
                // The value is reinterpreted as Int32, so the mask constant must be unchecked. The
                // arithmetic right shift sign-extends, but the cast to byte keeps only the low
                // eight bits, so 0xFF comes out correctly.
                val1 = ((Int32)val & unchecked((Int32)0xFF000000)) >> 24;
                val2 = ((Int32)val & 0x00FF0000) >> 16;
                val3 = ((Int32)val & 0x0000FF00) >> 8;
                val4 = ((Int32)val & 0x000000FF);

                if (procType == ProcType.BigEndian)
                {
                    buff[start] = (byte)val1;
                    buff[start + 1] = (byte)val2;
                    buff[start + 2] = (byte)val3;
                    buff[start + 3] = (byte)val4;
                }
                else
                {
                    buff[start] = (byte)val4;
                    buff[start + 1] = (byte)val3;
                    buff[start + 2] = (byte)val2;
                    buff[start + 3] = (byte)val1;
                }
            }
            else
            {
                throw new Exception("Buffer length can not support uint from index " + start + ".");
            }
        }

        public static ulong GetULongFromBuff(Byte[] buff, int start, ProcType procType)
        {
            int val1 = 0;
            int val2 = 0;
            int val3 = 0;
            int val4 = 0;
            int val5 = 0;
            int val6 = 0;
            int val7 = 0;
            int val8 = 0;
            ulong ret = 0;

            if (buff.Length > (start + 7))
            {
                if (procType == ProcType.BigEndian)
                {
                    val1 = buff[start];
                    val2 = buff[start + 1];
                    val3 = buff[start + 2];
                    val4 = buff[start + 3];
                    val5 = buff[start + 4];
                    val6 = buff[start + 5];
                    val7 = buff[start + 6];
                    val8 = buff[start + 7];
                }
                else
                {
                    val1 = buff[start + 7];
                    val2 = buff[start + 6];
                    val3 = buff[start + 5];
                    val4 = buff[start + 4];
                    val5 = buff[start + 3];
                    val6 = buff[start + 2];
                    val7 = buff[start + 1];
                    val8 = buff[start];
                }

                // Each byte is widened to ulong before it is shifted. Shifting an int by 32 or
                // more would wrap, because C# masks int shift counts to five bits.
                ret = ((ulong)val1 << 56) + ((ulong)val2 << 48) + ((ulong)val3 << 40) + ((ulong)val4 << 32) +
                    ((ulong)val5 << 24) + ((ulong)val6 << 16) + ((ulong)val7 << 8) + (ulong)val8;
            }
            else
            {
                throw new Exception("Buffer length can not support ulong from index " + start + ".");
            }

            return ret;

        }

        public static void PutULongInBuff(Byte[] buff, int start, ulong val, ProcType procType)
        {
            ulong val1 = 0;
            ulong val2 = 0;
            ulong val3 = 0;
            ulong val4 = 0;
            ulong val5 = 0;
            ulong val6 = 0;
            ulong val7 = 0;
            ulong val8 = 0;

            if (buff.Length > (start + 7))
            {
                val1 = (val & 0xFF00000000000000) >> 56;
                val2 = (val & 0x00FF000000000000) >> 48;
                val3 = (val & 0x0000FF0000000000) >> 40;
                val4 = (val & 0x000000FF00000000) >> 32;
                val5 = (val & 0x00000000FF000000) >> 24;
                val6 = (val & 0x0000000000FF0000) >> 16;
                val7 = (val & 0x000000000000FF00) >> 8;
                val8 = (val & 0x00000000000000FF);

                if (procType == ProcType.BigEndian)
                {
                    buff[start] = (byte)val1;
                    buff[start + 1] = (byte)val2;
                    buff[start + 2] = (byte)val3;
                    buff[start + 3] = (byte)val4;
                    buff[start + 4] = (byte)val5;
                    buff[start + 5] = (byte)val6;
                    buff[start + 6] = (byte)val7;
                    buff[start + 7] = (byte)val8;
                }
                else
                {
                    buff[start + 7] = (byte)val1;
                    buff[start + 6] = (byte)val2;
                    buff[start + 5] = (byte)val3;
                    buff[start + 4] = (byte)val4;
                    buff[start + 3] = (byte)val5;
                    buff[start + 2] = (byte)val6;
                    buff[start + 1] = (byte)val7;
                    buff[start] = (byte)val8;
                }
            }
            else
            {
                throw new Exception("Buffer length can not support ulong from index " + start + ".");
            }
        }

        public static void PutULongInBuff(ulong val, System.IO.Stream s,
            ProcType procType)
        {
            byte[] buf = new byte[8];
            PutULongInBuff(buf, 0, val, procType);
            s.Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// This copies at most maxSize bytes, and fewer if value is shorter. Nothing checks that
        /// buff has room from start onward.
        /// </summary>
        public static void PutBytesInBuff(byte[] buff, int start, byte[] value, int maxSize)
        {
            if (value.Length < maxSize)
                maxSize = value.Length;

            for (int i = 0; i < maxSize; ++i)
            {
                buff[start + i] = value[i];
            }
        }

        /// <summary>
        /// Converts a file to a byte array in its entirety.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        /// <returns>The byte array of the file's contents.</returns>
        /// <exception cref="System.IO.FileNotFoundException">Thrown
        /// when the file cannot be located.</exception>
        /// <remarks>Should this approach become a bottleneck, investigation
        /// needs to occur to invesitgate attempting to read the file in chunks
        /// to avoid memory constraints. Having said, the file I am converting
        /// for testing is a ~900k image and this takes almost no time.
        /// </remarks>
        public static byte[] ConvertFileToByteArray(string filePath)
        {
            // A missing file returns an empty array rather than throwing, even though the
            // documentation says FileNotFoundException is thrown.
            byte[] arr = new byte[0];
            FileInfo fi = new FileInfo(filePath);
            if (fi.Exists)
            {
                arr = new byte[fi.Length];

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader reader = new BinaryReader(fs);
                    // ReadBytes can return fewer bytes than requested, in which case the result is
                    // shorter than the file length.
                    arr = reader.ReadBytes(arr.Length);
                }
            }

            return arr;
        }

        /// <summary>
        /// Returns as much of a portion of an array starting at a given index.
        /// </summary>
        /// <param name="inputArr">The array.</param>
        /// <param name="startingIndex">The starting index.</param>
        /// <param name="len">The length to extract.</param>
        /// <returns>The byte[] portion of the input array starting at the
        /// specified index. If there is not enough length remaining in the
        /// input array it returns as much as possible.</returns>
        public static byte[] CopyBytesFromArray(byte[] inputArr,
            int startingIndex, int len)
        {
            // If startingIndex is past the end of the array, len goes negative and the new
            // byte[len] throws.
            if ((inputArr.Length - startingIndex) < len)
            {
                len = (inputArr.Length - startingIndex);
            }

            int outputArrInd = 0;

            byte[] outputArr = 
                new byte[len];

            for (int i = startingIndex; i < (startingIndex + len); ++i)
            {
                outputArr[outputArrInd] = inputArr[i];
                ++outputArrInd;
            }

            return outputArr;
        }

        /// <summary>
        /// Concatenates two byte[]s.
        /// </summary>
        /// <param name="firstArr">First byte[].</param>
        /// <param name="secondArr">Second byte[].</param>
        /// <returns>The concatenation of the two byte arrays as a new byte[].</returns>
        public static byte[] ConcatByteArrays(byte[] firstArr, byte[] secondArr)
        {
            byte[] combinedArr = new byte[firstArr.Length + secondArr.Length];

            firstArr.CopyTo(combinedArr, 0);
            secondArr.CopyTo(combinedArr, firstArr.Length);

            return combinedArr;
        }

        /// <summary>
        /// Converts a buffer of ascii encoded bytes to a string value beginning
        /// at the specifed start index and continuing to the specified len unless
        /// a null character is encountered and the stop at null flag is set.
        /// </summary>
        /// <param name="ios"></param>
        /// <param name="startIndex"></param>
        /// <param name="len"></param>
        /// <param name="bStopAtNull"></param>
        /// <returns></returns>
        public static string GetStringFromBuf(System.IO.Stream ios, int startIndex, int len,
            bool bStopAtNull)
        {
            string val = "";
            // The start index counts from the stream's position, so the bytes before it are read too.
            byte[] f1 = new byte[startIndex + len];

            for (int n = 0, r = 1; n < f1.Length && r > 0; n += r) r = ios.Read(f1, n, f1.Length - n);
            val = GetStringFromBuf(f1, startIndex, len, bStopAtNull);
            return val;
        }

        public static string GetStringFromBuf(byte[] buf, int startIndex, int len, bool bStopAtNull)
        {
            string strVal = "";
            System.Text.Encoding enc = System.Text.Encoding.ASCII;
            // realLen is an inclusive end index. The count passed to GetString is realLen -
            // startIndex + 1.
            int realLen = (startIndex + len) - 1;

            if (buf != null)
            {
                // A null buffer, or a buffer too short for the whole window, returns an empty
                // string rather than a partial one.
                if (buf.Length >= (startIndex + len))
                {
                    // stop at the first null character.
                    if (bStopAtNull)
                    {
                        for (int i = startIndex; i < (startIndex + len); ++i)
                        {
                            if (buf[i] == 0)
                            {
                                // When the first byte is zero, realLen becomes startIndex - 1, so
                                // the count is 0 and the result is an empty string.
                                realLen = i - 1;
                                break;
                            }
                        }
                    }
                    strVal = enc.GetString(buf, startIndex, (realLen - startIndex) + 1);
                }
            }

            return strVal;
        }

        public static byte[] ToUshortBuf(ushort val)
        {
            byte[] b = new byte[2];
            ByteShift.PutUShortInBuff(b, 0, val, ProcType.BigEndian);

            return b;
        }

        public static byte[] ToUIntBuf(uint val)
        {
            byte[] buf = new byte[4];
            ByteShift.PutUIntInBuff(buf, 0, val, ProcType.BigEndian);

            return buf;
        }

        /// <summary>
        /// It's for network side.
        /// </summary>
        /// <param name="bcd"></param>
        /// <returns></returns>
        public static int BcdToDec(int bcd)
        {
            // This decodes a single packed-BCD byte only. Example: 0x47 gives 4*10+7 = 47. Bits
            // above the low byte are ignored, and nibbles over 9 are not rejected.
            int val1 = (bcd & 0xF0) >> 4;
            int val2 = bcd & 0x0F;

            return val1 * 10 + val2;
        }

        /// <summary>
        /// It's for network side.
        /// </summary>
        /// <param name="bcd"></param>
        /// <returns></returns>
        public static int BcdToDec(byte bcd)
        {
            return BcdToDec((int)bcd);
        }

        /// <summary>
        /// Encodes a number as a VL_UINT and writes it to the output stream.
        /// </summary>
        /// <param name="num">Input uint</param>
        /// <param name="outStream">The stream to write the encoded value to.</param>
        public static void WriteVlUint(int num, System.IO.MemoryStream outStream)
        {
            byte[] encoded = EncodeVlUint(num);
            outStream.Write(encoded, 0, encoded.Length);
        }

        /// <summary>
        /// Convert uint (e.g., from Db ASN_UINT64_BITS) into 
        /// octet-size-independent variable-length value 
        /// (a.k.a, VL_UINT(); see the time protocol document
        /// and CTA-766-B for more info.). This function simply
        /// writes the number of octets (len(VL_UINT)) needed to
        /// represent the input uint (VL_UINT_OCTETS()), and puts as many bits
        /// of the input uint as needed into this number of octets.
        /// 
        ///  1000100110101100 is the input uInt you want to convert to VL_UINT.
        ///  That binary uInt would be 16 bits long.  VL_UINT_OCTETS(input uInt ) =
        ///  16 bits/7 bits per octet.  7 means that the MSB of each byte is
        ///  the continuation flag (VL_UINT_MORE_DATA) since it is encoded
        ///  according to octet-size-independent variable-length value
        ///  format. Round up to 3 octets. 
        ///  Then use 3 bytes to represent the input uInt.
        ///  
        ///  This would give you a byte array of three bytes:
        ///  Byte 1        Byte 2        Byte 3
        ///  10000100      10110101      10111000
        ///  
        ///  MSB of first 2 bytes is 1, since MORE_DATA flag is 1 - see format
        ///  details in the time protocol document.
        /// </summary>
        /// <param name="num">Input uint</param>
        /// <returns></returns>
        public static byte[] EncodeVlUint(int num)
        {
            byte[] bRet = null;
            // A negative int is reinterpreted as its uint bit pattern, so all 32 bits are encoded.
            byte[] bInput = ToUIntBuf((uint)num);
            // The five output slots hold 35 bits of 7-bit groups. Slot 4 is the least significant
            // group.
            byte[] octetStream = new byte[5];
            // The outer loop walks the big-endian input from its last byte, so bits are visited
            // from bit 0 up to bit 31.
            int octetStreamInd = 4;
            int outputBit = 0;
            int outputByteVal = 0;

            // byte order is identical for input and output
            // we're converting the bit order since we don't
            // have byte order issues like Nms -> Cpu
            
            // iterate over each byte of the input -
            // we traverse the input byte array
            // backwards since the buffer is written
            // big-endian (in ToUIntBuf()) and we want
            // to start with the least significant byte
            for (int bInputInd = 3; bInputInd >= 0; --bInputInd)
            {
                // iterate over each bit in the input byte -
                // we traverse the bits forwards beginning with
                // LSB - so that we set bit 0 first, bit 1 next,
                // and so on, packing them into 7-bit octets
                for (int bInputByteVal = 0;
                    bInputByteVal < 8; ++bInputByteVal)
                {
                    // if the bit is set in the input byte
                    if ((bInput[bInputInd] &
                        (int)Math.Pow(2, bInputByteVal)) > 0)
                    {
                        // calculate the 1-bit position
                        // we need to set for writing to
                        // the target byte
                        // the target bit position loops from 0 - 6
                        outputByteVal = (int)Math.Pow(
                            2, outputBit);

                        // set the calculated bit position
                        // in the output target byte
                        octetStream[octetStreamInd] =
                            (byte)(octetStream[
                            octetStreamInd] | outputByteVal);
                    }

                    // increment which octet byte bit we're
                    // writing to - may need to go back to
                    // beginning of byte if outputBit > 6
                    if ((++outputBit) > 6)
                    {
                        // this resets outputBit to 0
                        outputBit = 0;
                        // move on to next target byte 
                        --octetStreamInd;
                    }
                }
            }

            // step 2 - build target buffer
            // add 1 for msg continuation flag in output MSB
            int outputLen = 1;
            // startMarker records the first non-zero 7-bit group, which is the most significant
            // one and where output begins.
            int startMarker = -1;
            // iterate through the output octet stream
            // increment outputLen for every octet from the first
            // one greater than 0 on and set them in the target buffer. The
            // target buffer will actually be smaller than five
            // bytes if the leading octets are all NULL. If
            // the target octet > 0 then record where we are
            // in the stream so we can copy valid bytes to
            // the target buffer after outputLen is known.
            for (int streamIdx = 0;
                streamIdx < (octetStream.Length - 1);
                ++streamIdx)
            {
                // The last slot is left out of this loop. It always goes out without the 0x80
                // continuation bit, which marks the end of the value.
                if (octetStream[streamIdx] > 0 && startMarker == -1)
                    startMarker = streamIdx;

                // Every group from the first non-zero one on is sent, an interior zero group
                // (as in 128*128) too.
                if (startMarker != -1)
                {
                    ++outputLen;

                    // set msg flag (MSB in target octets except
                    // for last - since we're 7 bits encoded in
                    // the target buffer, we have to embed the msg
                    // flag in the target stream)
                    octetStream[streamIdx] =
                        (byte)(octetStream[streamIdx] | 0x80);
                }
            }

            // For an input of zero no group is set, so the output is the single last slot, 0x00.
            if (startMarker == -1)
                startMarker = octetStream.Length - 1;

            // step 3 - put the output bits in a byte[]
            // with length = number of output bytes needed
            // we never need more than 5 octet bytes to
            // encode a uint.
            bRet = new byte[outputLen];

            // Example: 300 is 0b10_0101100. The groups are 2 and 44, so the output is 0x82 0x2C.
            for (int bRetInd = 0; bRetInd < outputLen;
                ++bRetInd, ++startMarker)
            {
                bRet[bRetInd] = octetStream[startMarker];
            }

            return bRet;
        }

        /// <summary>
        /// Convert octet-independent variable length uint (ITU-T X.690 variable length)
        /// into a number (this converts unsigned int from Nms -> Cpu). 
        /// See the time protocol doc and CTA-766-B for more detail on
        /// Octet-size-independent variable length data. Also see some examples of
        /// ASN.1 serializing.
        /// </summary>
        /// <param name="src">The VL_UINT value to convert</param>
        /// <returns>A uint version of the VL_UINT byte array</returns>
        public static uint DecodeVlUint(System.IO.Stream src)
        {
            MemoryStream bs = new MemoryStream();

            byte nextByte = 0;
            bool done = false;

            while (!done)
            {
                nextByte = ReadVlOctet(src);
                bs.WriteByte(nextByte);

                // A clear high bit marks the last octet of the value. ReadVlOctet throws if the
                // stream ends before that octet.
                if ((nextByte & 0x80) == 0)
                    done = true;
            }

            bs.Flush();
            bs.Position = 0;

            return DecodeVlUint(bs.ToArray());
        }
        /// <summary>
        /// Interprets a vl_uint compressed number from an array of bytes. See
        /// EncodeVlUint for comments. Basically the reverse of how we pack the bits
        /// since CPU is little-endian.
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static uint DecodeVlUint(byte[] src)
        {
            uint retVal = 0;

            byte[] buf = new byte[4];
            int bufIdx = 3;
            int targetBit = 0;
            int startIdx = -1;

            // get the last byte that has a bit set in the MSB
            // the MSB is the msg continue flag. Once we find
            // a byte that has 0 in the MSB, we have found the
            // last byte of the encoded value.
            for (startIdx = 0; startIdx < (src.Length);
                ++startIdx)
            {
                // startIdx stops at the first octet whose high bit is clear. If none is found it
                // equals src.Length, and src[startIdx] below throws.
                if ((src[startIdx] & 0x80) == 0)
                {
                    break;
                }
            }

            // Octets are walked from the last one, which is least significant, and each
            // contributes 7 bits, packed 8 to a byte into buf from index 3 down. More than 32 bits
            // runs bufIdx below zero.
            for (int i = startIdx; i >= 0; --i)
            {
                for (int j = 0; j < 7; ++j)
                {
                    if ((src[i] &
                        (byte)Math.Pow(2, j)) > 0)
                    {
                        buf[bufIdx] = (byte)(buf[bufIdx] |
                            ((byte)Math.Pow(2, targetBit)));
                    }

                    if ((++targetBit) > 7)
                    {
                        targetBit = 0;
                        --bufIdx;
                    }
                }
            }

            // Example: 0x82 0x2C gives 2*128 + 44 = 300.
            retVal = ByteShift.GetUIntFromBuff(buf, 0, ProcType.BigEndian);
            return retVal;
        }

        /// <summary>
        /// Parse an unsigned variable-length float from the front of a stream. VL_UFLOAT
        /// format is similar to VL_UINT format - there are two numbers encoded. The 
        /// integer portion encoded by itself as vl_uint, then a base octet. VL_UFLOAT has
        /// a float encoded as a number with base octet len encoded as a vl_uint.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>A float containing the decoded version of the stream's contents.</returns>
        public static float DecodeVlUfloat(System.IO.Stream stream)
        {
            // The capacity of 4 is only an initial size; both streams grow if a value is longer.
            MemoryStream integer = new MemoryStream(4);
            MemoryStream remainder = new MemoryStream(4);

            byte[] integerBuffer, remainderBuffer;
            byte nextByte;

            bool done = false;

            while (!done)
            {
                // The integer VL_UINT is read first and the fraction VL_UINT second. Each is
                // terminated by an octet whose high bit is clear.
                nextByte = ReadVlOctet(stream);
                integer.WriteByte(nextByte);

                if ((nextByte & 0x80) == 0)
                    done = true;
            }

            integer.Flush();
            integerBuffer = integer.ToArray();

            done = false;
            while (!done)
            {
                nextByte = ReadVlOctet(stream);
                remainder.WriteByte(nextByte);

                if ((nextByte & 0x80) == 0)
                    done = true;
            }

            remainder.Flush();
            remainderBuffer = remainder.ToArray();

            return DecodeVlUfloat(integerBuffer, remainderBuffer);
        }

        /// <summary>
        /// Parse an unsigned variable-length float from an array of bytes. VL_UFLOAT
        /// format is similar to VL_UINT format - there are two numbers encoded. The 
        /// integer portion encoded by itself as vl_uint, then a base octet. VL_UFLOAT has
        /// a float encoded as a number with base octet len encoded as a vl_uint.
        /// </summary>
        /// <param name="encodedFloat">Encoded float.</param>
        /// <returns>The float version of the encoded float.</returns>
        public static float DecodeVlUfloat(byte[] encodedFloat)
        {
            MemoryStream ms = new MemoryStream(encodedFloat);
            return DecodeVlUfloat(ms);
        }
        /// <summary>
        /// Parse an unsigned variable-length float from two arrays of bytes that represent the integer
        /// and the remainder of the message.
        /// </summary>
        /// <param name="integer">Integer portion of the float.</param>
        /// <param name="remainder">Remainder (floating point) portion of the float.</param>
        /// <returns>A float containing the decoded version of the input.</returns>
        public static float DecodeVlUfloat(byte[] integer, byte[] remainder)
        {
            double intPortion = DecodeVlUint(integer);
            double floatPortion = DecodeVlUint(remainder);
            // The fraction is scaled by 128 to the power of its encoded octet count. Example:
            // remainder 0x40 gives 64/128 = 0.5. The encoder sends as many octets as the precision
            // it used.
            floatPortion /= Math.Pow(128, remainder.Length);
            
            return (float)(intPortion + floatPortion);
        }

        /// <summary>
        /// Encodes a non-negative float value into an array of VL_UFLOAT bytes. Handles removing
        /// overflow bits off the floating point portion of the encoded stream. octetPrecision
        /// indicates how many bytes to encode the float portion of the number as.
        /// </summary>
        /// <param name="val">The float to encode.</param>
        /// <param name="octetPercision"> How many base-128 octets to encode the remainder into.</param>
        /// <returns>A byte array containing the encoded float.</returns>
        public static byte[] EncodeVlUfloat(float val, int octetPercision)
        {
            MemoryStream ms = new MemoryStream();

            // Casting the float to decimal rounds it to about seven significant digits. The
            // integer part must fit in an int.
            decimal intPortion = Math.Floor((decimal)(float)val);
            byte[] integer = EncodeVlUint((int)intPortion);
            ms.Write(integer, 0, integer.Length);

            // Example: a precision of 2 gives a multiplier of 128^2 = 16384, so 0.25 encodes as
            // 4096.
            decimal multiplier = (decimal)Math.Pow(128, octetPercision);
            int floatingPortion = 0;
            if (intPortion != 0)
            {
                // Decimal.Remainder(val, intPortion) is val modulo the integer part. This equals
                // the fractional part only when val is below twice the integer part, so for 1.5 it
                // gives 0.5, but for 2.5 it also gives 0.5.
                floatingPortion = (int)Math.Round(Decimal.Remainder((decimal)(float)val, (decimal)intPortion) * multiplier);
            }
            else
            {
                // With a zero integer part the whole value is the fraction.
                floatingPortion = (int)Math.Round((decimal)(float)val * multiplier);
            }
            // A fraction that rounds up to the full multiplier would need one more octet than the
            // precision, so it is kept one below it.
            if (floatingPortion >= multiplier)
                floatingPortion = (int)multiplier - 1;

            byte[] remainder = EncodeVlUint(floatingPortion);
            // Leading zero groups are sent as 0x80, so the decoder scales by the right power of 128.
            for (int i = remainder.Length; i < octetPercision; ++i)
                ms.WriteByte(0x80);
            ms.Write(remainder, 0, remainder.Length);
            ms.Flush();
            return ms.ToArray();
        }

        /// <summary>
        /// Encodes a real/floating point number into a byte array of VL_SFLOAT
        /// form. This format is based on the VL_UFLOAT with the exception that
        /// the sign bit (if present) is encoded in the MSB of the first octet of the
        /// array. In the case where there is not enough room in the first octet for the
        /// sign, MSB, the value is encoded as two octets with the first being 0x80. This
        /// preserves the MSC bit meaning in the case of no sign or a multiple octet 
        /// encoded number.
        /// </summary>
        /// <param name="val">The value to encode.</param>
        /// <param name="octetPercision">The precision to encode the floating point
        /// portion of the value in terms of multi-bit octets.</param>
        /// <returns></returns>
        public static byte[] EncodeVlSfloat(float val, int octetPercision)
        {
            //setup the sign portion of the number.
            bool isNeg = (val < 0.0f);

            //Make the number an unsigned number.
            if (isNeg)
                val *= -1.0f;

            //get the unsigned number and then work with the sign bit.
            byte[] encodedVal = EncodeVlUfloat(val, octetPercision);

            //If by encoding the floating point with an unsigned float encoding of 
            //val, the msb bit of the first octet in the result byte array 
            //is a negative flag.
            if ((encodedVal[0] & 0x40) > 0)
            {
                // A 0x80 prefix octet is added when bit 6 of the first octet is already in use.
                // The prefix is a continuation octet with value bits zero, so the sign has a free
                // bit to go in.
                byte[] moreOctets = new byte[encodedVal.Length + 1];
                // This tests only the integer VL_UINT that starts the array. The fraction octets
                // follow unchanged.
                moreOctets[0] = 0x80;

                for (int i = 0; i < encodedVal.Length; ++i)
                    moreOctets[i + 1] = encodedVal[i];

                encodedVal = moreOctets;
            }

            //Now encode the sign, if the original value was negative.
            if (isNeg)
                encodedVal[0] |= 0x40;

            return encodedVal;
        }

        /// <summary>
        /// Decode a VL_UINT+ encoded number.
        /// </summary>
        /// <param name="buf">An array of bytes to decode.</param>
        /// <returns>Returns an integet the decoded version of the bytes.</returns>
        public static int DecodeVlSint(byte[] buf)
        {
            int retVal = 0;
            // Bit 6 of the first octet is the sign. It is cleared in place, which changes the
            // caller's array.
            bool bNeg = (buf[0] & 0x40) > 0;

            // 0xBF clears only bit 6, so the continuation bit and the other value bits are kept.
            buf[0] &= 0xBF;
            retVal = (int)DecodeVlUint(buf);

            if (bNeg)
                retVal *= -1;

            return retVal;
        }

        /// <summary>
        /// Decode an VL_UINT+ encoded integer from a stream.
        /// </summary>
        /// <param name="s">The stream to decode a number from.</param>
        /// <returns>An integer version of the decoded number.</returns>
        public static int DecodeVlSint(System.IO.Stream s)
        {
            MemoryStream ms = new MemoryStream();
            bool done = false;

            while (!done)
            {
                // The whole signed value is collected up to its terminating octet before decoding,
                // since the sign sits in the first octet.
                byte b = ReadVlOctet(s);
                ms.WriteByte(b);
                if ((b & 0x80) == 0)
                    done = true;

            }

            ms.Flush();

            return DecodeVlSint(ms.ToArray());
        }

        /// <summary>
        /// Encoded a byte array into a VL_UINT+ signed integer.
        /// </summary>
        /// <param name="val">The encoding's value.</param>
        /// <returns>A byte array containing the encoded value.</returns>
        public static byte[] EncodeVlSint(int val)
        {
            // Negating int.MinValue overflows back to itself in an unchecked context, so that
            // value is encoded as its uint bit pattern with no sign set.
            bool bIsNeg = (val < 0);

            //make the value unsigned
            if (bIsNeg)
                val *= -1;

            //Encode the unsigned value
            byte[] encodedBuf = EncodeVlUint(val);

            //If by encoding the signed value, the msb bit of the first octet in the result byte array 
            //is a negative flag.
            if ((encodedBuf[0] & 0x40) > 0)
            {
                byte[] moreOctets = new byte[encodedBuf.Length + 1];
                moreOctets[0] = 0x80;

                for (int i = 0; i < encodedBuf.Length; ++i)
                    moreOctets[i + 1] = encodedBuf[i];

                encodedBuf = moreOctets;
            }

            //encode the sign portion of the number.
            if (bIsNeg)
                encodedBuf[0] |= 0x40;

            return encodedBuf;
        }

        /// <summary>
        /// Decodes a VL_SFLOAT encoded value into a float.
        /// </summary>
        /// <param name="intPortion">The encoded value integer portion of the number.</param>
        /// <param name="remainderPortion">The encoded value decimal value.</param>
        /// <returns>The float version of the encoded value.</returns>
        public static float DecodeVlSfloat(byte[] intPortion, byte[] remainderPortion)
        {
            float val = 0.0f;

            // get the sign of the value encoded in the high order bit of 
            // the first octet of IntPortion.
            bool bNeg = (intPortion[0] & 0x40) > 0;

            // Clear the sign-bit type of possible msb bits. DecodeVlUfloat 
            // is responsible for the octet encoding and multi-octet encoding issues.
            intPortion[0] &= 0xBF;

            //Decode the two portions that were encoded into unsigned floating point numbers.
            val = DecodeVlUfloat(intPortion, remainderPortion);

            //Encode the sign bit if it was present.
            if (bNeg)
                val *= -1.0f;

            return val;
        }

        /// <summary>
        /// Decode a VL_SFLOAT compressed number from a stream. See the time
        /// protocol document for more information on VL_SFLOAT. 
        /// </summary>
        /// <param name="src">Input stream holding the encoded value.</param>
        /// <returns>A float value that corresponds to the encoded value.</returns>
        public static float DecodeVlSfloat(System.IO.Stream src)
        {
            float val = 0.0f;
            MemoryStream msI, msR;
            msI = new MemoryStream();
            msR = new MemoryStream();

            byte b = 0;
            bool done = false;

            //Remove the intergral portion of the encoded value.
            while (!done)
            {
                b = ReadVlOctet(src);
                msI.WriteByte(b);

                if ((b & 0x80) == 0)
                    done = true;

            }
            msI.Flush();

            //Remove the base-128 octets.
            done = false;
            while (!done)
            {
                b = ReadVlOctet(src);
                msR.WriteByte(b);

                if ((b & 0x80) == 0)
                    done = true;

            }
            msR.Flush();

            // The sign lives only in the integer part. The fraction octets are decoded unsigned.
            val = DecodeVlSfloat(msI.ToArray(), msR.ToArray());

            return val;
        }

        /// <summary>
        /// Decode an array of bytes (src) encoded as a VL_SFLOAT.
        /// </summary>
        /// <param name="src">The encoded numeric buffer.</param>
        /// <returns>A float version of the encoded value.</returns>
        public static float DecodeVlSfloat(byte[] src)
        {
            MemoryStream ms = new MemoryStream(src);
            return DecodeVlSfloat(ms);
        }
        /// <summary>
        /// See the time protocol document for details on 
        /// how opaque_I type is decoded (was Stream2Opaque).
        /// </summary>
        /// <param name="encodeValue"></param>
        /// <returns></returns>
        public static byte[] EncodeOpaqueI(ulong encodeValue)
        {
            MemoryStream ms = new MemoryStream();
            byte[] buf;
            MemoryStream rawBytes = new MemoryStream();

            bool bStartedData = false;

            // We are required to remove leading zeros
            // since we want to minimize data size of the
            // OpaqueI buffer (packing multiple into messages).
            // in order to check for leading zeros, we have to
            // pull out (& 0xFF) an entire byte, so we have to
            // iterate over the value 8 times.
            ulong result;
            ulong mask;
            for (int i = 0; i < 8; ++i)
            {
                // Bytes are taken from the most significant down. Leading zero bytes are skipped,
                // but zeros after the first non-zero byte are kept.
                mask = (ulong)0xFF << ((7 - i) * 8);
                result = (encodeValue & mask) >>
                    ((7 - i) * 8);

                if (bStartedData)
                {
                    rawBytes.WriteByte((byte)result);
                }
                else
                {
                    // An input of zero writes no data bytes, so the output is just the length
                    // 0x00.
                    if (result != 0)
                    {
                        rawBytes.WriteByte((byte)result);
                        bStartedData = true;
                    }
                }
            }

            rawBytes.Flush();
            rawBytes.Position = 0;

            // encode the length of the opaqueI as a vl_uint 
            // (according to the time protocol)
            buf = EncodeVlUint((int)rawBytes.Length);

            // add the vl_uint length to the stream
            ms.Write(buf, 0, buf.Length);

            // add the encoded data to the stream
            buf = new byte[8];
            int read;
            while ((read = rawBytes.Read(buf, 0, buf.Length)) > 0)
            {
                ms.Write(buf, 0, read);
            }
            ms.Flush();

            return ms.ToArray();
        }

        public static string To2Hex(int i)
        {
            // Only the low byte is formatted, always as two uppercase hex digits. Example: 0x1AB
            // gives "AB".
            return string.Format("{0:X2}", i & 0xFF);
        }

        private static byte ReadVlOctet(System.IO.Stream s)
        {
            // Stream.ReadByte returns -1 at the end of the stream. That is turned into an
            // exception so the VL loops cannot spin forever on a truncated value.
            int value = s.ReadByte();
            if (value < 0)
                throw new EndOfStreamException("Stream ended before the end of a variable-length value.");

            return (byte)value;
        }
    }
}
