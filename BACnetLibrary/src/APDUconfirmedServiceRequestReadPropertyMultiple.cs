/*
 * Carries a ReadPropertyMultiple request as a list of read access specifications, each holding one
 * object and its property references. An outgoing request is built step by step: SetObjectID
 * starts a new specification, SetPropertyID adds to the latest one, and SetIndex sets the index of
 * the latest property. Encode2 writes the header followed by each specification in order. Incoming
 * requests are decoded into the same list, and Respond answers them with a Reject PDU.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;

namespace BACnetLibrary
{
    public class APDUconfirmedServiceRequestReadPropertyMultiple : APDUconfirmedServiceRequest
    {
        /// <summary>
        /// Order matters: the Set methods always act on the last entry, and Encode2 writes the
        /// entries in list order.
        /// </summary>
        List<ReadAccessSpecification> readAccessSpecificationList = new List<ReadAccessSpecification>();

        #region "constructors for sending this message"   BLOAT

        /// <summary>
        /// This is now the option for header only tho......
        /// </summary>
        public APDUconfirmedServiceRequestReadPropertyMultiple(BACnetOutPacket pkt) : base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE)     // Constructor for sending packets
        {
        }

        #endregion


        /// <summary>
        /// ASHRAE 135-2020 - 15.7.1
        /// </summary>
        public APDUconfirmedServiceRequestReadPropertyMultiple(BACnetInPacket pkt, BuildBuffer bbuf, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE)     // ASHRAE 135 - 15.7.1
        {
            // Specifications are decoded one after another until the packet's input buffer reports
            // zero bytes remaining.
            while (pkt.inbuf.remainingSpace != 0)
            {
                ReadAccessSpecification ras = new ReadAccessSpecification(bbuf);
                readAccessSpecificationList.Add(ras);
            }
        }

        public override string ToString()
        {
            // With two specifications A and B the result is "Read Property Multiple:A/B"; the
            // trailing slash is trimmed.
            string s = string.Format("Read Property Multiple:");
            foreach (ReadAccessSpecification ras in readAccessSpecificationList)
            {
                s += ras.ToString() + "/";
            }
            return s.TrimEnd(new char[] { '/' });
        }

        protected override byte? Encode2()
        {
            EncodeAPDUheader();

            foreach (ReadAccessSpecification ras in readAccessSpecificationList)
            {
                ras.Encode(bbuf);
            }
            return confReqHeader.crHeaderInvokeID;
        }

        /// <summary>
        /// Adds to the most recent object. SetObjectID(AI1), SetPropertyID(PV),
        /// SetPropertyID(Units), SetObjectID(AI2), SetPropertyID(PV) gives two specifications,
        /// holding two references and one reference.
        /// </summary>
        public override void SetPropertyID(PROPERTY_ID pid)
        {
            if (readAccessSpecificationList.Count == 0)
                throw new ProgrammingException("m0100 - Need to set Object ID first");

            ReadAccessSpecification ras = readAccessSpecificationList[readAccessSpecificationList.Count() - 1];       // findthe last object

            ras.propertyReferenceList.Add(new BACnetPropertyReference(pid));
        }

        /// <summary>
        /// m2455 - Pull out to the parent class?
        /// </summary>
        public override void SetObjectID(BACnetDatatypeObjectIdentifier oid)
        {
            readAccessSpecificationList.Add(new ReadAccessSpecification(oid));
        }

        /// <summary>
        /// Sets the index on the most recent property of the most recent object. It throws if no
        /// object or no property has been set yet.
        /// </summary>
        public override void SetIndex(int index)
        {
            if (readAccessSpecificationList.Count == 0)
                throw new ProgrammingException("m0101 - Need to set Object ID first");

            ReadAccessSpecification ras = readAccessSpecificationList[readAccessSpecificationList.Count() - 1]; // the most recent ReadAccessSpecification

            int ind = ras.propertyReferenceList.Count;
            if (ind == 0)
                throw new ProgrammingException("m1690 - Need to Set Property Id before setting index");
            // Count minus one turns the list size into the position of the last reference: with
            // three references, index 2 is changed.
            ind--;                                                                                          // Convert to 0 index
            BACnetPropertyReference pr = ras.propertyReferenceList[ind];    // index of the most reecnt, now set it
            pr.index = index;
        }

        /// <summary>
        /// Every incoming ReadPropertyMultiple is answered with a Reject PDU, reason
        /// UNRECOGNIZED_SERVICE, carrying the request's invoke ID.
        /// </summary>
        public override void Respond()
        {
            MessageTypeApp errorMessage = new APDURejectPDU(confReqHeader.crHeaderInvokeID, APDURejectPDU.REJECT_REASON.UNRECOGNIZED_SERVICE);
            BACnetOutPacket pkt = new BACnetOutPacket((BACnetRoute)parentBACnetInPacket.route, errorMessage);
            pkt.EncodeAndSendPacket(false);
        }
    }
}
