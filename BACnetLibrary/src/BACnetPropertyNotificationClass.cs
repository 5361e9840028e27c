/*
 * Wraps an unsigned integer as a property whose ID is always NOTIFICATION_CLASS, while the base
 * class handles storage and buffer parsing.
 */
using BaseLibrary;

namespace BACnetLibrary
{
	public class BACnetPropertyNotificationClass : BACnetPropertyTypeUnsignedInt, IBACnetProperty
	{
		public override PROPERTY_ID? propertyID
		{
			get {
				return PROPERTY_ID.NOTIFICATION_CLASS;
			}
		}

		public BACnetPropertyNotificationClass(int intVal) : base(intVal)
		{
		}

		public BACnetPropertyNotificationClass(BACnetObject parentObject, int intVal) : base(parentObject, intVal)
		{
		}

		/// <summary>
		/// The fixed property ID goes to the base constructor together with the buffer.
		/// </summary>
		public BACnetPropertyNotificationClass(BuildBuffer bbuf) : base(PROPERTY_ID.NOTIFICATION_CLASS, bbuf)
		{}

		public BACnetPropertyNotificationClass(BACnetDatatype value, bool allowBadDatatype = false) : base(value)
		{
			if (value == null)
				return;

			// A null value returns earlier, so it is accepted whatever allowBadDatatype says; any
			// other non-unsigned datatype throws.
			if (!allowBadDatatype)
				if ((value as BACnetDatatypeUnsignedInt) == null)
					throw new ProgrammingException("m2514");
		}

		public BACnetPropertyNotificationClass()
		{}

		public override string ToString()
		{
            if(value.ToInt()==4194303) {
				return string.Format("Not Initialized ({0})", 4194303);
			}
            return base.ToString();
		}
	}
}
