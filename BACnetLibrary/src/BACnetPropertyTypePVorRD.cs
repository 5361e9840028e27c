namespace BACnetLibrary
{
    /// <summary>
    /// Base of Present_Value and Relinquish_Default: their datatype is that of the object type's present value
    /// (REAL, BACnetBinaryPV, Unsigned, ...), so the value is whatever datatype the constructor or decoder gives.
    /// </summary>
    public abstract class BACnetPropertyTypePVorRD : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        protected BACnetPropertyTypePVorRD()
        {
        }

        protected BACnetPropertyTypePVorRD(uint val)
        {
            value = new BACnetDatatypeUnsignedInt(val);
        }

        protected BACnetPropertyTypePVorRD(int val)
        {
            value = new BACnetDatatypeSignedInt(val);
        }

        protected BACnetPropertyTypePVorRD(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        /// <summary>
        /// Decodes one primitive value, the datatype coming from its application tag
        /// </summary>
        protected BACnetPropertyTypePVorRD(BuildBuffer bbuf)
        {
            value = BACnetPrimitiveDatatype.Factory(bbuf);
        }

        public void Increment(int val)
        {
            value.Increment(val);
        }

        public BACnetDatatype GetMinVal()
        {
            return value.GetMinVal();
        }

        public BACnetDatatype GetLoMed()
        {
            return value.GetLoMed();
        }

        public BACnetDatatype GetHiMed()
        {
            return value.GetHiMed();
        }

        public BACnetDatatype GetMaxVal()
        {
            return value.GetMaxVal();
        }
    }
}
