/*
 * Fills BACnetObject's static required and optional property lists once, from its static
 * constructor. Local helpers first record, for each property whose datatype is the same in every
 * object type, that datatype and, for arrays and lists, an element datatype, plus the revisions
 * that added or removed a property. P then turns a property id into a BACNET_PROPERTY_ID carrying
 * those facts, unless the table passes its own datatype. L builds a table from bare ids and ready
 * entries, while Reporting, Notifying, Commanded, Profile, Join and Of splice shared groups into
 * many tables in a fixed order. The dictionaries must be complete before the first P call, because
 * each entry copies the values current when it is made.
 */
using System;
using System.Collections.Generic;
using Pid = BACnetLibrary.PROPERTY_ID;

namespace BACnetLibrary
{
    /// <summary>
    /// The property tables of the standard object types (ANSI/ASHRAE 135, clause 12): for each object type the
    /// properties it must have (R and W in the standard's tables) and those it may have (O), the protocol revision
    /// that added (or removed) a property, and the datatype of the property's value.
    /// The static constructor fills them before anything reads them (smartList, PropertiesRequired ...).
    /// </summary>
    public abstract partial class BACnetObject
    {
        /// <summary>
        /// Runs once, before the first static member of BACnetObject is used or the first instance
        /// of any subclass is made, so the tables are full before smartList or any lookup reads
        /// them. If FillPropertyTables throws, the runtime wraps the exception in a
        /// TypeInitializationException and the class stays unusable for the life of the process. C#
        /// allows only one static constructor per class across all partial parts.
        /// </summary>
        static BACnetObject()
        {
            FillPropertyTables();
        }

