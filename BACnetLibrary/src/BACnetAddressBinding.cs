/*
 * Pairs a device object identifier with a network address. Both are read and written in the same
 * order: the identifier first, with its application tag, then the address in its constructed form.
 * MakeMeUnique, Clone and Equals each work on these two parts. Equals throws when given anything
 * that is not a binding, rather than returning false.
 */
using System.Collections.Generic;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{

    public class BACnetAddressBinding : BACnetDatatype
    {
        internal BACnetDatatypeObjectIdentifier deviceId;
        internal BACnetAddress bacnetAddress;

        /// <summary>
        /// Fills both parts with fixed sample values so the binding can be encoded without any
        /// input.
        /// </summary>
        public BACnetAddressBinding() : base()
        {
            this.deviceId = new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, 333);
            this.bacnetAddress = new BACnetAddress(11, new byte[] { 0x18, });
        }

        /// <summary>
        /// Decodes in the order EncodeConstructedData writes: the identifier, then the address.
        /// </summary>
        public BACnetAddressBinding(BuildBuffer bbuf) : base()
        {
            this.deviceId = new BACnetDatatypeObjectIdentifier(bbuf);
            this.bacnetAddress = new BACnetAddress(bbuf);
        }

        public BACnetAddressBinding(BACnetDatatypeObjectIdentifier oid, BACnetAddress bacnetAddress)
        {
            this.deviceId = oid;
            this.bacnetAddress = bacnetAddress;
        }

        /// <summary>
        /// Sets this binding's instance to one above the largest instance in listOfOthers and keeps
        /// the object type. Others with instances 5 and 9 give 10, and an empty list gives 1. Each
        /// item is cast to BACnetAddressBinding.
        /// </summary>
        public override void MakeMeUnique(IEnumerable<BACnetDatatype> listOfOthers)
        {
            uint inst = 0;
            foreach (BACnetAddressBinding item in listOfOthers)
            {
                if (item.deviceId.objectInstance > inst)
                    inst = item.deviceId.objectInstance;
            }
            this.deviceId = new BACnetDatatypeObjectIdentifier(this.deviceId.objectType, inst + 1);
        }

        public override string ToString()
        {
            return string.Format("{0},{1}", this.deviceId.ToString(), this.bacnetAddress.ToString());
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            this.deviceId.EncodeApplicationTag(bbuf);
            this.bacnetAddress.EncodeConstructedData(bbuf);
        }

        public override bool Equals(object obj)
        {
            BACnetAddressBinding other = obj as BACnetAddressBinding;
            // Null or any other type throws ProgrammingException instead of returning false.
            if (other == null)
                throw new ProgrammingException("m0628");

            if (!this.deviceId.Equals(other.deviceId))
                return false;
            if (!this.bacnetAddress.Equals(other.bacnetAddress))
                return false;

            return true;
        }

        public override BACnetDatatype Clone()
        {
            // The clone holds the same identifier and address objects, so a change made through
            // one binding's parts shows in the other.
            return new BACnetAddressBinding(this.deviceId, this.bacnetAddress);
        }

        public override void MakeMeUnique()
        {
            this.bacnetAddress.MakeMeUnique();
        }

    }
}
