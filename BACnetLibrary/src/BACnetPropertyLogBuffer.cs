/*
 * Log_Buffer is a list of log records. The list base class walks the buffer, and the override
 * below decodes each record.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Log_Buffer, a BACnetLIST of BACnetLogRecord
    /// </summary>
    public class BACnetPropertyLogBuffer : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOG_BUFFER; }
        }

        public BACnetPropertyLogBuffer(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        /// <summary>
        /// Each list element is decoded as a BACnetLogRecord through that type's buffer
        /// constructor.
        /// </summary>
        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetLogRecord(bbuf);
        }
    }
}
