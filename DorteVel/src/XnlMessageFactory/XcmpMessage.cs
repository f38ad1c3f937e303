/*
 * Frames XCMP messages inside XNL: each subclass reports XNL opcode 11, uses protocol id 1 and
 * writes a two-byte XCMP opcode after the common XNL header. XnlMessage.DecodeXnlStream reads the
 * XNL opcode and passes the stream here, where the XCMP opcode is peeked and the matching subclass
 * decodes.
 */
using System.IO;
using Trident;

namespace XnlMessageFactory 
{
	public abstract class XcmpMessage : XnlMessage 
	{
		/*
    *******************************************
    *******  XCMP Related Opcodes ************
    ********************************************
    */
		public const int XNL_OPCODE = 11;

		public abstract ushort XcmpId { get;}

		public override ushort XnlOpCode 
		{
			get {return XNL_OPCODE; }
		}
		public XcmpMessage() 
		{
			// Makes the base Encode write XNL_PROTO_XCMP as the protocol byte.
			protocolId = XNL_PROTO_XCMP;
		}
		public override void Encode(Stream ios) 
		{
			base.Encode(ios);
			ByteShift.PutUShortInBuff(XcmpId,ios);
		}

		public override void Decode(Stream ios) 
		{
			base.Decode(ios);
			// Reads past the XCMP opcode so subclass fields start after it; the value is not kept.
			ushort opcd = ByteShift.GetUShortFromBuff(ios);
		}
		/**
			* Reads XCMP messages from an input stream and constructs the messages into the 
			* appropriate XcmpMessage subclass.
			*
			* @param dis	input stream
			*/
		public static XnlMessage DecodeXcmpStream(Stream ios) 
		{
			XnlMessage ret = null;

			// peek ahead for opcode
			ios.Position = 12; 
			// Needs a seekable stream; rewinding to 2 lands on the protocol byte, where
			// XnlMessage.Decode begins.
			int opcode = ByteShift.GetUShortFromBuff(ios);
			ios.Position = 2; 

					switch (opcode) 
					{
						case XcmpRadioStatusReply.XCMP_OPCODE: 
							ret = new XcmpRadioStatusReply();
							ret.Decode(ios);
							break;
						case XcmpVersionInfoReply.XCMP_OPCODE: 
							ret = new XcmpVersionInfoReply();
							ret.Decode(ios);
							break;
						case XcmpDataSessionReply.XCMP_OPCODE: 
							ret = new XcmpDataSessionReply();
							ret.Decode(ios);
							break;
						case XcmpShutdownReply.XCMP_OPCODE: 
							ret = new XcmpShutdownReply();
							ret.Decode(ios);
							break;
						case XcmpDevInitStatus.XCMP_OPCODE: 
							ret = new XcmpDevInitStatus();
							ret.Decode(ios);
							break;
						case XcmpDevMgmtReply.XCMP_OPCODE: 
							ret = new XcmpDevMgmtReply();
							ret.Decode(ios);
							break;
						case XcmpDataSessionBroadcast.XCMP_OPCODE: 
							ret = new XcmpDataSessionBroadcast();
							ret.Decode(ios);
							break;

						default : 
							// An XCMP opcode not listed above is decoded as an XnlDataMsg.
							ret = new XnlDataMsg();
							ret.Decode(ios);
							break;	
					}//end switch
 			return ret;

		}//EOM 
 

	}//EOC
}
