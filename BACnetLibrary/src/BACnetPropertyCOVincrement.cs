/*
 * Holds the COV increment property as a single value, decoded from a build buffer for a given
 * object type or created empty. Factory builds an instance from a supplied datatype. Unless bad
 * datatypes are allowed, Factory first checks that the datatype fits the object type and throws a
 * ProgrammingException on a mismatch.
 */
using BaseLibrary;
namespace BACnetLibrary
{
    public class BACnetPropertyCOVincrement : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.COV_INCREMENT; }
        }

        public BACnetPropertyCOVincrement(BACnetEnums.OBJECT_TYPE objectType, BuildBuffer bbuf)
            : base(objectType, PROPERTY_ID.COV_INCREMENT, bbuf)
        {
        }

        public BACnetPropertyCOVincrement()
            : base(PROPERTY_ID.COV_INCREMENT)
        {
        }

        /// <summary>
        /// A null value returns an instance with no value set. With allowBadDatatype true, any
        /// datatype is stored without checks, whatever the object type.
        /// </summary>
        public static BACnetPropertyCOVincrement Factory(BACnetEnums.OBJECT_TYPE objectType, BACnetDatatype value, bool allowBadDatatype)
        {
            BACnetPropertyCOVincrement newone = new BACnetPropertyCOVincrement();
            if (value == null)
                return newone;
            // The three analog types need a real, the integer and positive-integer types need an
            // unsigned int, and large analog value needs a double.
            if (!allowBadDatatype)
                // make sure the data type matches the base type
                switch (objectType)
                {
                    case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                    case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                    case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                        if (!(value is BACnetDatatypeReal))
                            throw new ProgrammingException("m2455");
                        break;

                    case BACnetEnums.OBJECT_TYPE.INTEGER_VALUE:
                    case BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE:
                        if (!(value is BACnetDatatypeUnsignedInt))
                            throw new ProgrammingException("m2342");
                        break;

                    case BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE:
                        if (!(value is BACnetDatatypeDouble))
                            throw new ProgrammingException("m2467");
                        break;

                    // Any object type not listed above throws, even when the datatype would
                    // otherwise be acceptable.
                    default:
                        throw new ProgrammingException("m2488 - implement for " + objectType);
                }
            newone.value = value;
            return newone;
        }
    }
}
