/*
 * Parses a ReadPropertyMultiple complex acknowledgement into a list of per-object results, each
 * holding per-property results that carry either a value or an error. Encode2 writes that list
 * back out after the complex-ack header and service choice.
 */
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class APDUComplexAckInReadPropertyMultiple : APDUComplexAckIn
    {
        public APDUComplexAckInReadPropertyMultiple(BACnetInPacket pkt, BuildBuffer bbuf) : base(pkt)
        {
            readAccessResultsList = new ListReadAccessResultList();
            // Each pass reads one object: its identifier in context tag 0, then constructed tag 1
            // enclosing that object's property results. This repeats until the pointer reaches the
            // buffer length.
            while (bbuf.ptr < bbuf.bbuflen)
            {
                ReadAccessResult rar = new ReadAccessResult();
                rar.objectIdentifier = new BACnetPropertyObjectIdentifier(bbuf, 0);

                bbuf.AssertConstructedContextOpeningTag(1);

                // Per property: the property id in context tag 2, an optional array index in
                // context tag 3, then either opening tag 4 for a value or opening tag 5 for an
                // error.
                while (!bbuf.CheckConstructedContextClosingTag(1))
                {
                    ReadAccessPropertyResult rap = new ReadAccessPropertyResult();
                    rap.propertyId = (PROPERTY_ID)bbuf.DecodeContextTagUInt(2);
                    if (bbuf.CheckContext(3))
                    {
                        rap.arrayIndex = bbuf.DecodeContextTagUInt(3);
                    }
                    // The byte is consumed here, so each case starts just after its opening tag;
                    // 0x3E is opening tag 3, 0x4E is opening tag 4 and 0x5E is opening tag 5.
                    switch (bbuf.GetByte())
                    {// application or context tag
                        case 0x3E:    // opening tag 3
                            Reports.MessageTodo("m0096 - should never happen, see above");
                            rap.arrayIndex = bbuf.DecodeContextTagUInt(3);
                            break;
                        case 0x4E:
                            // PropertyFactory builds the value for this object type, property id
                            // and array index. If the result carries meta comments, the whole
                            // acknowledgement is rejected with a ProtocolException.
                            rap.property = PropertyFactory(rar.objectIdentifier.objectID.objectType, rap.propertyId, rap.arrayIndex);
                            if (rap.property?.metacomments != null)
                            {
                                throw new ProtocolException("m2608 - " + rap.property.metacomments.ToString(), bbuf, ProtocolException.ExceptionType.ERROR_CODE);
                            }
                            if (!(bbuf.GetByte() == 0x4F))
                                throw new ProtocolException("m0127 - Closing Tag expected.", bbuf, ProtocolException.ExceptionType.ERROR_CODE);
                            break;

                        case 0x5E:
                            // An error block may be empty. If the next byte is already closing tag
                            // 5, no BACnetError is decoded and rap.error stays null.
                            if (bbuf.CheckByte != 0x5F)
                            {
                                rap.error = new BACnetError(bbuf);
                            }
                            if (bbuf.GetByte() != 0x5F)
                                throw new ProgrammingException("m0128");
                            break;
                        default:
                            throw new ProgrammingException("m0129");
                    }
                    rar.listOfResults.Add(rap);
                }
                bbuf.AssertConstructedContextClosingTag(1);
                readAccessResultsList.results.Add(rar);
            }
        }
        /// <summary>
        /// Writes the header, the service choice and each object result in list order, then returns
        /// the invoke ID held in the header.
        /// </summary>
        protected override byte? Encode2()
        {
            confComplexAckHeader.Encode(bbuf);
            bbuf.AddByte((byte)confirmedServiceChoice_local);
            foreach (ReadAccessResult rar in readAccessResultsList.results)
            {
                rar.Encode(bbuf);
            }
            return confComplexAckHeader.caHeaderInvokeID;
        }
        public override void Respond()
        {
        }
    }
}
