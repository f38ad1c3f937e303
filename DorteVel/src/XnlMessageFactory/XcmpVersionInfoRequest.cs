using System;
using System.IO;
using Trident;

namespace XnlMessageFactory 
{
	public class XcmpVersionInfoRequest : XcmpMessage 
	{
		public const int XCMP_OPCODE = 0x0f;

		// Version Info Request Type
		public const byte HOST_SOFTWARE   = 0x00; 
		public const byte RF_BAND	     = 0x63; 
		public const byte POWER_LEVEL     = 0x65; 
		// Option Board version types
		public const byte OPTION_BOARD_FIRMWARE_VERSION			= (byte)0x80; 
		public const byte OPTION_BOARD_HARDWARE_VERSION	= (byte)0x81; 
		/// <summary>
		/// Type codes in the 0x80 range ask for option board versions rather than radio versions.
		/// </summary>
		public const byte OPTION_BOARD_GOBBOOT_VERSION		= (byte)0x86; 

		/**
			*  Request Type
			*/
		public byte Type;
		/**
			*  Request Value
			*/
		public byte Value;

		/**
			* @return	XCMP OpCode 
			*/	
		public override ushort XcmpId 
		{
			get {return XCMP_OPCODE; }
		}

		public XcmpVersionInfoRequest() 
		{
			// The payload is three bytes: the two-byte XCMP opcode and the one-byte Type.
			PayloadLength = 3;
		}
		public override void Encode(Stream os) 
		{
			base.Encode(os);
			// Only Type is sent, and Decode reads it back into Type; Value is not on the wire.
			os.WriteByte(Type);
		}
		public override void Decode(Stream ios) 
		{
			base.Decode(ios);
			Type = (byte)ios.ReadByte();
		}

	}//EOC
}
