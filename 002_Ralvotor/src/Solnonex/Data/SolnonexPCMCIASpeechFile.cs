/*
 * Records a speech file's language and names it by indexing a six-entry table with the enum's
 * integer value; values outside 0 to 5 make SpeechLangString throw.
 */
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	public class SolnonexPCMCIASpeechFile : SolnonexPCMCIAFile
	{
		PCMCIA_SPEECH_FILE_LANG speechLang;
		string[] speechLangs;

		public PCMCIA_SPEECH_FILE_LANG SpeechLang
		{
			get{ return speechLang; }
			set{ speechLang = value; }
		}

		public string SpeechLangString
		{
			get{ return speechLangs[(int)speechLang]; }
		}

		public SolnonexPCMCIASpeechFile()
		{
			speechLangs = new string[6] { "English", "Spanish", "French", "Dutch", "Russian", "English2" };
		}
	}

}
