namespace BACnetLibrary
{
    /// <summary>
    /// Feedback_Value: the datatype of the object's present value (BACnetBinaryPV, Unsigned, REAL ...), decoded by application tag
    /// </summary>
    public class BACnetPropertyFeedbackValue : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.FEEDBACK_VALUE; }
        }

        public BACnetPropertyFeedbackValue()
        {
        }

        public BACnetPropertyFeedbackValue(BuildBuffer bbuf)
        {
            value = BACnetPrimitiveDatatype.Factory(bbuf);
        }
    }
}
