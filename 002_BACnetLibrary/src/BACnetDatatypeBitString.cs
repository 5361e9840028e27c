/*
 * Defines a weekday bit string whose default has all seven days set, and a lighting operation
 * enumeration decoded from a context tag.
 */
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
	public class BACnetDaysOfWeek : BACnetDatatypeBitString
	{
		public BACnetDaysOfWeek() : base(new bool[] { true, true, true, true, true, true, true })
		{
		}
		public BACnetDaysOfWeek(BuildBuffer bbuf) : base(bbuf)
		{
		}
	}

	public class BACwellaNiaingOperation : BACnetDatatypeEnumerated
	{
		/// <summary>
		/// Values are numbered from zero in declaration order, so none is 0 and stop is 10.
		/// </summary>
		public enum BACwellaNiaingOperationEnum
		{
			none,
			fade_to,
			ramp_to,
			step_up,
			step_down,
			step_on,
			step_off,
			warn,
			warn_off,
			warn_relinquish,
			stop
		}

		public BACwellaNiaingOperation(BuildBuffer bbuf, uint context) : base(bbuf, context)
		{
		}

	}
}
