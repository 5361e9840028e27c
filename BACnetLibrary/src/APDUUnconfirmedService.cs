/*
 * Provides the base class for unconfirmed service requests, which stores the service choice and
 * sends exchange allocation to RequestAllocator. Also defines the Who-Is request, whose Respond
 * decides whether this node replies with I-Am. Nodes that are not devices never reply. A Who-Is
 * with no range gets a reply. A ranged one gets at most one I-Am: for the first matching test
 * node, or else for the device's own instance.
 */
using System;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public abstract class APDUUnconfirmedService : MessageTypeApp
    {
        /// <summary>
        /// The values are the service choice numbers carried in an unconfirmed request.
        /// </summary>
        public enum UNCONFIRMED_SERVICE
        {
            I_AM = 0,
            I_HAVE = 1,
            COV_NOTIFICATION = 2,
            EVENT_NOTIFICATION = 3,
            PRIVATE_TRANSFER = 4,
            TEXT_MESSAGE = 5,
            TIME_SYNCHRONIZATION = 6,
            WHO_HAS = 7,
            WHO_IS = 8,
            UTC_TIME_SYNCHRONIZATION = 9,
        }
        public UNCONFIRMED_SERVICE unconfirmedServiceChoice_local;


        /// <summary>
        /// Unconfirmed services are requests only, so exchange allocation goes to RequestAllocator.
        /// </summary>
        public override ExchangeType ExchangeAllocator()
        {
            return RequestAllocator();
        }


        public APDUUnconfirmedService(UNCONFIRMED_SERVICE svc):base(PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST)
        {
            unconfirmedServiceChoice_local = svc;
        }
        public APDUUnconfirmedService(UNCONFIRMED_SERVICE svc, BACnetPacket pkt) : base(PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST, pkt)
        {
            unconfirmedServiceChoice_local = svc;
        }
    }

    public class APDUUnconfirmedServiceRequestWhoIs : APDUUnconfirmedRangedRequest
    {
        public APDUUnconfirmedServiceRequestWhoIs(BACnetPacket pkt):base(pkt, UNCONFIRMED_SERVICE.WHO_IS) { }
        public APDUUnconfirmedServiceRequestWhoIs(BACnetPacket pkt, UInt32 lowInstance, UInt32 highInstance) : base( UNCONFIRMED_SERVICE.WHO_IS, pkt, lowInstance, highInstance)
        {
        }
        public APDUUnconfirmedServiceRequestWhoIs(UInt32 lowInstance, UInt32 highInstance) : base( UNCONFIRMED_SERVICE.WHO_IS, lowInstance, highInstance)
        {
        }
        public APDUUnconfirmedServiceRequestWhoIs(int deviceInstance = -1) : base( UNCONFIRMED_SERVICE.WHO_IS, deviceInstance)
        {
        }
        public override string ToString()
        {
            string s;

            s = "Who-Is";
            // range is null when no instance limits were given, and then the text stays plain
            // "Who-Is".
            if (range != null)
                s = s + " / " + range.ToString();
            return s;
        }

        public override void Respond()
        {
            // only devices respond
            if (!(bacnetManager.bacnetNode is BACnetDevice))
                return;

            if (range == null)
            {
                // no range specified, just respond normally
                parentBACnetInPacket.bacnetManager.SendIAm((BACnetRoute)parentBACnetInPacket.route);
                return;
            }

            // Test nodes are checked first. The first one whose instance falls inside the
            // inclusive range gets an I-Am with its instance, and the method returns. For example,
            // with range 100..200 and test nodes 50, 150 and 180, only 150 is answered.
            foreach (BACnetDatatypeObjectIdentifier o in parentBACnetInPacket.bacnetManager.uniqueTestNodes)
            {
                if (o.objectInstance >= range.deviceInstanceLowRange &&
                    o.objectInstance <= range.deviceInstanceHighRange)
                {
                    parentBACnetInPacket.bacnetManager.SendIAm((BACnetRoute)parentBACnetInPacket.route, o.objectInstance);
                    return;
                }
            }
            // Reached only if no test node matched; the device's own instance is then checked
            // against the same inclusive bounds.
            if (bacnetManager.device.bacnetDeviceObject.propObjectID.objectInstance >= range.deviceInstanceLowRange &&
                 bacnetManager.device.bacnetDeviceObject.propObjectID.objectInstance <= range.deviceInstanceHighRange)
            {

                parentBACnetInPacket.bacnetManager.SendIAm((BACnetRoute)parentBACnetInPacket.route);
                return;
            }
            return;
        }

        /// <summary>
        /// Returns the low bound of the range, so range must not be null here.
        /// </summary>
        public override int ToInt(int? index = null)
        {
            return (int)range.deviceInstanceLowRange;
        }

        /// <summary>
        /// Who-Is has no response type of its own, so null is returned.
        /// </summary>
        public override RespType ResponseAllocator()
        {
            return null;
        }

        public override ReqType RequestAllocator()
        {
            return new ReqTypeWhoIs(parentBACnetInPacket);
        }
    }


}
