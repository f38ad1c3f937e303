namespace Trident
{
    /// <summary>
    /// Byte order handed to ByteShift. Every order the program uses is MSB first, so 0x1234 is
    /// 12 34 whichever value is passed; the names only tell which side the value comes from.
    /// </summary>
    public enum ProcType
    {
        /// <summary>
        /// MSB first. Value 0, so it is also the order of a literal 0 and of default(ProcType).
        /// </summary>
        BIG_ENDIAN = 0,
        /// <summary>
        /// Same order as BIG_ENDIAN, under the spelling the Nts messages use.
        /// </summary>
        BigEndian = BIG_ENDIAN,
        /// <summary>
        /// Order of the XNL/XCMP fields sent over the air; MSB first.
        /// </summary>
        AIR181 = 1,
        /// <summary>
        /// Order of the data session fields of the radio; MSB first, the same wire format as AIR181.
        /// </summary>
        RADIO = 2
    }
}
