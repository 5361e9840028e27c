using BaseLibrary;
using Reporters;
namespace BACnetLibrary
{
    /// <summary>
    /// Common ancestor for BACnetHostNPort. This section contains stuff for BBMDs on their communications.
    /// This has nothing to do with the BDT stuff.
    /// </summary>
    public abstract class BACnetHostAddress:BACnetDatatype
    {
        public static BACnetHostAddress Factory(BuildBuffer bbuf)
        {
            int con_tag = bbuf.GetConstructedContextOpeningTag();
            switch (con_tag)
            {
                case 0:
                    throw new ProgrammingException("m1904 todo - create suitable subclasses");
                case 1:
                    throw new ProgrammingException("m1949 todo");
                case 2:
                    throw new ProgrammingException("m2195 todo");
                default:
                    return null;
            }
        }
    }
    public class BACnetHostnPort:BACnetDatatype
    {
        public BACnetHostAddress host;
        public ushort port;
        public BACnetHostnPort(BuildBuffer bbuf)
        {
            host = BACnetHostAddress.Factory(bbuf);
            port = bbuf.DecodeUInt16();
        }
    }
}
