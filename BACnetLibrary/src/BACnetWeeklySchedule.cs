/*
 * Holds one daily schedule per weekday, Monday first, in the array passed to the base
 * BACnetDatatypeArray. Each day is encoded inside context tag 0, and a missing day is written as
 * an empty opening/closing pair.
 */
namespace BACnetLibrary
{
	public partial class BACnetWeeklySchedule : BACnetDatatypeArray
	{
		public BACnetWeeklySchedule()
			: base(new BACnetDailySchedule[7])
		{
			// Starts with seven empty days rather than nulls.
			for (int i = 0; i < 7; i++)
			{
				values[i] = new BACnetDailySchedule();
			}
		}

		/// <summary>
		/// A schedule with the given days (a new array holding the same day objects).
		/// </summary>
		public BACnetWeeklySchedule(BACnetDailySchedule[] days)
			: base((BACnetDailySchedule[])days.Clone())
		{
		}

		public override string ToString()
		{
			string res = "";

			string[] days = new string[7] { "Mon", "Tue", "Wed", "Thur", "Fri", "Sat", "Sun" };

			int cnt = 0;
			foreach (BACnetDailySchedule item in values)
			{
				res += days[cnt++] + ":";
				// A null day still gets its label, as in "Mon:,". The trailing comma is kept.
				if (item != null)
				{
					res += item.ToString();
				}

				res += ",";
			}
			return res;
		}


		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			// A one-element array writes only that day. Any other length writes indices 0 to 6.
			if (values.Length == 1)
			{
				if (values[0] != null)
				{
					values[0].EncodeConstructedContextData(bbuf, 0);
				}
				else
				{
					bbuf.EncodeContextOpeningTag(0);
					bbuf.EncodeContextClosingTag(0);
				}
			}
			else
			for (int i = 0; i < 7; i++)
			{
				if (values[i] != null)
				{
					values[i].EncodeConstructedContextData(bbuf, 0);
				}
				else
				{
					bbuf.EncodeContextOpeningTag(0);
					bbuf.EncodeContextClosingTag(0);
				}
			}
		}



		public override bool Equals(object obj)
		{
			BACnetWeeklySchedule other = obj as BACnetWeeklySchedule;
			if (other == null)
				return false;
			else
			{
				for (int i = 0; i < 7; i++)
				{
					BACnetDailySchedule myDayI = values[i] as BACnetDailySchedule;
					// An empty day equals a missing or empty day on the other side. A non-empty
					// day is compared with Equals.
					if (myDayI.values.Count == 0)
					{
						if (other.values[i] != null)
						{
							BACnetDailySchedule otherDayI = other.values[i] as BACnetDailySchedule;
							if (otherDayI.values.Count != 0)
								return false;
						}
					}
					else
					{
						if (!(values[i].Equals(other.values[i])))
							return false;
					}

				}
			}

			return true;
		}

		public override void MakeMeUnique()
		{
			foreach (BACnetDatatype item in values)
			{
				item.MakeMeUnique();
			}
		}

		public override BACnetDatatype Clone()
		{
			// The constructor copies the array, so the clone has its own slots but shares the
			// daily schedule objects.
			return new BACnetWeeklySchedule(values as BACnetDailySchedule[]);
		}
	}


}
