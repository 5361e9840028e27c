namespace BACnetLibrary
{
    /// <summary>
    /// Priority_Array, a BACnetARRAY[16] of BACnetPriorityValue: each slot is NULL or a value of the object's present
    /// value datatype (BACnetBinaryPV for binary objects), index 1 being the highest priority.
    /// </summary>
    public class BACnetPropertyPriorityArray : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.PRIORITY_ARRAY; }
        }

        public BACnetPropertyPriorityArray(uint? arrayIndex = null)
            : base(arrayIndex)
        {
        }

        /// <param name="arrayIndex">null indicates that the whole array follows, 0 that its size follows</param>
        public BACnetPropertyPriorityArray(BACnetEnums.OBJECT_TYPE objectType, BuildBuffer bbuf, uint? arrayIndex)
            : base(bbuf, arrayIndex)
        {
            if (values == null || (objectType != BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT && objectType != BACnetEnums.OBJECT_TYPE.BINARY_VALUE))
                return;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is BACnetDatatypeEnumerated)
                    values[i] = new BACnetDatatypeBinaryPV((float)values[i].ToUInt());
            }
        }

        /// <summary>
        /// One BACnetPriorityValue: an application-tagged primitive, or a constructed value in context tags
        /// </summary>
        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            if (!bbuf.isApplication)
                return new BACnetDatatypeList(bbuf.DecodeConstruction());
            return bbuf.DecodeApplicationDatatype();
        }
    }
}
