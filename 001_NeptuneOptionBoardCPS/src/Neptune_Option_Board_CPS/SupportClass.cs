namespace Neptune_Option_Board_CPS
{
    /// <summary>
    /// Conversion helpers.
    /// </summary>
    public class SupportClass
    {
        /// <summary>
        /// The bytes of a text, one byte for each character (the low byte of its code).
        /// </summary>
        public static byte[] ToByteArray(string sourceString)
        {
            byte[] byteArray = new byte[sourceString.Length];
            for (int index = 0; index < sourceString.Length; index++)
            {
                byteArray[index] = (byte)sourceString[index];
            }
            return byteArray;
        }
    }
}
