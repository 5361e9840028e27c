/*
 * Decodes a Text-Message unconfirmed request from a buffer in a fixed order. The order is the
 * source device, an optional message class given as a number or a string, then the priority and
 * the text. ToString shows the source device and whichever class was decoded.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class APDUUnconfirmedServiceRequestTextMessage : APDUUnconfirmedServiceRequest
    {
        public BACnetDatatypeObjectIdentifier textMessageSourceDevice;
        /// <summary>
        /// Decoding sets at most one of messageClassNumeric and messageClassCharacterString, and
        /// both stay null when no class was sent.
        /// </summary>
        public uint? messageClassNumeric;
        public BACnetDatatypeCharacterString messageClassCharacterString;
        public BACnetDatatypeCharacterString message;
        public BACnetDatatypeEnumerated messagePriority;

        public APDUUnconfirmedServiceRequestTextMessage(BuildBuffer inbuf) :
            base(UNCONFIRMED_SERVICE.TEXT_MESSAGE)
        {
            textMessageSourceDevice = new BACnetDatatypeObjectIdentifier(inbuf, 0);

            // The class is optional: without opening tag 1 the decoder goes straight on to the
            // priority at context 2.
            if (inbuf.CheckConstructedContextOpeningTag(1))
            {
                inbuf.AssertConstructedContextOpeningTag(1);
                byte tag;
                // The context number inside the bracket picks the choice: 0 for an unsigned number
                // and 1 for a character string. Any other number, or no context tag, raises a
                // ProtocolException.
                if (inbuf.GetContextTag(out tag))
                {
                    switch (tag)
                    {
                        case 0:
                            messageClassNumeric = inbuf.DecodeContextTagUInt(0);
                            break;
                        case 1:
                            messageClassCharacterString = new BACnetDatatypeCharacterString(inbuf, 1);
                            break;
                        default:
                            throw new ProtocolException("m1508 - Unknown Message_Class type", inbuf);
                    }
                }
                else
                    throw new ProtocolException("m1705 - Expecting uint or characterstring choice", inbuf);

                inbuf.AssertConstructedContextClosingTag(1);
            }

            // Priority (context 2) must be read before the text (context 3) because the buffer is
            // consumed in sequence.
            messagePriority = new BACnetDatatypeEnumerated(inbuf, 2);
            message = new BACnetDatatypeCharacterString(inbuf, 3);
            


        }


        protected override byte? Encode2()
        {
	        textMessageSourceDevice.EncodeContextTag(bbuf, 0);

	        Reports.MessageTodo("m2294",ReleaseTarget.KnownIssue );
	        return null;
        }

        public override string ToString()
        {
	        // The numeric class is tested first, which only matters for an object filled in by
	        // hand with both set.
	        if (messageClassNumeric != null)
	        {
		        return string.Format("{0} - {1}", textMessageSourceDevice, messageClassNumeric.ToString());
	        }
	        else if (messageClassCharacterString != null)
	        {
		        return string.Format("{0} - {1}", textMessageSourceDevice, messageClassCharacterString);
	        }
	        else
	        {
		        return string.Format("{0}", textMessageSourceDevice);
	        }
        }
    }
}