        /// <summary>
        /// Builds every table in one pass. The local functions close over the dictionaries declared
        /// below, so the contents at call time decide each entry; any new Same, SameArray,
        /// SameList, Added or removedIn line must come before the first table that should see it.
        /// </summary>
        private static void FillPropertyTables()
        {
            // Short aliases for the Type objects used as datatypes. Type values compare by
            // identity, which isArray and isPropertyAList rely on when they test for the array and
            // list types.
            Type dtReal = typeof(BACnetDatatypeReal);
            Type dtDouble = typeof(BACnetDatatypeDouble);
            Type dtUnsigned = typeof(BACnetDatatypeUnsignedInt);
            Type dtUnsigned8 = typeof(BACnetDatatypeUnsigned8);
            Type dtUnsigned16 = typeof(BACnetDatatypeUnsigned16);
            Type dtUnsigned32 = typeof(BACnetDatatypeUnsigned32);
            Type dtSigned = typeof(BACnetDatatypeSignedInt);
            Type dtEnum = typeof(BACnetDatatypeEnumerated);
            Type dtBinaryPV = typeof(BACnetDatatypeBinaryPV);
            Type dtBool = typeof(BACnetDatatypeBoolean);
            Type dtString = typeof(BACnetDatatypeCharacterString);
            Type dtBits = typeof(BACnetDatatypeBitString);
            Type dtOctets = typeof(BACnetDatatypeOctetString);
            Type dtOid = typeof(BACnetDatatypeObjectIdentifier);
            Type dtDate = typeof(BACnetDate);
            Type dtTime = typeof(BACnetTime);
            Type dtDateTime = typeof(BACnetDateTime);
            Type dtTimeStamp = typeof(BACnetTimeStampChoice);
            Type dtAny = typeof(BACnetDatatypeAny);
            Type dtArray = typeof(BACnetDatatypeArray);
            Type dtList = typeof(BACnetDatatypeList);
            Type dtDevObjRef = typeof(BACnetDeviceObjectReference);
            Type dtDevObjPropRef = typeof(BACnetDeviceObjectPropertyReference);
            Type dtObjPropRef = typeof(BACnetObjectPropertyReference);
            Type dtAddressBinding = typeof(BACnetAddressBinding);
            Type dtRecipient = typeof(BACnetRecipient);
            Type dtDestination = typeof(BACnetDestination);

            // Datatypes of the properties whose datatype is the same in every object type that has them.
            // A datatype that depends on the object type (Present_Value, Priority_Array, COV_Increment ...) is given in the table.
            var datatypes = new Dictionary<PROPERTY_ID, Type>();
            // Element datatype of the arrays and lists recorded by SameArray or SameList; a
            // property absent here has no known element type.
            var elementDatatypes = new Dictionary<PROPERTY_ID, Type>();
            // Records one common datatype per id. It assigns by key, so if an id is named in two
            // calls, the later call wins.
            void Same(Type datatype, params PROPERTY_ID[] pids)
            {
                foreach (PROPERTY_ID pid in pids) datatypes[pid] = datatype;
            }
            // Marks each id as an array, recording its element datatype only when one is given.
            // Passing null leaves the element type unknown, while the property still counts as an
            // array.
            void SameArray(Type elementDatatype, params PROPERTY_ID[] pids)
            {
                foreach (PROPERTY_ID pid in pids)
                {
                    datatypes[pid] = dtArray;
                    if (elementDatatype != null) elementDatatypes[pid] = elementDatatype;
                }
            }
            // The list counterpart of SameArray: it records the datatype BACnetDatatypeList and
            // records the element type only when it is non-null.
            void SameList(Type elementDatatype, params PROPERTY_ID[] pids)
            {
                foreach (PROPERTY_ID pid in pids)
                {
                    datatypes[pid] = dtList;
                    if (elementDatatype != null) elementDatatypes[pid] = elementDatatype;
                }
            }

            Same(dtString, Pid.DESCRIPTION, Pid.LOCATION, Pid.DEVICE_TYPE, Pid.ACTIVE_TEXT, Pid.INACTIVE_TEXT, Pid.VENDOR_NAME,
                Pid.MODEL_NAME, Pid.FIRMWARE_REVISION, Pid.APPLICATION_SOFTWARE_VERSION, Pid.SERIAL_NUMBER, Pid.PROFILE_NAME,
                Pid.PROFILE_LOCATION, Pid.DEPLOYED_PROFILE_LOCATION, Pid.FILE_TYPE, Pid.PROGRAM_LOCATION, Pid.DESCRIPTION_OF_HALT,
                Pid.INSTANCE_OF, Pid.NODE_SUBTYPE, Pid.STATE_DESCRIPTION, Pid.NETWORK_INTERFACE_NAME, Pid.IPV6_ZONE_INDEX,
                Pid.USER_NAME, Pid.USER_EXTERNAL_IDENTIFIER, Pid.USER_INFORMATION_REFERENCE);
            // Enumerated properties are recorded only as the generic enumerated datatype, so the
            // table does not say which enumeration (Event_State, Reliability, Units ...) a value
            // belongs to.
            Same(dtEnum, Pid.EVENT_STATE, Pid.RELIABILITY, Pid.UNITS, Pid.NOTIFY_TYPE, Pid.POLARITY, Pid.SYSTEM_STATUS,
                Pid.SEGMENTATION_SUPPORTED, Pid.BACKUP_AND_RESTORE_STATE, Pid.LAST_RESTART_REASON, Pid.EVENT_TYPE, Pid.FAULT_TYPE,
                Pid.FILE_ACCESS_METHOD, Pid.PROGRAM_STATE, Pid.PROGRAM_CHANGE, Pid.REASON_FOR_HALT, Pid.OUTPUT_UNITS,
                Pid.CONTROLLED_VARIABLE_UNITS, Pid.PROPORTIONAL_CONSTANT_UNITS, Pid.INTEGRAL_CONSTANT_UNITS,
                Pid.DERIVATIVE_CONSTANT_UNITS, Pid.MODE, Pid.SILENCED, Pid.OPERATION_EXPECTED, Pid.MAINTENANCE_REQUIRED,
                Pid.LOGGING_TYPE, Pid.NODE_TYPE, Pid.DEFAULT_SUBORDINATE_RELATIONSHIP, Pid.WRITE_STATUS, Pid.IN_PROGRESS,
                Pid.TRANSITION, Pid.TIMER_STATE, Pid.LAST_STATE_CHANGE, Pid.DOOR_STATUS, Pid.LOCK_STATUS, Pid.SECURED_STATUS,
                Pid.DOOR_ALARM_STATE, Pid.AUTHENTICATION_STATUS, Pid.AUTHORIZATION_MODE, Pid.ACCESS_EVENT, Pid.LAST_ACCESS_EVENT,
                Pid.CREDENTIAL_STATUS, Pid.OCCUPANCY_STATE, Pid.PASSBACK_MODE, Pid.USER_TYPE, Pid.NETWORK_TYPE, Pid.PROTOCOL_LEVEL,
                Pid.NETWORK_NUMBER_QUALITY, Pid.COMMAND, Pid.BACNET_IP_MODE, Pid.BACNET_IPV6_MODE,
                Pid.BASE_DEVICE_SECURITY_POLICY, Pid.GROUP_MODE, Pid.OPERATION_DIRECTION, Pid.ESCALATOR_MODE,
                Pid.CAR_MOVING_DIRECTION, Pid.CAR_ASSIGNED_DIRECTION, Pid.CAR_MODE, Pid.CAR_LOAD_UNITS, Pid.CAR_DRIVE_STATUS);
            // Plain Unsigned properties, whose datatype carries no fixed width.
            Same(dtUnsigned, Pid.NOTIFICATION_CLASS, Pid.NUMBER_OF_STATES, Pid.PRIORITY_FOR_WRITING, Pid.TIME_DELAY,
                Pid.TIME_DELAY_NORMAL, Pid.UPDATE_INTERVAL, Pid.PROTOCOL_VERSION, Pid.PROTOCOL_REVISION,
                Pid.PROTOCOL_CONFORMANCE_CLASS, Pid.MAX_APDU_LENGTH_ACCEPTED, Pid.APDU_TIMEOUT, Pid.APDU_SEGMENT_TIMEOUT,
                Pid.NUMBER_OF_APDU_RETRIES, Pid.DATABASE_REVISION, Pid.MAX_SEGMENTS_ACCEPTED, Pid.MAX_MASTER,
                Pid.MAX_INFO_FRAMES, Pid.TIME_SYNCHRONIZATION_INTERVAL, Pid.INTERVAL_OFFSET, Pid.CHANGE_OF_STATE_COUNT,
                Pid.FILE_SIZE, Pid.RECORD_COUNT, Pid.LOG_INTERVAL, Pid.COV_RESUBSCRIPTION_INTERVAL, Pid.ATTEMPTED_SAMPLES,
                Pid.VALID_SAMPLES, Pid.WINDOW_INTERVAL, Pid.WINDOW_SAMPLES, Pid.PROCESS_IDENTIFIER, Pid.PULSE_RATE,
                Pid.LIMIT_MONITORING_INTERVAL, Pid.VALUE_BEFORE_CHANGE, Pid.VALUE_SET, Pid.COUNT, Pid.COUNT_BEFORE_CHANGE,
                Pid.COV_PERIOD, Pid.SHED_DURATION, Pid.DUTY_WINDOW, Pid.REQUESTED_UPDATE_INTERVAL, Pid.COVU_PERIOD,
                Pid.CURRENT_COMMAND_PRIORITY, Pid.LAST_PRIORITY, Pid.CHANNEL_NUMBER, Pid.EGRESS_TIME, Pid.DEFAULT_FADE_TIME,
                Pid.LIGHTING_COMMAND_DEFAULT_PRIORITY, Pid.STRIKE_COUNT, Pid.DEFAULT_TIMEOUT, Pid.INITIAL_TIMEOUT,
                Pid.DOOR_PULSE_TIME, Pid.DOOR_EXTENDED_PULSE_TIME, Pid.DOOR_OPEN_TOO_LONG_TIME, Pid.DOOR_UNLOCK_DELAY_TIME,
                Pid.ABSENTEE_LIMIT, Pid.ACCOMPANIMENT_TIME, Pid.ACTIVE_AUTHENTICATION_POLICY, Pid.FAILED_ATTEMPTS,
                Pid.FAILED_ATTEMPTS_TIME, Pid.LOCKOUT_RELINQUISH_TIME, Pid.MAX_FAILED_ATTEMPTS,
                Pid.NUMBER_OF_AUTHENTICATION_POLICIES, Pid.OCCUPANCY_COUNT, Pid.OCCUPANCY_LOWER_LIMIT, Pid.OCCUPANCY_UPPER_LIMIT,
                Pid.PASSBACK_TIMEOUT, Pid.THREAT_AUTHORITY, Pid.THREAT_LEVEL, Pid.TRANSACTION_NOTIFICATION_CLASS,
                Pid.ACCESS_EVENT_TAG, Pid.VERIFICATION_TIME, Pid.APDU_LENGTH, Pid.REFERENCE_PORT, Pid.IP_DHCP_LEASE_TIME,
                Pid.IP_DHCP_LEASE_TIME_REMAINING, Pid.IPV6_DHCP_LEASE_TIME, Pid.IPV6_DHCP_LEASE_TIME_REMAINING,
                Pid.SECURITY_TIME_WINDOW, Pid.PACKET_REORDER_TIME);
            // Sized unsigned types keep each value's range: Unsigned8 is 0-255 here, and the
            // Unsigned16 (0-65535) and Unsigned32 (0-4294967295) groups follow below.
            Same(dtUnsigned8, Pid.SETTING, Pid.IPV6_PREFIX_LENGTH, Pid.DISTRIBUTION_KEY_REVISION, Pid.GROUP_ID,
                Pid.INSTALLATION_ID, Pid.CAR_POSITION, Pid.NEXT_STOPPING_FLOOR);
            Same(dtUnsigned16, Pid.VENDOR_IDENTIFIER, Pid.BACKUP_FAILURE_TIMEOUT, Pid.BACKUP_PREPARATION_TIME,
                Pid.RESTORE_PREPARATION_TIME, Pid.RESTORE_COMPLETION_TIME, Pid.NETWORK_NUMBER, Pid.BACNET_IP_UDP_PORT,
                Pid.BACNET_IPV6_UDP_PORT, Pid.FD_SUBSCRIPTION_LIFETIME, Pid.SECURITY_PDU_TIMEOUT, Pid.UPDATE_KEY_SET_TIMEOUT);
            Same(dtUnsigned32, Pid.ELAPSED_ACTIVE_TIME, Pid.MINIMUM_OFF_TIME, Pid.MINIMUM_ON_TIME, Pid.BUFFER_SIZE,
                Pid.TOTAL_RECORD_COUNT, Pid.NOTIFICATION_THRESHOLD, Pid.RECORDS_SINCE_NOTIFICATION, Pid.LAST_NOTIFY_RECORD,
                Pid.GLOBAL_IDENTIFIER);
            // Signed properties: values such as UTC_Offset and Days_Remaining can be negative.
            Same(dtSigned, Pid.UTC_OFFSET, Pid.DAYS_REMAINING, Pid.USES_REMAINING);
            // REAL for these ids in every type. Ids whose numeric type changes with the object
            // type (Present_Value, High_Limit, Low_Limit, Deadband, COV_Increment,
            // Relinquish_Default ...) are left out here and typed inside each table instead.
            Same(dtReal, Pid.CONTROLLED_VARIABLE_VALUE, Pid.SETPOINT, Pid.PROPORTIONAL_CONSTANT, Pid.INTEGRAL_CONSTANT,
                Pid.DERIVATIVE_CONSTANT, Pid.BIAS, Pid.MAXIMUM_OUTPUT, Pid.MINIMUM_OUTPUT, Pid.ERROR_LIMIT, Pid.LOW_DIFF_LIMIT,
                Pid.MINIMUM_VALUE, Pid.AVERAGE_VALUE, Pid.MAXIMUM_VALUE, Pid.VARIANCE_VALUE, Pid.DIRECT_READING,
                Pid.SCALE_FACTOR, Pid.FULL_DUTY_BASELINE, Pid.DEFAULT_RAMP_RATE, Pid.DEFAULT_STEP_INCREMENT, Pid.POWER,
                Pid.INSTANTANEOUS_POWER, Pid.MIN_ACTUAL_VALUE, Pid.MAX_ACTUAL_VALUE, Pid.LINK_SPEED, Pid.ENERGY_METER,
                Pid.CAR_LOAD);
            // BOOLEAN flags, used by P for every table that lists these ids bare.
            Same(dtBool, Pid.OUT_OF_SERVICE, Pid.DAYLIGHT_SAVINGS_STATUS, Pid.EVENT_DETECTION_ENABLE,
                Pid.EVENT_ALGORITHM_INHIBIT, Pid.RELIABILITY_EVALUATION_INHIBIT, Pid.ALIGN_INTERVALS, Pid.TRIGGER, Pid.ENABLE,
                Pid.STOP_WHEN_FULL, Pid.ARCHIVE, Pid.READ_ONLY, Pid.IN_PROCESS, Pid.ALL_WRITES_SUCCESSFUL,
                Pid.ALLOW_GROUP_DELAY_INHIBIT, Pid.BLINK_WARN_ENABLE, Pid.EGRESS_ACTIVE, Pid.TIMER_RUNNING, Pid.IS_UTC,
                Pid.LOCAL_FORWARDING_ONLY, Pid.EXTENDED_TIME_ENABLE, Pid.LOCKOUT, Pid.MASTER_EXEMPTION, Pid.MUSTER_POINT,
                Pid.OCCUPANCY_COUNT_ADJUST, Pid.OCCUPANCY_COUNT_ENABLE, Pid.OCCUPANCY_EXEMPTION,
                Pid.OCCUPANCY_LOWER_LIMIT_ENFORCED, Pid.OCCUPANCY_UPPER_LIMIT_ENFORCED, Pid.PASSBACK_EXEMPTION, Pid.TRACE_FLAG,
                Pid.CHANGES_PENDING, Pid.LINK_SPEED_AUTONEGOTIATE, Pid.IP_DHCP_ENABLE, Pid.BACNET_IP_NAT_TRAVERSAL,
                Pid.BBMD_ACCEPT_FD_REGISTRATIONS, Pid.IPV6_AUTO_ADDRESSING_ENABLE, Pid.DO_NOT_HIDE, Pid.PASSENGER_ALARM,
                Pid.POWER_MODE, Pid.CAR_DOOR_ZONE);
            Same(dtBits, Pid.ACKED_TRANSITIONS, Pid.ACK_REQUIRED, Pid.EVENT_ENABLE, Pid.LIMIT_ENABLE,
                Pid.PROTOCOL_SERVICES_SUPPORTED, Pid.PROTOCOL_OBJECT_TYPES_SUPPORTED, Pid.BIT_MASK);
            // Raw octet strings, used for link-layer and IP addresses, masks and gateways.
            Same(dtOctets, Pid.MAC_ADDRESS, Pid.IP_ADDRESS, Pid.IP_SUBNET_MASK, Pid.IP_DEFAULT_GATEWAY,
                Pid.BACNET_IP_MULTICAST_ADDRESS, Pid.IP_DHCP_SERVER, Pid.IPV6_ADDRESS, Pid.IPV6_DEFAULT_GATEWAY,
                Pid.BACNET_IPV6_MULTICAST_ADDRESS, Pid.IPV6_DHCP_SERVER);
            // Single object identifiers; arrays of identifiers such as Object_List are recorded
            // separately below.
            Same(dtOid, Pid.LOGGING_OBJECT, Pid.MACHINE_ROOM_ID, Pid.ELEVATOR_GROUP, Pid.HIGHER_DECK, Pid.LOWER_DECK);
            Same(dtDate, Pid.LOCAL_DATE);
            Same(dtTime, Pid.LOCAL_TIME);
            Same(dtDateTime, Pid.CHANGE_OF_STATE_TIME, Pid.TIME_OF_STATE_COUNT_RESET, Pid.TIME_OF_ACTIVE_TIME_RESET,
                Pid.MODIFICATION_DATE, Pid.START_TIME, Pid.STOP_TIME, Pid.MAXIMUM_VALUE_TIMESTAMP, Pid.MINIMUM_VALUE_TIMESTAMP,
                Pid.VALUE_CHANGE_TIME, Pid.COUNT_CHANGE_TIME, Pid.TIME_OF_STRIKE_COUNT_RESET, Pid.EXPIRATION_TIME,
                Pid.ACTIVATION_TIME, Pid.LAST_CREDENTIAL_ADDED_TIME, Pid.LAST_CREDENTIAL_REMOVED_TIME, Pid.LAST_USE_TIME);
            // Properties holding the standard's BACnetTimeStamp CHOICE rather than the plain
            // BACnetDateTime of the group above.
            Same(dtTimeStamp, Pid.LAST_RESTORE_TIME, Pid.TIME_OF_DEVICE_RESTART, Pid.LAST_COMMAND_TIME, Pid.ACCESS_EVENT_TIME);
            Same(dtObjPropRef, Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.MANIPULATED_VARIABLE_REFERENCE,
                Pid.CONTROLLED_VARIABLE_REFERENCE, Pid.INPUT_REFERENCE);
            Same(dtDevObjPropRef, Pid.OBJECT_PROPERTY_REFERENCE);
            Same(dtDevObjRef, Pid.REPRESENTS, Pid.ACCESS_EVENT_CREDENTIAL, Pid.ACCOMPANIMENT, Pid.BELONGS_TO,
                Pid.LAST_ACCESS_POINT, Pid.LAST_CREDENTIAL_ADDED, Pid.LAST_CREDENTIAL_REMOVED, Pid.ZONE_FROM, Pid.ZONE_TO,
                Pid.ENERGY_METER_REF);
            Same(typeof(BACnetSetpointReference), Pid.SETPOINT_REFERENCE);
            Same(typeof(BACnetScale), Pid.SCALE);
            Same(typeof(BACnetDatatypeDateRange), Pid.EFFECTIVE_PERIOD);
            Same(typeof(BACnetEventParameter), Pid.EVENT_PARAMETERS);
            Same(typeof(BACnetFaultParameter), Pid.FAULT_PARAMETERS);
            Same(typeof(BACnetShedLevelChoice), Pid.REQUESTED_SHED_LEVEL, Pid.EXPECTED_SHED_LEVEL, Pid.ACTUAL_SHED_LEVEL);
            Same(typeof(BACnetStatusFlags), Pid.MEMBER_STATUS_FLAGS);
            Same(typeof(BACnetHostnPort), Pid.BACNET_IP_GLOBAL_ADDRESS, Pid.FD_BBMD_ADDRESS);
            Same(dtAddressBinding, Pid.LAST_KEY_SERVER);
            // Schedule_Default can take a value of any datatype, so it gets the generic Any type;
            // Schedule's Present_Value is given the same type in its own table.
            Same(dtAny, Pid.SCHEDULE_DEFAULT);

            // Arrays with a known element type. An entry made from one of these ids gets datatype
            // BACnetDatatypeArray with this element type; for example, Object_List is an array of
            // object identifiers.
            SameArray(dtOid, Pid.OBJECT_LIST, Pid.STRUCTURED_OBJECT_LIST, Pid.CONFIGURATION_FILES);
            SameArray(dtString, Pid.STATE_TEXT, Pid.ACTION_TEXT, Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG,
                Pid.SHED_LEVEL_DESCRIPTIONS, Pid.SUBORDINATE_ANNOTATIONS, Pid.GROUP_MEMBER_NAMES, Pid.BIT_TEXT,
                Pid.AUTHENTICATION_POLICY_NAMES, Pid.FLOOR_TEXT, Pid.CAR_DOOR_TEXT);
            // Priority here is the Notification Class array of Unsigned priorities, not the
            // Priority_Array of commandable objects, which each table types itself.
            SameArray(dtUnsigned, Pid.PRIORITY, Pid.SHED_LEVELS, Pid.EXECUTION_DELAY, Pid.SUPPORTED_FORMAT_CLASSES);
            SameArray(dtUnsigned32, Pid.CONTROL_GROUPS);
            SameArray(dtUnsigned8, Pid.MAKING_CAR_CALL);
            SameArray(dtEnum, Pid.SUBORDINATE_NODE_TYPES, Pid.SUBORDINATE_RELATIONSHIPS, Pid.CAR_DOOR_STATUS,
                Pid.CAR_DOOR_COMMAND);
            SameArray(dtReal, Pid.LINK_SPEEDS);
            SameArray(dtOctets, Pid.IP_DNS_SERVER, Pid.IPV6_DNS_SERVER);
            SameArray(dtDevObjRef, Pid.SUBORDINATE_LIST, Pid.DOOR_MEMBERS, Pid.ACCESS_DOORS);
            SameArray(dtTimeStamp, Pid.COMMAND_TIME_ARRAY);
            SameArray(typeof(BACnetDailySchedule), Pid.WEEKLY_SCHEDULE);
            SameArray(typeof(BACnetSpecialEvent), Pid.EXCEPTION_SCHEDULE);
            // Arrays whose element type is not recorded: P marks them as arrays and leaves
            // elementDatatype null, so code reading an element type must cope with null.
            SameArray(null, Pid.TAGS, Pid.SUBORDINATE_TAGS, Pid.VALUE_SOURCE_ARRAY, Pid.STATE_CHANGE_VALUES,
                Pid.ASSIGNED_ACCESS_RIGHTS, Pid.AUTHENTICATION_FACTORS, Pid.AUTHENTICATION_POLICY_LIST, Pid.SUPPORTED_FORMATS,
                Pid.PORT_FILTER, Pid.NETWORK_ACCESS_SECURITY_POLICIES, Pid.KEY_SETS, Pid.ASSIGNED_LANDING_CALLS,
                Pid.REGISTERED_CAR_CALL, Pid.LANDING_DOOR_STATUS);

            // BACnetLIST properties, which unlike arrays have no array index.
            SameList(dtAddressBinding, Pid.DEVICE_ADDRESS_BINDING, Pid.MANUAL_SLAVE_ADDRESS_BINDING, Pid.SLAVE_ADDRESS_BINDING);
            SameList(dtRecipient, Pid.TIME_SYNCHRONIZATION_RECIPIENTS, Pid.UTC_TIME_SYNCHRONIZATION_RECIPIENTS,
                Pid.RESTART_NOTIFICATION_RECIPIENTS, Pid.COVU_RECIPIENTS);
            SameList(dtDestination, Pid.RECIPIENT_LIST);
            SameList(typeof(BACnetDatastructureCOVsubscription), Pid.ACTIVE_COV_SUBSCRIPTIONS);
            SameList(typeof(BACnetCalendarEntry), Pid.DATE_LIST);
            SameList(typeof(BACnetBDTEntry), Pid.BBMD_BROADCAST_DISTRIBUTION_TABLE);
            SameList(typeof(BACnetFDTEntry), Pid.BBMD_FOREIGN_DEVICE_TABLE);
            SameList(dtDevObjRef, Pid.MEMBER_OF, Pid.ZONE_MEMBERS, Pid.MEMBERS, Pid.CREDENTIALS, Pid.CREDENTIALS_IN_ZONE,
                Pid.ENTRY_POINTS, Pid.EXIT_POINTS);
            SameList(dtEnum, Pid.VT_CLASSES_SUPPORTED, Pid.ACCEPTED_MODES, Pid.LIFE_SAFETY_ALARM_VALUES,
                Pid.MASKED_ALARM_VALUES, Pid.ACCESS_ALARM_EVENTS, Pid.ACCESS_TRANSACTION_EVENTS, Pid.FAILED_ATTEMPT_EVENTS,
                Pid.REASON_FOR_DISABLE, Pid.AUTHORIZATION_EXEMPTIONS, Pid.FAULT_SIGNALS);
            SameList(dtUnsigned8, Pid.SUPPORTED_SECURITY_ALGORITHM);
            // Lists whose element type is not recorded; their entries get a null elementDatatype,
            // like the arrays above.
            SameList(null, Pid.ACTIVE_VT_SESSIONS, Pid.ACTIVE_COV_MULTIPLE_SUBSCRIPTIONS, Pid.LIST_OF_GROUP_MEMBERS,
                Pid.SUBSCRIBED_RECIPIENTS, Pid.NEGATIVE_ACCESS_RULES, Pid.POSITIVE_ACCESS_RULES, Pid.LANDING_CALLS);

            // The protocol revision that added a property (where later than the first edition), or that removed it
            var addedIn = new Dictionary<PROPERTY_ID, int>();
            // Revision that removed a property; an id found here gives every entry for it an
            // obsoleted revision.
            var removedIn = new Dictionary<PROPERTY_ID, int>();
            // Records the revision that added each id. It assigns by key, so a later call for the
            // same id overwrites an earlier one, and ids never passed here get a null revision.
            void Added(int revision, params PROPERTY_ID[] pids)
            {
                foreach (PROPERTY_ID pid in pids) addedIn[pid] = revision;
            }
            // Protocol_Revision is recorded as added in revision 1, so its Device entry carries 1,
            // while Protocol_Version carries none.
            Added(1, Pid.PROTOCOL_REVISION);
            // The event and fault properties that came with revision 13. Because P looks these up
            // for every table, each table that lists one carries 13 on that entry, whether the id
            // comes through Reporting, Notifying or directly.
            Added(13, Pid.EVENT_DETECTION_ENABLE, Pid.EVENT_ALGORITHM_INHIBIT, Pid.EVENT_ALGORITHM_INHIBIT_REF,
                Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG, Pid.TIME_DELAY_NORMAL, Pid.RELIABILITY_EVALUATION_INHIBIT,
                Pid.FAULT_TYPE, Pid.FAULT_PARAMETERS);
            // Revision 14 matches the threshold EstablishListOfProperties uses before it reads
            // Property_List.
            Added(14, Pid.PROPERTY_LIST, Pid.SERIAL_NUMBER);
            // Current_Command_Priority and the four Commanded ids carry revision 17 wherever they
            // appear.
            Added(17, Pid.CURRENT_COMMAND_PRIORITY, Pid.VALUE_SOURCE, Pid.VALUE_SOURCE_ARRAY, Pid.LAST_COMMAND_TIME,
                Pid.COMMAND_TIME_ARRAY);
            // The only removal recorded here: the Device entry for Protocol_Conformance_Class gets
            // an added revision of null and an obsoleted revision of 2.
            removedIn[Pid.PROTOCOL_CONFORMANCE_CLASS] = 2;

            // One entry; a datatype given here is the one this object type uses, else the datatype common to all types
            BACNET_PROPERTY_ID P(PROPERTY_ID pid, Type datatype = null, Type elementDatatype = null)
            {
                // Resolution order: a datatype passed by the table wins; otherwise the common
                // datatype and its element type come from the dictionaries; otherwise the datatype
                // stays null. Example: P(EVENT_DETECTION_ENABLE) passes no datatype, so it finds
                // BACnetDatatypeBoolean and no element type, added revision 13 and no removal.
                if (datatype == null && datatypes.TryGetValue(pid, out Type same))
                {
                    datatype = same;
                    // TryGetValue writes null into elementDatatype when no element type is
                    // recorded. This branch runs only when no datatype was passed, and every such
                    // caller also passes no element type, so nothing is lost.
                    elementDatatypes.TryGetValue(pid, out elementDatatype);
                }
                // Both revisions are looked up by id only, never by object type, so a property has
                // the same added and removed revision in every table.
                int? revision = addedIn.TryGetValue(pid, out int added) ? added : (int?)null;
                int? obsoletedRevision = removedIn.TryGetValue(pid, out int removed) ? removed : (int?)null;
                // This helper always passes null as the third and fifth constructor arguments.
                return new BACNET_PROPERTY_ID(pid, revision, null, obsoletedRevision, null, datatype, elementDatatype);
            }
            // Arr and Lst force the container type and name the element type for properties whose
            // shape differs between object types. For example, Alarm_Values is a list of Unsigned
            // in Multi-state Input but an array of bit strings in BitString Value.
            BACNET_PROPERTY_ID Arr(PROPERTY_ID pid, Type elementDatatype) => P(pid, dtArray, elementDatatype);
            BACNET_PROPERTY_ID Lst(PROPERTY_ID pid, Type elementDatatype) => P(pid, dtList, elementDatatype);
            // A table: each item is a PROPERTY_ID, or an entry made with P, Arr or Lst
            List<BACNET_PROPERTY_ID> L(params object[] items)
            {
                // Accepts a mix of ready entries and bare ids and keeps their order; a bare id
                // goes through P with no datatype. Any other item type fails the unboxing cast
                // with an InvalidCastException, so nested groups must be flattened with Join
                // first. When a single object[] such as Join's result is passed, C# uses it as the
                // params array itself, so its items, not the array, are iterated.
                var list = new List<BACNET_PROPERTY_ID>();
                foreach (object item in items)
                {
                    if (item is BACNET_PROPERTY_ID entry) list.Add(entry);
                    else list.Add(P((PROPERTY_ID)item));
                }
                return list;
            }

            // The alarm and event properties of most object types (intrinsic reporting), in the standard's order
            object[] Reporting(params object[] algorithmProperties)
            {
                // Builds the intrinsic-reporting group: Time_Delay and Notification_Class first,
                // then the algorithm-specific items passed in, then eleven fixed ids. Reporting()
                // with no arguments gives 13 items; the Analog Input call, with four limit items,
                // gives 17.
                var items = new List<object> { Pid.TIME_DELAY, Pid.NOTIFICATION_CLASS };
                items.AddRange(algorithmProperties);
                // The fixed tail is the same for every caller, so its order fixes where these ids
                // sit in each table that uses Reporting.
                items.AddRange(new object[] { Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS, Pid.NOTIFY_TYPE, Pid.EVENT_TIME_STAMPS,
                    Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG, Pid.EVENT_DETECTION_ENABLE,
                    Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.EVENT_ALGORITHM_INHIBIT, Pid.TIME_DELAY_NORMAL,
                    Pid.RELIABILITY_EVALUATION_INHIBIT });
                return items.ToArray();
            }
            // The properties of an object that only reports faults and events through an Event Enrollment or its own reliability
            object[] Notifying = { Pid.EVENT_DETECTION_ENABLE, Pid.NOTIFICATION_CLASS, Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS,
                Pid.NOTIFY_TYPE, Pid.EVENT_TIME_STAMPS, Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG,
                Pid.RELIABILITY_EVALUATION_INHIBIT };
            // Notifying, above, has nine ids and, unlike Reporting, no Time_Delay,
            // Time_Delay_Normal or algorithm-inhibit ids. Commanded holds the value-source and
            // command-time ids of commanded objects, all of which carry revision 17.
            object[] Commanded = { Pid.VALUE_SOURCE, Pid.VALUE_SOURCE_ARRAY, Pid.LAST_COMMAND_TIME, Pid.COMMAND_TIME_ARRAY };
            // Appended to every optional table except Device, which lists Tags and the profile ids
            // itself together with Deployed_Profile_Location.
            object[] Profile = { Pid.TAGS, Pid.PROFILE_LOCATION, Pid.PROFILE_NAME };
            // Concatenates the parts, in the order given, into one new flat array and keeps any
            // duplicates. The shared group arrays are copied, not altered, so one table cannot
            // change another through them.
            object[] Join(params object[][] parts)
            {
                var items = new List<object>();
                foreach (object[] part in parts) items.AddRange(part);
                return items.ToArray();
            }
            // Wraps a run of items into one object[] so Join can take it as a single part.
            object[] Of(params object[] items) => items;

            // ---- every object ----
            Default_Properties_Required = L(
                P(Pid.OBJECT_IDENTIFIER, dtOid), P(Pid.OBJECT_NAME, dtString), P(Pid.OBJECT_TYPE, dtEnum),
                Arr(Pid.PROPERTY_LIST, dtEnum));

            // ---- Device ----
            Device_Properties_Required = L(Pid.SYSTEM_STATUS, Pid.VENDOR_NAME, Pid.VENDOR_IDENTIFIER, Pid.MODEL_NAME,
                Pid.FIRMWARE_REVISION, Pid.APPLICATION_SOFTWARE_VERSION, Pid.PROTOCOL_VERSION, Pid.PROTOCOL_REVISION,
                Pid.PROTOCOL_CONFORMANCE_CLASS, Pid.PROTOCOL_SERVICES_SUPPORTED, Pid.PROTOCOL_OBJECT_TYPES_SUPPORTED,
                Pid.OBJECT_LIST, Pid.MAX_APDU_LENGTH_ACCEPTED, Pid.SEGMENTATION_SUPPORTED, Pid.APDU_TIMEOUT,
                Pid.NUMBER_OF_APDU_RETRIES, Pid.DEVICE_ADDRESS_BINDING, Pid.DATABASE_REVISION);
            // Device optional list. Slave_Proxy_Enable and Auto_Slave_Discovery are arrays of
            // BOOLEAN here, while the Network Port table types them as a single BOOLEAN; a
            // datatype supplied by the table lets each type keep its own shape.
            Device_Properties_Optional = L(Join(Of(Pid.LOCATION, Pid.DESCRIPTION, Pid.STRUCTURED_OBJECT_LIST,
                Pid.MAX_SEGMENTS_ACCEPTED, Pid.VT_CLASSES_SUPPORTED, Pid.ACTIVE_VT_SESSIONS, Pid.LOCAL_TIME, Pid.LOCAL_DATE,
                Pid.UTC_OFFSET, Pid.DAYLIGHT_SAVINGS_STATUS, Pid.APDU_SEGMENT_TIMEOUT, Pid.TIME_SYNCHRONIZATION_RECIPIENTS,
                Pid.MAX_MASTER, Pid.MAX_INFO_FRAMES, Pid.CONFIGURATION_FILES, Pid.LAST_RESTORE_TIME,
                Pid.BACKUP_FAILURE_TIMEOUT, Pid.BACKUP_PREPARATION_TIME, Pid.RESTORE_PREPARATION_TIME,
                Pid.RESTORE_COMPLETION_TIME, Pid.BACKUP_AND_RESTORE_STATE, Pid.ACTIVE_COV_SUBSCRIPTIONS,
                Pid.LAST_RESTART_REASON, Pid.TIME_OF_DEVICE_RESTART, Pid.RESTART_NOTIFICATION_RECIPIENTS,
                Pid.UTC_TIME_SYNCHRONIZATION_RECIPIENTS, Pid.TIME_SYNCHRONIZATION_INTERVAL, Pid.ALIGN_INTERVALS,
                Pid.INTERVAL_OFFSET, Pid.SERIAL_NUMBER, Arr(Pid.SLAVE_PROXY_ENABLE, dtBool), Pid.MANUAL_SLAVE_ADDRESS_BINDING,
                Arr(Pid.AUTO_SLAVE_DISCOVERY, dtBool), Pid.SLAVE_ADDRESS_BINDING, Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.RELIABILITY), Notifying, Of(Pid.ACTIVE_COV_MULTIPLE_SUBSCRIPTIONS, Pid.TAGS, Pid.PROFILE_LOCATION,
                Pid.DEPLOYED_PROFILE_LOCATION, Pid.PROFILE_NAME)));

            // ---- Analog Input, Output, Value ----
            Analog_Input_Properties_Required = L(P(Pid.PRESENT_VALUE, dtReal), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.UNITS);
            // Analog Input optional list: eight plain ids, the reporting group with High_Limit,
            // Low_Limit, Deadband and Limit_Enable (17 items), three interface and fault-limit
            // items, and Profile (3), for 31 entries in all. The limit values are typed REAL here,
            // matching Present_Value.
            Analog_Input_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY,
                Pid.UPDATE_INTERVAL, P(Pid.MIN_PRES_VALUE, dtReal), P(Pid.MAX_PRES_VALUE, dtReal), P(Pid.RESOLUTION, dtReal),
                P(Pid.COV_INCREMENT, dtReal)), Reporting(P(Pid.HIGH_LIMIT, dtReal), P(Pid.LOW_LIMIT, dtReal),
                P(Pid.DEADBAND, dtReal), Pid.LIMIT_ENABLE), Of(P(Pid.INTERFACE_VALUE, dtReal), P(Pid.FAULT_HIGH_LIMIT, dtReal),
                P(Pid.FAULT_LOW_LIMIT, dtReal)), Profile));

            // A commandable output: Priority_Array is an array of REAL matching Present_Value, and
            // Relinquish_Default is the property isCommandable reads to judge types that are not
            // commandable by class.
            Analog_Output_Properties_Required = L(P(Pid.PRESENT_VALUE, dtReal), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.UNITS, Arr(Pid.PRIORITY_ARRAY, dtReal), P(Pid.RELINQUISH_DEFAULT, dtReal),
                Pid.CURRENT_COMMAND_PRIORITY);
            // Compared with Analog Input, this list has no Update_Interval or fault limits, and it
            // adds the Commanded group before Profile.
            Analog_Output_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY,
                P(Pid.MIN_PRES_VALUE, dtReal), P(Pid.MAX_PRES_VALUE, dtReal), P(Pid.RESOLUTION, dtReal),
                P(Pid.COV_INCREMENT, dtReal)), Reporting(P(Pid.HIGH_LIMIT, dtReal), P(Pid.LOW_LIMIT, dtReal),
                P(Pid.DEADBAND, dtReal), Pid.LIMIT_ENABLE), Of(P(Pid.INTERFACE_VALUE, dtReal)), Commanded, Profile));

            // Analog Value requires neither Priority_Array nor Relinquish_Default; both are
            // optional below, so whether a given value object is commandable is found by
            // isCommandable's read.
            Analog_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtReal), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.UNITS);
            Analog_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Arr(Pid.PRIORITY_ARRAY, dtReal),
                P(Pid.RELINQUISH_DEFAULT, dtReal), P(Pid.COV_INCREMENT, dtReal)), Reporting(P(Pid.HIGH_LIMIT, dtReal),
                P(Pid.LOW_LIMIT, dtReal), P(Pid.DEADBAND, dtReal), Pid.LIMIT_ENABLE), Of(P(Pid.MIN_PRES_VALUE, dtReal),
                P(Pid.MAX_PRES_VALUE, dtReal), P(Pid.RESOLUTION, dtReal), P(Pid.FAULT_HIGH_LIMIT, dtReal),
                P(Pid.FAULT_LOW_LIMIT, dtReal), Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            // ---- Binary Input, Output, Value ----
            Binary_Input_Properties_Required = L(P(Pid.PRESENT_VALUE, dtBinaryPV), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.POLARITY);
            // Binary Input's reporting group uses Alarm_Value, which is typed as the binary
            // present-value datatype like Present_Value and Interface_Value.
            Binary_Input_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY,
                Pid.INACTIVE_TEXT, Pid.ACTIVE_TEXT, Pid.CHANGE_OF_STATE_TIME, Pid.CHANGE_OF_STATE_COUNT,
                Pid.TIME_OF_STATE_COUNT_RESET, Pid.ELAPSED_ACTIVE_TIME, Pid.TIME_OF_ACTIVE_TIME_RESET),
                Reporting(P(Pid.ALARM_VALUE, dtBinaryPV)), Of(P(Pid.INTERFACE_VALUE, dtBinaryPV)), Profile));

            Binary_Output_Properties_Required = L(P(Pid.PRESENT_VALUE, dtBinaryPV), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.POLARITY, Arr(Pid.PRIORITY_ARRAY, dtBinaryPV), P(Pid.RELINQUISH_DEFAULT, dtBinaryPV),
                Pid.CURRENT_COMMAND_PRIORITY);
            // Binary Output reports on Feedback_Value instead of Alarm_Value. Minimum_Off_Time and
            // Minimum_On_Time get Unsigned32 from the common table.
            Binary_Output_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY,
                Pid.INACTIVE_TEXT, Pid.ACTIVE_TEXT, Pid.CHANGE_OF_STATE_TIME, Pid.CHANGE_OF_STATE_COUNT,
                Pid.TIME_OF_STATE_COUNT_RESET, Pid.ELAPSED_ACTIVE_TIME, Pid.TIME_OF_ACTIVE_TIME_RESET, Pid.MINIMUM_OFF_TIME,
                Pid.MINIMUM_ON_TIME), Reporting(P(Pid.FEEDBACK_VALUE, dtBinaryPV)), Of(P(Pid.INTERFACE_VALUE, dtBinaryPV)),
                Commanded, Profile));

            Binary_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtBinaryPV), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE);
            // Binary Value combines Binary Output's timing ids with Binary Input's Alarm_Value,
            // and its Priority_Array and Relinquish_Default are optional.
            Binary_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.INACTIVE_TEXT,
                Pid.ACTIVE_TEXT, Pid.CHANGE_OF_STATE_TIME, Pid.CHANGE_OF_STATE_COUNT, Pid.TIME_OF_STATE_COUNT_RESET,
                Pid.ELAPSED_ACTIVE_TIME, Pid.TIME_OF_ACTIVE_TIME_RESET, Pid.MINIMUM_OFF_TIME, Pid.MINIMUM_ON_TIME,
                Arr(Pid.PRIORITY_ARRAY, dtBinaryPV), P(Pid.RELINQUISH_DEFAULT, dtBinaryPV)),
                Reporting(P(Pid.ALARM_VALUE, dtBinaryPV)), Of(Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            // ---- Multi-state Input, Output, Value ----
            Multistate_Input_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.NUMBER_OF_STATES);
            // For multi-state types, Alarm_Values and Fault_Values are lists of Unsigned state
            // numbers, the same type as Present_Value.
            Multistate_Input_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY,
                Pid.STATE_TEXT), Reporting(Lst(Pid.ALARM_VALUES, dtUnsigned), Lst(Pid.FAULT_VALUES, dtUnsigned)),
                Of(P(Pid.INTERFACE_VALUE, dtUnsigned)), Profile));

            Multistate_Output_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.NUMBER_OF_STATES, Arr(Pid.PRIORITY_ARRAY, dtUnsigned),
                P(Pid.RELINQUISH_DEFAULT, dtUnsigned), Pid.CURRENT_COMMAND_PRIORITY);
            // Multi-state Output reports on Feedback_Value, which is typed Unsigned like
            // Present_Value.
            Multistate_Output_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY,
                Pid.STATE_TEXT), Reporting(P(Pid.FEEDBACK_VALUE, dtUnsigned)), Of(P(Pid.INTERFACE_VALUE, dtUnsigned)),
                Commanded, Profile));

            Multistate_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.NUMBER_OF_STATES);
            // Multi-state Value holds Priority_Array and Relinquish_Default as optional, typed
            // Unsigned, and reports on the same Alarm_Values and Fault_Values lists as Multi-state
            // Input.
            Multistate_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.STATE_TEXT,
                Arr(Pid.PRIORITY_ARRAY, dtUnsigned), P(Pid.RELINQUISH_DEFAULT, dtUnsigned)),
                Reporting(Lst(Pid.ALARM_VALUES, dtUnsigned), Lst(Pid.FAULT_VALUES, dtUnsigned)),
                Of(Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            // ---- Accumulator, Averaging, Pulse Converter, Loop ----
            Accumulator_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.SCALE, Pid.UNITS, P(Pid.MAX_PRES_VALUE, dtUnsigned));
            // Accumulator: High_Limit and Low_Limit are Unsigned and sit among the plain ids, so
            // its reporting group carries only Limit_Enable. Prescale and Logging_Record appear in
            // no Same call and are given no type here, so their entries carry a null datatype.
            Accumulator_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE, Pid.RELIABILITY, Pid.PRESCALE,
                Pid.VALUE_CHANGE_TIME, Pid.VALUE_BEFORE_CHANGE, Pid.VALUE_SET, Pid.LOGGING_RECORD, Pid.LOGGING_OBJECT,
                Pid.PULSE_RATE, P(Pid.HIGH_LIMIT, dtUnsigned), P(Pid.LOW_LIMIT, dtUnsigned), Pid.LIMIT_MONITORING_INTERVAL),
                Reporting(Pid.LIMIT_ENABLE), Of(P(Pid.FAULT_HIGH_LIMIT, dtUnsigned), P(Pid.FAULT_LOW_LIMIT, dtUnsigned)),
                Profile));

            // Averaging has no Present_Value; Minimum_Value, Average_Value and Maximum_Value are
            // REAL from the common table.
            Averaging_Properties_Required = L(Pid.MINIMUM_VALUE, Pid.AVERAGE_VALUE, Pid.MAXIMUM_VALUE,
                Pid.ATTEMPTED_SAMPLES, Pid.VALID_SAMPLES, Pid.OBJECT_PROPERTY_REFERENCE, Pid.WINDOW_INTERVAL,
                Pid.WINDOW_SAMPLES);
            Averaging_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.MINIMUM_VALUE_TIMESTAMP, Pid.VARIANCE_VALUE,
                Pid.MAXIMUM_VALUE_TIMESTAMP), Profile));

            // Pulse Converter: Adjust_Value is REAL here but Signed in Access Zone, and
            // Update_Time is a BACnetDateTime here but a time stamp in Credential Data Input.
            Pulse_Converter_Properties_Required = L(P(Pid.PRESENT_VALUE, dtReal), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.UNITS, Pid.SCALE_FACTOR, P(Pid.ADJUST_VALUE, dtReal), Pid.COUNT,
                P(Pid.UPDATE_TIME, dtDateTime), Pid.COUNT_CHANGE_TIME, Pid.COUNT_BEFORE_CHANGE);
            Pulse_Converter_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.INPUT_REFERENCE, Pid.RELIABILITY,
                P(Pid.COV_INCREMENT, dtReal), Pid.COV_PERIOD), Reporting(P(Pid.HIGH_LIMIT, dtReal), P(Pid.LOW_LIMIT, dtReal),
                P(Pid.DEADBAND, dtReal), Pid.LIMIT_ENABLE), Profile));

            // Loop: Action is a single enumerated value here, whereas Command types the same id as
            // an array of action lists.
            Loop_Properties_Required = L(P(Pid.PRESENT_VALUE, dtReal), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.OUT_OF_SERVICE, Pid.OUTPUT_UNITS, Pid.MANIPULATED_VARIABLE_REFERENCE, Pid.CONTROLLED_VARIABLE_REFERENCE,
                Pid.CONTROLLED_VARIABLE_VALUE, Pid.CONTROLLED_VARIABLE_UNITS, Pid.SETPOINT_REFERENCE, Pid.SETPOINT,
                P(Pid.ACTION, dtEnum), Pid.PRIORITY_FOR_WRITING);
            // Loop's reporting group uses Error_Limit and a REAL Deadband; Low_Diff_Limit follows
            // outside the group.
            Loop_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.UPDATE_INTERVAL,
                Pid.PROPORTIONAL_CONSTANT, Pid.PROPORTIONAL_CONSTANT_UNITS, Pid.INTEGRAL_CONSTANT,
                Pid.INTEGRAL_CONSTANT_UNITS, Pid.DERIVATIVE_CONSTANT, Pid.DERIVATIVE_CONSTANT_UNITS, Pid.BIAS,
                Pid.MAXIMUM_OUTPUT, Pid.MINIMUM_OUTPUT, P(Pid.COV_INCREMENT, dtReal)),
                Reporting(Pid.ERROR_LIMIT, P(Pid.DEADBAND, dtReal)), Of(Pid.LOW_DIFF_LIMIT), Profile));

            // ---- Calendar, Schedule, Command, Group, Global Group, Program, File, Structured View ----
            Calendar_Properties_Required = L(P(Pid.PRESENT_VALUE, dtBool), Pid.DATE_LIST);
            // Calendar's Present_Value is BOOLEAN, typed in the required table just above.
            Calendar_Properties_Optional = L(Join(Of(Pid.DESCRIPTION), Profile));

            // Schedule: Present_Value can be of any datatype, and
            // List_Of_Object_Property_References is a list here but an array in Channel.
            Schedule_Properties_Required = L(P(Pid.PRESENT_VALUE, dtAny), Pid.EFFECTIVE_PERIOD, Pid.SCHEDULE_DEFAULT,
                Lst(Pid.LIST_OF_OBJECT_PROPERTY_REFERENCES, dtDevObjPropRef), Pid.PRIORITY_FOR_WRITING, Pid.STATUS_FLAGS,
                Pid.RELIABILITY, Pid.OUT_OF_SERVICE);
            // Schedule reports only through Notifying, after Event_State.
            Schedule_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.WEEKLY_SCHEDULE, Pid.EXCEPTION_SCHEDULE,
                Pid.EVENT_STATE), Notifying, Profile));

            // Command's Present_Value is Unsigned, and Action is an array whose elements are
            // action lists.
            Command_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.IN_PROCESS, Pid.ALL_WRITES_SUCCESSFUL,
                Arr(Pid.ACTION, typeof(BACnetDatatypeActionList)));
            Command_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.ACTION_TEXT, Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.RELIABILITY), Notifying, Of(Pid.VALUE_SOURCE), Profile));

            // Group's Present_Value is a list with no recorded element type, unlike the array used
            // by Global Group.
            Group_Properties_Required = L(Pid.LIST_OF_GROUP_MEMBERS, Lst(Pid.PRESENT_VALUE, null));
            Group_Properties_Optional = L(Join(Of(Pid.DESCRIPTION), Profile));

            // Global Group: Group_Members are device-object-property references, and Present_Value
            // is an array of property access results.
            Global_Group_Properties_Required = L(Arr(Pid.GROUP_MEMBERS, dtDevObjPropRef),
                Arr(Pid.PRESENT_VALUE, typeof(BACnetPropertyAccessResult)), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.MEMBER_STATUS_FLAGS, Pid.OUT_OF_SERVICE);
            // Reporting() with no algorithm items adds only the 13 shared reporting ids.
            Global_Group_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.GROUP_MEMBER_NAMES, Pid.RELIABILITY,
                Pid.UPDATE_INTERVAL, Pid.REQUESTED_UPDATE_INTERVAL, Pid.COV_RESUBSCRIPTION_INTERVAL, Pid.CLIENT_COV_INCREMENT),
                Reporting(), Of(Pid.COVU_PERIOD, Pid.COVU_RECIPIENTS), Profile));

            Program_Properties_Required = L(Pid.PROGRAM_STATE, Pid.PROGRAM_CHANGE, Pid.STATUS_FLAGS, Pid.OUT_OF_SERVICE);
            // Program reports through Notifying, after its halt and location ids.
            Program_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.REASON_FOR_HALT, Pid.DESCRIPTION_OF_HALT,
                Pid.PROGRAM_LOCATION, Pid.INSTANCE_OF, Pid.RELIABILITY, Pid.EVENT_STATE), Notifying, Profile));

            // File has no Present_Value; its size, dates and flags take their types from the
            // common table.
            File_Properties_Required = L(Pid.FILE_TYPE, Pid.FILE_SIZE, Pid.MODIFICATION_DATE, Pid.ARCHIVE, Pid.READ_ONLY,
                Pid.FILE_ACCESS_METHOD);
            File_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RECORD_COUNT), Profile));

            Structured_View_Properties_Required = L(Pid.NODE_TYPE, Pid.SUBORDINATE_LIST);
            // Structured View's subordinate ids are arrays whose element types are recorded above,
            // except Subordinate_Tags, which has none.
            Structured_View_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.NODE_SUBTYPE, Pid.SUBORDINATE_ANNOTATIONS,
                Pid.SUBORDINATE_TAGS, Pid.SUBORDINATE_NODE_TYPES, Pid.SUBORDINATE_RELATIONSHIPS,
                Pid.DEFAULT_SUBORDINATE_RELATIONSHIP, Pid.REPRESENTS), Profile));

            // ---- Notification Class, Event Enrollment, Alert Enrollment, Notification Forwarder ----
            Notification_Class_Properties_Required = L(Pid.NOTIFICATION_CLASS, Pid.PRIORITY, Pid.ACK_REQUIRED,
                Pid.RECIPIENT_LIST);
            // Notification Class lists its event ids directly instead of through Notifying, and
            // leaves out Notification_Class, which is already required above.
            Notification_Class_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.RELIABILITY, Pid.EVENT_DETECTION_ENABLE, Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS, Pid.NOTIFY_TYPE,
                Pid.EVENT_TIME_STAMPS, Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG,
                Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            Event_Enrollment_Properties_Required = L(Pid.EVENT_TYPE, Pid.NOTIFY_TYPE, Pid.EVENT_PARAMETERS,
                Pid.OBJECT_PROPERTY_REFERENCE, Pid.EVENT_STATE, Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS, Pid.NOTIFICATION_CLASS,
                Pid.EVENT_TIME_STAMPS, Pid.EVENT_DETECTION_ENABLE, Pid.STATUS_FLAGS, Pid.RELIABILITY);
            // Event Enrollment requires the core event ids, so its optional list holds only the
            // message, inhibit and fault ids plus Profile.
            Event_Enrollment_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_MESSAGE_TEXTS,
                Pid.EVENT_MESSAGE_TEXTS_CONFIG, Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.EVENT_ALGORITHM_INHIBIT,
                Pid.TIME_DELAY_NORMAL, Pid.FAULT_TYPE, Pid.FAULT_PARAMETERS, Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            // Alert Enrollment's Present_Value is an object identifier.
            Alert_Enrollment_Required = L(P(Pid.PRESENT_VALUE, dtOid), Pid.EVENT_STATE, Pid.EVENT_DETECTION_ENABLE,
                Pid.NOTIFICATION_CLASS, Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS, Pid.NOTIFY_TYPE, Pid.EVENT_TIME_STAMPS);
            Alert_Enrollment_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG,
                Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.EVENT_ALGORITHM_INHIBIT), Profile));

            Notification_Forwarder_Properties_Required = L(Pid.STATUS_FLAGS, Pid.RELIABILITY, Pid.OUT_OF_SERVICE,
                Pid.RECIPIENT_LIST, Pid.SUBSCRIBED_RECIPIENTS, Pid.PROCESS_IDENTIFIER_FILTER, Pid.LOCAL_FORWARDING_ONLY);
            // Notification Forwarder reports only its reliability-related ids; it has no reporting
            // group.
            Notification_Forwarder_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.PORT_FILTER,
                Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            // ---- Trend Log, Trend Log Multiple, Event Log ----
            object[] logReporting = Of(Pid.NOTIFICATION_THRESHOLD, Pid.RECORDS_SINCE_NOTIFICATION, Pid.LAST_NOTIFY_RECORD,
                Pid.NOTIFICATION_CLASS, Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS, Pid.NOTIFY_TYPE, Pid.EVENT_TIME_STAMPS,
                Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG, Pid.EVENT_DETECTION_ENABLE,
                Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.EVENT_ALGORITHM_INHIBIT, Pid.RELIABILITY_EVALUATION_INHIBIT);

            // Trend Log: Log_Buffer is a list of log records, an element type given only here;
            // Trend Log Multiple and Event Log leave it null.
            Trend_Log_Properties_Required = L(Pid.ENABLE, Pid.STOP_WHEN_FULL, Pid.BUFFER_SIZE,
                Lst(Pid.LOG_BUFFER, typeof(BACnetLogRecord)), Pid.RECORD_COUNT, Pid.TOTAL_RECORD_COUNT, Pid.LOGGING_TYPE,
                Pid.STATUS_FLAGS, Pid.EVENT_STATE);
            // Log_Device_Object_Property is a single reference here but an array in Trend Log
            // Multiple. logReporting (14 ids) starts with the buffer-notification ids and has no
            // Time_Delay or Time_Delay_Normal.
            Trend_Log_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.START_TIME, Pid.STOP_TIME,
                P(Pid.LOG_DEVICE_OBJECT_PROPERTY, dtDevObjPropRef), Pid.LOG_INTERVAL, Pid.COV_RESUBSCRIPTION_INTERVAL,
                Pid.CLIENT_COV_INCREMENT, Pid.ALIGN_INTERVALS, Pid.INTERVAL_OFFSET, Pid.TRIGGER, Pid.RELIABILITY),
                logReporting, Profile));

            // Trend Log Multiple logs several properties at once, so Log_Device_Object_Property is
            // an array of references.
            Trend_Log_Multiple_Properties_Required = L(Pid.STATUS_FLAGS, Pid.EVENT_STATE, Pid.ENABLE,
                Arr(Pid.LOG_DEVICE_OBJECT_PROPERTY, dtDevObjPropRef), Pid.LOGGING_TYPE, Pid.LOG_INTERVAL, Pid.STOP_WHEN_FULL,
                Pid.BUFFER_SIZE, Lst(Pid.LOG_BUFFER, null), Pid.RECORD_COUNT, Pid.TOTAL_RECORD_COUNT);
            Trend_Log_Multiple_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.START_TIME,
                Pid.STOP_TIME, Pid.ALIGN_INTERVALS, Pid.INTERVAL_OFFSET, Pid.TRIGGER), logReporting, Profile));

            Event_Log_Properties_Required = L(Pid.STATUS_FLAGS, Pid.EVENT_STATE, Pid.ENABLE, Pid.STOP_WHEN_FULL,
                Pid.BUFFER_SIZE, Lst(Pid.LOG_BUFFER, null), Pid.RECORD_COUNT, Pid.TOTAL_RECORD_COUNT);
            // Event Log uses the same logReporting group as the trend logs.
            Event_Log_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.START_TIME, Pid.STOP_TIME),
                logReporting, Profile));

            // ---- Life Safety Point, Life Safety Zone ----
            Life_Safety_Point_Properties_Required = L(P(Pid.PRESENT_VALUE, dtEnum), P(Pid.TRACKING_VALUE, dtEnum),
                Pid.STATUS_FLAGS, Pid.EVENT_STATE, Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Pid.MODE, Pid.ACCEPTED_MODES,
                Pid.SILENCED, Pid.OPERATION_EXPECTED);
            // Life Safety Point: the reporting group carries Life_Safety_Alarm_Values plus
            // enumerated Alarm_Values and Fault_Values lists, matching the enumerated
            // Present_Value and Tracking_Value.
            Life_Safety_Point_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE),
                Reporting(Pid.LIFE_SAFETY_ALARM_VALUES, Lst(Pid.ALARM_VALUES, dtEnum), Lst(Pid.FAULT_VALUES, dtEnum)),
                Of(Pid.MAINTENANCE_REQUIRED, Pid.SETTING, Pid.DIRECT_READING, Pid.UNITS, Pid.MEMBER_OF, Pid.VALUE_SOURCE),
                Profile));

            Life_Safety_Zone_Properties_Required = L(P(Pid.PRESENT_VALUE, dtEnum), P(Pid.TRACKING_VALUE, dtEnum),
                Pid.STATUS_FLAGS, Pid.EVENT_STATE, Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Pid.MODE, Pid.ACCEPTED_MODES,
                Pid.SILENCED, Pid.OPERATION_EXPECTED, Pid.ZONE_MEMBERS);
            // Life Safety Zone has the same reporting group as Life Safety Point, but fewer
            // extras, since Zone_Members is required.
            Life_Safety_Zone_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DEVICE_TYPE),
                Reporting(Pid.LIFE_SAFETY_ALARM_VALUES, Lst(Pid.ALARM_VALUES, dtEnum), Lst(Pid.FAULT_VALUES, dtEnum)),
                Of(Pid.MAINTENANCE_REQUIRED, Pid.MEMBER_OF, Pid.VALUE_SOURCE), Profile));

            // ---- Load Control ----
            Load_Control_Properties_Required = L(P(Pid.PRESENT_VALUE, typeof(BACnetShedState)), Pid.STATUS_FLAGS,
                Pid.EVENT_STATE, Pid.REQUESTED_SHED_LEVEL, Pid.START_TIME, Pid.SHED_DURATION, Pid.DUTY_WINDOW, Pid.ENABLE,
                Pid.EXPECTED_SHED_LEVEL, Pid.ACTUAL_SHED_LEVEL, Pid.SHED_LEVELS, Pid.SHED_LEVEL_DESCRIPTIONS);
            // Load Control's Present_Value is a shed state; the shed-level ids are shed-level
            // choices and Shed_Levels is an Unsigned array, all from the common tables.
            Load_Control_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.STATE_DESCRIPTION, Pid.RELIABILITY,
                Pid.FULL_DUTY_BASELINE), Reporting(), Of(Pid.VALUE_SOURCE), Profile));

            // ---- the value object types ----
            Bitstring_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtBits), Pid.STATUS_FLAGS);
            // BitString Value: Alarm_Values is an array of bit strings, and Bit_Mask rides in the
            // reporting group with it.
            Bitstring_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.BIT_TEXT, Pid.EVENT_STATE,
                Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtBits), P(Pid.RELINQUISH_DEFAULT, dtBits)),
                Reporting(Arr(Pid.ALARM_VALUES, dtBits), Pid.BIT_MASK), Of(Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            CharacterString_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtString), Pid.STATUS_FLAGS);
            // CharacterString Value: Alarm_Values and Fault_Values are arrays of character
            // strings.
            CharacterString_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_STATE, Pid.RELIABILITY,
                Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtString), P(Pid.RELINQUISH_DEFAULT, dtString)),
                Reporting(Arr(Pid.ALARM_VALUES, dtString), Arr(Pid.FAULT_VALUES, dtString)), Of(Pid.CURRENT_COMMAND_PRIORITY),
                Commanded, Profile));

            Integer_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtSigned), Pid.STATUS_FLAGS, Pid.UNITS);
            // Integer Value: Present_Value, its priority array, the limits and the bounds are
            // Signed, while COV_Increment and Deadband are Unsigned.
            Integer_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_STATE, Pid.RELIABILITY,
                Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtSigned), P(Pid.RELINQUISH_DEFAULT, dtSigned),
                P(Pid.COV_INCREMENT, dtUnsigned)), Reporting(P(Pid.HIGH_LIMIT, dtSigned), P(Pid.LOW_LIMIT, dtSigned),
                P(Pid.DEADBAND, dtUnsigned), Pid.LIMIT_ENABLE), Of(P(Pid.MIN_PRES_VALUE, dtSigned),
                P(Pid.MAX_PRES_VALUE, dtSigned), P(Pid.RESOLUTION, dtSigned), P(Pid.FAULT_HIGH_LIMIT, dtSigned),
                P(Pid.FAULT_LOW_LIMIT, dtSigned), Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            Positive_Integer_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.STATUS_FLAGS, Pid.UNITS);
            // Positive Integer Value is typed Unsigned throughout, including limits and bounds.
            Positive_Integer_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_STATE, Pid.RELIABILITY,
                Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtUnsigned), P(Pid.RELINQUISH_DEFAULT, dtUnsigned),
                P(Pid.COV_INCREMENT, dtUnsigned)), Reporting(P(Pid.HIGH_LIMIT, dtUnsigned), P(Pid.LOW_LIMIT, dtUnsigned),
                P(Pid.DEADBAND, dtUnsigned), Pid.LIMIT_ENABLE), Of(P(Pid.MIN_PRES_VALUE, dtUnsigned),
                P(Pid.MAX_PRES_VALUE, dtUnsigned), P(Pid.RESOLUTION, dtUnsigned), P(Pid.FAULT_HIGH_LIMIT, dtUnsigned),
                P(Pid.FAULT_LOW_LIMIT, dtUnsigned), Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            Large_Analog_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtDouble), Pid.STATUS_FLAGS, Pid.UNITS);
            // Large Analog Value is typed Double throughout, including COV_Increment and Deadband.
            Large_Analog_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_STATE, Pid.RELIABILITY,
                Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtDouble), P(Pid.RELINQUISH_DEFAULT, dtDouble),
                P(Pid.COV_INCREMENT, dtDouble)), Reporting(P(Pid.HIGH_LIMIT, dtDouble), P(Pid.LOW_LIMIT, dtDouble),
                P(Pid.DEADBAND, dtDouble), Pid.LIMIT_ENABLE), Of(P(Pid.MIN_PRES_VALUE, dtDouble),
                P(Pid.MAX_PRES_VALUE, dtDouble), P(Pid.RESOLUTION, dtDouble), P(Pid.FAULT_HIGH_LIMIT, dtDouble),
                P(Pid.FAULT_LOW_LIMIT, dtDouble), Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            Octectstring_Value_Properties_Required = L(P(Pid.PRESENT_VALUE, dtOctets), Pid.STATUS_FLAGS);
            // Octet String Value has no reporting group; Reliability_Evaluation_Inhibit is listed
            // directly.
            Octectstring_Value_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_STATE, Pid.RELIABILITY,
                Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtOctets), P(Pid.RELINQUISH_DEFAULT, dtOctets),
                Pid.RELIABILITY_EVALUATION_INHIBIT, Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            // Date, Time and DateTime values and patterns: the same table around their own datatype
            List<BACNET_PROPERTY_ID> ValueRequired(Type datatype) => L(P(Pid.PRESENT_VALUE, datatype), Pid.STATUS_FLAGS);
            // ValueOptional inserts any extra ids right after the six value ids, before Notifying.
            // Called with no extras, it gets an empty params array, so the Date Value optional
            // list has 23 entries and the DateTime Value list, with Is_UTC, has 24.
            List<BACNET_PROPERTY_ID> ValueOptional(Type datatype, params object[] more) => L(Join(Of(Pid.DESCRIPTION,
                Pid.EVENT_STATE, Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, datatype),
                P(Pid.RELINQUISH_DEFAULT, datatype)), more, Notifying, Of(Pid.CURRENT_COMMAND_PRIORITY), Commanded, Profile));

            // Each call builds a new list, so value and pattern tables with the same datatype are
            // equal in content but separate instances.
            Date_Value_Properties_Required = ValueRequired(dtDate);
            Date_Value_Properties_Optional = ValueOptional(dtDate);
            // Pattern types get the same datatype as their value type.
            Date_Pattern_Value_Properties_Required = ValueRequired(dtDate);
            Date_Pattern_Value_Properties_Optional = ValueOptional(dtDate);
            Time_Value_Properties_Required = ValueRequired(dtTime);
            Time_Value_Properties_Optional = ValueOptional(dtTime);
            Time_Pattern_Value_Properties_Required = ValueRequired(dtTime);
            Time_Pattern_Value_Properties_Optional = ValueOptional(dtTime);
            DateTime_Value_Properties_Required = ValueRequired(dtDateTime);
            // Is_UTC is added only for the two DateTime types.
            DateTime_Value_Properties_Optional = ValueOptional(dtDateTime, Pid.IS_UTC);
            DateTime_Pattern_Value_Properties_Required = ValueRequired(dtDateTime);
            DateTime_Pattern_Value_Properties_Optional = ValueOptional(dtDateTime, Pid.IS_UTC);

            // ---- Channel, Lighting Output, Binary Lighting Output, Timer ----
            Channel_Properties_Required = L(P(Pid.PRESENT_VALUE, typeof(BACnetDatatypeChannelValue)), Pid.LAST_PRIORITY,
                Pid.WRITE_STATUS, Pid.STATUS_FLAGS, Pid.OUT_OF_SERVICE,
                Arr(Pid.LIST_OF_OBJECT_PROPERTY_REFERENCES, dtDevObjPropRef), Pid.CHANNEL_NUMBER, Pid.CONTROL_GROUPS);
            // Channel reports through Notifying and takes Value_Source without the rest of the
            // Commanded group.
            Channel_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.EXECUTION_DELAY,
                Pid.ALLOW_GROUP_DELAY_INHIBIT, Pid.EVENT_STATE), Notifying, Of(Pid.VALUE_SOURCE), Profile));

            // Lighting Output: Present_Value and Tracking_Value are REAL. Lighting_Command appears
            // in no Same call and is given no type here, so its entry carries a null datatype.
            Lighting_Output_Properties_Required = L(P(Pid.PRESENT_VALUE, dtReal), P(Pid.TRACKING_VALUE, dtReal),
                Pid.LIGHTING_COMMAND, Pid.IN_PROGRESS, Pid.STATUS_FLAGS, Pid.OUT_OF_SERVICE, Pid.BLINK_WARN_ENABLE,
                Pid.EGRESS_TIME, Pid.EGRESS_ACTIVE, Pid.DEFAULT_FADE_TIME, Pid.DEFAULT_RAMP_RATE, Pid.DEFAULT_STEP_INCREMENT,
                Arr(Pid.PRIORITY_ARRAY, dtReal), P(Pid.RELINQUISH_DEFAULT, dtReal), Pid.LIGHTING_COMMAND_DEFAULT_PRIORITY,
                Pid.CURRENT_COMMAND_PRIORITY);
            Lighting_Output_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY, Pid.TRANSITION,
                P(Pid.FEEDBACK_VALUE, dtReal), Pid.POWER, Pid.INSTANTANEOUS_POWER, Pid.MIN_ACTUAL_VALUE, Pid.MAX_ACTUAL_VALUE,
                P(Pid.COV_INCREMENT, dtReal), Pid.RELIABILITY_EVALUATION_INHIBIT), Commanded, Profile));

            // Binary Lighting Output: Present_Value, Relinquish_Default and Feedback_Value use
            // this type, but its Priority_Array is typed as an array of plain enumerated values.
            Type dtBinaryLightingPV = typeof(BACnetDatatypeBinaryLightingPV);
            Binary_Lighting_Output_Properties_Required = L(P(Pid.PRESENT_VALUE, dtBinaryLightingPV), Pid.STATUS_FLAGS,
                Pid.OUT_OF_SERVICE, Pid.BLINK_WARN_ENABLE, Pid.EGRESS_TIME, Pid.EGRESS_ACTIVE, Arr(Pid.PRIORITY_ARRAY, dtEnum),
                P(Pid.RELINQUISH_DEFAULT, dtBinaryLightingPV), Pid.CURRENT_COMMAND_PRIORITY);
            Binary_Lighting_Output_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.RELIABILITY,
                P(Pid.FEEDBACK_VALUE, dtBinaryLightingPV), Pid.POWER, Pid.POLARITY, Pid.ELAPSED_ACTIVE_TIME,
                Pid.TIME_OF_ACTIVE_TIME_RESET, Pid.STRIKE_COUNT, Pid.TIME_OF_STRIKE_COUNT_RESET, Pid.EVENT_STATE), Notifying,
                Commanded, Profile));

            Timer_Properties_Required = L(P(Pid.PRESENT_VALUE, dtUnsigned), Pid.STATUS_FLAGS, Pid.TIMER_STATE,
                Pid.TIMER_RUNNING);
            // Timer: Update_Time is a date-time, and the reporting group's only algorithm item is
            // an enumerated Alarm_Values list.
            Timer_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.EVENT_STATE, Pid.RELIABILITY, Pid.OUT_OF_SERVICE,
                P(Pid.UPDATE_TIME, dtDateTime), Pid.LAST_STATE_CHANGE, Pid.EXPIRATION_TIME, Pid.INITIAL_TIMEOUT,
                Pid.DEFAULT_TIMEOUT, P(Pid.MIN_PRES_VALUE, dtUnsigned), P(Pid.MAX_PRES_VALUE, dtUnsigned),
                P(Pid.RESOLUTION, dtUnsigned), Pid.STATE_CHANGE_VALUES,
                Lst(Pid.LIST_OF_OBJECT_PROPERTY_REFERENCES, dtDevObjPropRef), Pid.PRIORITY_FOR_WRITING),
                Reporting(Lst(Pid.ALARM_VALUES, dtEnum)), Profile));

            // ---- Network Port, Network Security ----
            Network_Port_Properties_Required = L(Pid.STATUS_FLAGS, Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Pid.NETWORK_TYPE,
                Pid.PROTOCOL_LEVEL, Pid.NETWORK_NUMBER, Pid.NETWORK_NUMBER_QUALITY, Pid.CHANGES_PENDING, Pid.APDU_LENGTH,
                Pid.LINK_SPEED);
            // Network Port: Slave_Proxy_Enable and Auto_Slave_Discovery are single BOOLEANs here.
            // Virtual_MAC_Address_Table is an array and Routing_Table a list, both with no
            // recorded element type.
            Network_Port_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.REFERENCE_PORT, Pid.COMMAND,
                Pid.MAC_ADDRESS, Pid.LINK_SPEEDS, Pid.LINK_SPEED_AUTONEGOTIATE, Pid.NETWORK_INTERFACE_NAME,
                Pid.BACNET_IP_MODE, Pid.IP_ADDRESS, Pid.BACNET_IP_UDP_PORT, Pid.IP_SUBNET_MASK, Pid.IP_DEFAULT_GATEWAY,
                Pid.BACNET_IP_MULTICAST_ADDRESS, Pid.IP_DNS_SERVER, Pid.IP_DHCP_ENABLE, Pid.IP_DHCP_LEASE_TIME,
                Pid.IP_DHCP_LEASE_TIME_REMAINING, Pid.IP_DHCP_SERVER, Pid.BACNET_IP_NAT_TRAVERSAL,
                Pid.BACNET_IP_GLOBAL_ADDRESS, Pid.BBMD_BROADCAST_DISTRIBUTION_TABLE, Pid.BBMD_ACCEPT_FD_REGISTRATIONS,
                Pid.BBMD_FOREIGN_DEVICE_TABLE, Pid.FD_BBMD_ADDRESS, Pid.FD_SUBSCRIPTION_LIFETIME, Pid.BACNET_IPV6_MODE,
                Pid.IPV6_ADDRESS, Pid.IPV6_PREFIX_LENGTH, Pid.BACNET_IPV6_UDP_PORT, Pid.IPV6_DEFAULT_GATEWAY,
                Pid.BACNET_IPV6_MULTICAST_ADDRESS, Pid.IPV6_DNS_SERVER, Pid.IPV6_AUTO_ADDRESSING_ENABLE,
                Pid.IPV6_DHCP_LEASE_TIME, Pid.IPV6_DHCP_LEASE_TIME_REMAINING, Pid.IPV6_DHCP_SERVER, Pid.IPV6_ZONE_INDEX,
                Pid.MAX_MASTER, Pid.MAX_INFO_FRAMES, P(Pid.SLAVE_PROXY_ENABLE, dtBool), Pid.MANUAL_SLAVE_ADDRESS_BINDING,
                P(Pid.AUTO_SLAVE_DISCOVERY, dtBool), Pid.SLAVE_ADDRESS_BINDING, Arr(Pid.VIRTUAL_MAC_ADDRESS_TABLE, null),
                Lst(Pid.ROUTING_TABLE, null), Pid.EVENT_STATE), Notifying, Profile));

            // Network Security requires its policy, key and timing ids, which take their types
            // from the common tables.
            Network_Security_Properties_Required = L(Pid.BASE_DEVICE_SECURITY_POLICY, Pid.NETWORK_ACCESS_SECURITY_POLICIES,
                Pid.SECURITY_TIME_WINDOW, Pid.PACKET_REORDER_TIME, Pid.DISTRIBUTION_KEY_REVISION, Pid.KEY_SETS,
                Pid.LAST_KEY_SERVER, Pid.SECURITY_PDU_TIMEOUT, Pid.UPDATE_KEY_SET_TIMEOUT, Pid.SUPPORTED_SECURITY_ALGORITHM,
                Pid.DO_NOT_HIDE);
            Network_Security_Properties_Optional = L(Join(Of(Pid.DESCRIPTION), Profile));

            // ---- access control ----
            Access_Door_Properties_Required = L(P(Pid.PRESENT_VALUE, dtEnum), Pid.STATUS_FLAGS, Pid.EVENT_STATE,
                Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Arr(Pid.PRIORITY_ARRAY, dtEnum), P(Pid.RELINQUISH_DEFAULT, dtEnum),
                Pid.DOOR_PULSE_TIME, Pid.DOOR_EXTENDED_PULSE_TIME, Pid.DOOR_OPEN_TOO_LONG_TIME, Pid.CURRENT_COMMAND_PRIORITY);
            // Access Door: Present_Value, the Priority_Array elements and Relinquish_Default are
            // all enumerated, and the reporting group uses enumerated Alarm_Values and
            // Fault_Values lists.
            Access_Door_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DOOR_STATUS, Pid.LOCK_STATUS,
                Pid.SECURED_STATUS, Pid.DOOR_MEMBERS, Pid.DOOR_UNLOCK_DELAY_TIME, Pid.DOOR_ALARM_STATE,
                Pid.MASKED_ALARM_VALUES, Pid.MAINTENANCE_REQUIRED), Reporting(Lst(Pid.ALARM_VALUES, dtEnum),
                Lst(Pid.FAULT_VALUES, dtEnum)), Commanded, Profile));

            Access_Point_Properties_Required = L(Pid.STATUS_FLAGS, Pid.EVENT_STATE, Pid.RELIABILITY, Pid.OUT_OF_SERVICE,
                Pid.AUTHENTICATION_STATUS, Pid.ACTIVE_AUTHENTICATION_POLICY, Pid.NUMBER_OF_AUTHENTICATION_POLICIES,
                Pid.AUTHORIZATION_MODE, Pid.ACCESS_EVENT, Pid.ACCESS_EVENT_TAG, Pid.ACCESS_EVENT_TIME,
                Pid.ACCESS_EVENT_CREDENTIAL, Pid.ACCESS_DOORS, Pid.PRIORITY_FOR_WRITING);
            // Access Point lists its event ids directly, including both Notification_Class and
            // Transaction_Notification_Class, instead of through Reporting.
            Access_Point_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.AUTHENTICATION_POLICY_LIST,
                Pid.AUTHENTICATION_POLICY_NAMES, Pid.VERIFICATION_TIME, Pid.LOCKOUT, Pid.LOCKOUT_RELINQUISH_TIME,
                Pid.FAILED_ATTEMPTS, Pid.FAILED_ATTEMPT_EVENTS, Pid.MAX_FAILED_ATTEMPTS, Pid.FAILED_ATTEMPTS_TIME,
                Pid.THREAT_LEVEL, Pid.OCCUPANCY_UPPER_LIMIT_ENFORCED, Pid.OCCUPANCY_LOWER_LIMIT_ENFORCED,
                Pid.OCCUPANCY_COUNT_ADJUST, Pid.ACCOMPANIMENT_TIME, Pid.ACCESS_EVENT_AUTHENTICATION_FACTOR, Pid.MUSTER_POINT,
                Pid.ZONE_TO, Pid.ZONE_FROM, Pid.NOTIFICATION_CLASS, Pid.TRANSACTION_NOTIFICATION_CLASS,
                Pid.ACCESS_ALARM_EVENTS, Pid.ACCESS_TRANSACTION_EVENTS, Pid.EVENT_ENABLE, Pid.ACKED_TRANSITIONS,
                Pid.NOTIFY_TYPE, Pid.EVENT_TIME_STAMPS, Pid.EVENT_MESSAGE_TEXTS, Pid.EVENT_MESSAGE_TEXTS_CONFIG,
                Pid.EVENT_DETECTION_ENABLE, Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.EVENT_ALGORITHM_INHIBIT,
                Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            Access_Zone_Properties_Required = L(Pid.GLOBAL_IDENTIFIER, Pid.OCCUPANCY_STATE, Pid.STATUS_FLAGS,
                Pid.EVENT_STATE, Pid.RELIABILITY, Pid.OUT_OF_SERVICE, Pid.ENTRY_POINTS, Pid.EXIT_POINTS);
            // Access Zone: Adjust_Value is Signed here, and its reporting group uses an enumerated
            // Alarm_Values list.
            Access_Zone_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.OCCUPANCY_COUNT, Pid.OCCUPANCY_COUNT_ENABLE,
                P(Pid.ADJUST_VALUE, dtSigned), Pid.OCCUPANCY_UPPER_LIMIT, Pid.OCCUPANCY_LOWER_LIMIT, Pid.CREDENTIALS_IN_ZONE,
                Pid.LAST_CREDENTIAL_ADDED, Pid.LAST_CREDENTIAL_ADDED_TIME, Pid.LAST_CREDENTIAL_REMOVED,
                Pid.LAST_CREDENTIAL_REMOVED_TIME, Pid.PASSBACK_MODE, Pid.PASSBACK_TIMEOUT),
                Reporting(Lst(Pid.ALARM_VALUES, dtEnum)), Profile));

            Access_User_Properties_Required = L(Pid.GLOBAL_IDENTIFIER, Pid.STATUS_FLAGS, Pid.RELIABILITY, Pid.USER_TYPE,
                Pid.CREDENTIALS);
            // Access User reports nothing; its optional list holds identity and membership ids
            // plus Profile.
            Access_User_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.USER_NAME, Pid.USER_EXTERNAL_IDENTIFIER,
                Pid.USER_INFORMATION_REFERENCE, Pid.MEMBERS, Pid.MEMBER_OF, Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            Access_Rights_Properties_Required = L(Pid.GLOBAL_IDENTIFIER, Pid.STATUS_FLAGS, Pid.RELIABILITY, Pid.ENABLE,
                Pid.NEGATIVE_ACCESS_RULES, Pid.POSITIVE_ACCESS_RULES);
            // Access Rights has only Accompaniment and Reliability_Evaluation_Inhibit beyond
            // Description and Profile.
            Access_Rights_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.ACCOMPANIMENT,
                Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            // Credential_Disable appears in no Same call, so its enumerated type is given here in
            // the table.
            Access_Credential_Properties_Required = L(Pid.GLOBAL_IDENTIFIER, Pid.STATUS_FLAGS, Pid.RELIABILITY,
                Pid.CREDENTIAL_STATUS, Pid.REASON_FOR_DISABLE, Pid.AUTHENTICATION_FACTORS, Pid.ACTIVATION_TIME,
                Pid.EXPIRATION_TIME, P(Pid.CREDENTIAL_DISABLE, dtEnum), Pid.ASSIGNED_ACCESS_RIGHTS);
            Access_Credential_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.DAYS_REMAINING, Pid.USES_REMAINING,
                Pid.ABSENTEE_LIMIT, Pid.BELONGS_TO, Pid.LAST_ACCESS_POINT, Pid.LAST_ACCESS_EVENT, Pid.LAST_USE_TIME,
                Pid.TRACE_FLAG, Pid.THREAT_AUTHORITY, Pid.EXTENDED_TIME_ENABLE, Pid.AUTHORIZATION_EXEMPTIONS,
                Pid.RELIABILITY_EVALUATION_INHIBIT), Profile));

            // Update_Time here is the BACnetTimeStamp choice, not the date-time used by Pulse
            // Converter and Timer.
            Credential_Data_Input_Properties_Required = L(Pid.PRESENT_VALUE, Pid.STATUS_FLAGS, Pid.RELIABILITY,
                Pid.OUT_OF_SERVICE, Pid.SUPPORTED_FORMATS, P(Pid.UPDATE_TIME, dtTimeStamp));
            Credential_Data_Input_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.SUPPORTED_FORMAT_CLASSES,
                Pid.EVENT_STATE), Notifying, Profile));

            // ---- lifts and escalators ----
            Elevator_Group_Properties_Required = L(Pid.MACHINE_ROOM_ID, Pid.GROUP_ID, Arr(Pid.GROUP_MEMBERS, dtOid));
            // Elevator Group: Group_Members is an array of object identifiers, not of the
            // references used by Global Group.
            Elevator_Group_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.GROUP_MODE, Pid.LANDING_CALLS,
                Pid.LANDING_CALL_CONTROL), Profile));

            Escalator_Properties_Required = L(Pid.STATUS_FLAGS, Pid.ELEVATOR_GROUP, Pid.GROUP_ID, Pid.INSTALLATION_ID,
                Pid.OPERATION_DIRECTION, Pid.OUT_OF_SERVICE, Pid.PASSENGER_ALARM);
            // Escalator lists Time_Delay and Time_Delay_Normal directly, then Notifying, then the
            // algorithm-inhibit ids, instead of using Reporting.
            Escalator_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.POWER_MODE, Pid.ESCALATOR_MODE,
                Pid.ENERGY_METER, Pid.ENERGY_METER_REF, Pid.RELIABILITY, Pid.FAULT_SIGNALS, Pid.TIME_DELAY,
                Pid.TIME_DELAY_NORMAL, Pid.EVENT_STATE), Notifying, Of(Pid.EVENT_ALGORITHM_INHIBIT,
                Pid.EVENT_ALGORITHM_INHIBIT_REF), Profile));

            Lift_Properties_Required = L(Pid.STATUS_FLAGS, Pid.ELEVATOR_GROUP, Pid.GROUP_ID, Pid.INSTALLATION_ID,
                Pid.CAR_POSITION, Pid.CAR_MOVING_DIRECTION, Pid.CAR_DOOR_STATUS, Pid.PASSENGER_ALARM, Pid.OUT_OF_SERVICE,
                Pid.FAULT_SIGNALS);
            // Lift follows the same pattern as Escalator: its car and door ids take their types
            // from the common tables, followed by Notifying and the algorithm-inhibit ids.
            Lift_Properties_Optional = L(Join(Of(Pid.DESCRIPTION, Pid.FLOOR_TEXT, Pid.CAR_DOOR_TEXT,
                Pid.ASSIGNED_LANDING_CALLS, Pid.MAKING_CAR_CALL, Pid.REGISTERED_CAR_CALL, Pid.CAR_ASSIGNED_DIRECTION,
                Pid.CAR_DOOR_COMMAND, Pid.CAR_DOOR_ZONE, Pid.CAR_MODE, Pid.CAR_LOAD, Pid.CAR_LOAD_UNITS,
                Pid.NEXT_STOPPING_FLOOR, Pid.TIME_DELAY, Pid.TIME_DELAY_NORMAL, Pid.ENERGY_METER, Pid.ENERGY_METER_REF,
                Pid.RELIABILITY, Pid.CAR_DRIVE_STATUS, Pid.LANDING_DOOR_STATUS, Pid.HIGHER_DECK, Pid.LOWER_DECK,
                Pid.EVENT_STATE), Notifying, Of(Pid.EVENT_ALGORITHM_INHIBIT_REF, Pid.EVENT_ALGORITHM_INHIBIT), Profile));
        }
    }
}
