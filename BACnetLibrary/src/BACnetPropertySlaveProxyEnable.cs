namespace BACnetLibrary
{
    /// <summary>
    /// Slave_Proxy_Enable, a BACnetARRAY of BOOLEAN
    /// </summary>
    public class BACnetPropertySlaveProxyEnable : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.SLAVE_PROXY_ENABLE; }
        }

        /// <summary>
        /// Decodes the whole array
        /// </summary>
        public BACnetPropertySlaveProxyEnable(BuildBuffer bbuf)
            : base(bbuf, null)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeBoolean(bbuf);
        }
    }
}
