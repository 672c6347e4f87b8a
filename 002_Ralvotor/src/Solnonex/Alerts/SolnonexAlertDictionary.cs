using System;
using System.Collections;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Orders two alerts for display; negative, zero or positive like IComparer.Compare.
	/// </summary>
	public delegate int CompareDelegate(object one, object two);

	/// <summary>
	/// The alerts raised on a SolnonexObject, keyed by SolnonexAlert.GetKey().
	/// </summary>
	[Serializable]
	public class SolnonexAlertDictionary : DictionaryBase
	{
		public event CompareDelegate CustomCompare;
	}
}
