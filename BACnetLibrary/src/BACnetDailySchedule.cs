/*
 * A day's list of time/value entries, carried between an opening and a closing context tag 0.
 */
namespace BACnetLibrary
{
	public class BACnetDailySchedule : BACnetDatatypeList
	{
		public BACnetDailySchedule()
		{
		}

		public BACnetDailySchedule(BuildBuffer bbuf)
		{
			bbuf.AssertConstructedContextOpeningTag(0);
			// Reads entries until the closing tag 0 is reported, so an empty day is just the two
			// tags.
			while (true)
			{
				if (bbuf.CheckConstructedContextClosingTag(0))
					break;
				values.Add(new BACnetTimeValue(bbuf));
			}
			bbuf.AssertConstructedContextClosingTag(0);
		}



		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			bbuf.EncodeContextOpeningTag(0);
			foreach (BACnetTimeValue item in values)
			{
				item.EncodeConstructedData(bbuf);
			}

			bbuf.EncodeContextClosingTag(0);
		}

		/// <summary>
		/// Placeholder list element: the current local time paired with boolean false.
		/// </summary>
		protected override BACnetDatatype CreateDummyDataTypeForList()
		{
			return new BACnetTimeValue(new BACnetTime(System.DateTime.Now), new BACnetDatatypeBoolean(false));
		}
	}

}
