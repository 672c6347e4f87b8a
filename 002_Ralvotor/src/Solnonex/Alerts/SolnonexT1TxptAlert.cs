/*
 * Turns a T1 throughput message into an alert that reports the transmit rate in kilobits per
 * second. The message constructor copies the site, record time, a cloned address, the byte count
 * and the period length. KBitsPerSecond derives the rate from these, and Description and XmlExport
 * both use it. GetKey is built from site and address only, so successive readings for one T1 share
 * a key.
 */
using System;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexT1TxptAlert.
	/// </summary>
	[Serializable]
	public class SolnonexT1TxptAlert : SolnonexAlert, IAddressable
	{
		private DateTime recordTime;
		private SolnonexAddress solnonexAddress = null;
		private double txCount = 0;
		private int seconds = 0;

		public SolnonexT1TxptAlert()
		{}

		/// <summary>
		/// txptMsg and its Address must be non-null, since both are dereferenced here.
		/// </summary>
		public SolnonexT1TxptAlert(SolnonexSrT1Txpt txptMsg)
		{
			siteNo = txptMsg.FromSite;
			recordTime = txptMsg.RecordTime;
			solnonexAddress = (SolnonexAddress)txptMsg.Address.Clone();
			txCount = txptMsg.TxCount;
			seconds = txptMsg.Seconds;
		}

		public DateTime RecordTime
		{
			get{return recordTime;}
			set{recordTime = value;}
		}

		public double TxCount
		{
			get{return txCount;}
			set{txCount = value;}
		}

		public int Seconds
		{
			get{return seconds;}
			set{seconds = value;}
		}

		#region SolnonexAlert and IAddressable implementation
		public SolnonexAddress Address
		{
			get{return solnonexAddress;}
			set{solnonexAddress = value;}
		}

		public override string Name
		{
			get{return "T1 Throughput Alert";}
		}

		public override string Description
		{
			get{return "Site:" + this.SiteNo + " Address " + Address.ToString() + ": " + KBitsPerSecond + "kbps";}
		}

		public double KBitsPerSecond
		{
			get
			{
				double kilobits = 0;
				// The rate is bytes times 8, divided by seconds, divided by 1024. For example,
				// txCount 1,536,000 over 60 seconds gives 1,536,000*8/60/1024 = 200 kbps. A count
				// of zero or below returns 0 without dividing. A positive count with Seconds 0
				// yields infinity under double division rather than throwing.
				if(txCount > 0)
				{
					//Convert to kilobits (txCount)* 8(bits per byte)/ secs /1024
					kilobits = txCount*8/Seconds/1024;
				}

				return kilobits;
			}
		}

		public override string MailString
		{
			get{return Description;}
		}

		public override string GetKey
		{
			get{return MakeKey(this.SiteNo, this.Address);}
		}

		/// <summary>
		/// Uses the same key as GetKey. For example, site 4 gives "SOLNONEX_T1_TXPT4-" followed by
		/// the address text. Address must be non-null.
		/// </summary>
		public static string MakeKey(int siteNo, SolnonexAddress address)
		{
			return String.Format("SOLNONEX_T1_TXPT{0}-{1}",siteNo, address.ToString());
		}

		public override string XmlExport()
		{
			string xml = "<SolnonexT1Throughput><SiteNo>{0}</SiteNo>" +
				"{1}<Throughput>{2}</Throughput><PeriodLength>{3}</PeriodLength><Time>{4}</Time>" +
				"{5}</SolnonexT1Throughput>";
			string meta = "";
			if(MetaInfo != null)
				meta = MetaInfo.XmlExport();
			// RecordTime is formatted with the current culture's default DateTime format, and the
			// throughput value with the default double format.
			return String.Format(xml, SiteNo, Address.XmlExport(), this.KBitsPerSecond, this.Seconds, RecordTime, meta);
		}

		public override object Clone()
		{
			throw new Exception("The method or operation is not implemented.");
            
		}
		#endregion
	}
}
