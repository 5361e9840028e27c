/*
 * Holds the set of services a device supports as a bit string and answers or changes support for
 * one service at a time. A service given as a confirmed or unconfirmed service choice is first
 * turned into a bit number by a ServiceBit overload, then read through the bit-based GetService.
 * Reads past the end of the string report false, and writes add false bits until the target bit
 * exists. The parameterless constructor sizes the string to cover every SERVICES_SUPPORTED value,
 * while the buffer constructor keeps whatever length was received.
 */
using System;
using System.Linq;
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Protocol_Services_Supported, of type BACnetServicesSupported: a bit string, one bit per service
    /// (bit numbers as BACnetEnums.SERVICES_SUPPORTED)
    /// </summary>
    public class BACnetPropertyProtocolServicesSupported : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.PROTOCOL_SERVICES_SUPPORTED; }
        }

        /// <summary>
        /// No service supported; one bit for each standard service
        /// </summary>
        public BACnetPropertyProtocolServicesSupported()
        {
            // Bits are numbered from 0, so the count is the highest enum value plus one; if that
            // value were 40, the string would get 41 bits, all clear.
            int bits = Enum.GetValues(typeof(BACnetEnums.SERVICES_SUPPORTED)).Cast<int>().Max() + 1;
            value = new BACnetDatatypeBitString(bits);
        }

        public BACnetPropertyProtocolServicesSupported(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBitString(bbuf);
        }

        public bool GetService(BACnetEnums.SERVICES_SUPPORTED service)
        {
            // The cast needs value to be a BACnetDatatypeBitString, which both constructors here
            // assign.
            BACnetDatatypeBitString bits = (BACnetDatatypeBitString)value;
            // A received string can be shorter than the enum. The length test runs first and &&
            // short-circuits, so a service past the end reads as unsupported instead of indexing
            // out of range.
            return (int)service < bits.values.Count && bits.values[(int)service];
        }

        public bool GetService(APDUConfirmedService.CONFIRMED_SERVICE service)
        {
            return GetService(ServiceBit(service));
        }

        public bool GetService(APDUUnconfirmedService.UNCONFIRMED_SERVICE service)
        {
            return GetService(ServiceBit(service));
        }

        public void SetService(BACnetEnums.SERVICES_SUPPORTED service, bool supported)
        {
            BACnetDatatypeBitString bits = (BACnetDatatypeBitString)value;
            // Pads with false so the index exists; setting bit 5 on a 3-bit string makes it 6 bits
            // long, with bits 3 and 4 false.
            while (bits.values.Count <= (int)service)
                bits.values.Add(false);
            bits.values[(int)service] = supported;
        }

        /// <summary>
        /// Bit of a confirmed service choice: choices 0 to 25 keep their number, later ones were given free bits
        /// </summary>
        private static BACnetEnums.SERVICES_SUPPORTED ServiceBit(APDUConfirmedService.CONFIRMED_SERVICE service)
        {
            // Any choice not listed is cast straight to a bit, so that cast gives the right bit
            // only for choices whose number equals their bit number.
            switch (service)
            {
                case APDUConfirmedService.CONFIRMED_SERVICE.READ_RANGE: return BACnetEnums.SERVICES_SUPPORTED.READ_RANGE;
                case APDUConfirmedService.CONFIRMED_SERVICE.LIFE_SAFETY_OPERATION: return BACnetEnums.SERVICES_SUPPORTED.LIFE_SAFETY_OPERATION;
                case APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY: return BACnetEnums.SERVICES_SUPPORTED.SUBSCRIBE_COV_PROPERTY;
                case APDUConfirmedService.CONFIRMED_SERVICE.GET_EVENT_INFORMATION: return BACnetEnums.SERVICES_SUPPORTED.GET_EVENT_INFORMATION;
                case APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY_MULTIPLE: return BACnetEnums.SERVICES_SUPPORTED.SUBSCRIBE_COV_PROPERTY_MULTIPLE;
                case APDUConfirmedService.CONFIRMED_SERVICE.CONFIRMED_COV_NOTIFICATION_MULTIPLE: return BACnetEnums.SERVICES_SUPPORTED.CONFIRMED_COV_NOTIFICATION_MULTIPLE;
                default: return (BACnetEnums.SERVICES_SUPPORTED)(int)service;
            }
        }

        /// <summary>
        /// Bit of an unconfirmed service choice
        /// </summary>
        private static BACnetEnums.SERVICES_SUPPORTED ServiceBit(APDUUnconfirmedService.UNCONFIRMED_SERVICE service)
        {
            // Every unconfirmed choice needs its own case. An unlisted one throws instead of
            // falling back to a number cast, so a newly added unconfirmed service must be added
            // here before GetService can be called with it.
            switch (service)
            {
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_AM: return BACnetEnums.SERVICES_SUPPORTED.I_AM;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_HAVE: return BACnetEnums.SERVICES_SUPPORTED.I_HAVE;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.COV_NOTIFICATION: return BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_COV_NOTIFICATION;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.EVENT_NOTIFICATION: return BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_EVENT_NOTIFICATION;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.PRIVATE_TRANSFER: return BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_PRIVATE_TRANSFER;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.TEXT_MESSAGE: return BACnetEnums.SERVICES_SUPPORTED.UNCONFIRMED_TEXT_MESSAGE;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.TIME_SYNCHRONIZATION: return BACnetEnums.SERVICES_SUPPORTED.TIME_SYNCHRONIZATION;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_HAS: return BACnetEnums.SERVICES_SUPPORTED.WHO_HAS;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS: return BACnetEnums.SERVICES_SUPPORTED.WHO_IS;
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.UTC_TIME_SYNCHRONIZATION: return BACnetEnums.SERVICES_SUPPORTED.UTC_TIME_SYNCHRONIZATION;
                default: throw new ProgrammingException("m2803 - Unknown unconfirmed service " + service);
            }
        }
    }
}
