/*
 * Device connection request made of a 2-byte preferred address, a device type byte, an auth index
 * byte and an 8-byte encrypted auth value, 12 bytes in all, which is what PayloadLength states.
 * The constructor that takes an XnlAuthKeyReply encrypts that reply's ClearAuthValue with the Tea
 * class straight away, so the message is ready to encode. With the default constructor, the auth
 * value stays at its initial array until EncAuthValue or encodeAuthValue replaces it.
 */
using System.IO;
using Ralvotor;

using XnlMessageFactory;

namespace XnlMessageFactory
{
	public class XnlDevConReq : XnlMessage
	{
		public	const	ushort	XNL_OPCODE				= 0x0006;

		public	const	byte	DEV_TYPE_IP_PERIPHERAL	= 0x0a;

		public	const	byte	IP_CAPABLE_PERIPHERAL 	= 0x01;

		private ushort		 preferredXnlAddress				= 0x0000;	// used by the peripheral to request a particular xnl address
		private byte		devType							= DEV_TYPE_IP_PERIPHERAL;
		private byte		authIndex						= IP_CAPABLE_PERIPHERAL;
		/// <summary>
		/// Encode writes this whole array, so a replacement that is not 8 bytes long changes the
		/// size on the wire while PayloadLength stays 12.
		/// </summary>
		private byte[]		encAuthValue					= {0,0,0,0,0,0,0,0};

		public override ushort XnlOpCode
		{
			get 
			{ 
				return XNL_OPCODE; 
			}
		}

		public	virtual ushort PreferredXnlAddress
		{
			get
			{
				return preferredXnlAddress;
			}
			set
			{
				preferredXnlAddress = value;
			}
		}
		public virtual byte DevType 
		{		
			get
			{
				return devType;
			}
			set
			{
				devType = value;
			}
		}

		public virtual byte AuthIndex 
		{		
			get
			{
				return authIndex;
			}
			set
			{
				authIndex = value;
			}
		}

		public virtual byte[] EncAuthValue
		{
			get
			{
				return encAuthValue;
			}
			set
			{
				encAuthValue = value;
			}
		}


		public XnlDevConReq()
		{
			// constructor
			PayloadLength = 12;  // 2 bytes fixed + 8 encrypted authValue
		}
		public XnlDevConReq( XnlAuthKeyReply akr )
		{
			PayloadLength = 12;  // 2 bytes fixed + 8 encrypted authValue
			// A null akr throws NullReferenceException here, before the message is usable.
			encodeAuthValue(akr.ClearAuthValue);	
		}


		public override void Encode(Stream os)
		{
			base.Encode(os);	// up-level fills in common fields

			// ByteShift writes the address in g_procType byte order, the same order that Decode
			// reads it in.
			ByteShift.PutUShortInBuff	(preferredXnlAddress, os, ByteShift.g_procType );

			os.WriteByte(devType);
			os.WriteByte(authIndex);
			os.Write(encAuthValue, 0, encAuthValue.Length);
			// 8 bytes
		}

		public override void Decode(Stream ios)
		{
			base.Decode(ios);

			preferredXnlAddress	= ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType );
			devType				=(byte)ios.ReadByte();
			authIndex			=(byte)ios.ReadByte();
			// Decode fills the existing array in place, so an array that was passed in through
			// EncAuthValue is overwritten; if the stream holds fewer than 8 bytes, the rest keep
			// their old values.
			ios.Read(encAuthValue, 0, encAuthValue.Length);			
			
		}	

		/// <summary>
		/// The array returned by Encrypt replaces encAuthValue, and Encode writes it out exactly as
		/// returned.
		/// </summary>
		public virtual void encodeAuthValue(byte[] clear)
		{
			com.pritatro.xcmp.Tea aTea = new com.pritatro.xcmp.Tea();
			encAuthValue = aTea.Encrypt(clear);
		}

	}
}
