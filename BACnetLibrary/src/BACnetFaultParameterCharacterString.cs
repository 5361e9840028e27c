/*
 * Holds the character strings of a character-string fault parameter, decoded from a list inside
 * context tag 0.
 */
using BaseLibrary;
using System.Collections.Generic;

namespace BACnetLibrary
{
	public class BACnetFaultParameterCharacterString : BACnetFaultParameter
	{
		public List<BACnetDatatypeCharacterString> listOfFaultValues = new List<BACnetDatatypeCharacterString>();

		public BACnetFaultParameterCharacterString(BuildBuffer bbuf)
		{
			bbuf.AssertConstructedContextOpeningTag(0);
			while (true)
			{
				if (bbuf.CheckConstructedContextClosingTag(0))
					break;
				listOfFaultValues.Add(new BACnetDatatypeCharacterString(bbuf));
			}
			bbuf.AssertConstructedContextClosingTag(0);
		}

		public override string ToString()
		{
			string res = "";
			foreach (var item in listOfFaultValues)
			{
				res += item.ToString() + ", ";
			}
			// Joins the strings with ", " and trims the trailing separator. An empty list gives an
			// empty string.
			return res.Trim(',', ' ');
		}
	}

}
