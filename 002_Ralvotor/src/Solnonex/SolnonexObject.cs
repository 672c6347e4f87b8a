/*
 * Base for persistent device objects. Each object owns an alert dictionary, a key, a delegate for
 * incoming events and a state-change event. SaveToDisk and LoadFromDisk write and read the whole
 * object graph with BinaryFormatter, so every referenced type must be serializable.
 * ReceiveSolnonexEvent forwards events to the delegate, and ChangeState raises StateNotifier with
 * this object.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ralvotor.Solnonex.Communications.Events;

namespace Ralvotor.Solnonex
{
    [Serializable]
    public abstract class SolnonexObject : ISaveable, IStateNotifier
    {
        public Alerts.SolnonexAlertDictionary Alerts = new Ralvotor.Solnonex.Alerts.SolnonexAlertDictionary();

        /// <summary>
        /// A public delegate field rather than an event, so assigning it replaces any earlier
        /// handler.
        /// </summary>
        public SolnonexEventHandler OnReceiveSolnonexEvent = null;

        public abstract string GetKey();

        public event SolnonexStateChangeHandler StateNotifier;

        public virtual bool SaveToDisk(string fileLoc)
        {
            // Any exception during saving makes this return false.
            bool ret = false;
            try
            {
                using (FileStream fs = new FileStream(fileLoc, FileMode.OpenOrCreate))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, this);
                    fs.Flush();
                }
                ret = true;
            }
            catch
            {

            }
            return ret;
        }

        public static object LoadFromDisk(string fileLoc)
        {
            object ret = null;
            // A missing file raises ArgumentException, while a read or deserialization failure
            // returns null. Callers must handle both cases and cast the result.
            if (System.IO.File.Exists(fileLoc))
            {
                try
                {
                    using (FileStream fs = new FileStream(fileLoc, FileMode.Open))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        ret = bf.Deserialize(fs);
                    }
                }
                catch
                {

                }
            }
            else
            {
                throw new ArgumentException("File does not exist.", "string fileLoc");
            }

            return ret;

        }

        /// <summary>
        /// Does nothing when no handler is assigned.
        /// </summary>
        public virtual void ReceiveSolnonexEvent(SolnonexEvent ev)
        {
            if (OnReceiveSolnonexEvent!=null)
                OnReceiveSolnonexEvent(ev);
        }


        public void ChangeState()
        {
            if (this.StateNotifier != null)
                this.StateNotifier(this);
        }
    }
}
