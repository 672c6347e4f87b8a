/*
 * Turns raw card bytes into card objects and back, choosing a parser from a card type, a byte in
 * the data or a card's runtime type. ParseHWDownload walks a hardware download made of a table of
 * four-byte card entries followed by fixed-size per-channel blocks. It produces one card per
 * channel for each entry of a known type. Unknown types give null from ParseBytes, no change from
 * CardToBytes and no card from ParseHWDownload.
 */
#region Using

using System;
using Ralvotor.Solnonex.Data;
using Ralvotor.Dalbenia.Data;
using Ralvotor.Dalbenia.Communications.Messages;

#endregion

namespace Ralvotor.Solnonex.Communications.Messages {
	/// <summary>
  /// Converter class from byte[] to SolnonexCard objects
  /// </summary>
	public class SolnonexMessageCardFactory {

		#region Ralvotor.Solnonex.Comm.MsgParser 
		public SolnonexCard ParseBytes(byte[] cardBytes) {
			SolnonexCard card = null;
			CardParser parser = SolnonexMessageCardFactory.FindParser(cardBytes);
			if(parser != null) {
				card = parser.ParseBytes(cardBytes);
			}
			return card;
		}

		/// <summary>
		/// Uses the given cardType instead of the type byte inside cardBytes.
		/// </summary>
		public SolnonexCard ParseBytes(byte[] cardBytes, CardTypes cardType) {
			SolnonexCard card = null;
			CardParser parser = SolnonexMessageCardFactory.FindParser(cardType);
			if(parser != null) {
				card = parser.ParseBytes(cardBytes);
			}
			return card;
		}

		public SolnonexCardDictionary ParseHWDownload(byte[] hwDownloadBytes) {
			SolnonexCardDictionary cards = new SolnonexCardDictionary();
			// A null download gives an empty dictionary.
			if(hwDownloadBytes != null) {
				byte[] cardBytes;
				// 260 is both the end of the entry table and the start of the channel blocks.
				// Entries sit at offsets 4, 8, … 256, so 64 entries are read.
				ushort currCardPos = 260;
				for(int card = 4; card < currCardPos; card+=4) {
					// In each entry, bit 7 of byte 0 marks the card installed. Byte 1 holds Chnl
					// in its high nibble and Shelf in its low one, byte 2 holds Major high and
					// Minor low, and byte 3 is the card type.
					bool isInstalled = System.Convert.ToBoolean(hwDownloadBytes[card]&0x80);
					ushort Minor = (ushort)(hwDownloadBytes[card+2]&0x0F);
					ushort Major = (ushort)((hwDownloadBytes[card+2]>>4) & 0x0F);
					ushort Chnl = (ushort)((hwDownloadBytes[card+1]>>4) & 0x0F);
					ushort Shelf = (ushort)(hwDownloadBytes[card+1]&0x0F);
					ushort Type = (ushort)(hwDownloadBytes[card+3]);
					ushort shelfBytes = (ushort)(CARD_CHANNEL_BYTE_SIZE*Shelf);
					ushort shelfGroupBytes = (ushort)(CARD_CHANNEL_BYTE_SIZE*16*Chnl);
					ushort channelSpecBytes = 0;
					ushort totalBytes = 0;
					for(ushort channel = 0; channel < NUMBER_OF_CHANNELS; ++channel) {
						SolnonexAddress addr = new SolnonexAddress(Chnl, Shelf, channel);
						channelSpecBytes = (ushort)(CARD_CHANNEL_BYTE_SIZE*4*16*channel);
						// The block offset is 260 + 128·Shelf + 128·16·Chnl + 128·64·channel. For
						// Chnl 1, Shelf 2, channel 1 that is 260 + 256 + 2048 + 8192 = 10756, and
						// 128 bytes are copied from there.
						totalBytes = (ushort)(currCardPos + shelfBytes + shelfGroupBytes + channelSpecBytes);
						cardBytes = ByteShift.CopyBytesFromArray(hwDownloadBytes, totalBytes, CARD_CHANNEL_BYTE_SIZE);

						// Master and CPU cards are built only from the entry fields. The other
						// known types are parsed from the copied block and then given the same
						// entry fields. A type with no case adds nothing.
						switch(Type) {
							case ((ushort)CardTypes.MasterCard):
								SolnonexMC newMc = new SolnonexMC();
								newMc.Address = addr;
								newMc.IsInstalled = isInstalled;
								newMc.Major = Major;
								newMc.Minor = Minor;
								newMc.Type = (CardTypes)Type;

								cards.Add(newMc);
								break;
							case ((ushort)CardTypes.T1Card):
								T1MsgParser t1Parser = new T1MsgParser();
								SolnonexT1 t1 = t1Parser.ParseBytes(cardBytes) as SolnonexT1;
								t1.Address = addr;
								t1.IsInstalled = isInstalled;
								t1.Major = Major;
								t1.Minor = Minor;
								t1.Type = (CardTypes)Type;

								cards.Add(t1);
								break;
							case ((ushort)CardTypes.AConCard):
								AConParser aconParser = new AConParser();
								SolnonexACon aCon = aconParser.ParseBytes(cardBytes) as SolnonexACon;
								aCon.Address = addr;
								aCon.IsInstalled = isInstalled;
								aCon.Major = Major;
								aCon.Minor = Minor;
								aCon.Type = (CardTypes)Type;

								cards.Add(aCon);
								break;
							case ((ushort)CardTypes.DigitalConsoleCard):
								DigitalConsoleMsgParser dconsParser = new DigitalConsoleMsgParser();
								SolnonexDigitalConsole dcons = dconsParser.ParseBytes(cardBytes) as SolnonexDigitalConsole;
								dcons.Address = addr;
								dcons.IsInstalled = isInstalled;
								dcons.Major = Major;
								dcons.Minor = Minor;
								dcons.Type = (CardTypes)Type;

								cards.Add(dcons);
								break;
							case ((ushort)CardTypes.iOPTCPUCard):
								DalbeniaCPU cpu = new DalbeniaCPU();
								cpu.Address = addr;
								cpu.IsInstalled = isInstalled;
								cpu.Major = Major;
								cpu.Minor = Minor;
								cpu.Type = (CardTypes)Type;
								cards.Add(cpu);
								break;
							case ((ushort)CardTypes.dalbeNiaDualDSPIOCard):
								DalbeniaDualDSPIOParser dualDSPIOParser
									= new DalbeniaDualDSPIOParser();
								DalbeniaDualDSPIO dualDSPIOCard
									= dualDSPIOParser.ParseBytes(
									cardBytes) as DalbeniaDualDSPIO;				
								dualDSPIOCard.Address = addr;
								dualDSPIOCard.IsInstalled = isInstalled;
								dualDSPIOCard.Major = Major;
								dualDSPIOCard.Minor = Minor;
								dualDSPIOCard.Type = (CardTypes)Type;
								cards.Add(dualDSPIOCard);
								break;
							case ((ushort)CardTypes.dalbeNiaNetworkLinkCard):
								DalbeniaNetworkLinkParser netLinkCardParser = 
									new DalbeniaNetworkLinkParser();
								DalbeniaNetworkLink netLinkCard
									= netLinkCardParser.ParseBytes(cardBytes)
									as DalbeniaNetworkLink;
								netLinkCard.Address = 
									addr;
								netLinkCard.IsInstalled = isInstalled;
								netLinkCard.Major = Major;
								netLinkCard.Minor = Minor;
								netLinkCard.Type = (CardTypes)Type;
								cards.Add(netLinkCard);

								break;
						}
					}
				}
			}
			return cards;
		}

