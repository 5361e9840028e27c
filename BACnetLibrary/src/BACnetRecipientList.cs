/*
 * Holds destinations, starting with the one given to the constructor, and encodes them one after
 * another with no enclosing tags.
 */
using System.Collections.Generic;

namespace BACnetLibrary
{
	public class BACnetRecipientList : BACnetDatatype
	{
		List<BACnetDestination> recipientList = new List<BACnetDestination> ();

		public BACnetRecipientList (BACnetDestination destination)
		{
			this.recipientList.Add (destination);
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			foreach (BACnetDestination item in this.recipientList)
				item.EncodeConstructedData (bbuf);
		}
	}
}
