/*
 * Holds an identifier, a description and a BIBBitem type together, all set once by the constructor
 * and kept in public fields.
 */
namespace BACnetLibrary
{
    public class BIBBitemParams
    {
        public string id;
        public string description;
        public BIBBitem.BIBBitemType bibbItemType;

        public BIBBitemParams(string id, string description, BIBBitem.BIBBitemType type)
        {
            this.id = id;
            this.description = description;
            this.bibbItemType = type;
        }
    }
}
