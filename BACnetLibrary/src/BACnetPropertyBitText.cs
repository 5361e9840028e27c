namespace BACnetLibrary
{
    /// <summary>
    /// Also BinaryLightingOutput::"Off, On, Warn, WarnOff, WarnRelinquish
    /// </summary>
    public class BACnetPropertyBitText : BACnetPropertyTypeStringArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.BIT_TEXT; } }

        public BACnetPropertyBitText(BuildBuffer bbuf, uint? arrayindex) : base(bbuf, arrayindex)
        { }
    }
}
