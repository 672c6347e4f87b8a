namespace Ralvotor.Dalbenia.Networking
{
	/// <summary>
	/// Raised by the net message engine for each packaged message of a category.
	/// </summary>
	public delegate void DalbeniaNetMsgHandler(object sender, DalbeniaNetMsgPackagedEventArgs e);

	/// <summary>
	/// Raised by the net message factory when all parts of a message have arrived.
	/// </summary>
	public delegate void DalbeniaNetMsgPackagedEventHandler(object sender, DalbeniaNetMsgPackagedEventArgs e);

	/// <summary>
	/// A net message that answers another one, named by that message's UMID.
	/// </summary>
	public interface IRespondToNetMsgs
	{
		ushort RespToUMID { get; }
	}
}
