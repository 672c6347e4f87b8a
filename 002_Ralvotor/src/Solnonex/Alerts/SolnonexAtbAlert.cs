/*
 * Serializable alert for an ATB condition at one site and HSID, carrying the list of IDs involved.
 * A site and HSID pair fixes its key, so two alerts for the same pair share one key whatever their
 * IDs. The same fields feed a plain-text mail body, a short description and an XML fragment, and
 * each of these adds meta information when MetaInfo is set. Clone builds a new instance through
 * the copy constructor and Copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	[Serializable]
	public class SolnonexAtbAlert : SolnonexAlert
	{
		private int hsid = 0;
		public List<SolnonexId> IdList = new List<SolnonexId>();

		public SolnonexAtbAlert()
		{
		}

		public SolnonexAtbAlert(int siteNo, int hsid, List<SolnonexId> idList)
		{
			this.siteNo = siteNo;
			this.hsid = hsid;
			IdList.AddRange(idList);
		}

		public SolnonexAtbAlert(int siteNo, int hsid)
		{
			this.siteNo = siteNo;
			this.hsid = hsid;
		}

		public SolnonexAtbAlert(SolnonexAtbAlert cloneParent)
		{
			Copy(cloneParent);
		}

		public int Hsid
		{
			get{return hsid;}
			set{hsid = value;}
		}

		/// <summary>
		/// Copies site number, HSID and the ID list; the list is cleared first so earlier entries
		/// don't remain, and the new list holds the same SolnonexId references.
		/// </summary>
		public void Copy(SolnonexAtbAlert copyFrom)
		{
			siteNo = copyFrom.SiteNo;
			hsid = copyFrom.Hsid;
			IdList.Clear();
			IdList.AddRange(copyFrom.IdList);
		}

		/// <summary>
		/// For example, site 3 and HSID 17 give "SolnonexAtbAlert:3:17".
		/// </summary>
		public static string MakeKey(int siteNo, int hsid)
		{
			return "SolnonexAtbAlert:" + siteNo + ":" + hsid;
		}

		public override object Clone()
		{
			return new SolnonexAtbAlert(this);
		}

		public override string GetKey
		{
			get{return MakeKey(siteNo,hsid);}
		}
	
		/// <summary>
		/// The meta text fills {3} and so leads the message with no separator; IDs are joined with
		/// ", ", and an empty list leaves that part blank.
		/// </summary>
		public override string MailString
		{
			get
			{
				string metaI = "";
				if(MetaInfo!=null)
				{
					metaI = string.Format("{0}\r\nPriority:{1} {2}",MetaInfo.Alias,MetaInfo.Priority,MetaInfo.PriorityDescription);
				}
				string xmlMask = "{3}ATB condition has occurred on Site {0}, HSID {1}.  ID's involved:{2}";
				StringBuilder idStr = new StringBuilder();
				foreach(SolnonexId id in IdList)
				{
					if(idStr.Length > 0) idStr.Append(", ");
					idStr.Append(id.ToString());
				}
				return string.Format(xmlMask,siteNo,hsid,idStr.ToString(),metaI);
			}
		}
	
		public override string Name
		{
			get{return "SOLNONEX ATB";}
		}

		/// <summary>
		/// Each ID adds its own XML inside Groups, and the meta XML is appended only when MetaInfo
		/// is set.
		/// </summary>
		public override string XmlExport()
		{
			string xmlMask = "<SolnonexAtbAlert><SiteNo>{0}</SiteNo><Hsid>{1}</Hsid><Groups>{2}</Groups>{3}</SolnonexAtbAlert>";
			StringBuilder groupStr = new StringBuilder();
			foreach(SolnonexId id in IdList)
			{
				groupStr.Append(id.XmlExport());
			}	
			string metaInfo="";
			if(MetaInfo!=null)
			{
				metaInfo = MetaInfo.XmlExport();
			}			
			return string.Format(xmlMask,siteNo,hsid,groupStr.ToString(), metaInfo);
		}

		public override string Description
		{
			get{return string.Format("ATB on Site {0}, Hsid {1}",siteNo,hsid);}
		}
	}
}
