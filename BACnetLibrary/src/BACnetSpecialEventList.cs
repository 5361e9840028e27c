/*
 * Holds an ordered list of special events and forwards encoding, MakeMeUnique and comparison to
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public class BACnetSpecialEventList : BACnetDatatype
	{

		public List<BACnetSpecialEvent> specialEventList = new List<BACnetSpecialEvent>();

		public BACnetSpecialEventList() : base()
		{
		}
		public BACnetSpecialEventList(List<BACnetSpecialEvent> seList) : base()
		{
			this.specialEventList = seList;
		}


		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			Reports.MessageTodo("m1507 - this is a hack. No idea if format is correct.", new System.DateTime(2017, 4, 4));
			// Events are written back to back with no surrounding tag. Each call also logs a to-do
			// message through Reports.MessageTodo.
			foreach (BACnetSpecialEvent item in specialEventList)
			{
				item.EncodeConstructedData(bbuf);
			}
		}

		public override void MakeMeUnique()
		{
			foreach (BACnetSpecialEvent item in specialEventList)
			{
				item.MakeMeUnique();
			}
		}

		public override string ToString()
		{
			return BaseLib.StringifyList(specialEventList);
		}

		public override BACnetDatatype Clone()
		{
			// Each event is rebuilt with a new time-value list, but the periods and time-value
			// entries are shared with the original.
			return new BACnetSpecialEventList(specialEventList.Select(se => new BACnetSpecialEvent(se.period, new List<BACnetTimeValue>(se.timeValues), (int)se.priority)).ToList());
		}

		public override bool Equals(object obj)
		{
			if ((obj is BACnetSpecialEventList) == false)
				return false;

			// Order matters: lists holding the same events in a different order are unequal.
			return specialEventList.SequenceEqual(((BACnetSpecialEventList)obj).specialEventList);
		}
	}

}
