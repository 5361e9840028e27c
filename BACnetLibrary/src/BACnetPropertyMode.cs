/*
 * Holds the MODE property as an enumerated value meant to be OFF, ON or TEST. A sanity check flags
 * any stored number above TEST, and the text and equality helpers map the stored number back to
 * the enum.
 */
using System.ComponentModel;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetPropertyMode : BACnetPropertyTypeEnum, IBACnetProperty
    {

        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.MODE;
            }
        }

        public override bool hasSanityCheck
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// MODE numbers from 0, so maxMode is 2; a decoded value of 3 gives ERROR with a message
        /// naming the property, 3 and 2, while 0 to 2 give OK.
        /// </summary>
        public override SANITY_CHECK SanityCheck(out string msg)
        {
            uint maxMode = (uint)MODE.TEST;

            if (value.ToUInt() > maxMode)
            {
                msg = string.Format("{0} = {1} and of any value greater than {2} is incorrect",
                    propertyID.Value.EnumToDescription(), value, maxMode);
                return SANITY_CHECK.ERROR;
            }

            msg = "OK";
            return SANITY_CHECK.OK;
        }

        public BACnetPropertyMode(BuildBuffer bbuf)
            : base(bbuf) { }
        public BACnetPropertyMode() { }

        public BACnetPropertyMode(MODE ds)
            : base((uint)ds) { }

        public override string ToString()
        {
            return ((MODE)value.ToInt()).EnumToDescription();
        }

        /// <summary>
        /// Compares the raw stored number with the enum's integer, so ON matches a stored 1.
        /// </summary>
        public bool Equals(MODE stat)
        {
            if (value.ToInt() == (int)stat)
                return true;
            return false;
        }

        public enum MODE
        {
            [Description("Off")]
            OFF,
            [Description("On")]
            ON,
            [Description("Test")]
            TEST
        }
    }
}
