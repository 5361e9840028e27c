/*
 * Holds System_Status as an enumerated value. The value is built from a DEVICE_STATUS member,
 * decoded from a buffer, or left unassigned by the parameterless constructor, and it is printed as
 * the member's description.
 */
using System.ComponentModel;

namespace BACnetLibrary
{
    /// <summary>
    /// System_Status, of type BACnetDeviceStatus (enumerated)
    /// </summary>
    public class BACnetPropertySystemStatus : BACnetPropertyTypeEnum, IBACnetProperty
    {
        public enum DEVICE_STATUS
        {
            [Description("Operational")] OPERATIONAL = 0,
            [Description("Operational Read Only")] OPERATIONAL_READ_ONLY = 1,
            [Description("Download Required")] DOWNLOAD_REQUIRED = 2,
            [Description("Download In Progress")] DOWNLOAD_IN_PROGRESS = 3,
            [Description("Non Operational")] NON_OPERATIONAL = 4,
            [Description("Backup In Progress")] BACKUP_IN_PROGRESS = 5,
        }

        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.SYSTEM_STATUS; }
        }

        public BACnetPropertySystemStatus(DEVICE_STATUS status)
            : base((uint)status)
        {
        }

        public BACnetPropertySystemStatus(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public BACnetPropertySystemStatus()
        {
        }

        public override string ToString()
        {
            // Casts the raw number back to DEVICE_STATUS so its Description attribute is shown; a
            // decoded 2, for example, prints as "Download Required". The value must be assigned
            // first, which the parameterless constructor does not do.
            return BACnetEnums.EnumToDescription((DEVICE_STATUS)value.ToInt());
        }
    }
}
