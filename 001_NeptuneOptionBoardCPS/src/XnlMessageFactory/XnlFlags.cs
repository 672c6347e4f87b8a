namespace XnlMessageFactory
{
    /// <summary>
    /// The flags byte of the XNL header. Only the rolling counter of data messages is used.
    /// </summary>
    public class XnlFlags
    {
        public byte Counter;
    }
}
