/*
 * Decodes the access-transaction-events property as enumerated values, taken from the buffer until
 * its constructed closing tag is reached.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyAccessTransactionEvents : BACnetPropertyTypeEnumList
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.ACCESS_TRANSACTION_EVENTS; } }

        public BACnetPropertyAccessTransactionEvents(BuildBuffer bbuf) : base(bbuf) { }
    }
}
