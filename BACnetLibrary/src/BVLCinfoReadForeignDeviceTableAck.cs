/*
 * Holds the foreign device table returned in a Read-Foreign-Device-Table-Ack. The parsing
 * constructor decodes FDTentry records until the buffer is used up, and both allocators wrap this
 * object in a RespTypeBVLLreadForeignDeviceTableAck.
 */
using System.Collections.Generic;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BVLCinfoReadForeignDeviceTableAck : BVLCinfo
    {
        public List<FDTentry> foreignDeviceTable = new List<FDTentry>();

        public BVLCinfoReadForeignDeviceTableAck(BuildBuffer inbuf) : base(BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE_ACK)
        {
            bvlcOnlyMessage = true;
            // An empty payload gives an empty table. The loop ends only because each FDTentry it
            // builds consumes bytes from inbuf.
            while (inbuf.remainingSpace > 0)
            {
                foreignDeviceTable.Add( new FDTentry(inbuf) );
            }
        }

        public BVLCinfoReadForeignDeviceTableAck() : base(BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE_ACK)
        {
        }

        public override RespType ResponseAllocator()
        {
            return new RespTypeBVLLreadForeignDeviceTableAck(this);
        }

        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeBVLLreadForeignDeviceTableAck(this);
        }
    }
}
