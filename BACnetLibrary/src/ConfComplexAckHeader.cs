/*
 * Represents the header of a Complex-ACK reply. The reply is built with just the invoke ID that it
 * echoes, or decoded from a buffer. Encode writes the flags octet, then the invoke ID, then the
 * sequence number and proposed window when the reply is segmented.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// ASHRAE 135-2016. 20.1.3 
    /// </summary>
    public class ConfComplexAckHeader
    {
        public byte caHeaderInvokeID;
        public bool seg;              // Respose may be a segmented PDU
        public bool mor;              // This message is segmented and more messages are coming
        int sequenceNo;
        int proposedWin;
        
        public ConfComplexAckHeader(byte invokeID)
        {
            caHeaderInvokeID = invokeID;
        }


        public ConfComplexAckHeader(BuildBuffer bbuf)
        {
            byte p = bbuf.GetByte();
            // Bit 3 of the first octet is the segmented flag and bit 2 is the more-follows flag.
            // The PDU type in the high nibble is ignored here.
            if ((p & 0x08) == 8)  seg= true;
            if ((p & 0x04) == 4)  mor= true;
            caHeaderInvokeID = bbuf.GetByte();
            // Only segmented replies carry the sequence number and window octets, so unsegmented
            // replies are two octets long.
            if (seg)
            {
                sequenceNo = bbuf.GetByte(); // These are in raw form
                proposedWin = bbuf.GetByte();
            }
        }

        public void Encode(BuildBuffer bbuf)
        {
            // 0x30 puts PDU type 3, Complex-ACK, in the high nibble. The flag bits are ORed in
            // below it, so a segmented reply with more to come writes 0x3C.
            int flags = 0x30;
            if (seg)            flags |= 8;
            if (mor)            flags |= 4;
            bbuf.AddByte(flags);
            bbuf.AddByte(caHeaderInvokeID);
            if (seg)     // m2474 untested!
            {
                bbuf.AddByte(sequenceNo);
                bbuf.AddByte(proposedWin);
            }
        }

        public override string ToString()
        {
            return string.Format("InvokeId={0}, todo1" , caHeaderInvokeID);
        }
    }
}
