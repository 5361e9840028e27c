/*
 * Defines the BVLL result and response types that carry what a BVLC exchange produced: a result
 * code, a decoded table acknowledgement, or only the kind of reply. The carrier classes keep their
 * argument in a public field and add no behaviour. The marker classes differ only in their
 * ToString label. The two read-table NAK classes derive from RespTypeBVLLnak, so a type test for
 * the general NAK also matches them.
 */
using System.Xml.Serialization;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class ExchTypeBVLLresult : ExchTypeBVLL
    {
        public BVLC_RESULT result;
        public ExchTypeBVLLresult(BVLC_RESULT resultCode) 
            : base()
        {
            this.result = resultCode;
        }
    }

    public class RespTypeBVLLresult : RespTypeBVLL
    {
        public BVLC_RESULT result;
        public RespTypeBVLLresult(BVLC_RESULT resultCode)
            : base()
        {
            this.result = resultCode;
        }
    }

    public class RespTypeBVLLreadBroadcastDistributionTableAck : RespTypeBVLL
    {
        /// <summary>
        /// Holds the decoded Read-Broadcast-Distribution-Table-Ack exactly as given; the
        /// constructor does not check it for null.
        /// </summary>
        public BVLCinfoReadBroadcastDistTableAck bvll;
        public RespTypeBVLLreadBroadcastDistributionTableAck(BVLCinfoReadBroadcastDistTableAck bvll): base()
        {
            this.bvll = bvll;
        }
    }

    public class RespTypeBVLLreadForeignDeviceTableAck : RespTypeBVLL
    {
        public BVLCinfoReadForeignDeviceTableAck bvll;
        public RespTypeBVLLreadForeignDeviceTableAck(BVLCinfoReadForeignDeviceTableAck bvll) : base()
        {
            this.bvll = bvll;
        }
    }

    public class RespTypeBVLLsuccess : RespTypeBVLL
    {
        public override string ToString()
        {
            return "Success";
        }

        public RespTypeBVLLsuccess() :base()
        {

        }

    }

    public class RespTypeBVLLnak : RespTypeBVLL
    {
        public override string ToString()
        {
            return "NAK";
        }

        public RespTypeBVLLnak() : base()
        {

        }
    }

    /// <summary>
    /// Its ToString replaces the base "NAK" text, so reports show which table read was refused.
    /// </summary>
    public class RespTypeBVLLreadForeignDeviceTableNak : RespTypeBVLLnak
    {
        public override string ToString()
        {
            return "Read FDT NAK";
        }

        public RespTypeBVLLreadForeignDeviceTableNak():base()
        {

        }
    }

    public class RespTypeBVLLreadBroadcastDistributionTableNak : RespTypeBVLLnak
    {
        public override string ToString()
        {
            return "Read BDT NAK";
        }

        public RespTypeBVLLreadBroadcastDistributionTableNak() : base()
        {

        }
    }

    /// <summary>
    /// Carries no data; only its type and label identify the reply.
    /// </summary>
    public class RespTypeBVLLregisterForeignDevice : RespTypeBVLL
    {
        public override string ToString()
        {
            return "Register Foreign Device";
        }

        public RespTypeBVLLregisterForeignDevice() : base()
        {

        }
    }

}
