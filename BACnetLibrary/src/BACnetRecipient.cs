/*
 * Represents a recipient that is either a device object identifier under context tag 0 or a
 * network address under context tag 1, and encodes it back with the same tag. When both fields are
 * set, encoding and ToString use the object identifier. MakeMeUnique gives this recipient an
 * instance number one above the highest among the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
	public class BACnetRecipient : BACnetDatatype
	{
		BACnetDatatypeObjectIdentifier recipientOID;
		BACnetAddress bacnetAddress;

		static UniqueUIntManager uniqueProcessIdmanager = new UniqueUIntManager ();

		public BACnetRecipient ()
		{
		}

		public BACnetRecipient (BACnetDatatypeObjectIdentifier oid)
		{
			this.recipientOID = oid;
		}

		public BACnetRecipient (BACnetAddress addr)
		{
			this.bacnetAddress = addr;
		}

		public BACnetRecipient (BuildBuffer bbuf)
		{
			// Any tag other than 0 or 1 is a protocol error.
			switch (bbuf.CheckContextTag ()) {
			case 0:
				this.recipientOID = new BACnetDatatypeObjectIdentifier (bbuf, 0);
				break;
			case 1:
				this.bacnetAddress = new BACnetAddress (bbuf, 1);
				break;
			default:
				throw new BaseLibrary.ProtocolException ("m0875", BaseLibrary.ProtocolException.ExceptionType.Panic);

			}
		}

		public override void MakeMeUnique (IEnumerable<BACnetDatatype> listOfOthers)
		{
			// With no others, a fixed device instance 1 and a fixed address are used.
			if (listOfOthers.Count() == 0) {
				this.recipientOID = new BACnetDatatypeObjectIdentifier (BACnetEnums.OBJECT_TYPE.DEVICE, 1, false);
				this.bacnetAddress = new BACnetAddress (22, new byte[]{ 24 });
			} else {
				// Recipients that have only an address are skipped. For example, others with
				// instances 3 and 7 give 8. Every item must be a BACnetRecipient, or the foreach
				// cast throws.
				uint max = 0;
				foreach (BACnetRecipient item in listOfOthers) {
					if (item.recipientOID != null && item.recipientOID.objectInstance > max) {
						max = item.recipientOID.objectInstance;
					}
				}
				// The current object type is kept when there is one, otherwise DEVICE.
				// bacnetAddress keeps its old value, but the new identifier takes precedence when
				// encoding.
				this.recipientOID = new BACnetDatatypeObjectIdentifier (this.recipientOID != null ? this.recipientOID.objectType : BACnetEnums.OBJECT_TYPE.DEVICE, max + 1, false);
			}
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			if (this.recipientOID != null) {
				this.recipientOID.EncodeContextTag (bbuf, 0);
			} else if (this.bacnetAddress != null) {
				this.bacnetAddress.EncodeContextTag (bbuf, 1);
			} else {
				throw new BaseLibrary.ProgrammingException ("m0220");
			}
		}

		public override string ToString ()
		{
			if (this.recipientOID != null) {
				return this.recipientOID.ToString ();
			} else if (this.bacnetAddress != null) {
				return this.bacnetAddress.ToString ();
			} else {
				throw new BaseLibrary.ProgrammingException ("m0883");
			}
		}

		/// <summary>
		/// Compares by identifier when both sides have one, otherwise by address when both have
		/// one. A recipient with only an identifier never equals one with only an address.
		/// </summary>
		public override bool Equals (object obj)
		{
			BACnetRecipient rhs = obj as BACnetRecipient;
			if (rhs == null)
				return false;
			else if (this.recipientOID != null && rhs.recipientOID != null)
			{
				return this.recipientOID.Equals (rhs.recipientOID);
			} else if (this.bacnetAddress != null && rhs.bacnetAddress != null)
			{
				return this.bacnetAddress.Equals (rhs.bacnetAddress);
			}
			return false;
		}
	}
}
