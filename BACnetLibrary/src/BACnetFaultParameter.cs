/*
 * Decodes a fault parameter by the number of its enclosing opening context tag, which matches the
 * entry's position in BACnet_Fault_Type.
 */
using BaseLibrary;

namespace BACnetLibrary
{

    public abstract class BACnetFaultParameter : BACnetDatatype
    {
        public enum BACnet_Fault_Type
        {
            NONE,
            CHARACTERSTRING,
            EXTENDED,
            LIFE_SAFETY,
            STATE,
            STATUS_FLAGS,
            OUT_OF_RANGE,
            LISTED
        }

        public static BACnetFaultParameter Factory(BuildBuffer bbuf)
        {
            BACnetFaultParameter result;
            // Tag 1 yields a character-string parameter and tag 4 a state list. Every other number
            // throws ProgrammingException. The chosen subclass reads the inner content, and then a
            // closing tag with the same number is required.
            int itemTag = bbuf.GetConstructedContextOpeningTag();
            switch (itemTag)
            {
                case (int)BACnet_Fault_Type.CHARACTERSTRING:
                    result = new BACnetFaultParameterCharacterString(bbuf);
                    break;
                case (int)BACnet_Fault_Type.STATE:
                    result = new BACnetFaultParameterStateList(bbuf);
                    break;
                default:
                    throw new ProgrammingException("m1674 - do type: " + itemTag.ToString());
            }
            bbuf.AssertConstructedContextClosingTag(itemTag);
            return result;

        }


    }


}
