/*
 * Parses and writes the CPU card record. ParseBytes returns a new DalbeniaCPU without reading the
 * bytes it is given. ParseCard writes only the card's address into an outgoing buffer, with 128 as
 * the device type byte.
 */
using System;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Ralvotor.Dalbenia.Data;

namespace  Ralvotor.Dalbenia.Communications.Messages
{
    /// <remarks>
    /// Summary description for DalbeniaCPUParser.
    /// </remarks>
    public class DalbeniaCPUParser : CardParser
    {
        public override SolnonexCard ParseBytes(byte[] cardBytes)
        {
            DalbeniaCPU theCPU = new DalbeniaCPU();
            return theCPU;

        }

        public override void ParseCard(SolnonexCard card, byte[] buf, int start)
        {
            DalbeniaCPU cpu = card as DalbeniaCPU;

            // A card of any other type throws ArgumentException, and the message names the actual
            // runtime type.
            if (cpu != null )
            { 
                // Through the base helper, 128 goes into the device type byte at start + 2,
                // between the card and channel bytes.
                PlaceSolnonexAddress(card.Address, buf, start, 128);
            } 
            else throw new System.ArgumentException("Incorrect card parser to parse: " + card.GetType().ToString());        
        }
    }
}
