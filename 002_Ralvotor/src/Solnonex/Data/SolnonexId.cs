using System;
using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Data;


namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// This identifies a group Id.
	/// </summary>
    [Serializable]
    public struct SolnonexId
	{
		public ushort Hsid;
		public ushort Id;
		/// <summary>
		/// Not part of the key, so a group id and a unit id with the same Hsid and Id produce the
		/// same key.
		/// </summary>
		public bool isGroup;
		
		/// <summary>
		/// Always builds a non-group id; isGroup has to be set afterwards for a group.
		/// </summary>
		public SolnonexId( ushort Hsid, ushort id )
		{
			this.Hsid = Hsid;
			this.Id = id;
			this.isGroup = false;
		}

		public override string ToString()
		{
			return BuildKey( Hsid, Id );
		}

		public static string BuildKey( ushort hsid, ushort id )
		{
			// Example: hsid 5 and id 100 give "SolnonexId:5-100".
			return "SolnonexId:"+hsid+"-"+id;
		}

		/// <summary>
		/// Deafine key as string using UnitId for easy of conversion
		/// from this to a string.
		/// </summary>
		public string Key
		{
			get { return BuildKey( Hsid, Id ); }
		}

		/// <summary>
		/// Returns partial xml import data
		/// </summary>
		public string XmlExport()
		{
			string x = "<SolnonexId><Hsid>{0}</Hsid><Id>{1}</Id><IsGroup>{2}</IsGroup></SolnonexId>";
			return string.Format(x, Hsid, Id, isGroup);
		}
	}
}
