/*
 * Decodes PCMCIA card contents from received buffers: a table of fixed-size file records and a
 * status block. ParseFileBytesToList walks the table. ParseFileBytes builds a firmware, speech,
 * NVRAM or generic file object from each record's leading big-endian type code and returns null
 * for null records. ParseStatusBytes reads the card type and space figures.
 */
using System;
using System.Collections;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Deals with  converting bytes into Solnonex objects relating to the PCMCIA
	///  card.
	/// </summary>
	public class PCMCIAParser
	{
		public ArrayList ParseFileBytesToList(byte[] buf, ushort start)
		{
			ArrayList fileList = new ArrayList();

			// Always reads nine records of 12 bytes each: record k starts at start + 12k, so with
			// start 10 the records begin at 10, 22 and so on up to 106.
			for(int iIndex=0; iIndex<9; iIndex++)
			{
				SolnonexPCMCIAFile newFile = ParseFileBytes(buf, (ushort)(start + (iIndex * 12)));
				// Null records come back as null and are left out, so the list can hold fewer than
				// nine files.
				if(newFile != null)
					fileList.Add(newFile);
			}
			return fileList;
		}

		public SolnonexPCMCIAFile ParseFileBytes(byte[] buf, ushort start)
		{           
			SolnonexPCMCIAFile theFile = null;

			// The first two bytes of every record give its type, and the rest of the layout
			// depends on that type.
			PCMCIA_FILE_TYPE fileType = (PCMCIA_FILE_TYPE)ByteShift.GetUShortFromBuff(buf, start, ProcType.BigEndian);
			switch(fileType)
			{
				case PCMCIA_FILE_TYPE.FIRMWARE:
				{
					// Process Firmware File
					SolnonexPCMCIAFirmwareFile file = new SolnonexPCMCIAFirmwareFile();
					file.FileType = fileType;   // should always be firmware
					// Firmware layout: device type at +2 to +3, firmware major at +4, minor at +5,
					// a big-endian revision at +6 to +7, then hardware major at +8 and minor at
					// +9.
					file.DeviceType = (CardTypes)ByteShift.GetUShortFromBuff(buf, start+2, ProcType.BigEndian);                
                    VersionParam FirmRev = new VersionParam();
                    FirmRev.Major = buf[start+4];
                    FirmRev.Minor = buf[start+5];
                    FirmRev.Revision = ByteShift.GetUShortFromBuff(buf, start+6, ProcType.BigEndian);
                    
                    VersionParam HardRev = new VersionParam();
                    HardRev.Major = buf[start+8];
                    HardRev.Minor = buf[start+9];

                    file.FirmwareRev = FirmRev;
                    file.HardwareRev = HardRev;
                    theFile = file;
				}
					break;
				case PCMCIA_FILE_TYPE.SPEECH:
				{
					// Speach File
					SolnonexPCMCIASpeechFile file = new SolnonexPCMCIASpeechFile();
					file.FileType = fileType;    // should always be speech
					file.SpeechLang = (PCMCIA_SPEECH_FILE_LANG)buf[start+2];
					theFile = file;
				}
					break;
				case PCMCIA_FILE_TYPE.NVRAM:
				{
					SolnonexPCMCIANVRAMFile file = new SolnonexPCMCIANVRAMFile();
                    file.FileType = fileType;    // should always be NVRAM
					file.SiteNumber = ByteShift.GetUShortFromBuff(buf, start+2, ProcType.BigEndian);

					//dl package revision info.
					VersionParam FirmRev = new VersionParam();
					FirmRev.Major = buf[start+4];
					FirmRev.Minor = buf[start+5];
					// Unlike the firmware record, the NVRAM revision here is a single byte at +6.
					FirmRev.Revision = buf[start+6];
					file.FirmwareRev = FirmRev;

					//dl package revision date.
					System.Text.StringBuilder revDate = new System.Text.StringBuilder();
					// D2 pads month and day to two digits (3 becomes 03) and D4 pads the year, so
					// the text can match the exact MM/dd/yyyy pattern.
					revDate.Append(string.Format("{0:D2}", buf[start+7]));
					revDate.Append("/");
					revDate.Append(string.Format("{0:D2}", buf[start+8]));
					revDate.Append("/");
					revDate.Append(string.Format("{0:D4}",  ByteShift.GetUShortFromBuff(buf, start+9, ProcType.BigEndian)));
					DateTime parsedRevDate;
					// A date that does not exist, such as month 0, fails TryParseExact and leaves
					// RevisionDate unset instead of throwing.
					if (DateTime.TryParseExact(revDate.ToString(), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedRevDate))
						file.RevisionDate = parsedRevDate;

					theFile = file;
				}
					break;
				case PCMCIA_FILE_TYPE.NULL_REC:
					theFile = null;
					break;
				// Any type code not listed above, not only the named utility type, yields a plain
				// file record that carries just its type.
				default:
					// UTIL and other file types
				{
					SolnonexPCMCIAFile file = new SolnonexPCMCIAFile();
					file.FileType = fileType;                    
					theFile = file;
				}
					break;
			}

			return theFile;        
		}

		public SolnonexPCMCIACardParams ParseStatusBytes(byte[] buf, ushort start)
		{
			SolnonexPCMCIACardParams theParams = new SolnonexPCMCIACardParams();

			theParams.CardType	 = buf[start]; 
			// Status layout: card type at start, total space as a big-endian uint at +1 to +4, and
			// free space at +5 to +8, nine bytes in all.
			theParams.TotalSpace = ByteShift.GetUIntFromBuff(buf, start+1, ProcType.BigEndian);
			theParams.FreeSpace  = ByteShift.GetUIntFromBuff(buf, start+5, ProcType.BigEndian);
			
			return theParams;
		}
    }    
}
