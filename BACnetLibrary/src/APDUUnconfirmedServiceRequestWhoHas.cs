/*
 * Builds, decodes, encodes and prints a Who-Has request. The buffer constructor reads
 * context-tagged items in any order until the buffer is empty. It collects the optional
 * device-instance limits, the object ID and the object name into fields inherited from the ranged
 * base. A range is built only from a low limit plus a high limit. Encode2 writes the header, the
 * range if set, then the object ID or else the name. Respond only reports a to-do.
 */
using System;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// Who-Has request: asks which devices hold a given object, identified by object ID or by name,
    /// optionally limited to a range of device instances.
    /// </summary>
    public class APDUUnconfirmedServiceRequestWhoHas : APDUUnconfirmedRangedRequest

    {
        public APDUUnconfirmedServiceRequestWhoHas(BACnetOutPacket pkt)
            : base(pkt, UNCONFIRMED_SERVICE.WHO_HAS)
        {
        }

        public APDUUnconfirmedServiceRequestWhoHas(BuildBuffer inbuf) :
            base(UNCONFIRMED_SERVICE.WHO_HAS)
        {
            uint? rangeLow = null;
            uint? rangeHigh = null;

            // Reads until no bytes remain; a repeated tag simply overwrites the value read
            // earlier.
            while (inbuf.remainingSpace > 0)
            {
                int tag = inbuf.CheckByte;
                // The upper nibble of the first tag byte is the context number, e.g. 0x2C >> 4 =
                // 2, the object ID.
                tag = tag >> 4;
                switch (tag)
                {
                    case 0:     // devLowInstance
                        rangeLow = inbuf.DecodeBACnetDatatypeUIntContext(0);
                        break;
                    case 1:     // devHighInstance
                        rangeHigh = inbuf.DecodeBACnetDatatypeUIntContext(1);
                        break;
                    case 2:     // objectID
                        objectID = inbuf.DecodeContextTagObjectID(2);
                        break;
                    case 3:     // bacnetObjectName
                        bacnetObjectName = inbuf.DecodeContextTagString(3);
                        break;
                    default:
                        Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1261");
                        throw new ProtocolException("m1261 - Unexpected context tag in Who-Has");
                }
            }

            // A low limit without a high one is rejected. A high limit alone is accepted but
            // leaves range unset.
            if (rangeLow != null)
            {
                if (rangeHigh == null)
                    throw new ProtocolException("m1314 - Low range, but no high range ");
                range = new BACnetDeviceRange(rangeLow.Value, rangeHigh.Value);
            }
        }

        public APDUUnconfirmedServiceRequestWhoHas(int deviceInstance) : base(UNCONFIRMED_SERVICE.WHO_HAS, deviceInstance)
        {
        }

        protected override byte? Encode2()
        {
            EncodeAPDUheader();
            if (range != null) range.Encode(bbuf);
            // The object ID wins when both it and a name are set, so the name is then not encoded.
            if (objectID != null)
            {
                objectID.EncodeContextTag(bbuf, 2);
            }
            else if (bacnetObjectName != null)
            {
                bbuf.EncodeContextTag(3, bacnetObjectName);
            }
            else
            {
                // Having neither an object ID nor a name is treated as a programming error instead
                // of sending a request with no object.
                throw new ProgrammingException("m0153 - Work out the option combinations..");
            }

            return null;
        }

        public override string ToString()
        {
            string str = "Who-Has";
            if (range != null)
                str += ", Range [" + range.ToString() + "]";
            if (objectID != null)
                str += ", ObjectID [" + objectID.ToString() + "]";
            if (bacnetObjectName != null)
                str += ", " + bacnetObjectName.ToString();
            return str;
        }

        /// <summary>
        /// Supplies the Who-Has request wrapper bound to the packet this request arrived in.
        /// </summary>
        public override ReqType RequestAllocator()
        {
            return new ReqTypeWhoHas(parentBACnetInPacket);
        }

        public override void Respond()
        {
            Reports.MessageTodo("m1420 - Respond to Who-Has if we have something", ReleaseTarget.NextRelease);
        }
    }
}
