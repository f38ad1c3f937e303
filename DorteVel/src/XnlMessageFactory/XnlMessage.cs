using System.Text;
using System.IO;
using Trident;


namespace XnlMessageFactory 
{
  /// <summary>
  /// Base of every XNL frame; the header written by Encode and read by Decode is opcode, protocol
  /// id, flags, destination, source, transaction id, then payload length.
  /// </summary>
  public abstract class XnlMessage 
  {
    public const byte XNL_PROTO_XNL_CTRL = 0;
    public const byte XNL_PROTO_XCMP     = 1;
    public XnlFlags xnlFlags = new XnlFlags();

    protected byte  protocolId       = 0;	// XnLProtocol
    protected ushort  destinationAddress = 0;
    protected ushort  sourceAddress      = 0;
    protected ushort  transactionId      = 0;
    protected ushort payloadLength      = 0;

	/**
		* @return	XNL OpCode 
		*/	
	public abstract ushort XnlOpCode { get;}

	protected XnlMessage() 
	{}
	public virtual byte ProtocolId 
	{ 
		get { return protocolId;} 
		set { protocolId = value; }
	}
	public virtual ushort DestinationAddress 
	{
		get {return destinationAddress;} 
		set {destinationAddress = value;} 
	}
	public virtual ushort SourceAddress 
	{
		get { return sourceAddress;} 
		set {sourceAddress = value;} 
	}
	public virtual ushort TransactionId 
	{
		get { return transactionId;} 
		set {transactionId = value;} 
	}
	public virtual ushort PayloadLength 
	{ 
		get { return payloadLength;} 
		set {payloadLength = value; } 
	}

	/** 
		* Subclasses should call this base class method to encode 'common' XNL message 
		* data.
		*/
	public virtual void Encode(System.IO.Stream ios) 
	{
		// The opcode goes first so DecodeXnlStream can read it and pick the subclass before the
		// rest of the header is parsed.
		ByteShift.PutUShortInBuff(XnlOpCode,ios);
		ios.WriteByte(protocolId);	
		xnlFlags.Encode(ios);
		ByteShift.PutUShortInBuff(destinationAddress,ios);
        ByteShift.PutUShortInBuff(sourceAddress,ios);
        ByteShift.PutUShortInBuff(transactionId,ios);
        ByteShift.PutUShortInBuff(payloadLength,ios);
	}
	/** 
		* Subclasses should call this base class method to decode 'common' XNL message 
		* data.
		*/
	public virtual void Decode(System.IO.Stream ios) 
	{
		protocolId = (byte)ios.ReadByte();
		xnlFlags.Decode(ios);
		destinationAddress = ByteShift.GetUShortFromBuff(ios);
		sourceAddress = ByteShift.GetUShortFromBuff(ios);
		transactionId = ByteShift.GetUShortFromBuff(ios);
        payloadLength = ByteShift.GetUShortFromBuff(ios);
	}
	/** Reads data from the input stream and tries to create the correct 
		* XnlMessage subclass object 
		*
		* @param dis - input stream
		* @return XnlMessage that was built from the stream.
		* @see XnlMessage
		* @see XnlAuthKeyReply
		* @see XnlAuthKeyRequest
		* @see XnlDevConReply
		* @see XnlDevConReq
		* @see XnlDevSysmapBroadcast
		* @see XnlMasterQuery
		* @see XnlMasterStatusBroadcast
		*/
	public static XnlMessage DecodeXnlStream(Stream ios) 
	{
		XnlMessage message = null;
		//
		// peek at opCode
		//
		ushort opCode = ByteShift.GetUShortFromBuff(ios);

		switch (opCode) 
		{
			case XnlMasterStatusBroadcast.XNL_OPCODE: 
				message = new XnlMasterStatusBroadcast();
				message.Decode(ios);
				break;
			case XnlMasterQuery.XNL_OPCODE: 
				message = new XnlMasterQuery();
				message.Decode(ios);
				break;
			case XnlAuthKeyRequest.XNL_OPCODE: 
				message = new XnlAuthKeyRequest();
				message.Decode(ios);
				break;
			case XnlAuthKeyReply.XNL_OPCODE: 
				message	= new XnlAuthKeyReply();
				message.Decode(ios);
				break;
			case XnlDevConReq.XNL_OPCODE: 
				message	= new XnlDevConReq();
				message.Decode(ios);
				break;
			case XnlDevConReply.XNL_OPCODE: 
				message	= new XnlDevConReply();
				message.Decode(ios);
				break;
			case XnlDevSysmapBroadcast.XNL_OPCODE: 
				message = new XnlDevSysmapBroadcast();
				message.Decode(ios);
				break;
			case (XcmpMessage.XNL_OPCODE): 
				// XCMP frames are handed on undecoded, because the inner XCMP opcode decides the
				// subclass.
				message = XcmpMessage.DecodeXcmpStream(ios);
				break;
			case XnlDataMsgAck.XNL_OPCODE: 
				message = new XnlDataMsgAck();
				message.Decode(ios);
				break;

			default :
				// An unknown opcode is logged and null is returned, so callers must handle a null
				// message.
				ErrLg.Write("Unrecognized XNL opcode received"); 
				break;		
 		}
		return message;

	}//EOM

	/// <summary>
	/// Lower-case name, so it does not override Object.ToString.
	/// </summary>
	public string toString() 
	{
		StringBuilder strbld = new StringBuilder();
		strbld.Append("\tProtocol Id:"+ protocolId);
		strbld.Append(" DA:" + destinationAddress);
		strbld.Append(" SA:" + sourceAddress);
		strbld.Append(" TID:" + transactionId);
		strbld.Append(" PL" + payloadLength);
		strbld.Append("\r\n");
		return strbld.ToString();
	}//EOM

  }//EOC
}//EON
