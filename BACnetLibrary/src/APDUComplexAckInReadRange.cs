/*
 * Decodes a ReadRange complex acknowledgement in tag order: object id (0), property id (1),
 * optional array index (2), result flags (3), item count (4), the item data inside constructed tag
 * 5, and an optional first sequence number (6). ToInt and GetBACnetApplicationData hand off to the
 * decoded property.
 */
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class APDUComplexAckInReadRange : APDUComplexAckIn
    {
        public BACnetResultFlags resultFlags;
        public uint itemCount;
        uint? firstSequenceNumber;

        public APDUComplexAckInReadRange(BACnetInPacket pkt, BuildBuffer bbuf) : base(pkt)
        {
            objectID = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            propertyID = new BACnetDatatypePropertyID(bbuf, 1);
            if (bbuf.CheckContext(2))
            {
                arrayIndex = bbuf.DecodeContextTagUInt(2);
            }
            resultFlags = new BACnetResultFlags(bbuf, 3);
            itemCount = bbuf.DecodeContextTagUInt(4);
            bbuf.AssertConstructedContextOpeningTag(5);
            try
            {
                // The catch rethrows unchanged, so any failure in PropertyFactory reaches the
                // caller before closing tag 5 is checked.
                returnedBacnetProperty = PropertyFactory(objectID.objectType, propertyID.value, arrayIndex);
            }
            catch
            {
                throw;
            }
            bbuf.AssertConstructedContextClosingTag(5);
            // Meta comments found while decoding the property are moved onto this acknowledgement,
            // so callers see them here.
            MetaComment.Transfer(ref metaComments, returnedBacnetProperty.metacomments);

            if (bbuf.CheckContext(6))
            {
                firstSequenceNumber = bbuf.DecodeContextTagUInt32(6);
            }
        }

        /// <summary>
        /// Only the complex-ack header is written, and the returned invoke ID comes from invokeID.
        /// </summary>
        protected override byte? Encode2()
        {
            confComplexAckHeader.Encode(bbuf);
            return invokeID;
        }

        public override string ToString()
        {
            return string.Format("Complex Ack - ReadRange [{0}.{1}] = [{2}]", objectID, propertyID, returnedBacnetProperty);
        }

       

        public override void Respond()
        {
        }

        public override int ToInt(int? index = null)
        {
            return returnedBacnetProperty.ToInt(index);
        }
        public override BACnetDatatype GetBACnetApplicationData()
        {
            return returnedBacnetProperty.GetBACnetApplicationData();
        }
    }

}
