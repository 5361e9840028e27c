/*
 * Holds a Broadcast Distribution Table entry: a BBMD host and port under context tag 0 and an
 * optional broadcast mask under context tag 1. The entry is decoded from a buffer and encoded back
 * to one.
 */
namespace BACnetLibrary
{
    using BaseLibrary;
    /// <summary>
    ///  Represents a Broadcast Distribution Table Entry
    /// </summary>
    public class BACnetBDTEntry : BACnetDatatype
    {
        public BACnetHostnPort bbmdAddress;
        public BACnetDatatypeOctetString broadcastMask;
        public BACnetBDTEntry()
        {
        }
        public BACnetBDTEntry(BuildBuffer bbuf)
        {
            bbuf.AssertConstructedContextOpeningTag(0);
            bbmdAddress = new BACnetHostnPort(bbuf);
            bbuf.AssertConstructedContextClosingTag(0);
            // The mask is read only when opening tag 1 follows. Otherwise broadcastMask stays null
            // and is left out when encoding.
            if (bbuf.CheckConstructedContextOpeningTag(1))
            {
                bbuf.AssertConstructedContextOpeningTag(1);
                broadcastMask = new BACnetDatatypeOctetString(bbuf);
                bbuf.AssertConstructedContextClosingTag(1);
            }
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbmdAddress.EncodeContextTag(bbuf, 0);
            if (broadcastMask != null)
                broadcastMask.EncodeContextTag(bbuf, 1);
        }
        public BACnetBDTEntry(BACnetDatatype level)
        {
        }
        /// <summary>
        /// Copies the field references only; the address and mask objects are shared with the
        /// original, not cloned.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            BACnetBDTEntry clone = new BACnetBDTEntry();
            clone.bbmdAddress = bbmdAddress;
            clone.broadcastMask = broadcastMask;
            return clone;
        }
    }

}
