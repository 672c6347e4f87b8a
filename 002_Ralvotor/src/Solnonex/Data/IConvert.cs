namespace Ralvotor
{
	/// <summary>
    /// Determines how binary data should be read from buffers.
	/// </summary>
	public enum ProcType
	{
        /**
         * The <TT>ProcType</TT>s define the endian nature by which two or more
         * bytes compose other data types such an integer, short or long.
         * <P>
         * The two supported endian schemes are: little and big. To indicate a
         * big endian number, use the <TT>BigEndian</TT> contant. Little endian
         * numbers are indicated by the <TT>LitteEndian</TT> constant. The
         * default nature is <TT>BigEndian</TT>, which is network byte order.
         */
        /**
         * Define data ordering or <i>endian</i> nature as BigEndian.  Most
         * significant nibble or byte first.
         * <P>
         * For example, given the <TT>int</TT> value of
         * <TT>0x1F389AFC</TT>, a <TT>BigEndian</TT> representation in a
         * 4 byte array would be as follows.
         * <P>
         * <TT>
         * bytes[0] = 0x1F;<BR>
         * bytes[1] = 0x38;<BR>
         * bytes[2] = 0x9A;<BR>
         * bytes[3] = 0xFC;<BR>
         * </TT>
         *
         * @see     #LittleEndian
         */
        BigEndian,
        /**
         * Define data ordering or <i>endian</i> nature as LittleEndian. Least
         * significant nibble or byte first.
         * <P>
         * For example, given the <TT>int</TT> value of
         * <TT>0x1F389AFC</TT>, a <TT>LittleEndian</TT> representation in a
         * 4 byte array would be as follows.
         * <P>
         * <TT>
         * bytes[3] = 0x1F;<BR>
         * bytes[2] = 0x38;<BR>
         * bytes[1] = 0x9A;<BR>
         * bytes[0] = 0xFC;<BR>
         * </TT>
         *
         * @see     #BigEndian
         */
        LittleEndian
    }

	/// <summary>
	/// Fixed-length binary form. PlaceBytes writes TotalLen bytes at startPos into a
	/// caller-provided buffer, and ParseBytes reads the same layout back.
	/// </summary>
	public interface IConvertBytes
	{
		void ParseBytes(byte[] buff, int startPos);
		void PlaceBytes(byte[] buff, int startPos);
		int TotalLen {get;}
	}
}
