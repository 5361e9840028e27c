/*
 * Decodes one log record from a BuildBuffer in a fixed order: a timestamp inside context tag 0,
 * one datum inside context tag 1, then optional status flags under context 2. The inner tag number
 * of the datum picks a bit string, boolean, real, enumerated, unsigned or signed value, and any
 * other number throws.
 */
namespace BACnetLibrary
{
	public class BACnetLogRecord : BACnetDatatype
	{
		private BACnetDateTime timeStamp;
		private BACnetDatatype logDatum;
		private BACnetStatusFlags statusFlags;

		public BACnetLogRecord (BuildBuffer bbuf)
		{
			bbuf.AssertConstructedContextOpeningTag (0);
			this.timeStamp = new BACnetDateTime (bbuf);
			bbuf.AssertConstructedContextClosingTag (0);
			bbuf.AssertConstructedContextOpeningTag (1);
			{
				int tagno;
				int tagdata;
				bool opening;
				// tagdata is passed on as the payload size for the bit string, enumerated,
				// unsigned and signed cases.
				bbuf.DecodeTag (out tagno, out tagdata, out opening);
				switch (tagno)
				{
					case 0:
						this.logDatum = BACnetDatatypeBitString.DecodePayload (bbuf, tagdata);
						break;
					case 1:
						// A boolean datum is one payload byte, and any nonzero value reads as
						// true.
						this.logDatum = new BACnetDatatypeBoolean (bbuf.GetByte () != 0);
						break;
					case 2:
					    this.logDatum = new BACnetDatatypeReal ((double)bbuf.DecodePayloadReal ());
						break;
					case 3:
						this.logDatum = new BACnetDatatypeEnumerated (bbuf.DecodeGenericUIntBytes (tagdata));
						break;
					case 4:
						this.logDatum = new BACnetDatatypeUnsignedInt (bbuf.DecodeGenericUIntBytes (tagdata));
						break;
					case 5:
						this.logDatum = new BACnetDatatypeSignedInt (bbuf.DecodeGenericIntBytes (tagdata));
						break;
                    default:
						throw new BaseLibrary.ProgrammingException ("m1874 - " + tagno.ToString());
				}
			}
			bbuf.AssertConstructedContextClosingTag (1);
			// When context 2 is absent, statusFlags stays null and string.Format prints nothing in
			// its place.
			if (bbuf.CheckContext (2))
			{
				this.statusFlags = new BACnetStatusFlags (bbuf.DecodeContextBitString (2));
			}
		}

		public override string ToString ()
		{
			return string.Format ("{0} {1} {2}", this.timeStamp, this.statusFlags, this.logDatum);
		}
	}
}
