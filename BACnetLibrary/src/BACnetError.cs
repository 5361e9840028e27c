/*
 * Holds an error class and error code pair, either decoded from two application-tagged
 * enumerations or given directly, and encodes them back in the same order. Out-of-range values are
 * recorded as error meta comments rather than thrown.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetError
    {
        public MetaComment metaComments;
        public MessageTypeApp.ERROR_CODE errorCode;
        public MessageTypeApp.ERROR_CLASS errorClass;
        public BACnetError(MessageTypeApp.ERROR_CLASS ecl, MessageTypeApp.ERROR_CODE eco) { errorClass = ecl; errorCode = eco; }
        public BACnetError(BuildBuffer bbuf)
        {
            // The checked cast throws OverflowException if the decoded value cannot be represented
            // as an int.
            errorClass = (MessageTypeApp.ERROR_CLASS)checked((int)bbuf.DecodeApplicationTagEnum());
            // The class check below flags 7 through 63, anything above 65535, and negatives. For
            // example, class 5 passes, 10 is flagged and 70 passes.
            errorCode = (MessageTypeApp.ERROR_CODE)checked((int)bbuf.DecodeApplicationTagEnum());
            // Protocol dependent
            if (!(((int)errorClass < 7 || (int)errorClass >= 64) && (int)errorClass <= 65535) || errorClass < 0)
                MetaComment.AddError(ref metaComments, "Illegal Error Class " + errorClass.ToString());
            // Codes of 500 and above, or negative codes, are flagged; for example, 499 passes and
            // 500 gets an error meta comment.
            if ((int)errorCode >= 500 || errorCode < 0)
                MetaComment.AddError(ref metaComments, "Illegal Error Code " + errorCode.ToString());
        }

        public void Encode(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagEnumerated((uint)errorClass);
            bbuf.EncodeApplicationTagEnumerated((uint)errorCode);
        }
        public override string ToString()
        {


            return string.Format("Class/Code [{0}]/[{1}]", BACnetEnums.EnumToDescription(errorClass), BACnetEnums.EnumToDescription(errorCode));
        }
    }

}
