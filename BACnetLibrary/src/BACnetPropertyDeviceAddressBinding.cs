/*
 * Holds the device address binding property as a list of address bindings. The list is created
 * empty, from one object identifier and address, or decoded from a build buffer until the
 * constructed closing tag. Encode writes each binding with its application tag. MakeUniqueItem
 * produces a binding whose device instance and network number differ from those already in the
 * list.
 */
using System;
namespace BACnetLibrary
{
    public class BACnetPropertyDeviceAddressBinding : BACnetPropertyTypeList
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.DEVICE_ADDRESS_BINDING; }
        }

        public BACnetPropertyDeviceAddressBinding()
        {
        }

        public BACnetPropertyDeviceAddressBinding(BACnetDatatypeObjectIdentifier oid, BACnetAddress bacnetAddress)
        {
            BACnetAddressBinding id = new BACnetAddressBinding(oid, bacnetAddress);
            values.Add(id);
        }

        public BACnetPropertyDeviceAddressBinding(BuildBuffer bbuf)
        {
            while (!bbuf.CheckConstructedContextClosingTag())
                values.Add(new BACnetAddressBinding(bbuf));
        }

        public override void Encode(BuildBuffer bbuf)
        {
            // Bindings are written in list order, each with its own application tag, and no
            // enclosing tags are added here.
            foreach (BACnetDatatype dt in values)
                dt.EncodeApplicationTag(bbuf);
        }

        public override void SetProperty(BACnetProperty prop)
        {
            values = (prop as BACnetPropertyDeviceAddressBinding).values;
        }

        public override BACnetDatatype MakeUniqueItem()
        {
            // With no bindings yet nothing can clash, so a default binding is returned.
            if (values.Count == 0)
                return new BACnetAddressBinding();
            else
            {
                // Each manager is created with an upper value. Every number already used by a
                // binding is marked taken, and then one unused number is drawn from each manager.
                UniqueUIntManager networkNumbers = new UniqueUIntManager(65534);
                UniqueUIntManager deviceIds = new UniqueUIntManager(4194302);
                foreach (BACnetAddressBinding ab in values)
                {
                    networkNumbers.NoLongerUnique(ab.bacnetAddress.networkNumber);
                    deviceIds.NoLongerUnique(ab.deviceId.objectInstance);
                }
                // The new binding pairs a DEVICE identifier using the free instance with an
                // address on the free network number. That network number is cast to Int32, and
                // the MAC part is a BACnetMACAddressMSTP built from 7.
                BACnetAddressBinding newBinding = new BACnetAddressBinding(
                    new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, deviceIds.GetUniqueUInt()),
                    new BACnetAddress((Int32)networkNumbers.GetUniqueUInt(),new BACnetMACAddressMSTP(7)));
                return newBinding;
            }
        }

    }
}
