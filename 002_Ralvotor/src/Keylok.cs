using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Text;

namespace Ralvotor
{
    /// <summary>
    /// EventArgs class used for KeylokChange events
    /// </summary>
    public class KeylokChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Whether the key was found by the check that raised this event.
        /// </summary>
        private bool keylokIsPresent;

        public bool KeylokIsPresent
        {
            get { return keylokIsPresent; }
            set { keylokIsPresent = value; }
        }

        public KeylokChangeEventArgs()
        { }

        public KeylokChangeEventArgs(bool keylokIsPresent)
        {
            this.keylokIsPresent = keylokIsPresent;
        }
    }

    /// <summary>
    /// Delegate for the KeylokChange events
    /// </summary>
    public delegate void KeylokChangeHandler(KeylokChangeEventArgs e);
    
    /// <summary>
    /// Key Lock base class
    /// </summary>
    public abstract class TKeylok
    {
        #region Keylok Functions
        protected const ushort KL_CHECK = 0x1;
        protected const ushort READ_AUTH = 0x2;
        protected const ushort GET_SN = 0x3;
        protected const ushort GET_VAR_WORD = 0x4;     // Get the contents of a variable 16-bit word
        protected const ushort WRITE_AUTH = 0x5;
        protected const ushort WRITE_VAR_WORD = 0x6;   // Load the contents of a variable 16-bit word
        protected const ushort DECREMENT_MEM = 0x7;
        #endregion

        //Registers 0-55 in the Dallas key
        //ASCII characters 0-54, not including 20 or FF
        protected const int MAX_REGISTER = 55;

        //File written to to indicate authentication, located in app folder
        protected const string LIC_FILE = "\\RalvotorProductInfo.tlic";

        #region Valid Keyphrases
        protected const ushort VALIDATE_CODE_1 = 0x3613;
        protected const ushort VALIDATE_CODE_2 = 0x1E9A;
        protected const ushort VALIDATE_CODE_3 = 0xB029;

        protected const ushort CLIENT_ID_CODE_1 = 0xA062;
        protected const ushort CLIENT_ID_CODE_2 = 0xC67F;

        protected const ushort READ_CODE_1 = 0x8F0C;
        protected const ushort READ_CODE_2 = 0xBC06;
        protected const ushort READ_CODE_3 = 0x05A7;

        protected const ushort WRITE_CODE_1 = 0x4840;
        protected const ushort WRITE_CODE_2 = 0xA4F7;
        protected const ushort WRITE_CODE_3 = 0xB374;
        #endregion

        #region Registers
        /// <summary>
        /// Word addresses in the key's memory. The four encryption words are contiguous, so they
        /// can be read as one range.
        /// </summary>
        protected enum KeylokMemoryLocations
        {
            RalvotorFlags = 0x0,
            EncryptionKey1 = 0x1,
            EncryptionKey2 = 0x2,
            EncryptionKey3 = 0x3,
            EncryptionKey4 = 0x4
        }
        #endregion

        //Keylok DLL import
        [DllImport("KL2DLL32.DLL", EntryPoint = "KFUNC", CharSet = CharSet.Auto)]
        static extern uint KFUNC(int arg1, int arg2, int arg3, int arg4);

        //Product code of the licensed product
        public abstract int ProductCode { get; }

        /// <summary>
        /// Handlers are attached only through the synchronized add and remove accessors below.
        /// </summary>
        private KeylokChangeHandler keylokChange;


        #region MethodDefinitions
        //Class constructor
        public TKeylok()
        {
            // The timer is created with no schedule. It only runs after KeyCheckTimerStart is
            // called.
            checkTimer = new System.Threading.Timer(new System.Threading.TimerCallback(CallBackForTimer));
            KeyCheckTimerStop();
            // The presence state is set once here, so KeylokIsPresent is valid before the timer
            // ever runs.
            keylokIsPresent = CheckForKeylokPresence();
        }

        /// <summary>
        /// Event that fires when keylok changes
        /// </summary>
        public event KeylokChangeHandler OnKeylokChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                keylokChange += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                keylokChange -= value;
            }
        }

        #region public members
        /// <summary>
        /// Timer that runs in the background and snoops for an authenticated
        /// keylok
        /// </summary>
        private System.Threading.Timer checkTimer = null;
        public bool KeylokIsPresent
        {
            get { return keylokIsPresent; }
        }
        protected bool keylokIsPresent;
        
        /// <summary>
        /// This function checks to see if the key is present by
        /// querying the key for its client id.  If both
        /// w16bits are matched, then key is present.
        /// </summary>
        /// <returns></returns>
        public bool CheckForKeylokPresence()
        {
            // A two-step exchange: the first call returns two 16-bit words, and those words are
            // mixed into the arguments of the second call. The key is present only if the second
            // reply equals both client ID words.
            uint w32bits = KFUNC(KL_CHECK, (int)VALIDATE_CODE_1, (int)VALIDATE_CODE_2, (int)VALIDATE_CODE_3);
            ushort w16bits1 = (ushort)(w32bits & 0x0000FFFF);
            ushort w16bits2 = (ushort)(w32bits >> 16);

            // The rotate amounts are masked to 0-7 and 0-15 bits, so RotateLeft never shifts a
            // 16-bit value by more than 15.
            w32bits = KFUNC((ushort)(RotateLeft(w16bits1, w16bits2 & 0x0007) ^ READ_CODE_3 ^ w16bits2), (ushort)(RotateLeft(w16bits2, w16bits1 & 0x000F)), (ushort)(w16bits1 ^ w16bits2), 0);

            w16bits1 = (ushort)(w32bits & 0x0000FFFF);
            w16bits2 = (ushort)(w32bits >> 16);

            //New code that checks for the key
            if (((ushort)w16bits1 == CLIENT_ID_CODE_1) && ((ushort)w16bits2 == (ushort)CLIENT_ID_CODE_2))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Executed when checkTimer dispatches
        /// </summary>
        /// <param name="state">required parameter not used</param>
        private void CallBackForTimer(object state)
        {
            // The old value is kept so that observers are told only about a change, not about
            // every poll.
            bool restoreValue = keylokIsPresent;
            keylokIsPresent = CheckForKeylokPresence();

            //Check if the values are new
            if (keylokIsPresent != restoreValue)
            {
                //Dispatch the new value to observers
                if (keylokChange != null)
                {
                    // This runs on a thread-pool thread, so handlers that touch Windows Forms
                    // controls must marshal to the UI thread.
                    keylokChange(new KeylokChangeEventArgs(keylokIsPresent));
                }
            }
        }

        /// <summary>
        /// Start the timer that checks keylok presence
        /// </summary>
        public void KeyCheckTimerStart()
        {
            // Polls once a second. The first check happens one second after the start.
            checkTimer.Change(1000, 1000);
        }

        /// <summary>
        /// Kill the timer that checks keylok presence
        /// </summary>
        public void KeyCheckTimerStop()
        {
            // A period of -1 disables the timer without disposing it, so it can be started again
            // later.
            checkTimer.Change(-1, -1);
        }

        public bool IsKeylokInitialized()
        {
            // Bit 15 of the flags word marks an initialized key.
            ushort register = ReadRegister((int)KeylokMemoryLocations.RalvotorFlags);

            // After the shift only bit 15 remains, so the result is 0 or 1.
            register >>= 15;
            return register == 1 ? true : false;
        }

        /// <summary>
        /// Initializes the keylok that has been plugged in
        /// </summary>
        public void InitializeKeylok()
        {
            // The product code sits in bits 11-14. Only its low 4 bits survive the ushort cast.
            // For example, product code 3 with bit 15 set gives 0x1800 | 0x8000 = 0x9800.
            ushort initHeader = (ushort)(ProductCode << 11);
            initHeader |= (0x1 << 15);
            // This overwrites the whole flags word, so any other bits in it are cleared.
            WriteRegister((int)KeylokMemoryLocations.RalvotorFlags, initHeader);
        }

        /// <summary>
        /// Checks to see if the keylok's product code is valid
        /// </summary>
        /// <returns>True if the product code is valid</returns>
        public bool ValidateProductCode()
        {
            // Reads the same bits 11-14 that InitializeKeylok writes.
            ushort productCode = ReadRegister((int)KeylokMemoryLocations.RalvotorFlags);
            productCode &= 0x7800;
            productCode >>= 11;

            // Since only 4 bits are compared, a ProductCode outside 0-15 can never match.
            return productCode == ProductCode;
        }

        /// <summary>
        /// Reads encryption key from the key that has been plugged in
        /// </summary>
        /// <returns>The byte array that represents the key</returns>
        public byte[] ReadEncKeyFromKeylok()
        {
            // Four 16-bit registers give the 8-byte key, low byte first. For example, register
            // 0x1234 gives the bytes 0x34 and 0x12.
            List<ushort> regValues;
            byte lowByte, highByte;
            byte[] key = new byte[8];
            int keyByteCount = 0;

            regValues = ReadRegisters((int)KeylokMemoryLocations.EncryptionKey1, (int)KeylokMemoryLocations.EncryptionKey4);
            foreach (ushort regVal in regValues)
            {
                lowByte = (byte)(regVal & 0xFF);
                highByte = (byte)(regVal >> 8);
                key[keyByteCount++] = lowByte;
                key[keyByteCount++] = highByte;
            }

            return key;
        }

        /// <summary>
        /// Writes the encryption key to the key that has been plugged in
        /// </summary>
        /// <param name="byteArray">byte array that represents the key</param>
        /// <returns></returns>
        public bool WriteEncKeyToKeylok(byte[] byteArray)
        {
            ushort[] regArray = new ushort[4];
            int indexByte = 0, indexReg = 0;
            ushort lowerReg, upperReg;

            // Exactly 8 bytes are needed to fill four registers.
            if (byteArray.Length != 8)
                return false;
            else
            {
                // The loop runs once per register (four times). The loop variable itself is not
                // used.
                foreach (byte byteValue in regArray)
                {
                    // Little-endian packing, the mirror of ReadEncKeyFromKeylok, so a written key
                    // reads back byte for byte.
                    lowerReg = byteArray[indexByte++];
                    upperReg = (ushort)(byteArray[indexByte++] << 8);
                    regArray[indexReg++] = (ushort)(lowerReg | upperReg);
                }

                WriteRegisters((int)KeylokMemoryLocations.EncryptionKey1, regArray);
                return true;
            }
        }

        public List<ushort> ReadRegisters(int start, int end)
        {
            // Every read first proves the key is present and throws if it is not, so callers must
            // be ready for an exception when the key is unplugged.
            if (!CheckForKeylokPresence())
            {
                throw new Exception("Key read failed.  No keylok present.");
            }

            List<ushort> retVal = new List<ushort>();

            // The range is inclusive at both ends and must lie within 0..MAX_REGISTER, with start
            // no greater than end.
            if ((start < 0) || (start > MAX_REGISTER) || (end < 0) || (end > MAX_REGISTER) || (start > end))
                throw new Exception("Invalid start or end register address.");

            // Read authorization has to be sent before any GET_VAR_WORD call.
            KFUNC(READ_AUTH, (int)READ_CODE_1, (int)READ_CODE_2, (int)READ_CODE_3);
            uint w32bits;

            for (int i = start; i <= end; i++)
            {
                // Only the low 16 bits of each reply are kept.
                w32bits = KFUNC(GET_VAR_WORD, i, 0, 0);
                retVal.Add((ushort)w32bits);
            }

            return retVal;
        }

        public ushort ReadRegister(int regAddr)
        {
            // Reads a range of one register, so the list always has exactly one item.
            return ReadRegisters(regAddr, regAddr)[0];
        }

        public void WriteRegisters(int start, ushort[] regArray)
        {
            // Throws, like ReadRegisters, when no key is present.
            if (!CheckForKeylokPresence())
            {
                throw new Exception("Key write failed.  No keylok present.");
            }

            if (((regArray.Length + start) > MAX_REGISTER) || (start < 0) || (start > MAX_REGISTER))
                throw new Exception("Invalid start register address or register length.");

            //Write code to indicate the key is being read.
            KFUNC(READ_AUTH, (int)READ_CODE_1, (int)READ_CODE_2, (int)READ_CODE_3);

            //Write code to indicate the key is being written
            KFUNC(WRITE_AUTH, WRITE_CODE_1, WRITE_CODE_2, WRITE_CODE_3);

            for (int i = 0; i < regArray.Length; i++)
            {
                // Words are written one at a time, at consecutive addresses from start.
                KFUNC(WRITE_VAR_WORD, i + start, regArray[i], 0);
            }
        }

        public void WriteRegister(int regAddr, ushort regValue)
        {
            WriteRegisters(regAddr, new ushort[] { regValue });
        }

        /// <summary>
        /// Throws if no key is present, because the key bytes come from the device.
        /// </summary>
        public void EncryptToFile(string dataToEncrypt)
        {
            byte[] key = new byte[8];

            key = ReadEncKeyFromKeylok();
            EncryptToFile(dataToEncrypt, key);
        }

        /// <summary>
        /// Method writes a file containing differentiating authentication information
        /// the data is encrypted and contained in the directory of the module
        /// </summary>
        /// <param name="dataToEncrypt"></param>
        public void EncryptToFile(string dataToEncrypt, byte[] keyArray)
        {
            //Find the filename of the executing app
            string fileNamePath;

            // The file lives next to the executing assembly, not in a user folder, so writing it
            // needs rights to that folder.
            fileNamePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            fileNamePath += LIC_FILE;

            // Deleting first lets FileMode.CreateNew succeed. An existing licence file is always
            // replaced.
            if (File.Exists(fileNamePath))
                File.Delete(fileNamePath);

            // The 8 key bytes become the key string through ASCII. Bytes above 0x7F do not survive
            // this conversion unchanged.
            string key = Encoding.ASCII.GetString(keyArray);

            //Encrypt the string
            string base64EncryptedString = Cryptography.EncryptString(dataToEncrypt, key);

            using (StreamWriter stringToFile = new StreamWriter(new FileStream(fileNamePath, FileMode.CreateNew)))
            {
                stringToFile.Write(base64EncryptedString);
                stringToFile.Flush();
            }
        }

        /// <summary>
        /// Method reads a file containing differentiating authentication information
        /// the data is encrypted and contained in the directory of the module
        /// Requires a valid keylok to be plugged in
        /// </summary>
        /// <returns>Decrypted data.  Null if file is not found</returns>
        public string DecryptFromFile()
        {
            // Throws if no key is present. The file key comes from the device.
            byte[] key = new byte[8];

            key = ReadEncKeyFromKeylok();
            return DecryptFromFile(key);
        }

        /// <summary>
        /// Method reads a file containing differentiating authentication information
        /// the data is encrypted and contained in the directory of the module
        /// </summary>
        /// <returns>Decrypted data.  Null if file is not found</returns>
        public string DecryptFromFile(byte[] keyArray)
        {
            //Find the filename of the executing app
            string fileNamePath;

            fileNamePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            fileNamePath += LIC_FILE;

            // A missing file returns null instead of throwing.
            if (!File.Exists(fileNamePath))
                return null;

            string base64EncryptedString = null;
            // Must convert the key bytes the same way EncryptToFile does, or decryption will not
            // match.
            string key = Encoding.ASCII.GetString(keyArray);
            using (StreamReader rStream = new StreamReader(new FileStream(fileNamePath, FileMode.Open)))
            {
                base64EncryptedString = rStream.ReadToEnd();
            }

            string decryptedString = Cryptography.DecryptString(base64EncryptedString, key);

            return decryptedString;
        }

        #endregion

        #region private members
        /// <summary>
        /// Macro that mimics vb6 RotateLeft, used in check for keylok
        /// </summary>
        /// <param name="val"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        protected static ushort RotateLeft(ushort val, int n)
        {
            // Shifted into 32 bits, so the bits pushed past bit 15 can be folded back in. For n
            // between 0 and 15 this is a true 16-bit rotate. For example, 0x8001 rotated by 1
            // gives 0x0003.
            Int32 x = val << n;

            return (ushort)((x & 0xFFFF) | (x >> 16));
        }
        #endregion
        #endregion
    }
}
