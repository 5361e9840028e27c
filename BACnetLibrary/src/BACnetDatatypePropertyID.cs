/*
 * Wraps a PROPERTY_ID enum value as a BACnet datatype. It can be created empty, copied from
 * another instance, set directly, or decoded from a context tag in a BuildBuffer, and it is
 * encoded back as an unsigned context tag. Equality compares only the enum value, and Increment
 * leaves the value untouched.
 */
namespace BACnetLibrary
{
    public class BACnetDatatypePropertyID : BACnetDatatype
    {
        public PROPERTY_ID value;

        #region Construction

        public BACnetDatatypePropertyID()
        {
        }

        public BACnetDatatypePropertyID(BACnetDatatypePropertyID oldpid)
        {
            value = oldpid.value;
        }

        public BACnetDatatypePropertyID(PROPERTY_ID property)
        {
            value = property;
        }

        public BACnetDatatypePropertyID(BuildBuffer bbuf, int context)
        {
            // The checked cast throws OverflowException when the decoded unsigned number exceeds
            // int.MaxValue, so it never wraps to a negative identifier.
            value = (PROPERTY_ID) checked((int) bbuf.DecodeContextTagUInt(context));
            // Passes the buffer's metacomments to MetaComment.Transfer together with this
            // datatype's metaCommentsDatatype by reference, so the call can replace that field.
            BaseLibrary.MetaComment.Transfer(ref metaCommentsDatatype, bbuf.metacomments);
        }
        
        #endregion

        #region BACnet encode decode

        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            // Converting the enum to uint is checked, so a negative PROPERTY_ID throws
            // OverflowException instead of being encoded.
            bbuf.EncodeContextTag(contextNo, checked((uint) value));
        }

        #endregion

        #region Overrides of Object

        public override string ToString()
        {
            // Enum.ToString yields the member name, or the number when no member matches.
            return value.ToString();
        }

        #endregion

        #region Overrides of BACnetDatatype
        
        public override void Increment(int val)
        {
        }

        public override bool Equals(object obj)
        {
            // A null argument or any other type compares unequal.
            if (!(obj is BACnetDatatypePropertyID))
                return false;
            if (!(value == (obj as BACnetDatatypePropertyID).value))
                return false;
            return true;
        }

        #endregion

    }
}
