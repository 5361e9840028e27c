namespace BACnetLibrary
{
    using BaseLibrary;
    /// <summary>
    /// Represents a Foreign Device Table Entry
    /// Data Constructed from MS/TP + BACnetIP Rev 18 Feb 2013.pdf
    /// </summary>
    public class BACnetFDTEntry : BACnetDatatype
    {
        public BACnetDatatypeOctetString bacnetIPaddress; // Octet String of length  6, CCCC.PPPP  AA=IP addr BB=Port DD=Remaining time to Live
        public ushort timeToLive; // in seconds
        public ushort remainingTimeToLive; // in seconds
        public BACnetFDTEntry()
        {
        }
        public BACnetFDTEntry(BuildBuffer bbuf)
        {
            bbuf.DecodeContextTag(out int tag, out int len);
            if (tag != 0) throw new ProtocolException("m2931 - Expecting context tag 0 for the B/IP address", bbuf, ProtocolException.ExceptionType.CorruptedMessage);
            bacnetIPaddress = new BACnetDatatypeOctetString(bbuf.DecodePayloadOctetString(len));
            timeToLive = bbuf.DecodeContextTagUInt16(1);
            remainingTimeToLive = bbuf.DecodeContextTagUInt16(2);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bacnetIPaddress.EncodeContextTag(bbuf, 0);
            bbuf.EncodeContextTagUInt16(timeToLive, 1);
            bbuf.EncodeContextTagUInt16(remainingTimeToLive, 2);

        }
        public BACnetFDTEntry(BACnetDatatype level)
        {
        }
        public override BACnetDatatype Clone()
        {
            BACnetFDTEntry clone = new BACnetFDTEntry();
            clone.bacnetIPaddress = bacnetIPaddress;
            clone.timeToLive = timeToLive;
            clone.remainingTimeToLive = remainingTimeToLive;
            return clone;
        }
    }
}
