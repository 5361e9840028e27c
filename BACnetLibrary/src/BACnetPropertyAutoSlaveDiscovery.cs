namespace BACnetLibrary
{
    /// <summary>
    /// Auto_Slave_Discovery, a BACnetARRAY of BOOLEAN
    /// </summary>
    public class BACnetPropertyAutoSlaveDiscovery : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.AUTO_SLAVE_DISCOVERY; }
        }

        /// <summary>
        /// Decodes the whole array
        /// </summary>
        public BACnetPropertyAutoSlaveDiscovery(BuildBuffer bbuf)
            : base(bbuf, null)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeBoolean(bbuf);
        }
    }
}
