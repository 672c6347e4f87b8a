/*
 * Alert for a site and SOLNONEX address whose Xtend card cannot reach the Xtend site. It carries a
 * site number and an address along with the timestamp and meta info used from the base alert.
 * XmlExport and GetKey both call into address, so an address must be set before either is used.
 * Cloning goes through the copy constructor into Copy, which gives the clone its own copy of the
 * address.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexXtendCommFailureAlert.
	/// </summary>
	[Serializable]
	public class SolnonexXtendCommFailureAlert : SolnonexAlert, IAddressable
	{
		#region Construction
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SolnonexXtendCommFailureAlert() : base()
		{
			
		}
		/// <summary>
		/// Keeps the caller's address object itself, whereas Copy stores a clone of it.
		/// </summary>
		public SolnonexXtendCommFailureAlert(int siteNo, SolnonexAddress address)
		{
			this.siteNo = siteNo;
			this.address = address;
		}

		/// <summary>
		/// Clone Constructor
		/// </summary>
		/// <param name="cloneParent">SolnonexXendCommFailure</param>
		public SolnonexXtendCommFailureAlert(SolnonexXtendCommFailureAlert cloneParent)
		{
			Copy(cloneParent);
		}
		
		#endregion
		
		/// <summary>
		/// MailString
		/// </summary>
		public override string MailString
		{
			get{ return "";}
		}

		#region Xml Helpers
		
		/// <summary>
		/// xml
		/// </summary>
		private string xml = "<SolnonexXtendCommFailureAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexXtendCommFailureAlert>";
		/// <summary>
		/// XmlExport
		/// </summary>
		/// <returns>string</returns>
		public override string XmlExport()
		{
			string meta = "";
			if(MetaInfo !=null)
			{
				meta = MetaInfo.XmlExport();
			}
			
			// Placeholders are filled with the site number, then the address's own XML, then the
			// meta info XML or an empty string.
			return string.Format(xml, SiteNo, address.XmlExport(), meta);
		}

		#endregion
		
		#region Properties


		private SolnonexAddress address = null;
		
		/// <summary>
		/// Address
		/// </summary>
		public SolnonexAddress Address
		{
			get{return address;}
			set{address = value;}
		}
		
		/// <summary>
		/// Name
		/// </summary>
		public override string Name
		{
			get{return "SOLNONEX Xtend Communications Failure";}
		}

		/// <summary>
		/// Description
		/// </summary>
		public override string Description
		{
			get{return "The Xtend Card can not communicate with the Xtend site.";}
		}

		/// <summary>
		/// GetKey
		/// </summary>
		public override string GetKey
		{
			// Example: site 3 gives "SolnonexXtendCommFailureAlert:SiteNo:3:" followed by the
			// address text.
			get{return "SolnonexXtendCommFailureAlert:SiteNo:"+siteNo+":"+address.ToString();}
		}

		#endregion
		

		#region Utility Methods

		
		/// <summary>
		/// Copy
		/// </summary>
		/// <param name="alert">SolnonexXtendCommFailureAlert</param>
		public void Copy(SolnonexXtendCommFailureAlert alert)
		{
			this.siteNo = alert.SiteNo;
			// Cloning the address means the copy does not share it with the source alert.
			this.address = (SolnonexAddress)alert.Address.Clone();
			this.TimeStamp = alert.TimeStamp;
		}
		
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>object</returns>
		public override object Clone() 
		{
			return new SolnonexXtendCommFailureAlert(this);
		}
		
		#endregion
	}
}
