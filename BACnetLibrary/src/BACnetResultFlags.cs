/*
 * Bit string whose bit 1 is read as lastItem. Decoding reports any length other than three bits.
 */
namespace BACnetLibrary
{
	public class BACnetResultFlags : BACnetDatatypeBitString
	{
		public bool lastItem {
			get {
				return this.values [1];
			}
		}

		public BACnetResultFlags (BuildBuffer bbuf, int context) : base(bbuf, context)
		{
			if (this.values.Count != 3) {
				Reporters.Reports.MessageTodo ("m2155");
			}
		}
	}
}
