/*
 * Decodes a GetAlarmSummary complex acknowledgement by reading entries until no space is left in
 * the buffer.
 */
using System.Collections.Generic;
using Reporters;
using BaseLibrary;


namespace BACnetLibrary
{
    public class APDUComplexAckInGetAlarmSummary : APDUComplexAckIn
    {
        public List<BACnetDatatypeObjectIdentifier> objectIds = new List<BACnetDatatypeObjectIdentifier>();

        public APDUComplexAckInGetAlarmSummary(BACnetInPacket pkt, BuildBuffer bbuf) : base(pkt)
        {
            // Each entry is an object identifier, an enumerated value and a bit string. Only the
            // identifier is kept; the other two are read just to move past them.
            while(bbuf.remainingSpace>0)
            {
                objectIds.Add(new BACnetDatatypeObjectIdentifier(bbuf));
                Reports.MessageTodo("m0352 - dont just discard these", ReleaseTarget.RELEASE);
                bbuf.DecodeApplicationTagEnum();
                new BACnetDatatypeBitString(bbuf);
            }
        }
    }
}
