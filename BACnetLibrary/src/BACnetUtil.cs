/*
 * Static helpers that build a BACnetOutPacket, set its network or application service and fields,
 * and send it. Both read-property overloads and the multiple variant funnel into one helper that
 * takes a raw object identifier, and the node-based Who-Is hands off to the node's manager.
 */
using static BACnetLibrary.MessageTypeNet;

namespace BACnetLibrary
{
    public class BACnetUtil
    {
        public static void SendInitRoutingTable(BACnetRoute route)
        {
            var packet = new BACnetOutPacket(route);
            // A network-layer message, so no object or property fields are set before sending.
            packet.SetNetworkLayerMessageFunction(NETWORK_MESSAGE_TYPE.INIT_RT_TABLE);
            packet.EncodeAndSendPacket(false, null);
        }

        // Call SendReadProperty on a device, to read a property.
        public static void SendReadProperty(BACnetDevice device, BACnetDatatypeObjectIdentifier oid, PROPERTY_ID property, int index = -1)
        {
            SendReadPropertyHelper(device, oid, property, index, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY);
        }

        public static void SendReadProperty(BACnetDevice device, BACnetPropertyObjectIdentifier oid, PROPERTY_ID property, int index = -1)
        {
            SendReadPropertyHelper(device, oid, property, index, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY);
        }

        /// <summary>
        /// Uses the same single-property packet layout as a plain read, with only the service code
        /// changed to READ_PROP_MULTIPLE.
        /// </summary>
        public static void SendReadPropertyMultiple(BACnetDevice device, BACnetPropertyObjectIdentifier oid, PROPERTY_ID property, int index = -1)
        {
            SendReadPropertyHelper(device, oid, property, index, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE);
        }

        private static void SendReadPropertyHelper(BACnetDevice device, BACnetDatatypeObjectIdentifier oid, PROPERTY_ID property, int index = -1, APDUConfirmedService.CONFIRMED_SERVICE svc = APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY)
        {
            // The cast to BACnetNode selects the node constructor overload.
            var packet = new BACnetOutPacket((BACnetNode)device);
            packet.SetApplicationMessageFunction(svc);
            packet.SetObjectID(oid);
            packet.SetPropertyID(property);
            // index is passed through as given, including the default of -1.
            packet.SetIndex(index);
            packet.EncodeAndSendPacket(false, null);
        }

        private static void SendReadPropertyHelper(BACnetDevice device, BACnetPropertyObjectIdentifier oid, PROPERTY_ID property, int index = -1, APDUConfirmedService.CONFIRMED_SERVICE svc = APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY)
        {
            // Unwraps the property identifier to its inner objectID and delegates to the overload
            // above.
            SendReadPropertyHelper(device, oid.objectID, property, index, svc);
        }

        public static void SendWhoIs(BACnetManager manager, BACnetRoute route)
        {
            var packet = new BACnetOutPacket(manager, route, APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS);
            packet.EncodeAndSendPacket(false, null);
        }

        public static void SendWhoIs(BACnetNode bacnetNode)
        {
            // A null node sends nothing; otherwise the node's own route goes to its manager, with
            // 255 passed through unchanged.
            bacnetNode?.bacnetManager.SendWhoIs((BACnetRoute)bacnetNode.bacnetRoute, 255);
        }
    }
}
