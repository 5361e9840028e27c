namespace BACnetLibrary
{
    /// <summary>
    /// Scale, of type BACnetScale (CHOICE of REAL [0] and INTEGER [1])
    /// </summary>
    public class BACnetPropertyScale : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.SCALE; }
        }

        public BACnetPropertyScale(BuildBuffer bbuf)
        {
            value = new BACnetScale(bbuf);
        }
    }
}