		/// <summary>
		/// Takes a card and does a lookup, then shoves cardbytes into buffer
		/// </summary>
		/// <param name="card"></param>
		/// <param name="buf"></param>
		/// <param name="start"></param>
		public void CardToBytes(SolnonexCard card, byte[] buf, int start) {
			// The parser is matched on the exact runtime type, so a subclass of a listed card
			// finds none and the buffer is left unchanged.
			CardParser cp = SolnonexMessageCardFactory.FindParser(card.GetType());
			if(cp != null) 
        cp.ParseCard(card, buf, start);
		}
		#endregion

		#region Util Functions
		private static CardParser FindParser(Type type) {
			CardParser retVal = null;
			if(type == typeof(SolnonexT1)) retVal = new T1MsgParser();
			else if(type == typeof(SolnonexACon)) retVal = new AConParser();
			else if(type == typeof(SolnonexDigitalConsole)) retVal = new DigitalConsoleMsgParser();
			else if(type == typeof(SolnonexMC)) retVal = new MCParser();
			else if(type == typeof(DalbeniaCPU)) retVal = new DalbeniaCPUParser();
			else if(type == typeof(DalbeniaDualDSPIO)) retVal = new DalbeniaDualDSPIOParser();
			else if(type == typeof(DalbeniaNetworkLink)) retVal = new DalbeniaNetworkLinkParser();
			return retVal;
		}

		private static CardParser FindParser(byte[] cardBytes) {
			CardParser retVal = null;
			// The type byte sits at index 2 of the card data; a value with no matching case yields
			// no parser.
			CardTypes cardType = (CardTypes)cardBytes[2];
			retVal = SolnonexMessageCardFactory.FindParser(cardType);
			return retVal;
		}

		private static CardParser FindParser(CardTypes cardType) {
			CardParser retVal = null;
			switch(cardType) {
				case CardTypes.T1Card:
					retVal = new T1MsgParser();
					break;
				case CardTypes.AConCard:
					retVal = new AConParser();
					break;
				case CardTypes.DigitalConsoleCard:
					retVal = new DigitalConsoleMsgParser();
					break;
				case CardTypes.MasterCard:
					retVal = new MCParser();
					break;
				case CardTypes.iOPTCPUCard:
					retVal = new DalbeniaCPUParser();
					break;
				case CardTypes.dalbeNiaDualDSPIOCard:
					retVal = new DalbeniaDualDSPIOParser();
					break;
				case CardTypes.dalbeNiaNetworkLinkCard:
					retVal = new DalbeniaNetworkLinkParser();
					break;
			}
			return retVal;
		}
		/// <summary>
		/// Public and writable statics; changing either shifts every block offset and copy size in
		/// ParseHWDownload.
		/// </summary>
		public static ushort NUMBER_OF_CHANNELS = 2;
		public static ushort CARD_CHANNEL_BYTE_SIZE = 128;

		#endregion
	} 



}
