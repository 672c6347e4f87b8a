/*
 * Adds a site number and a revision date to the firmware and hardware revisions a versioned card
 * file already carries.
 */
using System;

using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	public class SolnonexPCMCIANVRAMFile : SolnonexPCMCIAVersionedFile
	{

		private ushort siteNumber;
		private DateTime revisionDate;
        		
		public ushort SiteNumber
		{
			get{ return siteNumber; }
			set{ siteNumber = value; }
		}
		
		public DateTime RevisionDate
		{
			get{ return revisionDate; }
			set{ revisionDate = value; }
		}

	}	

}
