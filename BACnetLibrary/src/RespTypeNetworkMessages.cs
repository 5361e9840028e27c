/*
 * Wraps two incoming network messages as response types. The Network-Number-Is response copies the
 * network number out of the decoded message, while What-Is-Network-Number carries nothing beyond
 * its base.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Inherits BACnetManager.RespTypeAndResult.
    /// </summary>
    public class RespTypeNetworkMessageNetworkNumberIs : RespTypeNetworkMessage
    {
        public ushort networkNumber;

        public RespTypeNetworkMessageNetworkNumberIs(BACnetInPacket pkt)
            : base(pkt)
        {
            // The packet's decoded message must be a Network-Number-Is message; any other type
            // throws m1737 with the input buffer attached.
            NetworkMessageNetworkNumberIs nm = pkt.bacnetMessage as NetworkMessageNetworkNumberIs;
            if (nm == null)
                throw new ProgrammingException("m1737", pkt.inbuf);
            networkNumber = nm.networkNumber;
        }


        public override string ToString()
        {
            return "Network-Number-Is";
        }
    }

    public class RespTypeNetworkMessageWhatIsNetworkNumber : RespTypeNetworkMessage
    {
        public RespTypeNetworkMessageWhatIsNetworkNumber(BACnetInPacket pkt): base(pkt)
        {
        }

        public override string ToString()
        {
            return "What-Is-Network-Number";
        }
    }

}//namespace
