/*
 * Wraps a received Complex-ACK and reads its values through propertyRead from the RespTypeRead
 * base. When propertyRead is null, ToInt returns -9999 and ToBool returns false, each after a
 * to-do report. Callers cannot tell these placeholders apart from real values.
 */
using Reporters;

namespace BACnetLibrary
{
    public class RespTypeComplexAck : RespTypeRead
    {
        public override BACnetProperty GetBACnetProperty()
        {
            // The property comes straight from the packet, not from propertyRead.
            return bacnetInPacket.bacnetProperty;
        }

        public override MessageTypeApp GetBACnetAPDU()
        {
            return bacnetInPacket.messageAPDU;
        }

        public RespTypeComplexAck(BACnetInPacket pkt) : base(pkt)
        {

        }

        public override int ToInt(int? index = null)
        {
            if (propertyRead != null)
                return propertyRead.ToInt(index);
            else
            {
                Reports.MessageTodo("m0515 - Missing propertyRead in " + this.GetType().ToString());
                return -9999;
            }
        }

        public override bool ToBool()
        {
            if (propertyRead != null)
                return propertyRead.ToBool();
            else
            {
                Reports.MessageTodo("m1912 - Missing propertyRead in " + this.GetType().ToString());
                return false;
            }
        }

    }

}
