/*
 * The items a List call returned, as LNStools.ListItems hands them on: never null, and Item is
 * an empty array when the call failed or found nothing.
 */
using SmartServer_Library.ServiceReferenceLNS;

namespace SmartServer_Library
{
    public class LonItemCollection
    {
        public Item[] Item = new Item[0];
        public int faultCount;

        public LonItemCollection()
        {
        }

        public LonItemCollection(Item_Coll coll)
        {
            if (coll == null) return;
            faultCount = coll.UCPTfaultCount;
            if (coll.Item != null) Item = coll.Item;
        }
    }
}
