/*
 * Model_Name as a character-string property. Besides the usual constructors, it lets a model name
 * be compared directly with a plain string.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyModelName : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.MODEL_NAME; }
        }

        public BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }

        public BACnetPropertyModelName()
            : base(PROPERTY_ID.MODEL_NAME)
        {
        }

        public BACnetPropertyModelName(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        /// <summary>
        /// A model name also compares equal to the string it holds
        /// </summary>
        public override bool Equals(object obj)
        {
            // A string argument is routed to the string overload, so modelName.Equals("ABC") is
            // true when the stored text is exactly "ABC"; any other argument uses the base
            // comparison.
            if (obj is string)
                return Equals((string)obj);
            return base.Equals(obj);
        }

        public bool Equals(string name)
        {
            // An unset value gives false. The comparison uses the value's ToString and
            // string.Equals, which is ordinal and case-sensitive, so "abc" does not match "ABC".
            return value != null && value.ToString().Equals(name);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
