/*
 * Base class for every object that wraps a packet handed to an exchange, with shortcuts to the
 * packet's route and broadcast flag. Its value accessors throw until a subclass overrides them.
 */
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using BaseLibrary;

namespace BACnetLibrary
{
	public abstract class ExchangeType
	{
		public BACnetInPacket bacnetInPacket;

		/// <summary>
		/// Used by wrappers that have no packet, such as the timeout and error types; bacnetRoute
		/// then throws m1137.
		/// </summary>
		protected ExchangeType()
		{
			// No bacnetInPacket possible here !
		}

		public ExchangeType(BACnetInPacket pkt)
		{
			bacnetInPacket = pkt;
		}

		// convencience
		public BACnetRouteDirect bacnetRoute
		{
		    get
		    {
                // Throws rather than returning null, so callers need not check for a missing
                // packet or route.
                if (bacnetInPacket == null) throw new ProgrammingException("m1137");
                if (bacnetInPacket.route == null) throw new ProgrammingException("m1138");
                return bacnetInPacket.route;
		    }
		}

		// convencience
		public bool isGlobalBroadcast
		{
			// False when the packet, its header or its destination address is missing.
			get { return bacnetInPacket?.npci?.dadr?.isBroadcast ?? false;   }
		}

		public virtual MessageTypeApp GetBACnetAPDU()
		{
			throw new ExceptionNeedsAnOverrideMethod("m1911", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}

		public virtual BACnetDatatype GetBACnetDatatype()
		{
			throw new ExceptionNeedsAnOverrideMethod("m1305", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}

		public virtual uint ToUInt()
		{
			throw new ExceptionNeedsAnOverrideMethod("m1308", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}

		public virtual bool ToBool()
		{
			throw new ExceptionNeedsAnOverrideMethod("m1316", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}

		public virtual int ToInt(int? index = null)
		{
			throw new ExceptionNeedsAnOverrideMethod("m1643", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}
	}
}
