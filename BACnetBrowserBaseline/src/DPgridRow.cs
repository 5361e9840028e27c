/*
 * One row of a page's grid: one object of one device. The grids make their columns from these
 * properties, in this order; columns 0 and 1 (Device_ID, Object_ID) are the keys the grids' menus
 * read back. The value columns are filled by DevicePage from the object's watched properties.
 */

namespace BACnet_Browser_Baseline
{
    public class DPgridRow
    {
        public string Device_ID { get; set; }
        public string Object_ID { get; set; }
        public string Object_Name { get; set; }
        public string Description { get; set; }
        public string Present_Value { get; set; }
        public string Reliability { get; set; }
    }
}
