/*
 * Notification-class object that sends its parent device a confirmed SUBSCRIBE_COV request for its
 * own object ID, asking for unconfirmed notifications over a fixed 3600-second lifetime.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_NotificationClass : BACnetObject
    {
        public BO_NotificationClass(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : base(device, boi)
        {
        }

		public void Subscribe()
		{
			BACnetOutPacket outPacket = new BACnetOutPacket(parentDevice);

			outPacket.SetDestinationAddress(parentDevice);

			outPacket.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV);

			// The process ID is fixed at 88, so every call sends the same value.
			outPacket.SetAckProcessID(88);

			outPacket.SetObjectID(propObjectID);

			outPacket.SetConfirmedNotifications(false);

			outPacket.SetLifetimeSeconds(3600);

			outPacket.EncodeAndSendConfirmedServicePacket(null);

		}
    }
}
