/*
 * Converts a SolnonexNetwork to and from a table of fixed-size site records. Seralize44 turns each
 * site of Net into a record whose system and neighbor slots come from its systems and linked
 * cards. Deseralize44 reads records back, rebuilding sites, systems and SolnonexT1 cards, then
 * pairs linked cards in a second pass. Unfilled slots are written as zero, and on reading a zero
 * system id or zero neighbor site ends the list.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex
{
	/// <summary>
	/// Seralizes an SolnonexNetwork object into multiple formats.
	/// </summary>
	public class SolnonexNetworkSeralizer
	{
		/// <summary>
		/// Slot counts of each vertex record: 8 systems, 8 padding systems and 9 neighbors, always
		/// present whether filled or not, so every record has one size.
		/// </summary>
		public const int MAXSYSTEMS		= 8;
		public const int MAXAUDIOLINKS	= 9;
		public const int MAXNUMSITES	= 127;
		public const int LINK_TYPE_T1	= 3;
		public const int NORMAL_WEIGHT  = 10;
		public const int UNFAVORED		= 50;
		public const int FAVORED		= 5;
		public const int DIST_INFINITY	= 5000;
		public const int PREV_UNDEFINED	= -1;

		private SolnonexNetwork net = null;

		[Flags]
		enum Nfv44Flags : int {
			pad = 0x7f,
			computed = 0xff
		}

		/// <summary>
		/// One link entry, 8 bytes: type, cage, card and line as single bytes, then OtherSite and
		/// reserved as big-endian ushorts; Deseralize reads them in the same order.
		/// </summary>
		struct SolnonexFwAlink {
			public byte Type;
			public byte Cage;
			public byte Card;
			public byte Line;
			public ushort OtherSite;
			public ushort reserved;

			public byte[] Seralize() {
				//write to memory stream all ints and then at the end return the byte[]
				byte[] buf = new byte[2];
				MemoryStream stream = new MemoryStream();
				stream.WriteByte(Type);
				stream.WriteByte(Cage);
				stream.WriteByte(Card);
				stream.WriteByte(Line);

				ByteShift.PutUShortInBuff(buf, 0, OtherSite, ProcType.BigEndian);
				stream.Write(buf, 0, 2);
				ByteShift.PutUShortInBuff(buf, 0, reserved, ProcType.BigEndian);
				stream.Write(buf, 0, 2);

				stream.Flush();
				return stream.ToArray();
			}

			public void Deseralize(Stream s) {
				byte[] buf = new byte[16];
	
				Type = (byte)s.ReadByte();
				Cage = (byte)s.ReadByte();
				Card = (byte)s.ReadByte();				
				Line = (byte)s.ReadByte();			

				s.Read(buf,0,2);
				OtherSite = (ushort)ByteShift.GetUShortFromBuff(buf,0,ProcType.BigEndian);

				s.Read(buf,0,2);
				reserved = (ushort)ByteShift.GetUShortFromBuff(buf,0,ProcType.BigEndian);
			}
		}

		/// <summary>
		/// A neighbor entry of 12 bytes: the 8-byte link followed by weight and currentWeight, each
		/// big-endian.
		/// </summary>
		struct SolnonexFwNeighbor44
		{
			public SolnonexFwAlink link;
			public ushort weight;
			public ushort currentWeight;

			public byte[]     Seralize() {
				MemoryStream stream = new MemoryStream();
				byte[] temp = link.Seralize();
				stream.Write(temp,0,temp.Length);

				temp  = new Byte[4];
				ByteShift.PutUShortInBuff(temp,0,weight,ProcType.BigEndian);
				ByteShift.PutUShortInBuff(temp,2,currentWeight,ProcType.BigEndian);
				stream.Write(temp,0,4);

				stream.Flush();
				return stream.ToArray();
			}

			public void Deseralize(Stream s) {
				byte[] buf = new byte[16];

				link.Deseralize(s);

				s.Read(buf,0,2);
				weight = (ushort)ByteShift.GetUShortFromBuff(buf,0,ProcType.BigEndian);
		
				s.Read(buf,0,2);
				currentWeight = (ushort)ByteShift.GetUShortFromBuff(buf,0,ProcType.BigEndian);
			}
		}

		/// <summary>
		/// A 3-byte system entry, hsid big-endian then asid. Because this is a struct, an
		/// assignment such as systems[j].hsid writes straight into the array slot, which Seralize44
		/// depends on.
		/// </summary>
		struct SolnonexFwSystem44 {
			public ushort hsid;
			public byte   asid;

			public byte[] Seralize() {
				int offset = 0;
				byte[] data = new byte[3];

				ByteShift.PutUShortInBuff(data, offset, hsid, ProcType.BigEndian);
				offset += 2;
				data[offset] = asid;
				return data;
			}

			public void Deseralize(Stream s) {
				byte[] buf = new byte[16];

				s.Read(buf, 0, 2);
				hsid = (ushort)ByteShift.GetUShortFromBuff(buf, 0, ProcType.BigEndian);
				asid = (byte)s.ReadByte();

			}
		}

		/// <summary>
		/// The per-site record. Deseralize consumes 256 bytes: siteNo 2, systems 24, padSys 24,
		/// distance 2, previous 2, flags 1, pad 64, neighbors 108 and pad2 29; Seralize writes the
		/// fields in the same order.
		/// </summary>
		class SolnonexFwVertex44
		{
			public ushort   siteNo = 0;		//short
			public SolnonexFwSystem44[] systems = new SolnonexFwSystem44[MAXSYSTEMS];
			public SolnonexFwSystem44[] padSys = new SolnonexFwSystem44[MAXSYSTEMS];
			public ushort			distance = 0;		//dijkastra's distance
			public ushort			previous = 0;		//dijkastra's previous node
			public Nfv44Flags		flags = (Nfv44Flags)0;			//status bits
			public byte[]			pad = new byte[64];
			public SolnonexFwNeighbor44[] neighbors = new SolnonexFwNeighbor44[MAXAUDIOLINKS];
			public byte[] pad2 = new byte[29];			

			public byte[] Seralize() {
				byte[] buf;
				MemoryStream stream = new MemoryStream();

				buf = ByteShift.ToUshortBuf(siteNo);
				stream.Write(buf, 0, buf.Length);

				for (int i = 0; i < MAXSYSTEMS; i++) {
					buf = systems[i].Seralize();
					stream.Write(buf, 0, buf.Length);
				}

				for (int i = 0; i < MAXSYSTEMS; i++) {
					buf = padSys[i].Seralize();
					stream.Write(buf, 0, buf.Length);
				}

				buf = ByteShift.ToUshortBuf(distance);
				stream.Write(buf, 0, buf.Length);
				buf = ByteShift.ToUshortBuf(previous);
				stream.Write(buf, 0, buf.Length);

				stream.WriteByte((byte)flags);
				stream.Write(pad, 0, pad.Length);

				for (int i = 0; i < MAXAUDIOLINKS; i++) {
					buf = neighbors[i].Seralize();
					stream.Write(buf, 0, buf.Length);
				}

				stream.Write(pad2, 0, pad2.Length);
				stream.Flush();
				return stream.ToArray();
			}

			public void Deseralize(Stream s) {
				byte[] buf = new byte[256];

				s.Read(buf, 0, 2);
				siteNo = (ushort)ByteShift.GetUShortFromBuff(buf, 0, ProcType.BigEndian);

				for (int i = 0; i < MAXSYSTEMS; i++) {
					systems[i].Deseralize(s);
				}

				for (int i = 0; i < MAXSYSTEMS; i++) {
					padSys[i].Deseralize(s);
				}

                s.Read(buf, 0, 2);
				distance = (ushort)ByteShift.GetUShortFromBuff(buf, 0, ProcType.BigEndian);

				s.Read(buf, 0, 2);
                previous = (ushort)ByteShift.GetUShortFromBuff(buf, 0, ProcType.BigEndian);

				flags = (Nfv44Flags)s.ReadByte();

				s.Read(pad, 0, pad.Length);

				for (int i = 0; i < MAXAUDIOLINKS; i++) {
					neighbors[i].Deseralize(s);
				}

				s.Read(pad2, 0, pad2.Length);

			}
			
		}

		/// <summary>
		/// Leaves Net null; set it before calling Seralize44, which dereferences it, or call
		/// Deseralize44, which creates one.
		/// </summary>
		public SolnonexNetworkSeralizer(){
		}

		public SolnonexNetworkSeralizer(SolnonexNetwork net) {
			this.net = net;
		}

		public SolnonexNetwork Net {
			get { return this.net; }
			set { this.net = value; }
		}

		/// <summary>
		/// Replaces Net with a network built from the stream. Records are read until Position
		/// reaches Length, so the stream must support both and hold whole 256-byte records.
		/// </summary>
		public SolnonexNetwork Deseralize44(Stream s) {
			Dictionary<string, SolnonexFwVertex44> fwVertex = new Dictionary<string, SolnonexFwVertex44>();
			this.net = new SolnonexNetwork();
			SolnonexFwVertex44 vertex;
			SolnonexSite solnonexSite;
			while (s.Position < s.Length) {
				vertex = new SolnonexFwVertex44();
				vertex.Deseralize(s);

				solnonexSite = new SolnonexSite();
				solnonexSite.SiteNo = vertex.siteNo;
				for (int i = 0; i < MAXSYSTEMS; i++) {//systems
					// Systems stop at the first slot whose hsid or asid is zero: slots (5,1),
					// (0,0), (7,2) give one system, which matches Seralize44 filling slots from
					// the start.
					if (vertex.systems[i].hsid != 0 && vertex.systems[i].asid != 0) {
						SolnonexSystem sys = new SolnonexSystem((int)vertex.systems[i].hsid, (int)vertex.systems[i].asid);
						solnonexSite.Systems.Add(sys.GetKey(), sys);
					} else {
						break;
					}
				}
				//make the cards
				for (int i = 0; i < MAXAUDIOLINKS; ++i) {
					// Any neighbor slot with a non-zero cage, card or line becomes a SolnonexT1
					// card at that address, whether or not OtherSite is set.
					if (vertex.neighbors[i].link.Cage != 0 ||
						vertex.neighbors[i].link.Card != 0 ||
						vertex.neighbors[i].link.Line != 0) {
						SolnonexT1 t1Card = new SolnonexT1();
						t1Card.Address.Cage = vertex.neighbors[i].link.Cage;
						t1Card.Address.Card = vertex.neighbors[i].link.Card;
						t1Card.Address.Channel = vertex.neighbors[i].link.Line;
						solnonexSite.Cards.Add(t1Card);
					}
				}
				// The raw record is kept under the site key for the second pass; Dictionary.Add
				// throws ArgumentException on a repeated site key.
				fwVertex.Add(solnonexSite.GetKey(), vertex);
				net.Sites.Add(solnonexSite.GetKey(), solnonexSite);
			}
			//second run through we need to link up cards
			foreach (string key in net.Sites.Keys) {
				solnonexSite = net.Sites[key];
				foreach (SolnonexCard card in solnonexSite.Cards.Values) {
					ILinkable linkCard = card as ILinkable;
					if (linkCard != null) {
						// A card linked earlier, as the peer of a card on another site, is skipped
						// so the pair is not searched again.
						if (linkCard.Link == null) {
							vertex = fwVertex[key];
							for (int i = 0; i < vertex.neighbors.Length; i ++) {
								//we have all neighbors for this site then spin over them to look for the audio card
								if (vertex.neighbors[i].link.OtherSite != 0) {
									if (vertex.neighbors[i].link.Cage == card.Address.Cage &&
										vertex.neighbors[i].link.Card == card.Address.Card &&
										vertex.neighbors[i].link.Line == card.Address.Channel) {
										//we found the card look up the other site
										string siteKey = SolnonexSite.BuildKey((int)vertex.neighbors[i].link.OtherSite);
										SolnonexFwVertex44 otherVertex;
										// If the other site has no record, otherVertex stays null
										// and this link is left unset.
										fwVertex.TryGetValue(siteKey, out otherVertex);
										SolnonexSite neighborSite = otherVertex != null ? net.Sites[siteKey] : null;
										if (otherVertex != null && neighborSite != null) {
											for (int j = 0; j < otherVertex.neighbors.Length; j ++) {
												// Only the first entry of the other site that points
												// back at this site is tried; the break below leaves
												// after it whether or not a card matched.
												if (otherVertex.neighbors[j].link.OtherSite == solnonexSite.SiteNo) {
													foreach (SolnonexCard neighborCard in neighborSite.Cards.Values) {
														if (neighborCard.Address.Cage == otherVertex.neighbors[j].link.Cage &&
															neighborCard.Address.Card == otherVertex.neighbors[j].link.Card &&
															neighborCard.Address.Channel == otherVertex.neighbors[j].link.Line) {
															ILinkable otherLinkCard = neighborCard as ILinkable;
															if (otherLinkCard != null) {
																linkCard.Link = otherLinkCard;
																otherLinkCard.Link = linkCard;
																break;
															}
														}
													}
													break;
												}
											}
										}
									}
								} else {
									//exit loop as we are at the end of the links
									break;
								}
							}
						}
					}
				}
			}
			return net;
		}

		/// <summary>
		/// Writes one record per site of Net and returns the stream rewound to 0 for reading;
		/// distance, previous, flags and pads stay zero.
		/// </summary>
		public MemoryStream Seralize44() {
			int j;
			MemoryStream stream = new MemoryStream();
			SolnonexFwVertex44 v44;
			SolnonexSite site;

			foreach (string key in net.Sites.Keys) {
				v44 = new SolnonexFwVertex44();
				site = net.Sites[key];
				v44.siteNo = (ushort)site.SiteNo;

				j = 0;
				// Systems fill slots in the dictionary's key order; a site with more than 8
				// systems throws IndexOutOfRangeException.
				foreach (string lsKey in site.Systems.Keys) {
					SolnonexSystem ls = site.Systems[lsKey];
					v44.systems[j].hsid = (ushort)ls.Hsid;
					v44.systems[j].asid = (byte)ls.Asid;
					j++;
				}
				//build up the neighbor list by looking at the links on the cards
				j = 0;
				// j counts only the linked cards, so neighbor slots are packed from slot 0 with no
				// gaps, which Deseralize44 needs to find the end of the list.
				foreach (string cardKey in site.Cards.Keys) {
					SolnonexCard card = site.Cards[cardKey];
					// Only linked cards become neighbors, at most 9 per site; their link context
					// must be an SolnonexSite.
					if (card is ILinkable) {
						if (((ILinkable)card).Link != null) {
							v44.neighbors[j].link.Type = SolnonexNetworkSeralizer.LINK_TYPE_T1;
							v44.neighbors[j].link.Cage = (byte)card.Address.Cage;
							v44.neighbors[j].link.Card = (byte)card.Address.Card;
							v44.neighbors[j].link.Line = (byte)card.Address.Channel;
							v44.neighbors[j].link.OtherSite = (ushort)((SolnonexSite)((ILinkable)card).Link.LinkContext).SiteNo;
							v44.neighbors[j].currentWeight = SolnonexNetworkSeralizer.NORMAL_WEIGHT;
							v44.neighbors[j].weight = SolnonexNetworkSeralizer.NORMAL_WEIGHT;
							j++;
						}
					}
				}

				byte[] temp = v44.Seralize();
				stream.Write(temp, 0, temp.Length);
			}

			stream.Flush();
			stream.Position = 0;
			return stream;
		}

		public byte[] SeralizeAsidHsidSiteTab() {
			throw new Exception("Not implemented.");
		}

		public byte[] SeralizeNeighborTab() {
			throw new Exception("Not implemented.");
		}

		public byte[] SeralizeLinksTab() {
			throw new Exception("Not implemented.");
		}


	}
}
