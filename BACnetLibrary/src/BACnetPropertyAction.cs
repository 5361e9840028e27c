/*
 * Gives the ACTION property a typed view of its enumerated value, either DIRECT or REVERSE, and
 * reports ACTION as its property ID.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BACnetPropertyAction : BACnetPropertyTypeEnum
    {
        public enum ACTION
        {
            DIRECT = 0, REVERSE = 1,
        }

        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.ACTION;
            }
        }

        public BACnetPropertyAction() : base()
        {
        }

        public BACnetPropertyAction(BuildBuffer bbuf) : base(bbuf)
        {
        }

        public ACTION enumeratedValue
        {
            get
            {
                // The raw integer is cast without checking, so values other than 0 or 1 become
                // undefined ACTION values.
                return (ACTION)(value.ToInt());
            }
        }
    }
}
