/*
 * Turns a received application-layer message into a typed object, and encodes and decodes complex
 * acknowledgements. MessageTypeApp.Factory reads the high nibble of the first buffered byte to
 * choose the message kind. For complex acks it hands off to APDUComplexAckIn.Factory, which reads
 * the ack header and a service-choice byte and then lets a per-service constructor consume the
 * rest of the same buffer. Every step reads from the parent packet's buffer, so the order is
 * fixed: header, then service choice, then service body, each read once. Encoding goes through
 * Encode2, which writes into the parent packet's buffer in the same tag order the decoder reads.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Base for every application-layer message. Most virtual members here throw
    /// ExceptionNeedsAnOverrideMethod or ProgrammingException, so a subclass must override each
    /// member it is used through. The type-specific accessors below work only when this is the
    /// matching subclass.
    /// </summary>
    public abstract class MessageTypeApp : MessageType
    {
        /// <summary>
        /// Largest property identifier value: 2^22 − 1, the highest number that fits in 22 bits.
        /// </summary>
        public const int MAX_PROPERTY_ID = 4194303;
        /// <summary>
        /// Set by the constructor argument; Factory derives it from the first byte, and
        /// EncodeAPDUheader(svcChoice) overwrites it before encoding.
        /// </summary>
        public MessageTypeApp.PDU_TYPE pduType;
        public BACnetDatatypeCharacterString password;
        public uint processID;
        public BACnetDatatypeCharacterString bacnetObjectName;
        /// <summary>
        /// A BACnet property of which Value is a BACnetDatatype. Use bacnetProperty when you want to work with 
        /// <see cref="BACnetObject.BACnetObject"/>s and BACnetProperty is.
        /// <para>Unless you are certain, use GetBACnetApplicationData which will throw an exception if it cannot return
        /// a valid BACnetDatatype</para>
        /// </summary>
        public BACnetProperty bacnetProperty
        {
            // Routes through the virtual GetBacnetProperty, so a subclass override changes what
            // this property returns.
            get
            {
                return GetBacnetProperty();
            }
        }
        /// <summary>
        /// A BACnet property of which Value is a BACnetDatatype. Use bacnetProperty when you want to work with 
        /// <see cref="BACnetObject.BACnetObject"/>s and BACnetProperty is.
        /// <para>Unless you are certain, use GetBACnetApplicationData which will throw an exception if it cannot return
        /// a valid BACnetDatatype</para>
        /// </summary>
        /// <returns>Null or the OutValue</returns>
        /// <exception cref="ProgrammingException">If this message is neither a complex ack nor a confirmed service request.</exception>
        public virtual BACnetProperty GetBacnetProperty()
        {
            // Received complex acks return the value stored in returnedBacnetProperty by their
            // decoder; confirmed requests yield null, and any other message type throws
            // ProgrammingException.
            if (this is APDUComplexAckIn)
            {
                return (this as APDUComplexAckIn).returnedBacnetProperty;
            }
            else if(this is APDUconfirmedServiceRequest)
            {
                return null;
            }
            else
                throw new BaseLibrary.ProgrammingException("", null);
        }
        /// <summary>
        /// A BACnet property of which Value is a BACnetDatatype.
        /// <para>Unless you are certain, use GetBACnetApplicationData which will throw an exception if it cannot return
        /// a valid BACnetDatatype</para>
        /// </summary>
        /// <returns>Null or the OutValue</returns>
        /// <exception cref="ExceptionNeedsAnOverrideMethod">If you do not override this method correctly, it will stop your application in its tracks. </exception>
        public virtual BACnetDatatype GetBACnetApplicationData()
        {
            // Always throws in the base class, so callers get data only from subclasses that
            // override it.
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1806", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        //All inherited activities must know their object... 
        //and they must know their property
        /// <summary>
        /// An inherited class will know the objectID if it exists
        /// </summary>
        /// <returns>This object's Object Identifier</returns>
        public virtual BACnetDatatypeObjectIdentifier objectID { get; set; }
        /// <summary>
        /// If this method returns <value>null</value> then you can remove the property from the ApplicationData
        /// </summary>
        /// <returns>The property ID, if it exists.</returns>
        public virtual BACnetDatatypePropertyID propertyID { get; set; }
        /// <summary>
        /// Null means no array index; the Encode2 methods write context tag 2 only when this has a
        /// value.
        /// </summary>
        public virtual uint? arrayIndex { get; set; }
        /// <summary>
        /// An inherited class will know the unconfirmedServicechoice, if it exists, so this method will return that value
        /// </summary>
        public APDUUnconfirmedService.UNCONFIRMED_SERVICE? unconfirmedServiceChoice
        {
            // Only meaningful on an APDUUnconfirmedServiceRequest: on any other type the as-cast
            // gives null and the member access throws NullReferenceException.
            get
            {
                return (this as APDUUnconfirmedServiceRequest).unconfirmedServiceChoice_local;
            }
            // A null value throws InvalidOperationException from Nullable.Value, so this setter
            // cannot clear the choice.
            set
            {
                (this as APDUUnconfirmedServiceRequest).unconfirmedServiceChoice_local = value.Value;
            }
        }
        /// <summary>
        /// if This MessageTypeApp is an APDU of class <see cref="APDUConfirmedService"/> then return the important info
        /// <para/>If this MessageTypeApp is not an APDU of class <see cref="APDUConfirmedService"/> return <value>null </value>
        /// </summary>
        public APDUConfirmedService.CONFIRMED_SERVICE? confirmedServiceChoice
        {
            get
            {
                // Unlike the unconfirmed accessor, this one tolerates other message types, and the
                // getter returns null for them.
                APDUConfirmedService rval = this as APDUConfirmedService;
                if (rval == null) return null;
                else
                    return rval.confirmedServiceChoice_local;
            }
            set
            {
                APDUConfirmedService rval = this as APDUConfirmedService;
                // Writes to a message that is not an APDUConfirmedService are silently ignored.
                if (rval == null) return;
                // On a confirmed service, a null value throws InvalidOperationException here
                // instead of clearing the field.
                rval.confirmedServiceChoice_local = value.Value;
            }
        }
        /// <summary>
        /// If this MessageTypeApp is an APDURejectPDU, then the method will return APDURejectP.pduRejectReason
        /// <para/>Else this method throws an ExceptionNeedsAnOverrideMethod
        /// </summary>
        public APDURejectPDU.REJECT_REASON pduRejectReason
        {
            get
            {
                // Any message other than a reject throws instead of returning a default reason.
                if (this is APDURejectPDU)
                    return (this as APDURejectPDU).pduRejectReason;
                else
                    throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1409", this);
            }
        }
        public ABORT_REASON abortReason
        {
            get
            {
                // Reads localAbortReason from an APDUAbort; every other message type throws.
                if (this is APDUAbort)
                    return (this as APDUAbort).localAbortReason;
                else
                    throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1410", this);
            }
        }
        protected BuildBuffer bbuf
        {
            get
            {
                // Outgoing packets expose their build buffer and incoming ones their input buffer,
                // so encoders and decoders such as PropertyFactory both use this one property.
                if (parentBACnetPacket is BACnetOutPacket)
                {
                    return (parentBACnetPacket as BACnetOutPacket).bbuf;
                }
                else if (parentBACnetPacket is BACnetInPacket)
                {
                    return (parentBACnetPacket as BACnetInPacket).inbuf;
                }
                else
                {
                    Reporters.Reports.MessagePanic("m0618");    // Only BACnetOutPackets have BACnet Build Buffers, or Inpackets, which should not end up here
                    return null;    // for the compiler's benefit
                }
            }
        }     
        /// <summary>
        /// Used when building a message that has no packet yet; bbuf and checkForForcedError need a
        /// parent packet before they can be used.
        /// </summary>
        public MessageTypeApp(MessageTypeApp.PDU_TYPE pduType)
            : base()
        {
            this.pduType = pduType;
        }
        /// <summary>
        /// Passes the packet to the base constructor; bbuf, checkForForcedError and PropertyFactory
        /// all depend on parentBACnetPacket.
        /// </summary>
        public MessageTypeApp(MessageTypeApp.PDU_TYPE pduType, BACnetPacket pkt)
            : base(pkt)
        {
            this.pduType = pduType;
        }

        /// <summary>
        /// The first byte of an APDU is the PDU_TYPE. If the APU has already been decoded, it will be in pkt.messageAPDU
        /// otherwise we will use the inbuf to determine the nature of the APDU
        /// </summary>
        /// <param name="pkt"></param>
        /// <returns></returns>
        public static MessageTypeApp Factory(BACnetInPacket pkt)
        {
            BuildBuffer inbuf = pkt.inbuf;
            // An already decoded packet returns its cached message rather than reading the buffer
            // again, since decoding consumes buffer bytes.
            if (pkt.decoded)
            {
                Reporters.Reports.MessageTodo("m0011 - this should not happen anymore (now doing single decode on receipt)");
                return pkt.messageAPDU;
            }
            //--------------------------------------------------------------------
            if (inbuf.remainingSpace < 0)
            {
                // A negative remaining space means more bytes were consumed than the packet holds,
                // and this is reported as an illegal APDU length.
                throw new BaseLibrary.ProtocolException("m0112 - Illegal APDU length", BaseLibrary.ProtocolException.ExceptionType.ReceiveProtocol);
            }
            // The high nibble of the first byte is the PDU type, offset by 0x1000 (see PDU_TYPE)
            MessageTypeApp.PDU_TYPE pduType = (MessageTypeApp.PDU_TYPE) ((inbuf.CheckByte & 0xF0) | (int) (MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST) );
            MessageTypeApp rval = null;
            // Halts in the debugger only when the MessageTypeAPP break flag is set.
            if (BaseLibrary.BaseLib.CheckBreakPointFlag(BaseLibrary.BreakType.MessageTypeAPP)) System.Diagnostics.Debugger.Break();
            // Example: first byte 0x30 masks to 0x30, and OR with 0x1000 gives 0x1030,
            // COMPLEX_ACK. First byte 0x0C gives 0x1000, CONFIRMED_SERVICE_REQUEST. High nibbles
            // 0x8 to 0xF give 0x1080 to 0x10F0, which match no case and reach default.
            switch (pduType)
            {
                case MessageTypeApp.PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST:

                    rval = APDUUnconfirmedServiceRequest.Factory(pkt);
                    break;
                case MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST:
                    rval = APDUconfirmedServiceRequest.Factory(pkt, inbuf);
                    break;
                case MessageTypeApp.PDU_TYPE.SIMPLE_ACK:
                    rval = new APDUConfirmedServiceSimpleAck(pkt, inbuf);
                    break;
                case MessageTypeApp.PDU_TYPE.COMPLEX_ACK:
                    rval = APDUComplexAckIn.Factory(pkt, inbuf);
                    break;
                // Segment acks are only reported and leave rval null, so they end in the m1332
                // exception below.
                case MessageTypeApp.PDU_TYPE.SEGMENT_ACK:
                    Reporters.Reports.MessageTodo("m0113 - Segment ACK");
                    break;
                case MessageTypeApp.PDU_TYPE.ERROR:
                    rval = new APDUConfirmedServiceErrorPDU(pkt, inbuf);
                    break;
                case MessageTypeApp.PDU_TYPE.REJECT:
                    rval = new APDURejectPDU(pkt, inbuf);
                    break;
                case MessageTypeApp.PDU_TYPE.ABORT:
                    rval = new APDUAbort(pkt, inbuf);
                    break;
                default:
                    throw new BaseLibrary.ProtocolException("m0114 - Illegal PDU type", BaseLibrary.ProtocolException.ExceptionType.ReceiveProtocol);
            }
            // Also catches any sub-factory that returns null, so Factory never returns null.
            if (rval == null) throw new BaseLibrary.ProtocolException("m1332", inbuf, BaseLibrary.ProtocolException.ExceptionType.ReceiveProtocol);
            return rval;
        }



        /// <summary>
        /// Each value is the on-wire type nibble (0x00 to 0x70) plus 0x1000. Because Factory always
        /// ORs in 0x1000, it never yields Undefined.
        /// </summary>
        public enum PDU_TYPE 
        { 
            Undefined = 0x00, 
            CONFIRMED_SERVICE_REQUEST = 0x1000, 
            UNCONFIRMED_SERVICE_REQUEST = 0x1010, 
            SIMPLE_ACK = 0x1020, 
            COMPLEX_ACK = 0x1030, 
            SEGMENT_ACK = 0x1040, 
            ERROR = 0x1050, 
            REJECT = 0x1060, 
            ABORT = 0x1070 
        };            // see MessageTypeApp.Factory

        /// <summary>
        /// Used to determine if a forced error flag is set
        /// If the flag is set it is cleared and true is returned
        /// If the flag is not set no action is taken and false is returned
        /// </summary>
        /// <param name="fef">The FORCED_ERRORS flag to check</param>
        /// <returns>True if set (the flag has been reset)
        /// False if fef bit is not set or the flag is not matched</returns>
        public bool checkForForcedError(BACnetOutPacket.FORCED_ERRORS fef)
        {
            // The parent must be a BACnetOutPacket, or the cast throws InvalidCastException. Every
            // bit of fef must be set. With flags 0b0110 and fef 0b0010 the test passes and the
            // flags become 0b0100. With fef 0b1010 it fails and nothing changes. A zero fef always
            // passes and clears nothing.
            if ((((BACnetOutPacket)parentBACnetPacket).forcedErrorFlags & fef) == fef)
            {
                BACnetOutPacket p = (BACnetOutPacket)parentBACnetPacket;
                // Clearing the bits makes each forced error fire once: a second call with the same
                // flag returns false.
                p.forcedErrorFlags &= ~fef;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Overrides MUST NOT use base.
        /// Overrides MUST think of using this.
        /// Decodes a stream of bytes into data structures
        /// <para>Decode will normally "consume" data from the buffer each time you use it. Probably, if you decode the same
        /// property again it will not work. So don't decode the same object twice.</para>
        /// <para> Eventually this method will be overridden for the each and every class that inherits from MessageTypeApp.</para>
        /// </summary>
        /// <exception cref="ProgrammingException">The method was not overridden to encode the ack-specific attributes of the packet</exception>
        public virtual void Decode()
        {
            // Puts the runtime type name into the message so the failure names the subclass that
            // lacks an override.
            throw new BaseLibrary.ProgrammingException("m0743 - Override this method in : " + this.GetType().ToString(), null);
        }
        /// <summary>
        /// Overrides that want to extend the encoding MUST always clal base.EncodeAPDUheader when they start
        /// </summary>
        public virtual void EncodeAPDUheader()
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m0838", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
        /// <summary>
        /// This method should rarely be used.... mostly overrides. It sets the unconfirmed service choice and
        /// the pdu type to UNCONFIRMED_SERVICE_REQUEST, then encodes the APDU header
        /// </summary>
        /// <param name="svcChoice">The unconfirmed service choice</param>
        public void EncodeAPDUheader(APDUUnconfirmedService.UNCONFIRMED_SERVICE svcChoice)
        {
            // Both fields are set before the virtual header encoder runs, so the override writes
            // the new choice and type. The setter requires this to be an
            // APDUUnconfirmedServiceRequest.
            unconfirmedServiceChoice = svcChoice;
            pduType = PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST;
            EncodeAPDUheader();
        }
        /// <summary>
        /// Generic methods to handle WriteProperty from the application program
        /// </summary>
        /// <param name="allowBadDatatype">For testing the runtime system...
        /// typeString is supported.
        /// Primitive data is decoded into a typeString</param>
        /// <exception cref="ExceptionNeedsAnOverrideMethod">If this method is not properly overridden, deal with it.</exception>
        public virtual void SetValueToWrite(BACnetDatatype value, bool allowBadDatatype = false)
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m0139", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
        /// <summary>
        /// Overrides implement sets the property from the runtime 
        /// </summary>
        /// <param name="prop">A BACnet Property</param>
        /// <exception cref="ExceptionNeedsAnOverrideMethod">If this method is not properly overridden, deal with it.</exception>
        public virtual void SetPropertyToWrite(BACnetProperty prop)
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1891", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
        /// <summary>
        /// add a value to the list of values to write. 
        /// </summary>
        public virtual void AddValueToWrite(BACnetDatatype value)
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m0140", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
        /// <summary>
        /// Converts the first element of whatever bacnetproperty we have to an integer.. probably Unsigned Int. for
        /// the SetVariable from the packet     
        /// The index method is in effect ONLY IF the ApduAck is a ReadProperty ApduAck or a WriteProperty and the
        /// decoded length of the property is not 1.... i.e. it is a list.
        /// Otherwise, we don't care
        /// </summary>
        /// <param name="index">The index in the list property, only valid for List properties</param>
        /// <exception cref="ExceptionNeedsAnOverrideMethod">If this method is not properly overridden, deal with it.</exception>
        public override int ToInt(int? index = null)
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m0141", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }       

        public virtual ExchangeType ExchangeAllocator()
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1454", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }      

        public virtual RespType ResponseAllocator()
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1452", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Even ToString throws in the base, so formatting a subclass without an override, for
        /// example with string.Format, raises ExceptionNeedsAnOverrideMethod.
        /// </summary>
        public override string ToString()
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1217", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual void SetObjectID(BACnetDatatypeObjectIdentifier oid)
        {
            // Unlike most setters here, the base version works by itself and stores into the
            // virtual objectID property.
            objectID = oid;
        }

        public virtual void SetDeviceObjectID(BACnetDatatypeObjectIdentifier oid)
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m0269", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
        /// <summary>
        /// Most likely you want to encode a new Property Identifier. PROPERTY_ID is an int, but the Property identifier?
        /// Well, it is an "int" too. The catch is that the Property Identifier is not negotiated on sending...
        /// This is a choice made when you create a property to encode.... So the propertyID just becomes the chosen int.
        /// Test Engineers, however, want the ability to do really perverse and other things, and want to modify the 
        /// Property Identifier.
        /// Since we are already negotiated APDU with a property identifier, we are going to modify that identifier
        /// </summary>
        public virtual void SetPropertyID(PROPERTY_ID pid)
        {
            // Wraps the enum in a new BACnetDatatypePropertyID and replaces any identifier set
            // earlier, including a decoded one.
            propertyID = new BACnetDatatypePropertyID(pid);
        }

        /// <summary>
        /// Used for ReadProperty and WriteProperty
        /// </summary>
        /// <param name="priority">An application specific priority (1 to 16), or no priority, in which case
        /// null can be used</param>
        public virtual void SetPriority(int? priority)
        {
            throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1074", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
        public virtual void SetIndex(int index)
        {
            // The checked cast rejects negative indexes: SetIndex(-1) throws OverflowException
            // instead of storing 4294967295.
            arrayIndex = checked((uint)index);
        }
        /// <summary>
        /// Standard reasons run from 0 to 11; the two proprietary entries mark the lower and upper
        /// bounds of the proprietary range, 64 to 65535.
        /// </summary>
        public enum ABORT_REASON
        {
            OTHER = 0,
            BUFFER_OVERFLOW = 1,
            INVALID_APDU_IN_THIS_STATE = 2,
            PREEMPTED_BY_HIGHER_PRIORITY_TASK = 3,
            SEGMENTATION_NOT_SUPPORTED = 4,
            SECURITY_ERROR = 5,                         //  **@SECURITY@**   These reasons are not really used extensively.
            INSUFFICIENT_SECURITY = 6,                  //  **@SECURITY@**  If they come up, I will add more
            WINDOW_SIZE_OUT_OF_RANGE = 7,
            APPLICATION_EXCEEDED_REPLY_TIME = 8,
            OUT_OF_RESOURCES = 9,
            TSM_TIMEOUT = 10,           // Yes, this code only needs to be supported when Segmenting is on, but it is GOOD TO USE
            APDU_TOO_LONG = 11,
            FIRST_PROPRIETARY_ABORT_REASON = 64,
            LAST_PROPRIETARY_ABORT_REASON = 65535
        };
        /// <summary>
        /// Values are the application tag numbers. 13 to 15 are reserved, and 16 lies past the
        /// valid range.
        /// </summary>
        public enum APPLICATION_TAG
        {
            NULL = 0,
            BOOLEAN = 1,
            UNSIGNED_INT = 2,
            SIGNED_INT = 3,
            REAL = 4,           // float for VS
            DOUBLE = 5,
            OCTET_STRING = 6,
            CHARACTER_STRING = 7,
            BIT_STRING = 8,
            ENUMERATED = 9,
            DATE = 10,
            TIME = 11,
            OBJECT_ID = 12,
            RESERVE1 = 13,
            RESERVE2 = 14,
            /// <summary>
            /// Not to be used as an application tag
            /// </summary>
            APPLICATION_TAG_RESERVE3 = 15,
            /// <summary>
            /// Added for debugging. This value is not allowed in the stream per BACnet
            /// </summary>
            MAX_APPLICATION_TAG = 16
        }
        /// <summary>
        /// A BACnet enumeration to define the Error types of alll APDU introduced errors.
        /// </summary>
        public enum ERROR_CLASS
        {
            /// <summary>
            /// Description attributes give display text that can be read through
            /// System.ComponentModel reflection. Classes 0 to 6 are standard, MAX_ERROR_CLASS is
            /// one past them, and 64 to 65535 are proprietary.
            /// </summary>
            [System.ComponentModel.Description("Device")]
            DEVICE = 0, //     -   The choice of error-code parameter shall be from Error Codes for Error Class DEVICE.
            [System.ComponentModel.Description("Object")]
            OBJECT = 1, //     -   The choice of error-code parameter shall be from Error Codes for Error Class OBJECT.
            [System.ComponentModel.Description("Property")]
            PROPERTY = 2, //     -   The choice of error-code parameter shall be from Error Codes for Error Class PROPERTY.
            [System.ComponentModel.Description("Resources")]
            RESOURCES = 3,//     -   The choice of error-code parameter shall be from Error Codes for Error Class RESOURCES.
            [System.ComponentModel.Description("Security")]
            SECURITY = 4,//     -   The choice of error-code parameter shall be from Error Codes for Error Class SECURITY
            [System.ComponentModel.Description("Services")]
            SERVICES = 5,//     -   The choice of error-code parameter shall be from Error Codes for Error Class SERVICES
            [System.ComponentModel.Description("VT")]
            VT = 6,//     -   The choice of error-code parameter shall be from Error Codes for Error Class VT.
            [System.ComponentModel.Description("Max Error Class")]
            MAX_ERROR_CLASS = 7,
            [System.ComponentModel.Description("First Proprietary Error Class")]
            FIRST_PROPRIETARY_ERROR_CLASS = 64,
            [System.ComponentModel.Description("Last Proprietary Error Class")]
            LAST_PROPRIETARY_ERROR_CLASS = 65535
        }
        /// <summary>
        /// A complete listing of all of the error messages defined by ASHRAE. Modified with TBD error codes
        /// </summary>
        public enum ERROR_CODE
        {            
            /// <summary>
            /// Codes are grouped by error class, as the trailing comments show, not sorted by
            /// value. Description text is display text and can differ in spelling from the member
            /// name.
            /// </summary>
            [System.ComponentModel.Description("Other")]
            OTHER = 0,  //      -  ErrorClasses = { device, object, property, resources, services, vt }
            [System.ComponentModel.Description("Device Busy")]
            DEVICE_BUSY = 3,    //    -  ErrorClasses = { device }
            [System.ComponentModel.Description("Configuration in Progress")]
            CONFIGURATION_IN_PROGRESS = 2,
            [System.ComponentModel.Description("Operational Problem")]
            OPERATIONAL_PROBLEM = 25,   //    -  ErrorClasses = { device }
            [System.ComponentModel.Description("Dynamic Creation not Supported")]
            DYNAMIC_CREATION_NOT_SUPPORTED = 4, //    -  ErrorClasses = { object }
            [System.ComponentModel.Description("No Objects of Specified Type")]
            NO_OBJECTS_OF_SPECIFIED_TYPE = 17,
            [System.ComponentModel.Description("Object Deletion not Permotted")]
            OBJECT_DELETION_NOT_PERMITTED = 23,
            [System.ComponentModel.Description("Object ID Already Exsists")]
            OBJECT_IDENTIFIER_ALREADY_EXISTS = 24,
            [System.ComponentModel.Description("Read Access Denied")]
            READ_ACCESS_DENIED = 27,
            [System.ComponentModel.Description("Unknown Object")]
            UNKNOWN_OBJECT = 31,
            [System.ComponentModel.Description("Unsupported Object Type")]
            UNSUPPORTED_OBJECT_TYPE = 36,
            [System.ComponentModel.Description("Character Set not Supported")]
            CHARACTER_SET_NOT_SUPPORTED = 41,
            [System.ComponentModel.Description("Datatype not Supported")]
            DATATYPE_NOT_SUPPORTED = 47,
            [System.ComponentModel.Description("Inconsistent Selection Criterion")]
            INCONSISTENT_SELECTION_CRITERION = 8, //     -  ErrorClasses = { property }
            [System.ComponentModel.Description("Invalid Array Index")]
            INVALID_ARRAY_INDEX = 42,
            [System.ComponentModel.Description("Invalid Data Type")]
            INVALID_DATA_TYPE = 9,
            [System.ComponentModel.Description("Not Cov Property")]
            NOT_COV_PROPERTY = 44,
            [System.ComponentModel.Description("Optional Functionality Not Supported")]
            OPTIONAL_FUNCTIONALITY_NOT_SUPPORTED = 45,
            [System.ComponentModel.Description("Propery is Not an Array")]
            PROPERTY_IS_NOT_AN_ARRAY = 50,
            [System.ComponentModel.Description("Unknown Property")]
            UNKNOWN_PROPERTY = 32,
            [System.ComponentModel.Description("Value Out of Range")]
            VALUE_OUT_OF_RANGE = 37,
            [System.ComponentModel.Description("Write Access Denied")]
            WRITE_ACCESS_DENIED = 40,
            [System.ComponentModel.Description("No Space for Object")]
            NO_SPACE_FOR_OBJECT = 18,   //    -  ErrorClasses = { resources }
            [System.ComponentModel.Description("No space to add List Element")]
            NO_SPACE_TO_ADD_LIST_ELEMENT = 19,
            [System.ComponentModel.Description("No Space to Write Property")]
            NO_SPACE_TO_WRITE_PROPERTY = 20,
            [System.ComponentModel.Description("Authentication Failed")]
            AUTHENTICATION_FAILED = 1,  //     -  ErrorClasses = { security }
            [System.ComponentModel.Description("Incompitable Security Levels")]
            INCOMPATIBLE_SECURITY_LEVELS = 6,
            [System.ComponentModel.Description("Invalid Operator Name")]
            INVALID_OPERATOR_NAME = 12,
            [System.ComponentModel.Description("Key Generation Error")]
            KEY_GENERATION_ERROR = 15,
            [System.ComponentModel.Description("Password Failure")]
            PASSWORD_FAILURE = 26,
            [System.ComponentModel.Description("Security not Supported")]
            SECURITY_NOT_SUPPORTED = 28,
            [System.ComponentModel.Description("Timeout")]
            TIMEOUT = 30,
            [System.ComponentModel.Description("COV Subscription Failed")]
            COV_SUBSCRIPTION_FAILED = 43,   //    -  ErrorClasses = { services }
            [System.ComponentModel.Description("Duplicate Name")]
            DUPLICATE_NAME = 48,
            [System.ComponentModel.Description("Duplicate Object ID")]
            DUPLICATE_OBJECT_ID = 49,
            [System.ComponentModel.Description("File Access Denied")]
            FILE_ACCESS_DENIED = 5,
            [System.ComponentModel.Description("Inconsistent Parameters")]
            INCONSISTENT_PARAMETERS = 7,
            [System.ComponentModel.Description("Invalid Configuration Data")]
            INVALID_CONFIGURATION_DATA = 46,
            [System.ComponentModel.Description("Invalid File Access Method")]
            INVALID_FILE_ACCESS_METHOD = 10,
            [System.ComponentModel.Description("Error Code Invalid File Start Position")]
            ERROR_CODE_INVALID_FILE_START_POSITION = 11,
            [System.ComponentModel.Description("Invalid Parameter Data Type")]
            INVALID_PARAMETER_DATA_TYPE = 13,
            [System.ComponentModel.Description("Invalid Time Stamp")]
            INVALID_TIME_STAMP = 14,
            [System.ComponentModel.Description("Missing Required Parameter")]
            MISSING_REQUIRED_PARAMETER = 16,
            [System.ComponentModel.Description("Property is not a List")]
            PROPERTY_IS_NOT_A_LIST = 22,
            [System.ComponentModel.Description("Service Request Denied")]
            SERVICE_REQUEST_DENIED = 29,
            [System.ComponentModel.Description("Unknown VT Class")]
            UNKNOWN_VT_CLASS = 34,  //     -  ErrorClasses = { vt }
            [System.ComponentModel.Description("Unknown VT Session")]
            UNKNOWN_VT_SESSION = 35,
            [System.ComponentModel.Description("No VT Session Available")]
            NO_VT_SESSIONS_AVAILABLE = 21,
            [System.ComponentModel.Description("VT Session Already Closed")]
            VT_SESSION_ALREADY_CLOSED = 38,
            [System.ComponentModel.Description("VT Session Termination Failure")]
            VT_SESSION_TERMINATION_FAILURE = 39,
            [System.ComponentModel.Description("Invalid Event State")]
            INVALID_EVENT_STATE = 73,
            /// <summary>
            /// Shares the value 1 with AUTHENTICATION_FAILED, so the two names compare equal, and
            /// Enum.ToString on that value may return either name.
            /// </summary>
            UTHENTICATION_FAILED = 0x01,
            /// <summary>
            /// Entries from here to the end carry no Description attribute.
            /// </summary>
            ABORT_BUFFER_OVERFLOW = 0x33,
            ABORT_INVALID_APDU_IN_THIS_STATE = 0x34,
            ABORT_PREEMPTED_BY_HIGHER_PRIORITY_TASK = 0x35,
            ABORT_SEGMENTATION_NOT_SUPPORTED = 0x36,
            ABORT_PROPRIETARY = 0x37,
            ABORT_OTHER = 0x38,
            INVALID_TAG = 0x39,    //     -  ErrorClasses none, but should be "Services"
            NETWORK_DOWN = 0x3A,
            REJECT_BUFFER_OVERFLOW = 0x3B,
            REJECT_INCONSISTENT_PARAMETERS = 0x3C,
            REJECT_INVALID_PARAMETER_DATA_TYPE = 0x3D,
            REJECT_INVALID_TAG = 0x3E,
            REJECT_MISSING_REQUIRED_PARAMETER = 0x3F,
            REJECT_PARAMETER_OUT_OF_RANGE = 0x40,
            REJECT_TOO_MANY_ARGUMENTS = 0x41,
            REJECT_UNDEFINED_ENUMERATION = 0x42,
            REJECT_UNRECOGNIZED_SERVICE = 0x43,
            REJECT_PROPRIETARY = 0x44,
            REJECT_OTHER = 0x45,
            UNKNOWN_DEVICE = 0x46,
            UNKNOWN_ROUTE = 0x47,
            VALUE_NOT_INITIALIZED = 0x48,
            NO_ALARM_CONFIGURED = 0x4A,
            LOG_BUFFER_FULL = 0x4B,
            LOGGED_VALUE_PURGED = 0x4C,
            NO_PROPERTY_SPECIFIED = 0x4D,
            NOT_CONFIGURED_FOR_TRIGGERED_LOGGING = 0x4E,
            UNKNOWN_SUBSCRIPTION = 0x4F,
            PARAMETER_OUT_OF_RANGE = 0x50,
            LIST_ELEMENT_NOT_FOUND = 0x51,
            BUSY = 0x52,
            COMMUNICATION_DISABLED = 0x53,
            SUCCESS = 0x54,

            ACCESS_DENIED = 0x55,
            BAD_DESTINATION_ADDRESS = 0x56,
            BAD_DESTINATION_DEVICE_ID = 0x57,
            BAD_SIGNATURE = 0x58,
            BAD_SOURCE_ADDRESS = 0x59,
            BAD_TIMESTAMP = 0x5A,
            CANNOT_USE_KEY = 0x5B,
            CANNOT_VERIFY_MESSAGE_ID = 0x5C,
            CORRECT_KEY_REVISION = 0x5D,
            DESTINATION_DEVICE_ID_REQUIRED = 0x5E,
            DUPLICATE_MESSAGE = 0x5F,
            ENCRYPTION_NOT_CONFIGURED = 0x60,
            ENCRYPTION_REQUIRED = 0x61,
            INCORRECT_KEY = 0x62,
            INVALID_KEY_DATA = 0x63,
            KEY_UPDATE_IN_PROGRESS = 0x64,
            MALFORMED_MESSAGE = 0x65,
            NOT_KEY_SERVER = 0x66,
            SECURITY_NOT_CONFIGURED = 0x67,
            SOURCE_SECURITY_REQUIRED = 0x68,
            TOO_MANY_KEYS = 0x69,
            UNKNOWN_AUTHENTICATION_TYPE = 0x6A,
            UNKNOWN_KEY = 0x6B,
            UNKNOWN_KEY_REVISION = 0x6C,
            UNKNOWN_SOURCE_MESSAGE = 0x6D,
            NOT_ROUTER_TO_DNET = 0x6E,
            ROUTER_BUSY = 0x6F,
            UNKNOWN_NETWORK_MESSAGE = 0x70,
            MESSAGE_TOO_LONG = 0x71,
            SECURITY_ERROR = 0x72,
            ADDRESSING_ERROR = 0x73,
            WRITE_BDT_FAILED = 0x74,
            READ_BDT_FAILED = 0x75,
            REGISTER_FOREIGN_DEVICE_FAILED = 0x76,
            READ_FDT_FAILED = 0x77,
            DELETE_FDT_ENTRY_FAILED = 0x78,
            DISTRIBUTE_BROADCAST_FAILED = 0x79,
            UNKNOWN_FILE_SIZE = 0x7A,
            ABORT_APDU_TOO_LONG = 0x7B,
            ABORT_APPLICATION_EXCEEDED_REPLY_TIME = 0x7C,
            ABORT_OUT_OF_RESOURCES = 0x7D,
            ABORT_TSM_TIMEOUT = 0x7E,
            ABORT_WINDOW_SIZE_OUT_OF_RANGE = 0x7F,
            FILE_FULL = 0x80,
            INCONSISTENT_CONFIGURATION = 0x81,
            INCONSISTENT_OBJECT_TYPE = 0x82,
            INTERNAL_ERROR = 0x83,
            NOT_CONFIGURED = 0x84,
            OUT_OF_MEMORY = 0x85,
            VALUE_TOO_LONG = 0x86,
            ABORT_INSUFFICIENT_SECURITY = 0x87,
            ABORT_SECURITY_ERROR = 0x88
        };
    }
    /// <summary>
    /// Class = MessageTypeApp
    /// CONFIRMED_SERVICE_REQUEST - These messages are not expect for reception... Another option might be to
    /// implement the FACTORY for these messages as well. For this case, we wiould want to ENCODE an APDU for
    /// these message classes before we could DECODE, as opposed to now, where it is the other way around... Not sure
    /// the value of encoding APDU's though.
    /// CONFIRMED_SERVICE_REQIEST - I am going to cheat and use the 4K for a "PPDU" meaning we want to encode rather than
    /// decode the APDU.
    /// </summary>
    public abstract class APDUConfirmedServiceComplexAck : APDUConfirmedService
    {
        /// <summary>
        /// Set after the service body is decoded by APDUComplexAckIn.Factory, or by the
        /// APDUComplexAckOut constructor. The Encode2 methods write it first and return its invoke
        /// ID.
        /// </summary>
        public ConfComplexAckHeader confComplexAckHeader;
        /// <summary>
        /// Most CONFIRMED_SERVICE ack's have a acknowledgment
        /// </summary>
        public int? filePosition;
        /// <summary>
        /// Filled by service decoders or PropertyFactory, and read back through GetBacnetProperty
        /// for received acks.
        /// </summary>
        public BACnetProperty returnedBacnetProperty;
        /// <summary>
        /// ToString prints this list when the single-property fields are not all set.
        /// </summary>
        public ListReadAccessResultList readAccessResultsList;

        public APDUConfirmedServiceComplexAck(BACnetPacket pkt)
            : base(PDU_TYPE.COMPLEX_ACK, pkt)
        {
        }
        public APDUConfirmedServiceComplexAck()
            : base(PDU_TYPE.COMPLEX_ACK)
        { }
        /// <summary>
        /// Uses the first form that is filled in: a single property (object, property and value all
        /// non-null), then the read-access result list, then the file position, and otherwise the
        /// fixed m1482 text.
        /// </summary>
        public override string ToString()
        {
            if (objectID != null && propertyID != null && returnedBacnetProperty != null)
            {
                return base.ToString() + " Cmplx Ack " + objectID.ToString() + " " + propertyID.ToString() + " " + returnedBacnetProperty.ToString();
            }
            else if (readAccessResultsList != null)
            {
                return readAccessResultsList.ToString();
            }
            else if (filePosition != null)
                return string.Format("Complex Ack: FilePosition {0}", filePosition.Value);
            else
                return "m1482 - Complex Ack not properly decoded";
        }
    }

    public class APDUComplexAckOut : APDUConfirmedServiceComplexAck
    {
        /// <summary>
        /// Supplied by the four-argument constructor. Encode2 takes the object identifier from
        /// ackObject, and the property ID and value from ackProperty.
        /// </summary>
        private BACnetObject ackObject;
        private BACnetProperty ackProperty;
        /// <summary>
        /// Ties the ack to an outgoing packet, so bbuf resolves to that packet's build buffer.
        /// </summary>
        public APDUComplexAckOut(BACnetOutPacket pkt)
            : base(pkt)
        {}
        /// <summary>
        /// Takes no packet and uses the parameterless base constructor. arrayIndex stays null
        /// unless SetIndex is called before encoding, so tag 2 is left out by default.
        /// </summary>
        public APDUComplexAckOut(BACnetObject obj, BACnetProperty prop, APDUConfirmedService.CONFIRMED_SERVICE svc, ConfComplexAckHeader confComplexAckHdr)
        {
            confComplexAckHeader = confComplexAckHdr;
            confirmedServiceChoice_local = svc;
            ackObject = obj;
            ackProperty = prop;
        }
        protected override byte? Encode2()
        {
            // Wire order: ack header, one service-choice byte, context 0 object ID, context 1
            // property ID, optional context 2 array index, then the value between opening and
            // closing context tag 3. This matches what APDUComplexAckIn.Factory and the
            // read-property constructor read.
            confComplexAckHeader.Encode(bbuf);
            bbuf.AddByte((byte)confirmedServiceChoice_local);
            ackObject.propObjectID.EncodeContextTag(bbuf, 0);
            bbuf.EncodeContextTag(1, ackProperty.propertyID.Value);
            if (arrayIndex != null) bbuf.EncodeContextTag(2, arrayIndex.Value);
            bbuf.EncodeContextOpeningTag(3);
            ackProperty.Encode(bbuf);
            bbuf.EncodeContextClosingTag(3);
            return confComplexAckHeader.caHeaderInvokeID;
        }
        public override string ToString()
        {
            return string.Format("Complex Ack {0}", confComplexAckHeader.caHeaderInvokeID);
        }
    }
    public class APDUComplexAckIn : APDUConfirmedServiceComplexAck
    {
        /// <summary>
        /// On Receipt of an ApduConfirmedServiceComplexAck
        /// CONVERT PACKET -->Packet type
        /// FIND ApduTypeAck
        /// CALL new DecoderXXX(Pkt)
        /// Check for property decoding
        /// Set Variable value
        /// </summary>
        /// <param name="parentpkt"></param>
        public APDUComplexAckIn(BACnetInPacket parentpkt)
            : base(parentpkt)
        {
        }
        
        /// <summary>
        /// Reads the ack header and then the service-choice byte from bbuf, and lets a per-service
        /// constructor consume the service body from the same buffer position.
        /// </summary>
        public static APDUComplexAckIn Factory(BACnetInPacket parentpkt, BuildBuffer bbuf)
        {
            APDUComplexAckIn rval = null;
            // The header is read first because it comes before the service choice. It is attached
            // to the result only after the body is decoded, so subclass constructors cannot see
            // it.
            ConfComplexAckHeader hdr = new ConfComplexAckHeader(bbuf);

            if (BaseLibrary.BaseLib.CheckBreakPointFlag(BaseLibrary.BreakType.ServiceComplexAck)) System.Diagnostics.Debugger.Break();
            // Type is the type of service
            APDUConfirmedService.CONFIRMED_SERVICE type = (APDUConfirmedService.CONFIRMED_SERVICE)bbuf.GetByte();
            // The choice is a single byte cast to the enum; values with no case go to default,
            // which reports them and throws.
            switch (type)
            {
                case APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY:
                    rval = new APDUComplexAckInReadProperty(parentpkt, bbuf);
                    break;
                case APDUConfirmedService.CONFIRMED_SERVICE.READ_RANGE:
                    rval = new APDUComplexAckInReadRange(parentpkt, bbuf);
                    break;
                case APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE:
                    rval = new APDUComplexAckInReadPropertyMultiple(parentpkt, bbuf);
                    break;
                case APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY:
                    Reporters.Reports.MessageTodo("m1017 - Decode write property");
                    throw new BaseLibrary.ProtocolException("m1017 - Write property complex ack cannot be decoded", BaseLibrary.ProtocolException.ExceptionType.ReceiveProtocol);
                case APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_WRITE_FILE:
                    // Atomic-write-file acks use the plain class and take only filePosition, a
                    // signed integer under context tag 0.
                    rval = new APDUComplexAckIn(parentpkt);
                    rval.filePosition = bbuf.DecodeContextTagSignedInt(0);
                    break;
                case APDUConfirmedService.CONFIRMED_SERVICE.GET_ALARM_SUMMARY:
                    rval = new APDUComplexAckInGetAlarmSummary(parentpkt, bbuf);
                    break;
                case APDUConfirmedService.CONFIRMED_SERVICE.GET_EVENT_INFORMATION:
                    rval = new APDUComplexAckGetEventInformation(parentpkt, bbuf);
                    break;
                case APDUConfirmedService.CONFIRMED_SERVICE.PRIVATE_TRANSFER:
                    rval = new APDUComplexAckPrivateTransfer(parentpkt, bbuf);
                    break;
                default:
                    // Reports the unhandled service name before the ProgrammingException is
                    // thrown.
                    Reporters.Reports.MessageTodo("m1018 Not ready to deal with this service yet " + type.ToString());
                    throw new BaseLibrary.ProgrammingException("m0350 - Could not decode, please contact info@vendor.example", null);
            }
            // Header and service choice are stored after construction and overwrite anything a
            // constructor set.
            rval.confComplexAckHeader = hdr;
            rval.confirmedServiceChoice_local = type;
            return rval;
        }


        /// <summary>
        /// Assuming that there will be a need to decode a property at some point, we are going to collect these methods
        /// under one method so we can determine what's failing easily.
        /// </summary>
        internal BACnetProperty PropertyFactory(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID propertyID, uint? arrayIndex)
        {
            // bbuf here is the parent's buffer, so this needs a parent packet. A null property
            // becomes ProtocolException m0018, which names the property.
            BACnetProperty p = BACnetProperty.Factory(objectType, propertyID, bbuf, arrayIndex);
            if (p == null)
            {
                throw new BaseLibrary.ProtocolException("m0018 - Unable to create property for " + propertyID.ToString(), BaseLibrary.ProtocolException.ExceptionType.ReceiveProtocol);
            }
            // Stored so that later bacnetProperty and ToInt calls return this value without
            // decoding again.
            returnedBacnetProperty = p;
            return returnedBacnetProperty;
        }
        public override ExchangeType ExchangeAllocator()
        {
            // Exchange allocation delegates to response allocation, so both return a
            // RespTypeComplexAck built from the received packet.
            return ResponseAllocator();
        }

        public override RespType ResponseAllocator()
        {
            return new RespTypeComplexAck(parentBACnetInPacket);
        }
        public override int ToInt(int? index = null)
        {
            // Reads through bacnetProperty, which resolves to returnedBacnetProperty for this
            // class. The index argument is not passed on here, unlike in the read-property
            // subclass.
            return bacnetProperty.ToInt();   // we need to decode this into the appropriate BACnetDataType
        }
        /// <summary>
        /// Does nothing when called for a received complex ack.
        /// </summary>
        public override void Respond()
        {
        }   
    }
    public class APDUComplexAckInReadProperty : APDUComplexAckIn
    {
        #region ///readProperty
        /// <summary>
        /// Decodes the read-property body in the order Encode2 writes it: object ID (tag 0),
        /// property ID (tag 1), optional array index (tag 2), then the value inside constructed tag
        /// 3. The header and service choice were already consumed by APDUComplexAckIn.Factory.
        /// </summary>
        public APDUComplexAckInReadProperty(BACnetInPacket pkt, BuildBuffer bbuf)
            : base(pkt)
        {
            objectID = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            propertyID = new BACnetDatatypePropertyID(bbuf, 1);
            // Tag 2 is optional, so it is checked before decoding; without it arrayIndex stays
            // null.
            if (bbuf.CheckContext(2))
            {
                arrayIndex = bbuf.DecodeContextTagUInt(2);
            }
            // Throws if opening tag 3 is missing, before any value bytes are read.
            bbuf.AssertConstructedContextOpeningTag(3);
            try
            {
                // The object type and property ID select the property decoder, and arrayIndex is
                // passed along to it.
                returnedBacnetProperty = BACnetProperty.Factory(objectID.objectType, propertyID.value, bbuf, arrayIndex);
            }
            catch   // Stick a breakpoint here to catch an error
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
            // If the property factory left no meta comments, closing tag 3 must follow. Otherwise
            // the closing tag is not checked, and the property's comments are moved onto this
            // message.
            if (returnedBacnetProperty.metacomments == null)
            {
                bbuf.AssertConstructedContextClosingTag(3);
            }
            else
            {
                BaseLibrary.MetaComment.Transfer(ref metaComments, returnedBacnetProperty.metacomments);
            }
        }
        protected override byte? Encode2()
        {
            // Same wire order as the constructor, preceded by the header and service-choice byte
            // that Factory consumed on receipt.
            confComplexAckHeader.Encode(bbuf);
            bbuf.AddByte((byte)confirmedServiceChoice_local);
            objectID.EncodeContextTag(bbuf, 0);
            bbuf.EncodeContextTag(1, propertyID.value);
            if (arrayIndex != null)
            {
                bbuf.EncodeContextTag(2, arrayIndex.Value);
            }
            bbuf.EncodeContextOpeningTag(3);
            // Writes the value through bacnetProperty, which GetBacnetProperty resolves to
            // returnedBacnetProperty.
            bacnetProperty.Encode(bbuf);
            bbuf.EncodeContextClosingTag(3);
            return confComplexAckHeader.caHeaderInvokeID;
        }
        /// <summary>
        /// Used to generate a string for the particular property being recovered.
        /// </summary>
        public override string ToString()
        {
            // With an index of 3 the output reads "Complex Ack [O.P[3] = [V]", where O, P and V
            // are the ToString results of the object ID, property ID and value. Without an index
            // the [3] part is left out.
            if (arrayIndex != null)
            {
                return string.Format("Complex Ack [{0}.{1}[{2}] = [{3}]",
                    objectID, propertyID, arrayIndex.Value, returnedBacnetProperty);
            }
            else
            {
                return string.Format("Complex Ack [{0}.{1}] = [{2}]",
                    objectID, propertyID, returnedBacnetProperty);
            }
        }
        /// <summary>
        /// Does nothing, like the base class version.
        /// </summary>
        public override void Respond()
        {
        }

        public override int ToInt(int? index = null)
        {
            // Forwards index to the property's ToInt, unlike APDUComplexAckIn.ToInt, which calls
            // it without an index.
            return returnedBacnetProperty.ToInt(index);
        }
        #endregion
    }
}
