/*
 * Base for messages received from the device; each subclass fills its fields from the raw bytes in
 * ParseSolnonexBytes.
 */
using System;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications
{
    [Serializable]
    public abstract class FromSolnonexMsg:SolnonexMessage
    {
        public abstract void ParseSolnonexBytes(byte[] fromSolnonex);
    }
}
