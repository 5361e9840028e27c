/*
 * Defines the BACnet Virtual Link Layer function codes, each stored as one byte, and the result
 * codes that a Result message reports.
 */
using System.ComponentModel;

namespace BACnetLibrary
{
    /// <summary>
    /// BACnet Virtual Link Layer Function (BVLL) constants
    /// </summary>
    public enum BVLC_FUNCTION : byte
    {
        /// <summary>
        /// Only some members carry a Description, which gives readable text for display.
        /// </summary>
        [Description("Result")]
        RESULT = 0x00,

        WRITE_BROADCAST_DISTRIBUTION_TABLE = 0x01,

        READ_BROADCAST_DIST_TABLE = 0x02,

        READ_BROADCAST_DIST_TABLE_ACK = 0x03,

        [Description("Forwarded NPDU")]
        FORWARDED_NPDU = 0x04,

        [Description("Register Foreign Device")]
        REGISTER_FOREIGN_DEVICE = 0x05,

        READ_FOREIGN_DEVICE_TABLE = 0x06,

        READ_FOREIGN_DEVICE_TABLE_ACK = 0x07,

        DELETE_FOREIGN_DEVICE_TABLE_ENTRY = 0x08,

        [Description("Distribute Broadcast")]
        DISTRIBUTE_BROADCAST_TO_NETWORK = 0x09,

        [Description("Original Unicast")]
        ORIGINAL_UNICAST_NPDU = 0x0A,

        [Description("Original Broadcast")]
        ORIGINAL_BROADCAST_NPDU = 0x0B,
    }

    /// <summary>
    /// These codes step by 0x10 and use the default int type rather than byte.
    /// </summary>
    public enum BVLC_RESULT
    {
        [Description("Success")]
        SUCCESSFUL_COMPLETION = 0x0000,
        /// <summary>
        /// Each failure code is named for the request it rejects; only zero means success.
        /// </summary>
        WRITE_BROADCAST_DISTRIBUTION_TABLE_NAK = 0x0010,
        READ_BROADCAST_DISTRIBUTION_TABLE_NAK = 0x0020,
        REGISTER_FOREIGN_DEVICE_NAK = 0x0030,
        READ_FOREIGN_DEVICE_TABLE_NAK = 0x0040,
        DELETE_FOREIGN_DEVICE_TABLE_ENTRY_NAK = 0x0050,
        DISTRIBUTE_BROADCAST_TO_NETWORK_NAK = 0x0060
    }
}
