using System.IO;
using Trident;

namespace XnlMessageFactory 
{
	public class XcmpRadioStatusReply : XcmpMessage 
	{
		public const int XCMP_OPCODE = 0x800e;

		/**
			*  Reply Result
			*/
		public byte Result;
		/**
			*  Status Condition
			*/
		public byte Condition;
		/**
			*  Status Text
			*/
		public string Status;

		/**
			* @return	XCMP OpCode 
			*/	
		public override ushort XcmpId 
		{
			get {return XCMP_OPCODE; }
		}

		public XcmpRadioStatusReply() 
		{
		}

		/**
			* Writes one byte per character of Status, as GetStringFromBuf reads it back; the
			* sender sets PayloadLength to 4 + Status.Length.
			*/
		public override void Encode(Stream os) 
		{
			base.Encode(os);
			os.WriteByte(Result);
			os.WriteByte(Condition);
			foreach (char ch in Status)
			{
				os.WriteByte((byte)ch);
			}
		}

		public override void Decode(Stream ios) 
		{
			base.Decode(ios);
			// Result and condition are one byte each; the rest of the stream, to its end, is taken
			// as the status text.
			Result = (byte)ios.ReadByte();
			Condition = (byte)ios.ReadByte();
			// The length comes from the stream's end, so trailing bytes after the frame would be
			// read into Status.
			Status = ByteShift.GetStringFromBuf(ios, 0, (int)(ios.Length - ios.Position), true);
		}

	}//EOC
}
