namespace BACnetLibrary
{
    /// <summary>
    /// Event_Type, of type BACnetEventType (enumerated), as carried in event notifications
    /// </summary>
    public class BACnetPropertyEventType : BACnetProperty, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EVENT_TYPE; }
        }

        public EVENT_TYPE value;

        /// <summary>
        /// Decodes the enumeration under a context tag
        /// </summary>
        public BACnetPropertyEventType(BuildBuffer bbuf, int contextTag)
        {
            value = (EVENT_TYPE)bbuf.DecodeContextTagEnum(contextTag);
        }

        public override bool Equals(object obj)
        {
            BACnetPropertyEventType other = obj as BACnetPropertyEventType;
            return other != null && other.value == value;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription(value);
        }
    }
}
