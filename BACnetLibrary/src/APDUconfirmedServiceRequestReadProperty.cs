/*
 * Carries a ReadProperty request: an object identifier with context tag 0, a property identifier
 * with tag 1 and an optional array index with tag 2. Outgoing requests are built from these values
 * and written by Encode2, which can also write deliberately malformed tags when a forced error is
 * set on the packet. Incoming requests are decoded by the receiving constructor. Respond then
 * looks up the object and property in the local device and sends back either an error PDU or a
 * Complex-ACK carrying the same invoke ID, on the route the request came in on. ApplyAlias can
 * change the device instance before that lookup.
 */
using System;
using System.Collections.Generic;

namespace BACnetLibrary
{
    /// <summary>
    /// "Object Identifier [0] BACnetObjectIdentifier
    /// Property Identifier [1] BACnetPropertyIdentifier
    /// Property Array Index [2] Unsigned OPTIONAL"
    /// </summary>
    public class APDUconfirmedServiceRequestReadProperty : APDUconfirmedServiceRequest
    {
        #region constructorsForSendingPackets

        // This is now the option for header only tho......
        public APDUconfirmedServiceRequestReadProperty(BACnetOutPacket pkt) : base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY)     // Constructor for sending packets
        {
        }

        /// <summary>
        /// Create a reader. The Invoke ID is automatically assigned
        /// </summary>
        public APDUconfirmedServiceRequestReadProperty(BACnetDatatypeObjectIdentifier objIdentifier, PROPERTY_ID pid, UInt32? arrayIndex = null) : base(CONFIRMED_SERVICE.READ_PROPERTY, MAX_APDU.UP_TO_1476)
        {
            objectID = objIdentifier;
            propertyID = new BACnetDatatypePropertyID(pid);
            // A null arrayIndex means the whole property is read, and Encode2 then leaves out tag
            // 2.
            this.arrayIndex = arrayIndex;
        }
        #endregion

        public APDUconfirmedServiceRequestReadProperty(BACnetInPacket pkt, BuildBuffer bbuf, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY)     // ASHRAE 135 - 15.5
        {
            // The tags are decoded in the order they appear on the wire: object identifier, then
            // property identifier.
            objectID     = new BACnetDatatypeObjectIdentifier(bbuf, 0);           // ASHRAE 135 - 15.5
            propertyID = new BACnetDatatypePropertyID(bbuf, 1);
            // Whether an index is present depends only on bytes being left after tag 1, unlike
            // WriteProperty, which checks the tag number with CheckContext.
            if (bbuf.remainingSpace > 0)            // some requests carry only the two tags, without an array index
            {
                arrayIndex = bbuf.DecodeContextTagUInt(2);
            }
        }

        public override string ToString()
        {
            string s = string.Format("Read Property / {1}, {2}", confReqHeader?.crHeaderInvokeID, objectID, propertyID);
            // An index is shown as a suffix, so index 3 appends "[3]".
            if (arrayIndex != null) s += "[" + arrayIndex.Value.ToString() + "]";
            return s;
        }

