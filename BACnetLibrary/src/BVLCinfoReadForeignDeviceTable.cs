/*
 * Represents a BVLL Read-Foreign-Device-Table request, which has no payload after the BVLC header.
 * The parsing constructor only flags the message as BVLC-only, and ExchangeAllocator wraps it in a
 * ReqTypeBVLLReadForeignDeviceTable exchange.
 */
using System.Collections.Generic;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BVLCinfoReadForeignDeviceTable : BVLCinfo
    {
        public List<BDTentry> bdt = new List<BDTentry>();


        public BVLCinfoReadForeignDeviceTable(BuildBuffer inbuf) : base(BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE)
        {
            bvlcOnlyMessage = true;
        }

        public BVLCinfoReadForeignDeviceTable() : base(BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE)
        {
        }

        public override RespType ResponseAllocator()
        {
            throw new ExceptionTodo("m0264");
        }

        public override ExchangeType ExchangeAllocator()
        {
            return new ReqTypeBVLLReadForeignDeviceTable(this);
        }

    }
}
