/*
 * Holds the accepted-modes property as a list of enumerated values. Values are decoded one at a
 * time from a build buffer until the closing tag of the constructed value. They are shown as a
 * comma-joined description string and encoded as an array datatype for application data.
 */
using BaseLibrary;
namespace BACnetLibrary
{
    public class BACnetPropertyAcceptedModes : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACCEPTED_MODES; }
        }
        public BACnetPropertyAcceptedModes(BuildBuffer bbuf)
        {
            // Decoding stops at the constructed value's closing tag, so an empty construct leaves
            // the list empty.
            while (!bbuf.CheckConstructedContextClosingTag())
                values.Add(new BACnetDatatypeEnumerated(bbuf));
        }

        public override string ToString()
        {
            string ret = "";
            foreach (BACnetDatatype value in values)
            {
                ret += BACnetEnums.EnumToDescription(value) + ",";
            }
            // Each description is followed by a comma, so the trailing one is trimmed. For
            // example, two modes give "A,B", and an empty list gives an empty string.
            return ret.TrimEnd(',');
        }

        public override void SetProperty(BACnetProperty property)
        {
            BACnetPropertyAcceptedModes other = property as BACnetPropertyAcceptedModes;
            if (other == null)
                throw new ProgrammingException("m1533");
            // The other instance's collection is assigned to this one rather than copied item by
            // item.
            values = other.values;
        }

        public override BACnetDatatype GetBACnetApplicationData()
        {
            return new BACnetDatatypeArray(values);
        }

    }
}
