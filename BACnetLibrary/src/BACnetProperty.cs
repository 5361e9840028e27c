/*
 * Base class for every BACnet property, holding the property ID, the owning object and the decode
 * and encode entry points that concrete subclasses plug into. Three static Factory overloads
 * choose the subclass. One decodes a received BuildBuffer by switching on PROPERTY_ID. One builds
 * an empty property to send. One wraps the build overload with a parent object. The decode path
 * tries list-like properties first, then flags an empty property, then tries single-value
 * properties, and finally uses DecodeGeneric. Most value, encode and conversion members here throw
 * ExceptionNeedsAnOverrideMethod, so a subclass must override whatever its callers use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Reporters;
using System.Reflection;
using BaseLibrary;

namespace BACnetLibrary
{
	///////////////////////////////////////
	////// GENERIC PROPERTY CLASSES ///////
	///////////////////////////////////////

	//////////////////
	////// BASE //////
	//////////////////

	/// <summary>
	/// This is the base class of all BACnet properties
	/// </summary>
	public abstract class BACnetProperty : DecodeableObject, IBACnetProperty, ICloneable
	{
		/// <summary>
		/// Owning object. It is set by the constructor below or by Factory(parentObject, ...), but
		/// not by the objectType Factory overloads. GetDummyDatatypeForWrite, Clone, CloneUnique,
		/// Read and ReadPropertyMultipleArray all dereference it.
		/// </summary>
		public BACnetObject parentBACnetObject;
		/// <summary>
		/// Read-only view of the metacomments field inherited from DecodeableObject;
		/// GetMetaComments copies its entries.
		/// </summary>
		public MetaComment metaCommentsProperty {
			get {
				return metacomments;
			}
		}
		/// <summary>
		/// Backing store for propertyID. It stays null until a constructor or subclass assigns it,
		/// and the getter refuses to hand out that null.
		/// </summary>
		protected PROPERTY_ID? _propertyID;

		/// <summary>
		/// The ID of the property, this a mandatory member of a property
		/// </summary>
		public virtual PROPERTY_ID? propertyID {
			// Throws ProgrammingException m0847 while unset, so a returned value is never null and
			// callers such as Clone take .Value without checking.
			get {
				if (!_propertyID.HasValue)
					throw new ProgrammingException("m0847 - Incorrect subclassing of BACnetProperty or forgot to set propertyID for " + this.GetType().ToString());
				return _propertyID;
			}

			// Only this class and its subclasses can assign the ID, through the internal
			// constructor or their own constructors.
			protected set {
				_propertyID = value;
			}
        }
		/// <summary>
		/// Starts as null; nothing in this class assigns it, so any true or false value comes from
		/// outside.
		/// </summary>
		public bool? isWritable = null;

		/// <summary>
		/// Parses text into this property's datatype. The base only throws, so the text-to-value
		/// conversion exists only where a subclass overrides it.
		/// </summary>
		public virtual BACnetDatatype StringToDatatype(string strval) {
			throw new ExceptionNeedsAnOverrideMethod("m0769", MethodBase.GetCurrentMethod(), this);
		}
		/// <summary>
		/// Same contract as StringToDatatype but for one element of an array-valued property; the
		/// base throws.
		/// </summary>
		public virtual BACnetDatatype StringToDatatypeArrayElement(string strval) {
			throw new ExceptionNeedsAnOverrideMethod("m5555", MethodBase.GetCurrentMethod(), this);
		}



		/////////////////////////////
		////// CONSTRUCTORS /////////
		/////////////////////////////
		#region CONSTRUCTORS
		protected BACnetProperty() {
		}
		/// <summary>
		/// Assigns through the protected setter, so propertyID is readable as soon as construction
		/// finishes.
		/// </summary>
		internal BACnetProperty(PROPERTY_ID pid) {
			propertyID = pid;
		}
		/// <summary>
		/// Copy constructor. Both calls below are virtual and dispatch to the subclass overrides
		/// before the subclass's own constructor body runs, so those overrides must not depend on
		/// fields that body initialises.
		/// </summary>
		public BACnetProperty(BACnetProperty oldProperty) {
			this.propertyID = oldProperty.propertyID;

			// With only the base members, this passes a BACnetDatatypeNull into a SetValue that
			// throws; a subclass needs both overrides for the copy to work.
			this.SetValue(oldProperty.GetBACnetApplicationData());


		}
		#endregion CONSTRUCTORS

		/// <summary>
		/// Sets only the parent, so propertyID remains unset and its getter throws until the
		/// subclass assigns an ID.
		/// </summary>
		internal BACnetProperty(BACnetObject parentBACnetObject) {
			this.parentBACnetObject = parentBACnetObject;
        }

		////// TESTING ///////
		public bool EqualsType(PROPERTY_ID? type) {
			// Reading propertyID throws when it is unset, so this never reports two unset IDs as
			// equal.
			return propertyID == type;
		}
		public override bool Equals(Object obj) {
			// Equality is left entirely to subclasses; calling Equals on one that does not
			// override it throws instead of falling back to reference equality.
			throw new ExceptionNeedsAnOverrideMethod("m1726", MethodBase.GetCurrentMethod(), this);
		}


		public override int GetHashCode() {
			// Delegates to the base implementation and does not use propertyID or the value.
			return base.GetHashCode();
		}








		////// CONSTRUCTING ///////
		#region CONSTRUCTORS

		/// <summary>
		/// Returns the correct subclass based upon the value of a PROPERTY_ID.
		/// 
		/// If the datatype of the optional value parameter is not compatible with propertyID,
		/// then a ProgrammingException is thrown.
		/// 
		/// The value parameter retruns a single aval.
		/// For a datatype that has more than one value (e.g. a list), then they must be appended later
		/// The BACnetProperty.Factory(propertyID) call does not do this yet, and returns many missing fields
		/// </summary>
		/// <param name="propertyID"></param>
		/// <returns></returns>
		public static BACnetProperty Factory(BACnetObject parentObject, PROPERTY_ID pid, BACnetDatatype value = null, uint? arrayIndex = null, bool allowBadDatatype=false) {
			// Needs a parent with an object ID, because that object's type selects the subclass.
			// The new property is then attached to that parent, which the objectType overloads do
			// not do.
			try {
				// The null-conditional chain sends a null parent, a null propObjectID and a null
				// objectID to the same ProgrammingException m1939.
				if (parentObject?.propObjectID?.objectID == null) {
					throw new ProgrammingException("m1939");
				}

				// Arguments go to the build overload in its order: objectType, pid, arrayIndex,
				// value, allowBadDatatype.
				BACnetProperty p = BACnetProperty.Factory(parentObject.propObjectID.objectID.objectType, pid, arrayIndex, value, allowBadDatatype);
				p.parentBACnetObject = parentObject;
				return p;
			} catch { throw; }
		}

		/// <summary>
		/// Only use for diagnostics
		/// </summary>
		/// <returns></returns>
		public virtual BACnetDatatype GetDummyDatatypeForWrite() {
			/* For Diagnostics, There exists way more 
			 * approoriate dummy datatype for write inside
			 * chosen classes than the following default.
			 * Preference is gived to keep datatype conform
			 * inside this class.
			 */

			Type t = BACnetObject.ObjectPropertyDatatype(this.parentBACnetObject.propObjectID.objectID.objectType, this.propertyID.Value);
			// Looks up the datatype type that the parent's object type declares for this property.
			// When one is found, a default instance of it becomes the dummy write value.
			if (t != null) {
				BACnetDatatype x;
				// this try-catch is necessary for calls to BACnetProperty.Factory during the "initialising" phase where the call to r.objtype will fail
				try {
					// Activator.CreateInstance needs a parameterless constructor on the looked-up
					// type; any failure here or in SetDefaultValue propagates to the caller.
					x = (BACnetDatatype)System.Activator.CreateInstance(t);
					x.SetDefaultValue();
				} catch (Exception e) {
					throw e;
				}
				return x;
			} else {
				string className = this.GetType().ToString();
				Reports.MessageTodo(string.Format("m2174 - who is using this default for [{0}].[{1}]?", parentBACnetObject.propObjectID.objectID.objectType, className));
				return new BACnetDatatypeBoolean(false);
			}
		}
		/// <summary>
		/// Only use for diagnostics. There errors are often due to datatype error
		/// </summary>
		/// <returns></returns>
		public virtual BACnetDatatype GetIllegalDummyDatatypeForWriteTest() {
			// Produces a value whose datatype deliberately differs from the legal one, for
			// negative write tests. For example, a legal Real gives a CharacterString, while a
			// legal CharacterString or character-string array gives a Boolean.
			BACnetDatatype t = this.GetDummyDatatypeForWrite();
			BACnetDatatype tbad;
			if (t is BACnetDatatypeCharacterString || t is BACnetDatatypeArrayCharacterString) {
				tbad = new BACnetDatatypeBoolean(false);
			}
			else {
				tbad = new BACnetDatatypeCharacterString("DeliberatelyBadDatatype (A string)");
			}
			return tbad;
		}

		public object Clone() {
			// The current value is passed to Factory, which uses it only for the few property IDs
			// that consume a value, and is then applied again with SetValue so every subclass
			// receives it.
			BACnetDatatype v = GetBACnetApplicationData();
			// Goes through the parent-based Factory, so a property without a parent object gets
			// ProgrammingException m1939 rather than a clone.
			BACnetProperty p = BACnetProperty.Factory(parentBACnetObject,this.propertyID.Value, v);
			p.SetValue(GetBACnetApplicationData());
			return p;
		}
		/// <summary>
		/// Makes a deep-copy of the BACnetProrperty
		/// </summary>
		/// <returns></returns>
		public virtual BACnetProperty CloneUnique() {
			BACnetProperty p = BACnetProperty.Factory(parentBACnetObject,this.propertyID.Value);
			BACnetDatatype v = this.GetBACnetApplicationData();
			// The datatype is copied with its own CloneUnique before SetValue, so the new property
			// is not handed the same datatype object that this one returns.
			BACnetDatatype v2 = v.CloneUnique();
			p.SetValue(v2);
			return p;
		}

		#endregion CONSTRUCTORS



		#region DECODERS

		/// <summary>
		/// 
		/// </summary>
		/// <param name="propertyID"></param>
		/// <param name="bbuf"></param>
		/// <returns></returns>
	private static BACnetProperty DecodeGeneric(PROPERTY_ID propertyID, BuildBuffer bbuf) {
			// Fallback decoder for property IDs without a dedicated subclass. It collects every
			// datatype up to the constructed context closing tag and wraps them in a property
			// whose shape depends on the count.
			List<BACnetDatatype> listDatatype = new List<BACnetDatatype>();
			// An immediate closing tag means an empty value. That is tolerated and yields an empty
			// list, except for Priority_Array, which raises a ProtocolException carrying the
			// buffer.
			if (bbuf.CheckConstructedContextClosingTag()) {
				if (propertyID == PROPERTY_ID.PRIORITY_ARRAY) {
					throw new ProtocolException("tpde00017 - Priority_Array can never be an empty response", bbuf);
				}
			} else {
				while (!bbuf.CheckConstructedContextClosingTag()) {
					// Application-tagged items decode to one datatype each. Anything else is a
					// construction, which may contribute several datatypes at once, hence
					// AddRange.
					if (bbuf.isApplication) {
						BACnetDatatype val = bbuf.DecodeApplicationDatatype();
						listDatatype.Add(val);
					} else {
						listDatatype.AddRange(bbuf.DecodeConstruction());
					}
				}
			}

			BACnetProperty property;
			// Exactly one datatype gives BACnetPropertyWithSingleValue. Zero or two or more give
			// BACnetPropertyTypeList; for example, an empty value gives a list with no elements.
			if (listDatatype.Count == 1) {
				property = new BACnetPropertyWithSingleValue(propertyID, listDatatype[0]);
			}
			else {
				property = new BACnetPropertyTypeList(propertyID, listDatatype);
			}
			return property;
		}
		

		/// <summary>
		/// The complete message must be constructed. So if the property is a list (e.g. Object_List), then the whole list must be decoded and combined in a property.Value and length
		/// </summary>
		/// <param name="bbuf"></param>
		/// <returns></returns>
		public static BACnetProperty Factory(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID propertyID, BuildBuffer bbuf, uint? arrayIndex = null) {
			// Holds the decoded result. The first switch leaves it null for IDs it does not
			// handle, and that null is what routes decoding on to the later stages.
			BACnetProperty property = null;

			// Remembered so that a failure other than a ProtocolException can rewind the buffer to
			// the start of this property.
			int originalPtr = bbuf.ptr;
			// Optional debugger stop, taken only when the BadPropertyType break flag is set.
			if (BaseLib.CheckBreakPointFlag(BreakType.BadPropertyType)) Debugger.Break();
			try {
			// List-like and constructed properties are decoded before the empty-value check at the
			// closing-tag test below, so an immediate closing tag reaches their own constructors
			// instead of being flagged as an error.
			switch (propertyID) {
				case PROPERTY_ID.RESTART_NOTIFICATION_RECIPIENTS:			property = new BACnetPropertyRestartNotificationRecipients(bbuf); break;
				case PROPERTY_ID.DEVICE_ADDRESS_BINDING:						property = new BACnetPropertyDeviceAddressBinding(bbuf); break;
				case PROPERTY_ID.RECIPIENT_LIST:						property = new BACnetPropertyRecipientList(bbuf); break;
				case PROPERTY_ID.LIST_OF_OBJECT_PROPERTY_REFERENCES:	property = new BACnetPropertyListOfObjectPropertyReferences(bbuf); break;
				case PROPERTY_ID.ACTIVE_COV_SUBSCRIPTIONS:				property = new BACnetPropertyActiveCOVsubscriptions(bbuf); break;
				case PROPERTY_ID.WEEKLY_SCHEDULE:						property = new BACnetPropertyWeeklySchedule(bbuf, arrayIndex); break;
				case PROPERTY_ID.EXCEPTION_SCHEDULE:					property = new BACnetPropertyExceptionSchedule(bbuf, arrayIndex); break;
				case PROPERTY_ID.NOTIFICATION_CLASS:					property = new BACnetPropertyNotificationClass(bbuf); break;
				case PROPERTY_ID.DATE_LIST:								property = new BACnetPropertyDateList(bbuf); break;
				case PROPERTY_ID.CONFIGURATION_FILES:					property = new BACnetPropertyConfigurationFiles(bbuf, arrayIndex); break;
				case PROPERTY_ID.LAST_RESTORE_TIME:						property = new BACnetPropertyTimeOfLastRestore(bbuf); break;
				case PROPERTY_ID.MANUAL_SLAVE_ADDRESS_BINDING:			property = new BACnetPropertyManualSlaveAddressBinding(bbuf); break;
				case PROPERTY_ID.SLAVE_ADDRESS_BINDING:					property = new BACnetPropertySlaveAddressBinding(bbuf); break;
				case PROPERTY_ID.UTC_TIME_SYNCHRONIZATION_RECIPIENTS:	property = new BACnetPropertyUTCTimeSynchronizationRecipients(bbuf); break;
				case PROPERTY_ID.TIME_SYNCHRONIZATION_RECIPIENTS:		property = new BACnetPropertyTimeSynchronizationRecipients(bbuf); break;
				case PROPERTY_ID.STRUCTURED_OBJECT_LIST:				property = new BACnetPropertyStructuredObjectList(bbuf, arrayIndex); break;
				case PROPERTY_ID.ZONE_MEMBERS:							property = new BACnetPropertyZoneMembers(bbuf); break;
				case PROPERTY_ID.LIST_OF_GROUP_MEMBERS:					property = new BACnetPropertyListOfGroupMembers(bbuf); break;
				case PROPERTY_ID.GROUP_MEMBERS:							property = new BACnetPropertyGroupMembers(bbuf, arrayIndex); break;
				case PROPERTY_ID.GROUP_MEMBER_NAMES:					property = new BACnetPropertyGroupMemberNames(bbuf, arrayIndex); break;
				// Alarm_Values has an object-type-dependent factory, because the element datatype
				// varies with the object type.
				case PROPERTY_ID.ALARM_VALUES:							property = BACnetPropertyAlarmValues.Factory(objectType, bbuf, arrayIndex); break;
				case PROPERTY_ID.FAULT_VALUES:							property = new BACnetPropertyFaultValues(bbuf); break;
				case PROPERTY_ID.LIFE_SAFETY_ALARM_VALUES:				property = new BACnetPropertyLifeSafetyAlarmValues(bbuf); break;
				case PROPERTY_ID.ACCESS_DOORS:							property = new BACnetPropertyAccessDoors(bbuf, arrayIndex); break;

				case PROPERTY_ID.ACCESS_ALARM_EVENTS:					property = new BACnetPropertyAccessAlarmEvents(bbuf); break;
				case PROPERTY_ID.ACCESS_TRANSACTION_EVENTS:				property = new BACnetPropertyAccessTransactionEvents(bbuf); break;
				case PROPERTY_ID.EXIT_POINTS:							property = new BACnetPropertyExitPoints(bbuf); break;
				case PROPERTY_ID.ENTRY_POINTS:							property = new BACnetPropertyEntryPoints(bbuf); break;
				case PROPERTY_ID.BIT_TEXT:								property = new BACnetPropertyBitText(bbuf, arrayIndex); break;
				case PROPERTY_ID.LOG_DEVICE_OBJECT_PROPERTY:
					// Only Trend_Log_Multiple uses the array form here. For any other object type
					// the property stays null and decoding continues to the single-choice case in
					// the second switch.
					if (objectType == BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE) {
						property = new BACnetPropertyLogDeviceObjectPropertyArray(bbuf);
					}	// else it is the standard 1-byte Choice
					break;
				case PROPERTY_ID.LOG_BUFFER:							property = new BACnetPropertyLogBuffer(bbuf); break;
				case PROPERTY_ID.LIGHTING_COMMAND:						property = new BACnetPropertyLightingCommand(bbuf); break;

				case PROPERTY_ID.BBMD_BROADCAST_DISTRIBUTION_TABLE:		property = new BACnetPropertyBBMDBroadcastDistributionTable(bbuf); break;
				case PROPERTY_ID.BBMD_FOREIGN_DEVICE_TABLE:				property = new BACnetPropertyBBMDForeignDeviceTable(bbuf); break;

				case PROPERTY_ID.MANIPULATED_VARIABLE_REFERENCE:		property = new BACnetPropertyManipulatedVariableReference(bbuf); break;
				case PROPERTY_ID.CONTROLLED_VARIABLE_REFERENCE:			property = new BACnetPropertyControlledVariableReference(bbuf); break;
				case PROPERTY_ID.SETPOINT_REFERENCE:					property = new BACnetPropertySetpointReference(bbuf); break;
				// Priority_Array receives the object type and the array index so its subclass can
				// decode either the whole array or one slot.
				case PROPERTY_ID.PRIORITY_ARRAY:						property = new BACnetPropertyPriorityArray(objectType, bbuf, arrayIndex); break;
			}
			// Returns straight away, so properties built in this first switch skip the metacomment
			// transfer at the end of the method.
			if (property != null) {
				return property;
			}


            // For IDs not handled above, an immediate closing tag means an empty value. An empty
            // property is built with the build overload, which reports m2384 because no value is
            // given, and an error metacomment tpde00397 is attached instead of throwing.
            if (bbuf.CheckConstructedContextClosingTag() == true) {
				property = BACnetProperty.Factory(objectType, propertyID, arrayIndex);
				MetaComment.AddError(ref property.metacomments, string.Format("tpde00397 - Not allowed to have an empty property or property list: {0}", propertyID));
				return property;
			}


			// Single-value and remaining constructed properties. Anything not listed falls through
			// to DecodeGeneric in the default case.
			switch (propertyID) {
				case PROPERTY_ID.SLAVE_PROXY_ENABLE: property = new BACnetPropertySlaveProxyEnable(bbuf); break;
				case PROPERTY_ID.AUTO_SLAVE_DISCOVERY: property = new BACnetPropertyAutoSlaveDiscovery(bbuf); break;
				case PROPERTY_ID.MODE:								property = new BACnetPropertyMode(bbuf); break;
				case PROPERTY_ID.ALARM_VALUE:						property = new BACnetPropertyAlarmValue(bbuf); break;
				// Needs the object type because COV_Increment's datatype depends on the object it
				// belongs to.
				case PROPERTY_ID.COV_INCREMENT:						property = new BACnetPropertyCOVincrement(objectType, bbuf); break;
				case PROPERTY_ID.DATABASE_REVISION:					property = new BACnetPropertyDatabaseRevision(bbuf); break;
				case PROPERTY_ID.OBJECT_LIST:						property = new BACnetPropertyObjectList(bbuf, arrayIndex); break;
				case PROPERTY_ID.LAST_RESTORE_TIME:					property = new BACnetPropertyTimeOfLastRestore(bbuf); break;
				case PROPERTY_ID.TIME_OF_DEVICE_RESTART: property = new BACnetPropertyTimeOfDeviceRestart(bbuf); break;
				case PROPERTY_ID.OBJECT_IDENTIFIER:					property = new BACnetPropertyObjectIdentifier(bbuf); break;
				case PROPERTY_ID.OBJECT_NAME: property = new BACnetPropertyObjectName(bbuf); break;
				case PROPERTY_ID.PROTOCOL_SERVICES_SUPPORTED:		property = new BACnetPropertyProtocolServicesSupported(bbuf); break;
				case PROPERTY_ID.SEGMENTATION_SUPPORTED:			property = new BACnetPropertySegmentation(bbuf); break;
				case PROPERTY_ID.VENDOR_IDENTIFIER: property = new BACnetPropertyVendorIdentifier(bbuf); break;
				case PROPERTY_ID.PROTOCOL_REVISION:					property = new BACnetPropertyProtocolRevision(bbuf); break;
				case PROPERTY_ID.PROTOCOL_VERSION: property = new BACnetPropertyProtocolVersion(bbuf); break;
				case PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED:			property = new BACnetPropertyMaxAPDUlen(bbuf); break;
				case PROPERTY_ID.APDU_TIMEOUT:						property = new BACnetPropertyAPDUtimeout(bbuf); break;
				case PROPERTY_ID.APDU_SEGMENT_TIMEOUT:				property = new BACnetPropertyAPDUtimeout(bbuf); break;
				case PROPERTY_ID.NUMBER_OF_APDU_RETRIES:			property = new BACnetPropertyNumberofAPDUretries(bbuf); break;
				case PROPERTY_ID.NUMBER_OF_STATES:					property = new BACnetPropertyNumberOfStates(bbuf); break;
				case PROPERTY_ID.MAX_MASTER: property = new BACnetPropertyMaxMaster(bbuf); break;
				case PROPERTY_ID.MAX_INFO_FRAMES: property = new BACnetPropertyMaxInfoFrames(bbuf); break;
				case PROPERTY_ID.OBJECT_TYPE: property = new BACnetPropertyObjectType(bbuf); break;
				case PROPERTY_ID.PROTOCOL_OBJECT_TYPES_SUPPORTED:	property = new BACnetPropertyObjectTypesSupported(bbuf); break;
				// Reached for Log_Device_Object_Property only when the object type is not
				// Trend_Log_Multiple.
				case PROPERTY_ID.LOG_DEVICE_OBJECT_PROPERTY: property = BACnetPropertyLogDeviceObjectPropertyChoice.Factory(objectType, bbuf); break;
				// Present_Value's datatype varies by object type, so a type-aware factory picks
				// both the subclass and the decoder.
				case PROPERTY_ID.PRESENT_VALUE: property = BACnetPropertyPresentValue.Factory(objectType, bbuf); break;
				case PROPERTY_ID.PRIORITY_ARRAY: property = new BACnetPropertyPriorityArray(objectType, bbuf, arrayIndex); break;
				case PROPERTY_ID.SHED_LEVELS: property = new BACnetPropertyShedLevels(bbuf, arrayIndex); break;
				case PROPERTY_ID.STATE_TEXT: property = new BACnetPropertyStateText(bbuf, arrayIndex); break;
				case PROPERTY_ID.SHED_LEVEL_DESCRIPTIONS: property = new BACnetPropertyShedLevelDescriptions(bbuf, arrayIndex); break;
				case PROPERTY_ID.STATUS_FLAGS:							property = new BACnetPropertyStatusFlags(bbuf); break;
				case PROPERTY_ID.STRUCTURED_OBJECT_LIST:				property = new BACnetPropertyStructuredObjectList(bbuf, arrayIndex); break;
				case PROPERTY_ID.SYSTEM_STATUS: property = new BACnetPropertySystemStatus(bbuf); break;
				case PROPERTY_ID.RELINQUISH_DEFAULT:					property = new BACnetPropertyRelinquishDefault(bbuf); break;
				case PROPERTY_ID.UNITS: property = new BACnetPropertyUnits(bbuf); break;
				case PROPERTY_ID.VENDOR_NAME: property = new BACnetPropertyVendorName(bbuf); break;
				case PROPERTY_ID.MODEL_NAME: property = new BACnetPropertyModelName(bbuf); break;
				case PROPERTY_ID.APPLICATION_SOFTWARE_VERSION:			property = new BACnetPropertyApplicationSoftwareVersion(bbuf); break;
				case PROPERTY_ID.FIRMWARE_REVISION:						property = new BACnetPropertyFirmwareRevision(bbuf); break;
				case PROPERTY_ID.EVENT_STATE:							property = new BACnetPropertyEventState(bbuf); break;
				case PROPERTY_ID.DESCRIPTION: property = new BACnetPropertyDescription(bbuf); break;
				case PROPERTY_ID.POLARITY:								property = new BACnetPropertyPolarity(bbuf); break;
				case PROPERTY_ID.OUT_OF_SERVICE: property = new BACnetPropertyOutOfService(bbuf); break;
				case PROPERTY_ID.RELIABILITY: property = new BACnetPropertyReliability(bbuf); break;
				case PROPERTY_ID.FEEDBACK_VALUE: property = new BACnetPropertyFeedbackValue(bbuf); break;
				case PROPERTY_ID.HIGH_LIMIT:							property = new BACnetPropertyHighLimit(bbuf); break;
				case PROPERTY_ID.LOW_LIMIT:								property = new BACnetPropertyLowLimit(bbuf); break;
				case PROPERTY_ID.ACTIVE_TEXT:							property = new BACnetPropertyActiveText(bbuf); break;
				case PROPERTY_ID.INACTIVE_TEXT:							property = new BACnetPropertyInactiveText(bbuf); break;
				case PROPERTY_ID.LOCAL_DATE:							property = new BACnetPropertyLocalDate(bbuf); break;
				case PROPERTY_ID.LOCAL_TIME:							property = new BACnetPropertyLocalTime(bbuf); break;
				case PROPERTY_ID.EVENT_TIME_STAMPS:						property = new BACnetPropertyEventTimeStamps(bbuf, arrayIndex); break;

				case PROPERTY_ID.ACCEPTED_MODES: property = new BACnetPropertyAcceptedModes(bbuf); break;

				case PROPERTY_ID.START_TIME:							property = new BACnetPropertyStartDateTime(bbuf); break;
				case PROPERTY_ID.STOP_TIME:								property = new BACnetPropertyStopDateTime(bbuf); break;
				case PROPERTY_ID.MODIFICATION_DATE:						property = new BACnetPropertyModificationDateTime(bbuf); break;
				case PROPERTY_ID.ACTUAL_SHED_LEVEL:						property = new BACnetPropertyShedLevelActual(bbuf); break;
				case PROPERTY_ID.EXPECTED_SHED_LEVEL:					property = new BACnetPropertyShedLevelExpected(bbuf); break;
				case PROPERTY_ID.REQUESTED_SHED_LEVEL:					property = new BACnetPropertyShedLevelRequested(bbuf); break;
				case PROPERTY_ID.ACTION:
					// Action is decoded only for Loop and Command objects. Any other object type
					// throws ProgrammingException m2617, which the generic catch below reports and
					// rewinds.
					switch (objectType) {
						case BACnetEnums.OBJECT_TYPE.LOOP:								property = new BACnetPropertyAction_for_Loop_Object(bbuf); break;
						case BACnetEnums.OBJECT_TYPE.COMMAND:							property = new BACnetPropertyAction_for_Command_Object(bbuf, arrayIndex); break;
						default:
							throw new ProgrammingException("m2617");
					}
					break;
				case PROPERTY_ID.PROPERTY_LIST:							property = new BACnetPropertyPropertyList(bbuf, arrayIndex); break;
				// The entries are not decoded: an empty property is created, and bytes are
				// consumed one at a time until the closing tag is detected, so the rest of the
				// message stays aligned.
				case PROPERTY_ID.ACTION_TEXT:							property = BACnetProperty.Factory(objectType, propertyID); Reports.MessageTodo("m0324 - decode these lists (see command object_"); while (!bbuf.CheckConstructedContextClosingTag()) bbuf.GetByte(); break;
				case PROPERTY_ID.EFFECTIVE_PERIOD:						property = new BACnetPropertyEffectivePeriod(bbuf); break;

				// Datatype has no application tag at the start
				case PROPERTY_ID.WEEKLY_SCHEDULE:						property = new BACnetPropertyWeeklySchedule(bbuf, arrayIndex); break;
				case PROPERTY_ID.EXCEPTION_SCHEDULE:					property = new BACnetPropertyExceptionSchedule(bbuf, arrayIndex); break;

				// The offset is decoded as a signed integer and then passed as the value to the
				// build overload, which converts it with ToInt. For example, a decoded -60 becomes
				// BACnetPropertyUTCoffset(-60).
				case PROPERTY_ID.UTC_OFFSET: BACnetDatatypeSignedInt v = new BACnetDatatypeSignedInt(bbuf); property = BACnetProperty.Factory(objectType, propertyID, value: v); break;

				// Datatype has no application tag at the start
				case PROPERTY_ID.TIME_SYNCHRONIZATION_RECIPIENTS: property = new BACnetPropertyTimeSynchronizationRecipients(bbuf); break;
				case PROPERTY_ID.PRIORITY:								property = new BACnetPropertyPriority(bbuf, arrayIndex); break;
				case PROPERTY_ID.DAYLIGHT_SAVINGS_STATUS:				property = new BACnetPropertyDaylightSavings(bbuf); break;
				case PROPERTY_ID.CONTROL_GROUPS:						property = new BACnetPropertyControlGroups(bbuf, arrayIndex); break;
				case PROPERTY_ID.DATE_LIST: property = new BACnetPropertyDateList(bbuf); break; // Short duplicate of the Date_List on the Calendar_Object.
				case PROPERTY_ID.CONFIGURATION_FILES:					property = new BACnetPropertyConfigurationFiles(bbuf, arrayIndex); break;
				case PROPERTY_ID.EVENT_ALGORITHM_INHIBIT_REF:			property = new BACnetPropertyEventAlgorithmInhibitReference(bbuf); break;
				case PROPERTY_ID.OBJECT_PROPERTY_REFERENCE:				property = new BACnetPropertyObjectPropertyReference(bbuf); break;
				case PROPERTY_ID.OUTPUT_UNITS:							property = new BACnetPropertyOutputUnits(bbuf); break;
				case PROPERTY_ID.EVENT_PARAMETERS:						property = new BACnetPropertyEventParameters(bbuf); break;
				case PROPERTY_ID.FAULT_PARAMETERS:						property = new BACnetPropertyFaultParameters(bbuf); break;
				case PROPERTY_ID.INPUT_REFERENCE:						property = new BACnetPropertyInputReference(bbuf); break;
				case PROPERTY_ID.SCALE:									property = new BACnetPropertyScale(bbuf); break;
				case PROPERTY_ID.EVENT_MESSAGE_TEXTS:					property = new BACnetPropertyEventMessageTexts(bbuf, arrayIndex); break;
				case PROPERTY_ID.EVENT_MESSAGE_TEXTS_CONFIG:			property = new BACnetPropertyEventMessageTextsConfig(bbuf, arrayIndex); break;
				case PROPERTY_ID.UPDATE_TIME:							property = new BACnetPropertyUpdateTime(bbuf); break;
				case PROPERTY_ID.COUNT_CHANGE_TIME:						property = new BACnetPropertyCountChangeTime(bbuf); break;
				case PROPERTY_ID.ACCESS_EVENT_CREDENTIAL:				property = new BACnetPropertyAccessEventCredential(bbuf); break;
				case PROPERTY_ID.ACCESS_EVENT_TIME:						property = new BACnetPropertyAccessEventTime(bbuf); break;

				case PROPERTY_ID.EVENT_ENABLE: property = new BACnetPropertyEventEnable(bbuf); break;
				case PROPERTY_ID.LIMIT_ENABLE: property = new BACnetPropertyLimitEnable(bbuf); break;
				case PROPERTY_ID.ACKED_TRANSITIONS:						property = new BACnetPropertyAckedTransitions(bbuf); break;
				case PROPERTY_ID.LOGGING_TYPE: property = new BACnetPropertyLoggingType(bbuf); break;
				case PROPERTY_ID.ACK_REQUIRED:							property = new BACnetPropertyACKrequired(bbuf); break;
				// Event_Detection_Enable uses the generic Boolean property class with the ID
				// passed in, rather than a dedicated subclass.
				case PROPERTY_ID.EVENT_DETECTION_ENABLE:                property = new BACnetPropertyTypeBoolean(propertyID, bbuf); break;
				case PROPERTY_ID.NOTIFY_TYPE: property = new BACnetPropertyNotifyType(bbuf); break;
				case PROPERTY_ID.DEADBAND: property = new BACnetPropertyDeadband(bbuf); break;


				// Strings:
				//	8.10.47 Device_Type
				case PROPERTY_ID.DEVICE_TYPE: property = new BACnetPropertyTypeCharacterString(propertyID, bbuf); break;

				// UnsignedInts
				//  8.10.9 Buffer_Size
				//  8.10.20 Time_Delay (applies to Binary objects), this one also comes with a default value
				//  8.10.20 Time_Delay_Normal (applies to Multi-State objects), this one also comes with a default value
				//  8.10.23 Record_Count
				//	8.10.86 Total_Record_Count
				//	8.10.105 Max_Segments_Accepted
				case PROPERTY_ID.TIME_DELAY: case PROPERTY_ID.TIME_DELAY_NORMAL: property = new BACnetPropertyTypeUnsignedInt(propertyID, bbuf, 10_000); break;
				// Several unsigned-integer properties share one generic class, with the ID
				// distinguishing them.
				case PROPERTY_ID.BUFFER_SIZE: case PROPERTY_ID.RECORD_COUNT: case PROPERTY_ID.TOTAL_RECORD_COUNT: case PROPERTY_ID.MAX_SEGMENTS_ACCEPTED:
					property = new BACnetPropertyTypeUnsignedInt(propertyID, bbuf); break;

				// Booleans
				//  8.10.24 Enable, default value = true
				//	8.10.104 Stop_When_Full
				case PROPERTY_ID.ENABLE: case PROPERTY_ID.STOP_WHEN_FULL: property = new BACnetPropertyTypeBoolean(propertyID, bbuf); break;

				default:
					// Every ID not matched above is decoded generically into a single value or a
					// list.
					property = DecodeGeneric(propertyID, bbuf);
					break;

			}
		   }
			catch (ProtocolException) {
				// Protocol errors propagate unchanged and without rewinding, so bbuf.ptr may be
				// left partway through the property.
				throw;
			} catch (Exception e) {
				// Any other failure is reported as a panic, the buffer is rewound to where this
				// property began, and the same exception is rethrown.
				Reports.MessagePanic("m0270", e);
				bbuf.ptr = originalPtr;
				throw;
			}
			if (property is BACnetPropertyWithSingleValue) {
				// For single-value results, the decoded datatype's metacomments are moved onto the
				// property so GetMetaComments reports them.
				MetaComment.Transfer(ref property.metacomments, ((BACnetPropertyWithSingleValue)property).value.metaCommentsDatatype);
			}
			return property;
		}

		/// <summary>
		/// This is the constructor to build a single property to include in a packet for sending.  Not from decoding a received packet.
		/// If propertyID is PRESENT_VALUE, then the value should not be null.
		/// If value is set and datatype(s) do not fit the propertyID, then a ProgrammingException is thrown.
		/// </summary>
		/// <param name="oT"></param>
		/// <param name="pD"></param>
		/// <param name="value_"></param>
		/// <param name="arrayIndex">Set to {null} if entire property is included.  If only a single component of the whole property is needed, then the index starts at 1</param>
		/// <returns></returns>
		public static BACnetProperty Factory(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid, uint? arrayIndex = null, BACnetDatatype value = null, bool allowBadDatatype=false) {
			// Builds an empty property for sending. The value is used only by the UTC_Offset,
			// Notification_Class, High_Limit, Low_Limit, COV_Increment and Deadband cases, and
			// arrayIndex only by Priority_Array; every other case ignores them, so callers such as
			// Clone apply the value afterwards with SetValue.
			BACnetProperty property = null;

			if (!allowBadDatatype && value == null) {
				Reports.MessageTodo("m2384 - who still does not set value?");
			}

			switch (pid) {
				// Present_Value and Log_Device_Object_Property need the object type to choose a
				// subclass, matching the decode path.
				case PROPERTY_ID.PRESENT_VALUE:									property = BACnetPropertyPresentValue.Factory(objectType); break;
				case PROPERTY_ID.LOG_DEVICE_OBJECT_PROPERTY:					property = BACnetPropertyLogDeviceObjectPropertyChoice.Factory(objectType); break;
				case PROPERTY_ID.OUTPUT_UNITS:									property = new BACnetPropertyOutputUnits(); break;
				case PROPERTY_ID.ALARM_VALUE:									property = new BACnetPropertyAlarmValue(); break;
				case PROPERTY_ID.START_TIME:									property = new BACnetPropertyStartDateTime(); break;
				case PROPERTY_ID.SHED_LEVELS:									property = new BACnetPropertyShedLevels(); break;
				case PROPERTY_ID.REQUESTED_SHED_LEVEL:							property = new BACnetPropertyShedLevelRequested(); break;
				case PROPERTY_ID.ACTUAL_SHED_LEVEL:								property = new BACnetPropertyShedLevelActual(); break;
				case PROPERTY_ID.EXPECTED_SHED_LEVEL:							property = new BACnetPropertyShedLevelExpected(); break;
				case PROPERTY_ID.GROUP_MEMBER_NAMES:							property = new BACnetPropertyGroupMemberNames(); break;
				case PROPERTY_ID.LIFE_SAFETY_ALARM_VALUES:						property = new BACnetPropertyLifeSafetyAlarmValues(); break;
				case PROPERTY_ID.FAULT_VALUES:									property = new BACnetPropertyFaultValues(); break;
				case PROPERTY_ID.EFFECTIVE_PERIOD:								property = new BACnetPropertyEffectivePeriod(); break;
				case PROPERTY_ID.ACTIVE_COV_SUBSCRIPTIONS:						property = new BACnetPropertyActiveCOVsubscriptions(); break;
				case PROPERTY_ID.DATABASE_REVISION:								property = new BACnetPropertyDatabaseRevision(); break;
				case PROPERTY_ID.MODE:											property = new BACnetPropertyMode(); break;
				case PROPERTY_ID.OBJECT_LIST:									property = new BACnetPropertyObjectList(); break;
				case PROPERTY_ID.OBJECT_IDENTIFIER:								property = new BACnetPropertyObjectIdentifier(); break;
				case PROPERTY_ID.OBJECT_NAME:									property = new BACnetPropertyObjectName(); break;
				case PROPERTY_ID.PROTOCOL_SERVICES_SUPPORTED:					property = new BACnetPropertyProtocolServicesSupported(); break;
				case PROPERTY_ID.SEGMENTATION_SUPPORTED:						property = new BACnetPropertySegmentation(); break;
				case PROPERTY_ID.VENDOR_IDENTIFIER:								property = new BACnetPropertyVendorIdentifier(); break;
				case PROPERTY_ID.PROTOCOL_REVISION:								property = new BACnetPropertyProtocolRevision(); break;
				case PROPERTY_ID.PROTOCOL_VERSION:								property = new BACnetPropertyProtocolVersion(); break;
				case PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED:						property = new BACnetPropertyMaxAPDUlen(); break;
				case PROPERTY_ID.APDU_TIMEOUT:									property = new BACnetPropertyAPDUtimeout(); break;
				case PROPERTY_ID.APDU_SEGMENT_TIMEOUT:							property = new BACnetPropertyAPDUtimeout(); break;
				case PROPERTY_ID.NUMBER_OF_APDU_RETRIES:						property = new BACnetPropertyNumberofAPDUretries(); break;
				case PROPERTY_ID.NUMBER_OF_STATES:								property = new BACnetPropertyNumberOfStates(); break;
				case PROPERTY_ID.MAX_MASTER:									property = new BACnetPropertyMaxMaster(); break;
				case PROPERTY_ID.MAX_INFO_FRAMES:								property = new BACnetPropertyMaxInfoFrames(); break;
				case PROPERTY_ID.OBJECT_TYPE:									property = new BACnetPropertyObjectType(); break;
				case PROPERTY_ID.PROTOCOL_OBJECT_TYPES_SUPPORTED:				property = new BACnetPropertyObjectTypesSupported(); break;
				case PROPERTY_ID.PRIORITY_ARRAY:								property = new BACnetPropertyPriorityArray(arrayIndex); break;
				case PROPERTY_ID.STATE_TEXT:									property = new BACnetPropertyStateText(); break;
				case PROPERTY_ID.STATUS_FLAGS:									property = new BACnetPropertyStatusFlags(); break;
				case PROPERTY_ID.SYSTEM_STATUS:									property = new BACnetPropertySystemStatus(); break;
				case PROPERTY_ID.RELINQUISH_DEFAULT:							property = new BACnetPropertyRelinquishDefault(); break;
				case PROPERTY_ID.UNITS:											property = new BACnetPropertyUnits(); break;
				case PROPERTY_ID.VENDOR_NAME:									property = new BACnetPropertyVendorName(); break;
				case PROPERTY_ID.MODEL_NAME:									property = new BACnetPropertyModelName(); break;
				case PROPERTY_ID.APPLICATION_SOFTWARE_VERSION:					property = new BACnetPropertyApplicationSoftwareVersion(); break;
				case PROPERTY_ID.FIRMWARE_REVISION:								property = new BACnetPropertyFirmwareRevision(); break;
				case PROPERTY_ID.EVENT_STATE:									property = new BACnetPropertyEventState(); break;
				case PROPERTY_ID.DESCRIPTION:									property = new BACnetPropertyDescription(); break;
				case PROPERTY_ID.POLARITY:										property = new BACnetPropertyPolarity(); break;
				case PROPERTY_ID.OUT_OF_SERVICE:								property = new BACnetPropertyOutOfService(); break;
				case PROPERTY_ID.RELIABILITY:									property = new BACnetPropertyReliability(); break;
				case PROPERTY_ID.FEEDBACK_VALUE:								property = new BACnetPropertyFeedbackValue(); break;
				case PROPERTY_ID.ACTIVE_TEXT:									property = new BACnetPropertyActiveText(); break;
				case PROPERTY_ID.INACTIVE_TEXT:									property = new BACnetPropertyInactiveText(); break;
				case PROPERTY_ID.LOCAL_DATE:									property = new BACnetPropertyLocalDate(); break;
				case PROPERTY_ID.LOCAL_TIME:									property = new BACnetPropertyLocalTime(); break;
				case PROPERTY_ID.DEVICE_ADDRESS_BINDING:						property = new BACnetPropertyDeviceAddressBinding(); break;
				case PROPERTY_ID.EVENT_TIME_STAMPS:								property = new BACnetPropertyEventTimeStamps(); break;
				case PROPERTY_ID.RECIPIENT_LIST:								property = new BACnetPropertyRecipientList(); break;
				case PROPERTY_ID.DAYLIGHT_SAVINGS_STATUS:						property = new BACnetPropertyDaylightSavings(); break;
				// A null value gives an offset of 0.
				case PROPERTY_ID.UTC_OFFSET:									property = new BACnetPropertyUTCoffset(value?.ToInt() ?? 0); break;
				case PROPERTY_ID.LOCATION:										property = new BACnetPropertyLocation(); break;
				case PROPERTY_ID.TIME_SYNCHRONIZATION_RECIPIENTS:				property = new BACnetPropertyTimeSynchronizationRecipients(); break;
				case PROPERTY_ID.PRIORITY:										property = new BACnetPropertyPriority(); break;
				case PROPERTY_ID.MODIFICATION_DATE:								property = new BACnetPropertyModificationDateTime(); break;
				case PROPERTY_ID.NOTIFY_TYPE:									property = new BACnetPropertyNotifyType(); break;
				// The value and allowBadDatatype go to the subclass, which checks the datatype
				// against the property.
				case PROPERTY_ID.NOTIFICATION_CLASS:							property = new BACnetPropertyNotificationClass(value: value, allowBadDatatype: allowBadDatatype); break;
				case PROPERTY_ID.LIST_OF_OBJECT_PROPERTY_REFERENCES:			property = new BACnetPropertyListOfObjectPropertyReferences(); break;
				case PROPERTY_ID.WEEKLY_SCHEDULE:								property = new BACnetPropertyWeeklySchedule(); break;
				case PROPERTY_ID.EXCEPTION_SCHEDULE:							property = new BACnetPropertyExceptionSchedule(); break;
				case PROPERTY_ID.DATE_LIST:										property = new BACnetPropertyDateList(); break;
				case PROPERTY_ID.PROPERTY_LIST:									property = new BACnetPropertyPropertyList(); break;
				case PROPERTY_ID.SETPOINT_REFERENCE:							property = new BACnetPropertySetpointReference(); break;
				case PROPERTY_ID.ACKED_TRANSITIONS:								property = new BACnetPropertyAckedTransitions(); break;
				case PROPERTY_ID.EVENT_ENABLE: property = new BACnetPropertyEventEnable(); break;
				case PROPERTY_ID.LIMIT_ENABLE: property = new BACnetPropertyLimitEnable(); break;
				case PROPERTY_ID.STOP_TIME:										property = new BACnetPropertyStopDateTime(); break;
				case PROPERTY_ID.ACK_REQUIRED:									property = new BACnetPropertyACKrequired(); break;
				case PROPERTY_ID.IN_PROCESS: case PROPERTY_ID.BUFFER_SIZE: case PROPERTY_ID.LOG_INTERVAL: case PROPERTY_ID.RECORD_COUNT: case PROPERTY_ID.TOTAL_RECORD_COUNT:
				case PROPERTY_ID.MAX_SEGMENTS_ACCEPTED: case PROPERTY_ID.ALIGN_INTERVALS: case PROPERTY_ID.INTERVAL_OFFSET: case PROPERTY_ID.LOGGING_TYPE:
					// These IDs have no dedicated class and share BACnetPropertyGeneric,
					// distinguished only by pid.
					property = new BACnetPropertyGeneric(pid); break;
				case PROPERTY_ID.ALL_WRITES_SUCCESSFUL: case PROPERTY_ID.ENABLE: case PROPERTY_ID.STOP_WHEN_FULL: case PROPERTY_ID.TRIGGER: case PROPERTY_ID.EVENT_DETECTION_ENABLE:
					// Boolean-valued IDs share one class; Enable and Event_Detection_Enable use
					// the same class on the decode path.
					property = new BACnetPropertyTypeBoolean(pid); break;
				// Time_Delay and Time_Delay_Normal pass the same extra argument as the decode path
				// does for these IDs.
				case PROPERTY_ID.TIME_DELAY: case PROPERTY_ID.TIME_DELAY_NORMAL: property = new BACnetPropertyTypeUnsignedInt(pid, 10_000); break;
				case PROPERTY_ID.PRIORITY_FOR_WRITING: property = new BACnetPropertyTypeUnsignedInt(pid); break;
				case PROPERTY_ID.TRACKING_VALUE: property = new BACnetPropertyTypeReal(pid); break;
				case PROPERTY_ID.SILENCED: property = new BACnetPropertyTypeEnum(pid); break;
				case PROPERTY_ID.SCHEDULE_DEFAULT: property = new BACnetPropertyGeneric(pid); break;
				case PROPERTY_ID.ALARM_VALUES: property = BACnetPropertyAlarmValues.Factory(objectType); break;
				// The limit, COV_Increment and Deadband factories take the object type because
				// their datatype depends on it, and they receive the value and allowBadDatatype
				// for checking.
				case PROPERTY_ID.HIGH_LIMIT: property = BACnetPropertyHighLimit.Factory(objectType, value: value, allowBadDatatype: allowBadDatatype); break;
				case PROPERTY_ID.LOW_LIMIT: property	 = BACnetPropertyLowLimit.Factory(objectType, value: value, allowBadDatatype: allowBadDatatype); break;
				case PROPERTY_ID.COV_INCREMENT: property = BACnetPropertyCOVincrement.Factory(objectType, value: value, allowBadDatatype: allowBadDatatype); break;
				case PROPERTY_ID.DEADBAND: property = BACnetPropertyDeadband.Factory(objectType, value: value, allowBadDatatype: allowBadDatatype); break;
				// Strings:
				//	8.10.47 Device_Type
				case PROPERTY_ID.DEVICE_TYPE: property = new BACnetPropertyTypeCharacterString(pid); break;
				case PROPERTY_ID.CONFIGURATION_FILES: property = new BACnetPropertyConfigurationFiles(); break;
				case PROPERTY_ID.MANUAL_SLAVE_ADDRESS_BINDING: property = new BACnetPropertyManualSlaveAddressBinding(); break;
				case PROPERTY_ID.SLAVE_ADDRESS_BINDING: property = new BACnetPropertySlaveAddressBinding(); break;

				default:
					Reports.MessageTodo("m0894 - but try to implement them all for our sanity, including " + pid.ToString(), ReleaseTarget.developer);
					property = new BACnetPropertyGeneric(pid);
					break;
			}

			// Flags a value that was supplied but is not reflected in the new property. It fires
			// only when an override of GetBACnetApplicationData returns null, because the base
			// version returns a BACnetDatatypeNull instead.
			if (!allowBadDatatype && value != null && property.GetBACnetApplicationData() == null) {
				Reports.MessageTodo(string.Format("m2424 - always be improving - {0}.{1}", objectType, pid), ReleaseTarget.bacnetsharp);
			}
			return property;
		}

		#endregion DECODERS


		#region PROPERTY METHODS
		// Methods to get,set,print property values

		public bool isArrayType {
			// True for any subclass of BACnetPropertyTypeArray, at whatever depth.
			get {
				if (this is BACnetPropertyTypeArray)
					return true;
				return false;
			}
		}

		/// <summary>
		/// This is not done.  It works with COV_Subscription_List
		/// </summary>
		/// <param name="start"></param>
		/// <param name="len"></param>
		/// <returns></returns>
		public BACnetProperty ReadPropertyMultipleArray(int start, int len, bool errorsTolerated = false, bool timeoutsTolerated=false, uint retries=3) {
			// Sends a ReadPropertyMultiple to the parent's device for the elements start through
			// start+len-1, then decodes the reply. For example, start 2 and len 3 adds references
			// for indexes 2, 3 and 4, while len 0 sends the request with no index references.
			BACnetOutPacket net = new BACnetOutPacket(this.parentBACnetObject.parentDevice);
			net.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE);
			net.SetObjectID(this.parentBACnetObject.propObjectID);

			// Each iteration adds the same property ID with a different index, giving one property
			// reference per element.
			for (int i = start; i < start + len; i++) {
				net.SetPropertyID(this.propertyID.Value);
				net.SetIndex(i);
			}

			BaseLib.SetBreakPointTrigger(BreakType.ReadMultipleArray);
			// Only a complex ack yields a property. Any other response type makes this method
			// return null, with error and timeout tolerance set by the flags.
			RespType response = this.parentBACnetObject.ReadPacketHelper(net, this.propertyID.Value, errorsTolerated, timeoutsTolerated, retries, 5000);
			if (response is RespTypeComplexAck) {
				return response.GetBACnetProperty();
			} else
				return null;

		}

        public BACnetProperty Read(int index = -1, bool errorsTolerated = false, uint retries=3) {
			// The read goes through the parent object. A null result, for example a tolerated
			// error, leaves this property and neverRead unchanged.
			BACnetProperty result = this.parentBACnetObject.ReadProperty(this.propertyID.Value, index, errorsTolerated, retries, "tpde00227");
			if (result != null) {
				// Copies the freshly read property into this one; this relies on a SetProperty
				// override, because the base version throws.
				this.SetProperty(result);
				neverRead = false;
			}
			return result;
		}
		/// <summary>
		/// Stays true until a Read returns a non-null property.
		/// </summary>
		public bool neverRead = true;

		/////////////////////
		// static property //
		/////////////////////

		public virtual void SetProperty(BACnetProperty prop) {
			// Base version throws. Read depends on an override to copy a received property into
			// this instance.
			throw new ExceptionNeedsAnOverrideMethod("m1532", MethodBase.GetCurrentMethod(), this);
		}
		public virtual void SetValue(int newValue) {
			// Each SetValue overload throws in the base, so a subclass overrides only the value
			// forms it accepts.
			throw new ExceptionNeedsAnOverrideMethod("m1727",MethodBase.GetCurrentMethod(), this);
		}
		public virtual void SetValue(List<BACnetDatatype> newvalue) {
			throw new ExceptionNeedsAnOverrideMethod("m2726", MethodBase.GetCurrentMethod(), this);
		}
		public virtual void SetValue(double newValue) {
			throw new ExceptionNeedsAnOverrideMethod("m2263", MethodBase.GetCurrentMethod(), this);
		}
		public virtual void SetValue(String newValue) {
			throw new ExceptionNeedsAnOverrideMethod("m0038", MethodBase.GetCurrentMethod(), this);
		}
		public virtual void SetValue(BACnetDatatype newValue) {
			// This overload is the one the copy constructor, Clone and CloneUnique call, so any
			// subclass that is cloned must override it.
			throw new ExceptionNeedsAnOverrideMethod("m1417", MethodBase.GetCurrentMethod(), this);
		}
		/// <summary>
		/// This should not be overriden
		/// </summary>
		/// <returns></returns>
		public virtual MetaComment GetMetaComments() {
			// Copies every entry into a fresh MetaComment so callers cannot alter the property's
			// own list.
			MetaComment mc = new MetaComment();
			if (metaCommentsProperty != null) {
				foreach (MetaCommentEntry mce in metaCommentsProperty.commentList) {
					MetaComment.Copy(ref mc, mce);
				}
			}
            // Returns null rather than an empty object whenever there is nothing to report,
            // including when the property has no metacomments at all.
            if (mc.commentList.Count == 0)
				return null;
            return mc;
		}

		public virtual void SetProperty(int value)
		{
			// Base version throws; only subclasses that accept an integer override it.
			throw new ExceptionNeedsAnOverrideMethod("m0852", MethodBase.GetCurrentMethod(), this);
		}

		/// <summary>
		/// Defaults to normal Encode unless overriden.
		/// This supports eg Device_Address_Binding, but can be supported by other generically.
		/// Eg Device_Address_Binding is not valid wieh the length+tag are included.
		/// </summary>
		/// <param name="bbuf"></param>
		public virtual void EncodeConstructedData(BuildBuffer bbuf) {
			// Base throws. EncodeConstructedContextData depends on this override for the bytes
			// placed between its tags.
			throw new ExceptionNeedsAnOverrideMethod("m1887",MethodBase.GetCurrentMethod(), this);
        }

		public virtual void EncodeConstructedContextData(BuildBuffer bbuf, int contextNo) {
			// The opening tag, the body and the closing tag must be written in this order with the
			// same contextNo so the body nests inside the tag pair; for example, contextNo 3
			// brackets the data with context-3 opening and closing tags.
			bbuf.EncodeContextOpeningTag(contextNo);
			EncodeConstructedData(bbuf);
			bbuf.EncodeContextClosingTag(contextNo);
		}
		/// <summary>
		/// Encodes the BACnetProperty instance into a byte array in the buildbuffer
		/// </summary>
		/// <param name="bbuf">BuildBuffer to which the property must be added</param>
		public virtual void Encode(BuildBuffer bbuf) {
			// Base throws; each sendable subclass supplies its own encoding.
			throw new ExceptionNeedsAnOverrideMethod("m1296", MethodBase.GetCurrentMethod(), this);
		}

		
		public virtual int ToInt(int? index = null) {
			// Base throws. The index selects an element in subclasses that support it, and null
			// means the whole value.
			throw new ExceptionNeedsAnOverrideMethod("m0855", MethodBase.GetCurrentMethod(), this);
		}
		public virtual uint ToUInt() {
			// Relies on the ToInt override. The checked conversion throws OverflowException for a
			// negative result, for example -1, rather than wrapping to a large unsigned value.
			return checked((uint)(ToInt()));
		}
		public virtual bool ToBool() {
			throw new ExceptionNeedsAnOverrideMethod("m0039", MethodBase.GetCurrentMethod(), this);
		}
		public virtual bool ToBool(int index) {
			throw new ExceptionNeedsAnOverrideMethod("m0235", MethodBase.GetCurrentMethod(), this);
		}
		public static PROPERTY_ID ToPropertyID(string propertyName) {
			// Maps a descriptive property name back to its enum value through BACnetEnums.
			return BACnetEnums.DescriptionToEnum<PROPERTY_ID>(propertyName);
		}
		public virtual BACnetDatatype GetBACnetApplicationData(int index = -1) {
			// Indexed form; the base throws. A call with no arguments binds to the parameterless
			// overload below, because C# prefers the candidate that needs no default arguments.
			throw new ExceptionNeedsAnOverrideMethod("m0857", MethodBase.GetCurrentMethod(), this);
		}


		public virtual BACnetDatatype GetBACnetApplicationData() {
			Reports.MessageTodo("m1276 - " + MethodBase.GetCurrentMethod() + " : " + GetType());
			return new BACnetDatatypeNull();
		}

		public virtual bool hasSubitems {
			get {
				// Defaults to no subitems; subclasses that expose GetSubitems override this.
				return false;
			}
		}
		public virtual bool hasSanityCheck {
			get {
				// Defaults to no sanity check; subclasses that implement SanityCheck override
				// this.
				return false;
			}
		}
		public virtual SANITY_CHECK SanityCheck(out string msg) {
			// The default always passes, with the message "OK".
			msg = "OK";
			return SANITY_CHECK.OK;
		}
		public virtual IEnumerable<string> GetSubitems(bool epicsFormatted = false) {
			 // Base throws; only subclasses with subitems provide the enumeration.
			 throw new ExceptionNeedsAnOverrideMethod("m1334", MethodBase.GetCurrentMethod(), this);
		}
		

		public virtual string ToStringPropertyName() {	// used by subclasses, not this class
			// Reads propertyID, so it throws when the ID is unset; otherwise it returns the enum's
			// description text.
			return BACnetEnums.EnumToDescription(this.propertyID);
		}


		public virtual string EPICSstring() {
			// EPICS output defaults to ToString; subclasses with a dedicated EPICS format override
			// this.
			return this.ToString();
		}

		public virtual bool ConfirmValidDatatype() {
			// Base throws; each subclass decides what datatype is valid for it.
			throw new ExceptionNeedsAnOverrideMethod("m2724",MethodBase.GetCurrentMethod(), this);
        }
		#endregion
	}
}