        /// <summary>
        /// Applies only when the target is a Device object. The first alias whose aliasInstance
        /// equals the object instance replaces it with that alias's deviceInstance, so an alias
        /// from 100 to 5 turns device 100 into device 5. Later aliases are not checked, and with no
        /// match the identifier is left unchanged.
        /// </summary>
        public override void ApplyAlias(List<DeviceAlias> aliasList)
        {
            if (objectID.objectType != BACnetEnums.OBJECT_TYPE.DEVICE) return;
            foreach (DeviceAlias da in aliasList)
            {
                if (objectID.objectInstance == da.aliasInstance)        // same instance => translate
                {
                    objectID.objectInstance = da.deviceInstance;
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the header, then the object identifier, then the property identifier. The
        /// forced-error checks are tried in order and only the first that matches takes effect.
        /// Returns the invoke ID so the caller can match the reply.
        /// </summary>
        protected override byte? Encode2()
        {
            EncodeAPDUheader();
            objectID.EncodeContextTag(bbuf, 0);
            if (checkForForcedError(BACnetOutPacket.FORCED_ERRORS.ForgetPropertyID))
            {
            }
            else if (checkForForcedError(BACnetOutPacket.FORCED_ERRORS.wrongTagNumber))
            {
                // Under wrongTagNumber, the property identifier goes out with context tag 7
                // instead of 1.
                bbuf.EncodeContextTag(7, (int)propertyID.value);        // 7 - invalid context code
            }
            else if (checkForForcedError(BACnetOutPacket.FORCED_ERRORS.wrong8BitTagNumber))
            {
                // BACnet tag numbers above 14 need an extra tag-number octet, so tag 58 tests that
                // longer form while still fitting in one octet.
                bbuf.EncodeContextTag(58, (int)propertyID.value);        // 58 - invalid context code, 3 octets, but < 255      BTC
            }
            else
            {
                bbuf.EncodeContextTag(1, (UInt32)propertyID.value);
            }
            // The index is written only when one was set. The oversizedIndex forced error switches
            // it to the oversized encoder.
            if (arrayIndex != null)
            {
                if (checkForForcedError(BACnetOutPacket.FORCED_ERRORS.oversizedIndex))
                {
                    bbuf.EncodeContextTagOversized(2, (int)(arrayIndex.Value));
                }
                else
                {
                    bbuf.EncodeContextTag(2, arrayIndex.Value);
                }
            }
            // The forced error ForgetPropertyID leaves tag 1 out entirely; its branch above is
            // empty on purpose.
            return confReqHeader.crHeaderInvokeID;
        }

        public override void Respond()
        {
            MessageTypeApp errorMessage = null;

            // Which object to access
            BACnetObject bobject = bacnetManager.device.FindObject(objectID);
            // An unknown object is answered with error class OBJECT, code UNKNOWN_OBJECT, and
            // handling stops there.
            if (bobject == null)
            {
                errorMessage = new APDUConfirmedServiceErrorPDU(MessageTypeApp.ERROR_CLASS.OBJECT, MessageTypeApp.ERROR_CODE.UNKNOWN_OBJECT, this.confirmedServiceChoice_local, confReqHeader.crHeaderInvokeID);
                BACnetOutPacket pkt = new BACnetOutPacket((BACnetRoute)parentBACnetInPacket.route, errorMessage);
                pkt.EncodeAndSendPacket(false);
                return;
            }

            // Which property
            BACnetProperty prop = bobject.FindProperty(propertyID.value);
            // A missing property gets error class OBJECT, code UNKNOWN_PROPERTY.
            if (prop == null)
            {
                errorMessage = new APDUConfirmedServiceErrorPDU(MessageTypeApp.ERROR_CLASS.OBJECT, MessageTypeApp.ERROR_CODE.UNKNOWN_PROPERTY, confirmedServiceChoice_local, confReqHeader.crHeaderInvokeID);
                BACnetOutPacket pkt = new BACnetOutPacket((BACnetRoute)parentBACnetInPacket.route, errorMessage);
                pkt.EncodeAndSendPacket(false);
                return;
            }
            if (prop is BACnetPropertyPresentValue)         // assuming PV is also EventDetected !!!!!!!
            {
                BACnetPropertyPresentValue pvProp = (BACnetPropertyPresentValue)prop;
                // A present value that holds null is answered with the same UNKNOWN_PROPERTY error
                // as a missing property.
                if (pvProp.value == null)
                {
                    errorMessage = new APDUConfirmedServiceErrorPDU(MessageTypeApp.ERROR_CLASS.OBJECT, MessageTypeApp.ERROR_CODE.UNKNOWN_PROPERTY, confirmedServiceChoice_local, confReqHeader.crHeaderInvokeID);
                    BACnetOutPacket pkt = new BACnetOutPacket((BACnetRoute)parentBACnetInPacket.route, errorMessage);
                    pkt.EncodeAndSendPacket(false);
                    return;
                }
                else (prop as BACnetPropertyPresentValue).Increment(4); // Just a hack to send events!!!!!!
            }

            // Send back the answer
            ConfComplexAckHeader compHdr = new ConfComplexAckHeader(((APDUconfirmedServiceRequestReadProperty)parentBACnetInPacket.bacnetMessage).confReqHeader.crHeaderInvokeID);  // mirror the invokeID
            // The errorMessage variable is reused here to hold the successful Complex-ACK built
            // from the object and property.
            errorMessage = new APDUComplexAckOut(bobject, prop, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY, compHdr);
            BACnetOutPacket pkt2 = new BACnetOutPacket((BACnetRoute)parentBACnetInPacket.route, errorMessage);
            pkt2.EncodeAndSendPacket(false);
        }

    }
}
