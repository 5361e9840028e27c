/*
 * Decodes the common UDP packet header for subclasses: after the base constructor reads the shared
 * fields, it reads the source and destination MAC addresses and moves the buffer pointer to the
 * payload. FillField answers the MAC and direction columns and passes every other column to the
 * base.
 */
using BACnetLibrary;
using BaseLibrary;
using Reporters;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace Network
{
    // This class helps us to decode the headers of packets coming
    // in from BACnetTrafficAnalyzer.

    public abstract class PacketRecordUDP : PacketRecord
    {
        // ----------  Incoming Packet Section ------------

        public PacketRecordUDP(BuildBufferBase inbuf) : base(inbuf)
        {
            // The base constructor has already consumed the timestamp, agent, flags and process
            // ID, so the two addresses are read next, source first.
            this.from = BACnetMACaddress.FactoryGeneric(inbuf);
            this.to = BACnetMACaddress.FactoryGeneric(inbuf);
            // Jumping to DataOffset (22) puts subclasses at the payload start, however many bytes
            // the address decoders consumed.
            inbuf.ptr = DataOffset;
        }

        public override string FillField(string columnName)
        {
            string s = "";
            switch (columnName)
            {
                case ColHdr.SourceMAC:
                    return this.from.ToString();
                case ColHdr.DestMAC:
                    return this.to.ToString();
                   
                case ColHdr.TxRx:                    
                    // Any nonzero flags value, and also a null one, gives "T"; only an exact 0
                    // gives "R".
                    if (0 != this.flags)
                        s = "T";                    
                    else
                        s = "R";
                    return s;
                   
                default:
                    return base.FillField(columnName);

            }

        }

    }
}
