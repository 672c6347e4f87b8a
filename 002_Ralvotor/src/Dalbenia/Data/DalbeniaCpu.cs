/*
 * Models a CPU card whose identity is its inherited Address alone. GetKey, Equals and GetHashCode
 * all derive from that address, so two instances with equal addresses act as one key in hash-based
 * collections. GetKey and Equals write any exception to ErrLg and then rethrow it.
 */
using System;
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Data
{
    [Serializable]
    public class DalbeniaCPU : SolnonexCard
    {
        public DalbeniaCPU()
        {
        }           

        #region Interface Implementations

        /// <summary>
        /// Gets the unique key for this CPU
        /// </summary>
        /// <returns></returns>
        public override string GetKey()
        {
            try
            {
                // The key is just the address text, so a null Address makes ToString throw; that
                // exception is logged below and rethrown by the bare throw with its original stack
                // trace.
                StringBuilder key = new StringBuilder();
                key.Append(Address.ToString());
                return key.ToString();
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
        }

        public override bool Equals(object obj)
        {
            try
            {
                if (obj == null) return false;
                // An exact runtime-type match is required, so an instance of a derived type never
                // equals a DalbeniaCPU, even with the same address.
                if (GetType() != obj.GetType()) return false;
                DalbeniaCPU cpu = obj as DalbeniaCPU;

                if (cpu != null)
                {
                    if (!Address.Equals(cpu.Address))
                        return false;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;     //rethrow
            }
        }

        /// <summary>
        /// Gets the hash code of the address
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return Address.GetHashCode();           
        }

        #endregion Interface Implementations
    }
}
