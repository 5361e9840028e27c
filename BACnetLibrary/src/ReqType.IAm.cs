/*
 * Defines request types for received unconfirmed services: I-Am, I-Have, Who-Is,
 * Time-Synchronization, Who-Has and unconfirmed COV notification. None stores data of its own;
 * every accessor reads again from the packet held by the base class on each call. I-Am and I-Have
 * cast the decoded message to their service class. The other types ask the packet for its
 * application datatype and convert that to a number.
 */
using System.Xml.Serialization;

using BaseLibrary;
namespace BACnetLibrary
{
    public class ReqTypeIAm : ReqTypeUnconfirmedRequest
    {
        public int vendorID
        {
            get
            {
                // The direct cast throws InvalidCastException if the message is not an I-Am; the
                // vendor number is returned as int.
                return ((APDUUnconfirmedServiceRequestIAm)bacnetInPacket.bacnetMessage).vendorID.value.ToInt();
            }
        }

        public BACnetDatatypeObjectIdentifier deviceObjectID
        {
            get
            {
                // With as, a message of another type gives null, and the following .objectID
                // access then throws NullReferenceException.
                return (bacnetInPacket.bacnetMessage as APDUUnconfirmedServiceRequestIAm).objectID;
            }
        }

        public ReqTypeIAm(BACnetInPacket pkt) : base(pkt)
        {

        }

        public override string ToString()
        {
            return "I-Am: " + (bacnetInPacket.bacnetMessage as APDUUnconfirmedServiceRequestIAm).objectID.ToString();
        }

    }

    // -------------------------------------------------------------------------
    public class ReqTypeIHave : ReqTypeUnconfirmedRequest
    {
        public BACnetPropertyObjectIdentifier bacnetObject
        {
            get
            {
                // Each read builds a new BACnetPropertyObjectIdentifier around the object
                // identifier from the I-Have message.
                return new BACnetPropertyObjectIdentifier((bacnetInPacket.messageAPDU as APDUUnconfirmedServiceRequestIHave).objectID);
            }
        }

        public ReqTypeIHave(BACnetInPacket pkt) : base(pkt)
        {

        }

    }

    // -------------------------------------------------------------------------
    public class ReqTypeWhoIs : ReqTypeUnconfirmedRequest
    {
        public ReqTypeWhoIs(BACnetInPacket pkt) : base(pkt)
        {

        }

        public override string ToString()
        {
            return bacnetInPacket.ToString();
        }

        public override BACnetDatatype GetBACnetDatatype()
        {
            return bacnetInPacket.GetBACnetApplicationDatatype();
        }

        public override uint ToUInt()
        {
            return GetBACnetDatatype().ToUInt();
        }

        /// <summary>
        /// The index argument is ignored; the result is always the packet's application datatype
        /// converted to int.
        /// </summary>
        public override int ToInt(int? index = null)
        {
            return GetBACnetDatatype().ToInt();

        }

    }

    // -------------------------------------------------------------------------
    public class ReqTypeTimeSynch : ReqTypeUnconfirmedRequest
    {
        public ReqTypeTimeSynch(BACnetInPacket pkt) : base(pkt)
        {

        }

        /// <summary>
        /// GetBACnetDatatype is not overridden in this class, so this uses the inherited
        /// implementation. The Who-Is and Who-Has types read the packet's application datatype
        /// instead.
        /// </summary>
        public override uint ToUInt()
        {
            return GetBACnetDatatype().ToUInt();
        }

        public override int ToInt(int? index = null)
        {
            return GetBACnetDatatype().ToInt();
        }

    }

    public class ReqTypeWhoHas : ReqTypeUnconfirmedRequest
    {
        public ReqTypeWhoHas(BACnetInPacket pkt) : base(pkt)
        {

        }

        public override string ToString()
        {
            return bacnetInPacket.ToString();
        }

        public override BACnetDatatype GetBACnetDatatype()
        {
            return bacnetInPacket.GetBACnetApplicationDatatype();
        }

        public override uint ToUInt()
        {
            return GetBACnetDatatype().ToUInt();
        }

        public override int ToInt(int? index = null)
        {
            return GetBACnetDatatype().ToInt();

        }

    }

    // -------------------------------------------------------------------------

    public class ReqTypeCOVunconfirmed : ReqTypeUnconfirmedRequest
    {

        public ReqTypeCOVunconfirmed(BACnetInPacket pkt) : base(pkt)
        {

        }

        /// <summary>
        /// Prints the whole packet rather than only the APDU, as the base class would.
        /// </summary>
        public override string ToString()
        {
            return bacnetInPacket.ToString();
        }

        public override BACnetDatatype GetBACnetDatatype()
        {
            return bacnetInPacket.GetBACnetApplicationDatatype();
        }

        public override uint ToUInt()
        {
            return GetBACnetDatatype().ToUInt();
        }

        public override int ToInt(int? index = null)
        {
            return GetBACnetDatatype().ToInt();

        }

    }
}
