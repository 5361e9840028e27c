/*
 * Wraps a Read-Foreign-Device-Table BVLC in a BVLL exchange type; it derives from ExchTypeBVLL,
 * not from ReqType.
 */
using System.Xml.Serialization;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class ReqTypeBVLLReadForeignDeviceTable : ExchTypeBVLL
    {
        public BVLCinfoReadForeignDeviceTable bvlc;
        public ReqTypeBVLLReadForeignDeviceTable(BVLCinfoReadForeignDeviceTable bvlc)
            :base()
        {
            this.bvlc = bvlc;
        }
    }
}
