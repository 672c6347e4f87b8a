/*
 * Represents an alert for a pair of sites and a time, and supplies the name, description, mail
 * text, key and XML form that the SolnonexAlert base expects. The three-argument constructor also
 * sets the inherited siteNo to the originating site. The copy constructor and Clone both go
 * through Copy, which clones any MetaInfo instead of sharing it. GetKey uses only the two site
 * numbers, so alerts for the same pair share a key whatever their times.
 */
using System;
using System.Data.SqlClient;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexT1Atb.
	/// </summary>
	[Serializable]
	public class SolnonexT1Atb : SolnonexAlert
	{
		DateTime time;
		private int fromSite = 0;
		private int farSite = 0;
		
		public SolnonexT1Atb()
		{
		}

		public SolnonexT1Atb( int fromSite,  int farSite,  DateTime time )
		{
			// siteNo is inherited from SolnonexAlert; setting it to fromSite makes the base's site
			// the originating one.
			siteNo = fromSite;
			this.fromSite = fromSite;
			this.farSite = farSite;
			this.time = time;
		}

		public SolnonexT1Atb( SolnonexT1Atb cloneParent )
		{
			Copy( cloneParent );
		}


		//==============================================================//
		//					Public Properties                           //
		//==============================================================//
		public int FromSite
		{
			get { return this.fromSite; }
			set { this.fromSite = value; }
		}

		public int FarSite
		{
			get { return this.farSite; }
			set { this.farSite = value; }
		}

		public DateTime Time
		{
			get { return this.time; }
			set { this.time = value; }
		}

		//==============================================================//
		//					Private Methods	                            //
		//==============================================================//

		private static string BuildKey(int fromSite, int farSite )
		{
			// Example: fromSite 3 and farSite 7 give "SolnonexT1Atb:3:7"; the time is not part of
			// the key.
			return string.Format("SolnonexT1Atb:{0}:{1}", fromSite, farSite);
		}

		/// <summary>
		/// MetaInfo is replaced by a clone of atb's only when atb has one; when atb's is null, this
		/// object's existing MetaInfo is left as it was.
		/// </summary>
		public void Copy( SolnonexT1Atb atb )
		{
			fromSite = atb.FromSite;
			farSite  = atb.farSite;
			time     = atb.Time;
			siteNo   = atb.SiteNo;
			if( atb.MetaInfo != null )
				MetaInfo = (AlertMetaInfo)atb.MetaInfo.Clone();
			TimeStamp = atb.TimeStamp;
		}

		
		//==============================================================//
		//						SolnonexAlert Overrides	                    //
		//==============================================================//
		public override string Name
		{
			get { return "T1 ATB"; }
		}


		public override string Description
		{
			get
			{
				string ret = string.Format("A T1 ATB condition has occurred from site {0} going to site {1} at {2}",
					this.fromSite, this.farSite, this.time.ToString() );
				return ret;
			}
		}

		public override string MailString
		{
			get
			{
				// The leading "{0}" is filled on the format call below with the metadata block, or
				// with an empty string when MetaInfo is null, so the description then stands
				// alone.
				string ret = "{0}" + this.Description;
				string metaStr = "";
				if( MetaInfo != null ) 
				{
					// Alias, then a CRLF, then the priority line, all placed ahead of the
					// description text.
					metaStr = string.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription );
				}
				
				ret = string.Format(ret, metaStr );
				return ret;
			}
		}

		public override string GetKey 
		{
			get
			{
				return BuildKey(fromSite, farSite);
			}
		}

		public override string XmlExport()
		{
			// {3} takes MetaInfo's own XML fragment, or nothing; the time uses DateTime.ToString
			// with the current culture's format.
			string fmt = "<SolnonexT1Atb><FromSite>{0}</FromSite><FarSite>{1}</FarSite><Time>{2}</Time>{3}</SolnonexT1Atb>";
			string meta = "";
			if( MetaInfo != null )
			{
				meta = MetaInfo.XmlExport();
			}

			return string.Format(fmt, fromSite, farSite, time.ToString(), meta );

		}

		public override object Clone()
		{
			return new SolnonexT1Atb(this);
		}
	}
}
