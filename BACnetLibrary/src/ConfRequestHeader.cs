namespace BACnetLibrary
{
    public class ConfRequestHeader
    {
        public byte crHeaderInvokeID; // was "invokeID" but that is very confusing wiht ConfAckHeader.invokeID when passing structures around m0227
        public bool seg;              // APDU can be segmented
        public bool mor;              // APDU is segmented and more messages are coming
        public bool sa;               // packet may be replaces in the Recipient buffer
        int maxSegs;
        MAX_APDU maxResp;                // NB - not intended to be used as purely an Indexer 
        int sequenceNo;
        int proposedWin;
        
        public ConfRequestHeader(byte invokeID, MAX_APDU maxAPDU)
        {
            crHeaderInvokeID = invokeID;
            maxResp= maxAPDU;
        }

        /// <summary>
        /// See ASHRAE 135 2020. 20.1.2
        /// </summary>
        public ConfRequestHeader(BuildBuffer bbuf)
        {
            byte p = bbuf.GetByte();
            if ((p & 0x08) == 8)  seg= true;
            if ((p & 0x04) == 4)  mor= true;
            if ((p & 0x02) == 2)  sa= true;
            p = bbuf.GetByte();
            maxSegs = (p >> 4);
            maxResp = (MAX_APDU)(p & 0x0f);
            crHeaderInvokeID = bbuf.GetByte();
            if (seg)     // m2474 untested!
            {
                sequenceNo = bbuf.GetByte(); // These are in raw form
                proposedWin = bbuf.GetByte();
            }
        }

        public byte Encode(BuildBuffer bbuf)
        {
            int flags = 0;
            if (seg)            flags |= 8;
            if (mor)            flags |= 4;
            if (sa)             flags |= 2;
            bbuf.AddByte(flags);
            flags = maxSegs << 4 | (int)maxResp;
            bbuf.AddByte(flags);
            bbuf.AddByte(crHeaderInvokeID);
            if (seg)     // m2474 untested!
            {
                bbuf.AddByte(sequenceNo);
                bbuf.AddByte(proposedWin);
            }
            return crHeaderInvokeID;
        }

        public override string ToString()
        {
            return "MaxApdu:" + BACnetEnums.EnumToDescription(maxResp);
        }

    }
}
