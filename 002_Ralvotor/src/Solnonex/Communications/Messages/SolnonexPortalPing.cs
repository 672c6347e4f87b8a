/*
 * Ping message whose wire body is the single byte 1. Its compact binary form is the base class's
 * bytes followed by an int 1. The byte-array deserialize overloads wrap the buffer in a
 * MemoryStream and defer to the base class's stream reader.
 */
using System;
using System.IO;

namespace Ralvotor.Solnonex.Communications.Messages
{
	[Serializable]
	public class SolnonexPortalPing : ToSolnonexMsg, ITinyBinFormattable
	{
		#region ToSolnonexMsg Implementation
		public override SolnonexMsgCategory Category
		{
			get
			{
				return SolnonexMsgCategory.Confirm;
			}
		}

		public override string MsgDescription()
		{
			return "Portal Ping Request";
		}

		public override string MsgTitle()
		{
			return "Portal Ping";
		}

		public override byte[] ToSolnonexBytes()
		{
			byte[] buf = new byte[1];
			buf[0] = 1;
			return buf;
		}

		public override string ToString()
		{
			return MsgDescription();
		}
		#endregion

		#region ITinyBinFormatable
		public override byte[] TinySeralize()
		{
			MemoryStream mem = new MemoryStream(256);
			System.IO.BinaryWriter bw = new BinaryWriter(mem);
			bw.Write(base.TinySeralize());

			// The literal 1 selects BinaryWriter's Int32 overload, so four little-endian bytes 01
			// 00 00 00 are appended. This differs from the one-byte body ToSolnonexBytes returns.
			bw.Write(1);

			return mem.ToArray();
		}

		public override void TinyDeseralize(Stream s)
		{
			base.TinyDeseralize (s);
		}

		public override void TinyDeseralize(Byte[] buf)
		{
			base.TinyDeseralize (new MemoryStream(buf));
		}

		public override void TinyDeseralize(Byte[] buf, int start)
		{
			// Wraps the bytes from start to the end of buf. A start beyond buf.Length makes the
			// MemoryStream constructor throw.
			base.TinyDeseralize (new MemoryStream(buf,start,buf.Length - start));
		}
		#endregion
	}
}
