/*
 * Mutable record of one data subscriber: counters, identifiers, in-range and message flags, small
 * type codes, text fields and a message list. Each value has a plain get/set property with no
 * validation. Numbers start at zero, flags false and strings null. duMessages is a public field
 * with no property wrapper, created empty for each instance.
 */
using System.Collections;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Data
{
    /// <summary>
    /// Summary description for SolnonexDataSubscriber.
    /// </summary>
    public class SolnonexDataSubscriber
    {
        private int duRecordNum				= 0;
        private int duPollCount				= 0;
        private int duResponseCount			= 0;
        /// <summary>
        /// The ushort fields hold 0 to 65535. Assigning a larger int needs an explicit cast, which
        /// keeps only the low 16 bits.
        /// </summary>
        private ushort duHsid				= 0;
        private ushort duMin				= 0;
        private ushort duCurrentHsid		= 0;
        private bool duRadioInRange			= false;
        private bool duTextInRange			= false;
        private bool duHasTextMssg			= false;
        /// <summary>
        /// The byte fields hold 0 to 255.
        /// </summary>
        private byte duPollType				= 0;
        private byte duMPollThreshold		= 0;
        private byte duHardwareType			= 0;
        /// <summary>
        /// The strings start as null, not empty, so DuAddress, DuUserName and DuCurrentMssg return
        /// null until set.
        /// </summary>
        private string duAddress			= null;
        private string duUserName			= null;
        private string duCurrentMssg		= null;
        /// <summary>
        /// ArrayList is untyped, so any object can be added and readers must cast. Because the
        /// field is public, callers share this same list reference and can replace it.
        /// </summary>
        public ArrayList duMessages = new ArrayList();
		

        public SolnonexDataSubscriber()
        {
        }

        public int DuRecordNum
        {
            get{ return duRecordNum;}
            set{ duRecordNum = value;}
        }

        public int DuPollCount
        {
            get{ return duPollCount;}
            set{ duPollCount = value;}
        }

        public int DuResponseCount
        {
            get{ return duResponseCount;}
            set{ duResponseCount = value;}
        }

        public ushort DuHsid
        {
            get{ return duHsid;}
            set{ duHsid = value;}
        }

        public ushort DuMin
        {
            get{ return duMin;}
            set{ duMin = value;}
        }

        public ushort DuCurrentHsid
        {
            get{ return duCurrentHsid;}
            set{ duCurrentHsid = value;}
        }

        public bool DuRadioInRange
        {
            get{ return duRadioInRange;}
            set{ duRadioInRange = value;}
        }

        public bool DuTextInRange
        {
            get{ return duTextInRange;}
            set{ duTextInRange = value;}
        }

        public bool DuHasTextMssg
        {
            get{ return duHasTextMssg;}
            set{ duHasTextMssg = value;}
        }

        public byte DuPollType
        {
            get{ return duPollType;}
            set{ duPollType = value;}
        }

        public byte DuMPollThreshold
        {
            get{ return duMPollThreshold;}
            set{ duMPollThreshold = value;}
        }

        public byte DuHardwareType
        {
            get{ return duHardwareType;}
            set{ duHardwareType = value;}
        }

        public string DuAddress
        {
            get{ return duAddress;}
            set{ duAddress = value;}
        }

        public string DuUserName
        {
            get{ return duUserName;}
            set{ duUserName = value;}
        }

        public string DuCurrentMssg
        {
            get{ return duCurrentMssg;}
            set{ duCurrentMssg = value;}
        }
    }
}
