/*
 * The second half of DeviceTreeView: what a packet tells the tree about the node that sent it
 * (the packet is outgoing from that node) and about the node it was sent to (incoming).
 * An I-Am makes its sender a device node with its Device object; the first time, the tree asks the
 * device for the properties its node shows and for its object list. A ReadProperty ack becomes a
 * property node under its object; an object list gives every object a node, and each object is
 * asked for the name and description its node shows. Nothing is asked of nodes learnt from a
 * capture file.
 */
using BACnetLibrary;

namespace GUILibrary
{
    public partial class DeviceTreeView
    {
        // Read from a new device's Device object: what its node and the ack checks show
        static readonly PROPERTY_ID[] devicePropertiesShown =
        {
            PROPERTY_ID.OBJECT_NAME,
            PROPERTY_ID.MODEL_NAME,
            PROPERTY_ID.DESCRIPTION,
            PROPERTY_ID.FIRMWARE_REVISION,
            PROPERTY_ID.SYSTEM_STATUS,
            PROPERTY_ID.OBJECT_LIST,
        };

        // Read from each object: what its node shows
        static readonly PROPERTY_ID[] objectPropertiesShown =
        {
            PROPERTY_ID.OBJECT_NAME,
            PROPERTY_ID.DESCRIPTION,
        };

        // The target node sent this packet
        public void UpdateTargetWithOutgoingPacket(TreeNodeBACnetNode target, BACnetInPacket pkt)
        {
            if (target == null || pkt.messageAPDU == null) return;

            APDUUnconfirmedServiceRequestIAm iAm = pkt.messageAPDU as APDUUnconfirmedServiceRequestIAm;
            if (iAm != null)
            {
                TreeNodeDevice tnd = EstablishTreeNodeDevice(pkt);
                bool newDevice = tnd.FindTreeNodeObject(iAm.objectID) == null;
                tnd.AddIam(iAm, pkt.packetIndex);
                if (newDevice && tnd.isRealDevice)
                    SendReadProperties(tnd, iAm.objectID, devicePropertiesShown);
                return;
            }

            APDUComplexAckInReadProperty ack = pkt.messageAPDU as APDUComplexAckInReadProperty;
            if (ack != null && ack.GetBacnetProperty() != null)
            {
                TreeNodeDevice tnd = TreeNodeBACnetNode.UpgradeToDeviceIfNecessary(target);
                UpdateDeviceTreeviewDetailReadPropertyAck(tnd, ack, pkt);

                BACnetPropertyObjectList objectList = ack.GetBacnetProperty() as BACnetPropertyObjectList;
                if (objectList != null && objectList.Values != null)
                    foreach (BACnetDatatypeObjectIdentifier oid in objectList.Values)
                    {
                        if (tnd.FindTreeNodeObject(oid) != null) continue;
                        tnd.EstablishTreeNodeObject(oid);
                        if (tnd.isRealDevice)
                            SendReadProperties(tnd, oid, objectPropertiesShown);
                    }
            }
        }

        // The target node was sent this packet: it tells nothing of the target beyond the route
        // that ProcessBothNodes has already placed in the tree
        public void UpdateTargetWithIncomingPacket(TreeNodeBACnetNode target, BACnetInPacket pkt)
        {
        }

        // The acks come back through the tree's packet queue
        private void SendReadProperties(TreeNodeDevice tnd, BACnetDatatypeObjectIdentifier oid, PROPERTY_ID[] properties)
        {
            foreach (PROPERTY_ID pid in properties)
                BACnetUtil.SendReadProperty(tnd.device, oid, pid);
        }
    }
}
