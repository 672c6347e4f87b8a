/*
 * Base for messages sent to the device; each subclass builds its outgoing bytes in
 * ToSolnonexBytes.
 */
using System;

namespace Ralvotor.Solnonex.Communications
{
    [Serializable]
    public abstract class ToSolnonexMsg: SolnonexMessage 
    {
        public abstract byte[] ToSolnonexBytes();
    }
}
