/*
 * Wraps the DATABASE_REVISION property as an unsigned integer, reusing the base type's storage and
 * encoding; the buffer constructor passes the property ID so the base decodes this property.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyDatabaseRevision : BACnetPropertyTypeUnsignedInt,IBACnetProperty
    {


        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.DATABASE_REVISION;
            }
        }

        public BACnetPropertyDatabaseRevision(int intVal)
            : base(intVal) { }

        public BACnetPropertyDatabaseRevision(BuildBuffer bbuf)
            : base(PROPERTY_ID.DATABASE_REVISION, bbuf) { }
        public BACnetPropertyDatabaseRevision() { }
    }
}
