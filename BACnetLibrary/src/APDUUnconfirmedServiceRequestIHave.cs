/*
 * Holds an I-Have announcement: the announcing device's object ID, the object it has and that
 * object's name. Received data is decoded in that order, and Encode2 writes the same three
 * application-tagged values after the APDU header.
 */
using System;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class APDUUnconfirmedServiceRequestIHave : APDUUnconfirmedServiceRequest
    {
        public BACnetDatatypeObjectIdentifier deviceObjectID;

        public APDUUnconfirmedServiceRequestIHave(BACnetOutPacket pkt) : base(pkt, UNCONFIRMED_SERVICE.I_HAVE)
        {
        }


        /// <summary>
        /// Reads three application-tagged values in a fixed order, which must match the order
        /// Encode2 writes them.
        /// </summary>
        public APDUUnconfirmedServiceRequestIHave(BuildBuffer bbuf):base(UNCONFIRMED_SERVICE.I_HAVE)
        {
            deviceObjectID = new BACnetDatatypeObjectIdentifier(bbuf);
            objectID = new BACnetDatatypeObjectIdentifier(bbuf);
            bacnetObjectName = new BACnetDatatypeCharacterString(bbuf);
        }


        public override void Respond()
        {
        }

        public override string ToString()
        {
            string s;

            s = "I-Have, " + deviceObjectID.ToString();
            s += ", Object [" + objectID.ToString() + "]";
            s += ", Name [" + bacnetObjectName.ToString() + "]";

            return s;
        }

        /// <summary>
        /// Lets the caller set the announcing device's ID, which Encode2 writes first.
        /// </summary>
        public override void SetDeviceObjectID(BACnetDatatypeObjectIdentifier oid)
        {
            deviceObjectID = oid;
        }

        public override ReqType RequestAllocator()
        {
            return new ReqTypeIHave(parentBACnetInPacket);
        }

        public override RespType ResponseAllocator()
        {
            return null;
        }


        /// <summary>
        /// Returns null because an unconfirmed request carries no invoke ID.
        /// </summary>
        protected override byte? Encode2()
        {

            EncodeAPDUheader();

            bbuf.EncodeApplicationTag(deviceObjectID);     // device Object ID (ie. who I am)
            bbuf.EncodeApplicationTag(objectID);        // the object ID that I represent
            bbuf.EncodeApplicationTagString(bacnetObjectName);     // object name

            return null;
        }
    }
}
