/*
 * Keeps a shared list of known devices and a separate list of foreign-device entries. Establish
 * returns the listed device that equals the given one, or else adds the given device and returns
 * it. All of this runs under a lock on dbList, so equal devices resolve to one shared instance.
 * Clear empties dbList only.
 */
using System;
using System.Collections.Generic;
using BaseLibrary;

namespace BACnetLibrary
{
    public class SiteDB
    {
        public SiteDB()
        {
        }

        public void Add(BACnetPacket pkt)
        {
            // Anything other than a BACnetInPacket throws here; a received packet passes the
            // check.
            if (pkt is BACnetInPacket == false)
			{
				throw new ProgrammingException("m0542 - Processing the wrong type of BACnet Packet");
			}
			MessageTypeApp apdu = pkt.messageAPDU;
            if (apdu == null)
            {
            }
        }


		public List<BACnetDevice> dbList = new List<BACnetDevice>();


		public BACnetDevice Establish(BACnetDevice device)
        {
            lock (dbList)
            {
                int index = dbList.FindIndex(f => f.Equals(device));
                if (index >= 0)
                {
                    return dbList[index];
                }
                else
                {
                    dbList.Add(device);
                    return device;
                }
            }
        }

		public List<ForeignDeviceEntry> fdt2 = new List<ForeignDeviceEntry>();
        public void Clear()
		{
			lock (dbList)
            {
                dbList.Clear();
            }
        }
	}
}
