using System;
using BaseLibrary;
using Reporters;
using static BACnetLibrary.BACnetEnums;

namespace BACnetLibrary
{
	/// <summary>
	/// E10.1.1 134.1-2010 Page 68. Section 10.1.1  The client sends an "I am" message. 
	/// </summary>
	/// <remarks>
	/// 
	/// "When this service is used to (broadcast) announce an initiating device's presence on the internetwork,
	///  the Device Object Identifier (the particular Device instance number)
	///  and Maximum APDU Length Accepted parameters shall be used"
	///  </remarks>
	public class APDUUnconfirmedServiceRequestIAm : APDUUnconfirmedServiceRequest
	{
		public BACnetPropertyVendorIdentifier vendorID;
		public BACnetPropertySegmentation segmentationSupported; // e.g. noSegmentation
		public BACnetPropertyMaxAPDUlen maxAPDUlen;


		public APDUUnconfirmedServiceRequestIAm(BACnetOutPacket pkt)
			: base(pkt, UNCONFIRMED_SERVICE.I_AM)
		{
		}

		public APDUUnconfirmedServiceRequestIAm(BACnetPropertyObjectIdentifier deviceOID, int maxAPDU, BACnetPropertySegmentation seg, VendorID ourVendorID)
		: base(UNCONFIRMED_SERVICE.I_AM)
		{
			objectID = deviceOID.objectID;
			vendorID = new BACnetPropertyVendorIdentifier(ourVendorID);
			segmentationSupported = seg;
			maxAPDUlen = new BACnetPropertyMaxAPDUlen(maxAPDU);
		}

		public APDUUnconfirmedServiceRequestIAm(BACnetOutPacket pkt, int deviceInstance)
			: base(pkt, UNCONFIRMED_SERVICE.I_AM)
		{
			objectID = new BACnetDatatypeObjectIdentifier(OBJECT_TYPE.DEVICE, (uint)deviceInstance);

			maxAPDUlen = new BACnetPropertyMaxAPDUlen(1497);
			segmentationSupported = new BACnetPropertySegmentation(BACnetPropertySegmentation.SEGMENTATION.NONE);
			vendorID = new BACnetPropertyVendorIdentifier(VendorID.BACTest);
		}

		/// <summary>
		/// Decode side. When we get a IAm in a BACnetPacket, this is the constructor we call to decode it.
		/// </summary>
		/// <param name="inbuf"></param>
		public APDUUnconfirmedServiceRequestIAm(BuildBuffer inbuf) :
			base(UNCONFIRMED_SERVICE.I_AM)
		{
			unconfirmedServiceChoice_local = UNCONFIRMED_SERVICE.I_AM;

			objectID = new BACnetDatatypeObjectIdentifier(inbuf);

			if (objectID.objectType != OBJECT_TYPE.DEVICE)
				MetaComment.AddError(ref this.metaComments, $"tpde00106 - Invalid ObjectID {objectID} for a Device.");

			maxAPDUlen = new BACnetPropertyMaxAPDUlen((int) inbuf.DecodeApplicationTagUInt());

			segmentationSupported = new BACnetPropertySegmentation((BACnetPropertySegmentation.SEGMENTATION)inbuf.DecodeApplicationTagEnum());
			vendorID = new BACnetPropertyVendorIdentifier(inbuf); // increments

			MetaComment.Transfer(ref metaComments,maxAPDUlen.metacomments);
			MetaComment.Transfer(ref metaComments,segmentationSupported.metacomments);
			MetaComment.Transfer(ref metaComments,vendorID.metacomments);

		}


		protected override byte? Encode2()
		{
			EncodeAPDUheader();

			objectID.EncodeApplicationTag(bbuf);
			maxAPDUlen.EncodeApplicationTag(bbuf);
			segmentationSupported.EncodeApplicationTag(bbuf);
			vendorID.EncodeApplicationTag(bbuf); // we know the type... don't we?

			return null;
		}

		public override void Respond()
		{
			return;
		}


		public override ReqType RequestAllocator()
		{
			return new ReqTypeIAm(parentBACnetInPacket);
		}

		public override string ToString()
		{
			return $"I-Am {objectID}, {vendorID}, {maxAPDUlen}, {segmentationSupported}";
		}

	}
}
