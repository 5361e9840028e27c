/*
 * Numbers the standard property identifiers. Members from ACKED_TRANSITIONS to VALUE_CHANGE_TIME
 * have no initializer, so they take 0 to 192 by position. Every member from ALIGN_INTERVALS on
 * states its number, and several numbers between 193 and 496 have no member at all. A cast from a
 * received integer never fails, so an identifier with no member, such as 194, is kept as an
 * unnamed value and prints as its digits.
 */
using BaseLibrary;
using DeviceKnowledgebase;


namespace BACnetLibrary
{
    //==============================================================
    // PROPERTY_ID
    //==============================================================

    public enum PROPERTY_ID
    {
        /**
         * The property identifier "ACKED_TRANSITIONS"
         */
        ACKED_TRANSITIONS,

        /**
         * The property identifier "ACK_REQUIRED"
         */
        ACK_REQUIRED,

        /**
         * The property identifier "ACTION"
         */
        ACTION,

        /**
         * The property identifier "ACTION_TEXT"
         */
        ACTION_TEXT,

        /**
         * The property identifier "ACTIVE_TEXT"
         */
        ACTIVE_TEXT,

        /**
         * The property identifier "ACTIVE_VT_SESSIONS"
         */
        ACTIVE_VT_SESSIONS,

        /**
         * The property identifier "ALARM_VALUE"
         */
        ALARM_VALUE,

        /**
         * The property identifier "ALARM_VALUES"
         */
        ALARM_VALUES,

        /**
         * The property identifier "ALL"
         */
        ALL,

        /**
         * The property identifier "ALL_WRITES_SUCCESSFUL"
         */
        ALL_WRITES_SUCCESSFUL,

        /**
         * The property identifier "APDU_SEGMENT_TIMEOUT"
         */
        APDU_SEGMENT_TIMEOUT,

        /**
         * The property identifier "APDU_TIMEOUT"
         */
        APDU_TIMEOUT,

        /**
         * The property identifier "APPLICATION_SOFTWARE_VERSION"
         */
        APPLICATION_SOFTWARE_VERSION,

        /**
         * The property identifier "ARCHIVE"
         */
        ARCHIVE,

        /**
         * The property identifier "BIAS"
         */
        BIAS,

        /**
         * The property identifier "CHANGE_OF_STATE_COUNT"
         */
        CHANGE_OF_STATE_COUNT,

        /**
         * The property identifier "CHANGE_OF_STATE_TIME"
         */
        CHANGE_OF_STATE_TIME,

        /**
         * The property identifier "NOTIFICATION_CLASS"
         */
        NOTIFICATION_CLASS,

        /**
         * The property identifier "BLANK_1"
         */
        BLANK_1,

        /**
         * The property identifier "CONTROLLED_VARIABLE_REFERENCE"
         */
        CONTROLLED_VARIABLE_REFERENCE,

        /**
         * The property identifier "CONTROLLED_VARIABLE_UNITS"
         */
        CONTROLLED_VARIABLE_UNITS,

        /**
         * The property identifier "CONTROLLED_VARIABLE_VALUE"
         */
        CONTROLLED_VARIABLE_VALUE,

        /**
         * The property identifier "COV_INCREMENT"
         */
        COV_INCREMENT,

        /**
         * The property identifier "DATE_LIST"
         */
        DATE_LIST,

        /**
         * The property identifier "DAYLIGHT_SAVINGS_STATUS"
         */
        DAYLIGHT_SAVINGS_STATUS,

        /**
         * The property identifier "DEADBAND"
         */
        DEADBAND,

        /**
         * The property identifier "DERIVATIVE_CONSTANT"
         */
        DERIVATIVE_CONSTANT,

        /**
         * The property identifier "DERIVATIVE_CONSTANT_UNITS"
         */
        DERIVATIVE_CONSTANT_UNITS,

        /**
         * The property identifier "DESCRIPTION"
         */
        DESCRIPTION,

        /**
         * The property identifier "DESCRIPTION_OF_HALT"
         */
        DESCRIPTION_OF_HALT,

        /**
         * The property identifier "DEVICE_ADDRESS_BINDING"
         */
        DEVICE_ADDRESS_BINDING,

        /**
         * The property identifier "DEVICE_TYPE"
         */
        DEVICE_TYPE,

        /**
         * The property identifier "EFFECTIVE_PERIOD"
         */
        EFFECTIVE_PERIOD,

        /**
         * The property identifier "ELAPSED_ACTIVE_TIME"
         */
        ELAPSED_ACTIVE_TIME,

        /**
         * The property identifier "ERROR_LIMIT"
         */
        ERROR_LIMIT,

        /**
         * The property identifier "EVENT_ENABLE"
         */
        EVENT_ENABLE,

        /**
         * The property identifier "EVENT_STATE"
         */
        EVENT_STATE,

        /**
         * The property identifier "EVENT_TYPE"
         */
        EVENT_TYPE,

        /**
         * The property identifier "EXCEPTION_SCHEDULE"
         */
        EXCEPTION_SCHEDULE,

        /**
         * The property identifier "FAULT_VALUES"
         */
        FAULT_VALUES,

        /**
         * The property identifier "FEEDBACK_VALUE"
         */
        FEEDBACK_VALUE,

        /**
         * The property identifier "FILE_ACCESS_METHOD"
         */
        FILE_ACCESS_METHOD,

        /**
         * The property identifier "FILE_SIZE"
         */
        FILE_SIZE,

        /**
         * The property identifier "FILE_TYPE"
         */
        FILE_TYPE,

        /**
         * The property identifier "FIRMWARE_REVISION"
         */
        FIRMWARE_REVISION,

        /**
         * The property identifier "HIGH_LIMIT"
         */
        HIGH_LIMIT,

        /**
         * The property identifier "INACTIVE_TEXT"
         */
        INACTIVE_TEXT,

        /**
         * The property identifier "IN_PROCESS"
         */
        IN_PROCESS,

        /**
         * The property identifier "INSTANCE_OF"
         */
        INSTANCE_OF,

        /**
         * The property identifier "INTEGRAL_CONSTANT"
         */
        INTEGRAL_CONSTANT,

        /**
         * The property identifier "INTEGRAL_CONSTANT_UNITS"
         */
        INTEGRAL_CONSTANT_UNITS,

        /**
         * The property identifier "ISSUE_CONFIRMED_NOTIFICATIONS"
         */
        ISSUE_CONFIRMED_NOTIFICATIONS,

        /**
         * The property identifier "LIMIT_ENABLE"
         */
        LIMIT_ENABLE,

        /**
         * The property identifier "LIST_OF_GROUP_MEMBERS"
         */
        LIST_OF_GROUP_MEMBERS,

        /**
         * The property identifier "LIST_OF_OBJECT_PROPERTY_REFERENCES"
         */
        LIST_OF_OBJECT_PROPERTY_REFERENCES,

        /**
         * The property identifier "LIST_OF_SESSION_KEYS"
         */
        LIST_OF_SESSION_KEYS,

        /**
         * The property identifier "LOCAL_DATE"
         */
        LOCAL_DATE,

        /**
         * The property identifier "LOCAL_TIME"
         */
        LOCAL_TIME,

        /**
         * The property identifier "LOCATION"
         */
        LOCATION,

        /**
         * The property identifier "LOW_LIMIT"
         */
        LOW_LIMIT,

        /**
         * The property identifier "MANIPULATED_VARIABLE_REFERENCE"
         */
        MANIPULATED_VARIABLE_REFERENCE,

        /**
         * The property identifier "MAXIMUM_OUTPUT"
         */
        MAXIMUM_OUTPUT,

        /**
         * The property identifier "MAX_APDU_LENGTH_ACCEPTED"
         */
        MAX_APDU_LENGTH_ACCEPTED,

        /**
         * The property identifier "MAX_INFO_FRAMES"
         */
        MAX_INFO_FRAMES,

        /**
         * The property identifier "MAX_MASTER"
         */
        MAX_MASTER,

        /**
         * The property identifier "MAX_PRES_VALUE"
         */
        MAX_PRES_VALUE,

        /**
         * The property identifier "MINIMUM_OFF_TIME"
         */
        MINIMUM_OFF_TIME,

        /**
         * The property identifier "MINIMUM_ON_TIME"
         */
        MINIMUM_ON_TIME,

        /**
         * The property identifier "MINIMUM_OUTPUT"
         */
        MINIMUM_OUTPUT,

        /**
         * The property identifier "MIN_PRES_VALUE"
         */
        MIN_PRES_VALUE,

        /**
         * The property identifier "MODEL_NAME"
         */
        MODEL_NAME,

        /**
         * The property identifier "MODIFICATION_DATE"
         */
        MODIFICATION_DATE,

        /**
         * The property identifier "NOTIFY_TYPE"
         */
        NOTIFY_TYPE,

        /**
         * The property identifier "NUMBER_OF_APDU_RETRIES"
         */
        NUMBER_OF_APDU_RETRIES,

        /**
         * The property identifier "NUMBER_OF_STATES"
         */
        NUMBER_OF_STATES,

        /**
         * The property identifier "OBJECT_IDENTIFIER"
         */
        OBJECT_IDENTIFIER,

        /**
         * The property identifier "OBJECT_LIST"
         */
        OBJECT_LIST,

        /**
         * The property identifier "OBJECT_NAME"
         */
        OBJECT_NAME,

        /**
         * The property identifier "OBJECT_PROPERTY_REFERENCE"
         */
        OBJECT_PROPERTY_REFERENCE,

        /**
         * The property identifier "OBJECT_TYPE"
         */
        OBJECT_TYPE,

        /**
         * The property identifier "OPTIONAL"
         */
        OPTIONAL,

        /**
         * The property identifier "OUT_OF_SERVICE"
         */
        OUT_OF_SERVICE,

        /**
         * The property identifier "OUTPUT_UNITS"
         */
        OUTPUT_UNITS,

        /**
         * The property identifier "EVENT_PARAMETERS"
         */
        EVENT_PARAMETERS,

        /**
         * The property identifier "POLARITY"
         */
        POLARITY,

        /**
         * The property identifier "PRESENT_VALUE"
         */
        PRESENT_VALUE,

        /**
         * The property identifier "PRIORITY"
         */
        PRIORITY,

        /**
         * The property identifier "PRIORITY_ARRAY"
         */
        PRIORITY_ARRAY,

        /**
         * The property identifier "PRIORITY_FOR_WRITING"
         */
        PRIORITY_FOR_WRITING,

        /**
         * The property identifier "PROCESS_IDENTIFIER"
         */
        PROCESS_IDENTIFIER,

        /**
         * The property identifier "PROGRAM_CHANGE"
         */
        PROGRAM_CHANGE,

        /**
         * The property identifier "PROGRAM_LOCATION"
         */
        PROGRAM_LOCATION,

        /**
         * The property identifier "PROGRAM_STATE"
         */
        PROGRAM_STATE,

        /**
         * The property identifier "PROPORTIONAL_CONSTANT"
         */
        PROPORTIONAL_CONSTANT,

        /**
         * The property identifier "PROPORTIONAL_CONSTANT_UNITS"
         */
        PROPORTIONAL_CONSTANT_UNITS,

        /**
         * The property identifier "PROTOCOL_CONFORMANCE_CLASS"
         */
        PROTOCOL_CONFORMANCE_CLASS,

        /**
         * The property identifier "PROTOCOL_OBJECT_TYPES_SUPPORTED"
         */
        PROTOCOL_OBJECT_TYPES_SUPPORTED,

        /**
         * The property identifier "PROTOCOL_SERVICES_SUPPORTED"
         */
        PROTOCOL_SERVICES_SUPPORTED,

        /**
         * The property identifier "PROTOCOL_VERSION"
         */
        PROTOCOL_VERSION,

        /**
         * The property identifier "READ_ONLY"
         */
        READ_ONLY,

        /**
         * The property identifier "REASON_FOR_HALT"
         */
        REASON_FOR_HALT,

        /**
         * The property identifier "RECIPIENT"
         */
        RECIPIENT,

        /**
         * The property identifier "RECIPIENT_LIST"
         */
        RECIPIENT_LIST,

        /**
         * The property identifier "RELIABILITY"
         */
        RELIABILITY,

        /**
         * The property identifier "RELINQUISH_DEFAULT"
         */
        RELINQUISH_DEFAULT,

        /**
         * The property identifier "REQUIRED"
         */
        REQUIRED,

        /**
         * The property identifier "RESOLUTION"
         */
        RESOLUTION,

        /**
         * The property identifier "SEGMENTATION_SUPPORTED"
         */
        SEGMENTATION_SUPPORTED,

        /**
         * The property identifier "SETPOINT"
         */
        SETPOINT,

        /**
         * The property identifier "SETPOINT_REFERENCE"
         */
        SETPOINT_REFERENCE,

        /**
         * The property identifier "STATE_TEXT"
         */
        STATE_TEXT,

        /**
         * The property identifier "STATUS_FLAGS"
         */
        STATUS_FLAGS,

        /**
         * The property identifier "SYSTEM_STATUS"
         */
        SYSTEM_STATUS,

        /**
         * The property identifier "TIME_DELAY"
         */
        TIME_DELAY,

        /**
         * The property identifier "TIME_OF_ACTIVE_TIME_RESET"
         */
        TIME_OF_ACTIVE_TIME_RESET,

        /**
         * The property identifier "TIME_OF_STATE_COUNT_RESET"
         */
        TIME_OF_STATE_COUNT_RESET,

        /**
         * The property identifier "TIME_SYNCHRONIZATION_RECIPIENTS"
         */
        TIME_SYNCHRONIZATION_RECIPIENTS,

        /**
         * The property identifier "UNITS"
         */
        UNITS,

        /**
         * The property identifier "UPDATE_INTERVAL"
         */
        UPDATE_INTERVAL,

        /**
         * The property identifier "UTC_OFFSET"
         */
        UTC_OFFSET,

        /**
         * The property identifier "VENDOR_IDENTIFIER"
         */
        VENDOR_IDENTIFIER,

        /**
         * The property identifier "VENDOR_NAME"
         */
        VENDOR_NAME,

        /**
         * The property identifier "VT_CLASSES_SUPPORTED"
         */
        VT_CLASSES_SUPPORTED,

        /**
         * The property identifier "WEEKLY_SCHEDULE"
         */
        WEEKLY_SCHEDULE,

        /**
         * The property identifier "ATTEMPTED_SAMPLES"
         */
        ATTEMPTED_SAMPLES,

        /**
         * The property identifier "AVERAGE_VALUE"
         */
        AVERAGE_VALUE,

        /**
         * The property identifier "BUFFER_SIZE"
         */
        BUFFER_SIZE,

        /**
         * The property identifier "CLIENT_COV_INCREMENT"
         */
        CLIENT_COV_INCREMENT,

        /**
         * The property identifier "COV_RESUBSCRIPTION_INTERVAL"
         */
        COV_RESUBSCRIPTION_INTERVAL,

        /**
         * The property identifier "CURRENT_NOTIFY_TIME"
         */
        CURRENT_NOTIFY_TIME,

        /**
         * The property identifier "EVENT_TIME_STAMPS"
         */
        EVENT_TIME_STAMPS,

        /**
         * The property identifier "LOG_BUFFER"
         */
        LOG_BUFFER,

        /**
         * The property identifier "LOG_DEVICE_OBJECT_PROPERTY"
         */
        LOG_DEVICE_OBJECT_PROPERTY,

        /**
         * The property identifier "ENABLE"
         */
        ENABLE,

        /**
         * The property identifier "LOG_INTERVAL"
         */
        LOG_INTERVAL,

        /**
         * The property identifier "MAXIMUM_VALUE"
         */
        MAXIMUM_VALUE,

        /**
         * The property identifier "MINIMUM_VALUE"
         */
        MINIMUM_VALUE,

        /**
         * The property identifier "NOTIFICATION_THRESHOLD"
         */
        NOTIFICATION_THRESHOLD,

        /**
         * The property identifier "PREVIOUS_NOTIFY_TIME"
         */
        PREVIOUS_NOTIFY_TIME,

        /**
         * The property identifier "PROTOCOL_REVISION"
         */
        PROTOCOL_REVISION,

        /**
         * The property identifier "RECORDS_SINCE_NOTIFICATION"
         */
        RECORDS_SINCE_NOTIFICATION,

        /**
         * The property identifier "RECORD_COUNT"
         */
        RECORD_COUNT,

        /**
         * The property identifier "START_TIME"
         */
        START_TIME,

        /**
         * The property identifier "STOP_TIME"
         */
        STOP_TIME,

        /**
         * The property identifier "STOP_WHEN_FULL"
         */
        STOP_WHEN_FULL,

        /**
         * The property identifier "TOTAL_RECORD_COUNT"
         */
        TOTAL_RECORD_COUNT,

        /**
         * The property identifier "VALID_SAMPLES"
         */
        VALID_SAMPLES,

        /**
         * The property identifier "WINDOW_INTERVAL"
         */
        WINDOW_INTERVAL,

        /**
         * The property identifier "WINDOW_SAMPLES"
         */
        WINDOW_SAMPLES,

        /**
         * The property identifier "MAXIMUM_VALUE_TIMESTAMP"
         */
        MAXIMUM_VALUE_TIMESTAMP,

        /**
         * The property identifier "MINIMUM_VALUE_TIMESTAMP"
         */
        MINIMUM_VALUE_TIMESTAMP,

        /**
         * The property identifier "VARIANCE_VALUE"
         */
        VARIANCE_VALUE,

        /**
         * The property identifier "ACTIVE_COV_SUBSCRIPTIONS"
         */
        ACTIVE_COV_SUBSCRIPTIONS,

        /**
         * The property identifier "BACKUP_FAILURE_TIMEOUT"
         */
        BACKUP_FAILURE_TIMEOUT,

        /**
         * The property identifier "CONFIGURATION_FILES"
         */
        CONFIGURATION_FILES,

        /**
         * The property identifier "DATABASE_REVISION"
         */
        DATABASE_REVISION,

        /**
         * The property identifier "DIRECT_READING"
         */
        DIRECT_READING,

        /**
         * The property identifier "LAST_RESTORE_TIME"
         */
        LAST_RESTORE_TIME,

        /**
         * The property identifier "MAINTENANCE_REQUIRED"
         */
        MAINTENANCE_REQUIRED,

        /**
         * The property identifier "MEMBER_OF"
         */
        MEMBER_OF,

        /**
         * The property identifier "MODE"
         */
        MODE,

        /**
         * The property identifier "OPERATION_EXPECTED"
         */
        OPERATION_EXPECTED,

        /**
         * The property identifier "SETTING"
         */
        SETTING,

        /**
         * The property identifier "SILENCED"
         */
        SILENCED,

        /**
         * The property identifier "TRACKING_VALUE"
         */
        TRACKING_VALUE,

        /**
         * The property identifier "ZONE_MEMBERS"
         */
        ZONE_MEMBERS,

        /**
         * The property identifier "LIFE_SAFETY_ALARM_VALUES"
         */
        LIFE_SAFETY_ALARM_VALUES,

        /**
         * The property identifier "MAX_SEGMENTS_ACCEPTED"
         */
        MAX_SEGMENTS_ACCEPTED,

        /**
         * The property identifier "PROFILE_NAME"
         */
        PROFILE_NAME,

        /**
         * The property identifier "AUTO_SLAVE_DISCOVERY"
         */
        AUTO_SLAVE_DISCOVERY,

        /**
         * The property identifier "MANUAL_SLAVE_ADDRESS_BINDING"
         */
        MANUAL_SLAVE_ADDRESS_BINDING,

        /**
         * The property identifier "SLAVE_ADDRESS_BINDING"
         */
        SLAVE_ADDRESS_BINDING,

        /**
         * The property identifier "SLAVE_PROXY_ENABLE"
         */
        SLAVE_PROXY_ENABLE,

        /**
         * The property identifier "LAST_NOTIFY_RECORD"
         */
        LAST_NOTIFY_RECORD,

        /**
         * The property identifier "SCHEDULE_DEFAULT"
         */
        SCHEDULE_DEFAULT,

        /**
         * The property identifier "ACCEPTED_MODES"
         */
        ACCEPTED_MODES,

        /**
         * The property identifier "ADJUST_VALUE"
         */
        ADJUST_VALUE,

        /**
         * The property identifier "COUNT"
         */
        COUNT,

        /**
         * The property identifier "COUNT_BEFORE_CHANGE"
         */
        COUNT_BEFORE_CHANGE,

        /**
         * The property identifier "COUNT_CHANGE_TIME"
         */
        COUNT_CHANGE_TIME,

        /**
         * The property identifier "COV_PERIOD"
         */
        COV_PERIOD,

        /**
         * The property identifier "INPUT_REFERENCE"
         */
        INPUT_REFERENCE,

        /**
         * The property identifier "LIMIT_MONITORING_INTERVAL"
         */
        LIMIT_MONITORING_INTERVAL,

        /**
         * The property identifier "LOGGING_OBJECT"
         */
        LOGGING_OBJECT,

        /**
         * The property identifier "LOGGING_RECORD"
         */
        LOGGING_RECORD,

        /**
         * The property identifier "PRESCALE"
         */
        PRESCALE,

        /**
         * The property identifier "PULSE_RATE"
         */
        PULSE_RATE,

        /**
         * The property identifier "SCALE"
         */
        SCALE,

        /**
         * The property identifier "SCALE_FACTOR"
         */
        SCALE_FACTOR,

        /**
         * The property identifier "UPDATE_TIME"
         */
        UPDATE_TIME,

        /**
         * The property identifier "VALUE_BEFORE_CHANGE"
         */
        VALUE_BEFORE_CHANGE,

        /**
         * The property identifier "VALUE_SET"
         */
        VALUE_SET,

        /**
         * The property identifier "VALUE_CHANGE_TIME"
         */
        VALUE_CHANGE_TIME,

        /// <summary>
        /// VALUE_CHANGE_TIME is the 193rd implicit member, so it holds 192 and 193 continues the
        /// count with no jump. Inserting, removing or reordering any implicit member above shifts
        /// every later implicit value; PRESENT_VALUE, for instance, would leave 85. A single
        /// insertion would give VALUE_CHANGE_TIME 193, the same as this member, which C# accepts
        /// without warning.
        /// </summary>
        ALIGN_INTERVALS = 193,
        /// <summary>
        /// No member holds 194, so Enum.IsDefined(typeof(PROPERTY_ID), 194) is false and a value of
        /// 194 prints as "194" rather than a name.
        /// </summary>
        INTERVAL_OFFSET = 195,
        LAST_RESTART_REASON = 196,
        /// <summary>
        /// LOGGING_TYPE at 197 ends the short run 195 to 197 that follows the single gap at 194.
        /// </summary>
        LOGGING_TYPE = 197,
        /// <summary>
        /// 198, 199, 200 and 201 have no member; the values jump by five from LOGGING_TYPE at 197.
        /// </summary>
        RESTART_NOTIFICATION_RECIPIENTS = 202,
        TIME_OF_DEVICE_RESTART = 203,
        /// <summary>
        /// TIME_SYNCHRONIZATION_INTERVAL is 204, unrelated in value to
        /// TIME_SYNCHRONIZATION_RECIPIENTS at 116, so neither can be reached from the other by a
        /// fixed offset.
        /// </summary>
        TIME_SYNCHRONIZATION_INTERVAL = 204,
        TRIGGER = 205,
        /// <summary>
        /// UTC_TIME_SYNCHRONIZATION_RECIPIENTS (206) and TIME_SYNCHRONIZATION_RECIPIENTS (116) are
        /// separate identifiers 90 apart; matching one never matches the other.
        /// </summary>
        UTC_TIME_SYNCHRONIZATION_RECIPIENTS = 206,
        /// <summary>
        /// NODE_SUBTYPE (207) sits one below NODE_TYPE (208), so the subtype carries the smaller
        /// number.
        /// </summary>
        NODE_SUBTYPE = 207,
        NODE_TYPE = 208,
        /// <summary>
        /// STRUCTURED_OBJECT_LIST is 209, distinct from OBJECT_LIST at 76.
        /// </summary>
        STRUCTURED_OBJECT_LIST = 209,
        SUBORDINATE_ANNOTATIONS = 210,
        SUBORDINATE_LIST = 211,
        /// <summary>
        /// 212 to 215 run without gaps, so ACTUAL_SHED_LEVEL + 1 is DUTY_WINDOW (213), not another
        /// shed-level name. EXPECTED_SHED_LEVEL sits at +2 and REQUESTED_SHED_LEVEL at +6, past the
        /// next gap.
        /// </summary>
        ACTUAL_SHED_LEVEL = 212,
        DUTY_WINDOW = 213,
        EXPECTED_SHED_LEVEL = 214,
        FULL_DUTY_BASELINE = 215,
        /// <summary>
        /// 216 and 217 have no member, so FULL_DUTY_BASELINE at 215 is followed directly by 218.
        /// </summary>
        REQUESTED_SHED_LEVEL = 218,
        SHED_DURATION = 219,
        SHED_LEVEL_DESCRIPTIONS = 220,
        /// <summary>
        /// SHED_LEVELS (221) and SHED_LEVEL_DESCRIPTIONS (220) differ by one, so a slip in the name
        /// picks the neighbouring identifier.
        /// </summary>
        SHED_LEVELS = 221,
        /// <summary>
        /// STATE_DESCRIPTION at 222 is separate from STATE_TEXT at 110.
        /// </summary>
        STATE_DESCRIPTION = 222,
        /// <summary>
        /// 223 to 225 are unnamed. The DOOR_ names then fill 226 to 232 in unbroken order, with
        /// LOCK_STATUS following at 233.
        /// </summary>
        DOOR_ALARM_STATE = 226,
        DOOR_EXTENDED_PULSE_TIME = 227,
        DOOR_MEMBERS = 228,
        DOOR_OPEN_TOO_LONG_TIME = 229,
        DOOR_PULSE_TIME = 230,
        DOOR_STATUS = 231,
        DOOR_UNLOCK_DELAY_TIME = 232,
        LOCK_STATUS = 233,
        /// <summary>
        /// MASKED_ALARM_VALUES is 234, not related by value to ALARM_VALUES at 7 or ALARM_VALUE at
        /// 6.
        /// </summary>
        MASKED_ALARM_VALUES = 234,
        /// <summary>
        /// SECURED_STATUS at 235 is the last value before the widest gap in the enum.
        /// </summary>
        SECURED_STATUS = 235,
        /// <summary>
        /// 236 through 243, eight values, have no member. From 244 the numbers run without a gap up
        /// to USER_INFORMATION_REFERENCE at 311, 68 members in a row.
        /// </summary>
        ABSENTEE_LIMIT = 244,
        ACCESS_ALARM_EVENTS = 245,
        ACCESS_DOORS = 246,
        ACCESS_EVENT = 247,
        ACCESS_EVENT_AUTHENTICATION_FACTOR = 248,
        ACCESS_EVENT_CREDENTIAL = 249,
        /// <summary>
        /// The ACCESS_EVENT names occupy 247 to 250 here and resume only with ACCESS_EVENT_TAG at
        /// 322.
        /// </summary>
        ACCESS_EVENT_TIME = 250,
        ACCESS_TRANSACTION_EVENTS = 251,
        ACCOMPANIMENT = 252,
        ACCOMPANIMENT_TIME = 253,
        ACTIVATION_TIME = 254,
        /// <summary>
        /// 255 is the largest value in this enum that fits in one unsigned byte.
        /// </summary>
        ACTIVE_AUTHENTICATION_POLICY = 255,
        /// <summary>
        /// 256 is the first member that needs more than eight bits. Casting a variable holding it
        /// to byte keeps 256 &amp; 0xFF = 0, which reads back as ACKED_TRANSITIONS.
        /// </summary>
        ASSIGNED_ACCESS_RIGHTS = 256,
        AUTHENTICATION_FACTORS = 257,
        AUTHENTICATION_POLICY_LIST = 258,
        AUTHENTICATION_POLICY_NAMES = 259,
        AUTHENTICATION_STATUS = 260,
        AUTHORIZATION_MODE = 261,
        BELONGS_TO = 262,
        CREDENTIAL_DISABLE = 263,
        CREDENTIAL_STATUS = 264,
        /// <summary>
        /// CREDENTIALS (265) sits one above CREDENTIAL_STATUS (264) and one below
        /// CREDENTIALS_IN_ZONE (266), so the three names differ by single steps.
        /// </summary>
        CREDENTIALS = 265,
        CREDENTIALS_IN_ZONE = 266,
        DAYS_REMAINING = 267,
        ENTRY_POINTS = 268,
        EXIT_POINTS = 269,
        EXPIRATION_TIME = 270,
        EXTENDED_TIME_ENABLE = 271,
        FAILED_ATTEMPT_EVENTS = 272,
        FAILED_ATTEMPTS = 273,
        FAILED_ATTEMPTS_TIME = 274,
        /// <summary>
        /// LAST_ACCESS_EVENT (275) and ACCESS_EVENT (247) are different identifiers, 28 apart.
        /// </summary>
        LAST_ACCESS_EVENT = 275,
        LAST_ACCESS_POINT = 276,
        LAST_CREDENTIAL_ADDED = 277,
        LAST_CREDENTIAL_ADDED_TIME = 278,
        LAST_CREDENTIAL_REMOVED = 279,
        LAST_CREDENTIAL_REMOVED_TIME = 280,
        LAST_USE_TIME = 281,
        /// <summary>
        /// LOCKOUT is 282, and LOCKOUT_RELINQUISH_TIME takes the next value, 283.
        /// </summary>
        LOCKOUT = 282,
        LOCKOUT_RELINQUISH_TIME = 283,
        MASTER_EXEMPTION = 284,
        MAX_FAILED_ATTEMPTS = 285,
        /// <summary>
        /// MEMBERS at 286 is separate from MEMBER_OF (159), ZONE_MEMBERS (165), DOOR_MEMBERS (228)
        /// and LIST_OF_GROUP_MEMBERS (53).
        /// </summary>
        MEMBERS = 286,
        MUSTER_POINT = 287,
        NEGATIVE_ACCESS_RULES = 288,
        NUMBER_OF_AUTHENTICATION_POLICIES = 289,
        /// <summary>
        /// The OCCUPANCY_ names take nine consecutive values, 290 to 298, in the order shown.
        /// </summary>
        OCCUPANCY_COUNT = 290,
        OCCUPANCY_COUNT_ADJUST = 291,
        OCCUPANCY_COUNT_ENABLE = 292,
        OCCUPANCY_EXEMPTION = 293,
        OCCUPANCY_LOWER_LIMIT = 294,
        OCCUPANCY_LOWER_LIMIT_ENFORCED = 295,
        OCCUPANCY_STATE = 296,
        OCCUPANCY_UPPER_LIMIT = 297,
        OCCUPANCY_UPPER_LIMIT_ENFORCED = 298,
        PASSBACK_EXEMPTION = 299,
        PASSBACK_MODE = 300,
        PASSBACK_TIMEOUT = 301,
        POSITIVE_ACCESS_RULES = 302,
        REASON_FOR_DISABLE = 303,
        SUPPORTED_FORMATS = 304,
        SUPPORTED_FORMAT_CLASSES = 305,
        THREAT_AUTHORITY = 306,
        THREAT_LEVEL = 307,
        TRACE_FLAG = 308,
        TRANSACTION_NOTIFICATION_CLASS = 309,
        USER_EXTERNAL_IDENTIFIER = 310,
        /// <summary>
        /// USER_INFORMATION_REFERENCE at 311 closes the 68-member run that began at 244.
        /// </summary>
        USER_INFORMATION_REFERENCE = 311,
        /// <summary>
        /// 312 to 316 have no member; the count resumes at 317.
        /// </summary>
        USER_NAME = 317,
        USER_TYPE = 318,
        USES_REMAINING = 319,
        ZONE_FROM = 320,
        ZONE_TO = 321,
        /// <summary>
        /// ACCESS_EVENT_TAG at 322 shares the ACCESS_EVENT prefix but sits 75 above ACCESS_EVENT at
        /// 247.
        /// </summary>
        ACCESS_EVENT_TAG = 322,
        GLOBAL_IDENTIFIER = 323,
        /// <summary>
        /// 324 and 325 are unnamed. From 326 the values run without any gap for 140 members, up to
        /// GROUP_ID at 465.
        /// </summary>
        VERIFICATION_TIME = 326,
        BASE_DEVICE_SECURITY_POLICY = 327,
        DISTRIBUTION_KEY_REVISION = 328,
        DO_NOT_HIDE = 329,
        KEY_SETS = 330,
        LAST_KEY_SERVER = 331,
        NETWORK_ACCESS_SECURITY_POLICIES = 332,
        PACKET_REORDER_TIME = 333,
        SECURITY_PDU_TIMEOUT = 334,
        SECURITY_TIME_WINDOW = 335,
        SUPPORTED_SECURITY_ALGORITHM = 336,
        UPDATE_KEY_SET_TIMEOUT = 337,
        /// <summary>
        /// BACKUP_AND_RESTORE_STATE (338) is unrelated by value to BACKUP_FAILURE_TIMEOUT (153).
        /// </summary>
        BACKUP_AND_RESTORE_STATE = 338,
        BACKUP_PREPARATION_TIME = 339,
        RESTORE_COMPLETION_TIME = 340,
        RESTORE_PREPARATION_TIME = 341,
        BIT_MASK = 342,
        BIT_TEXT = 343,
        IS_UTC = 344,
        /// <summary>
        /// GROUP_MEMBERS is 345 while LIST_OF_GROUP_MEMBERS is 53; GROUP_MEMBER_NAMES follows at
        /// 346.
        /// </summary>
        GROUP_MEMBERS = 345,
        GROUP_MEMBER_NAMES = 346,
        MEMBER_STATUS_FLAGS = 347,
        REQUESTED_UPDATE_INTERVAL = 348,
        /// <summary>
        /// COVU_PERIOD (349) differs from COV_PERIOD (180) by one letter in the name but by 169 in
        /// value.
        /// </summary>
        COVU_PERIOD = 349,
        COVU_RECIPIENTS = 350,
        /// <summary>
        /// EVENT_MESSAGE_TEXTS (351) and EVENT_MESSAGE_TEXTS_CONFIG (352) are adjacent values.
        /// </summary>
        EVENT_MESSAGE_TEXTS = 351,
        EVENT_MESSAGE_TEXTS_CONFIG = 352,
        EVENT_DETECTION_ENABLE = 353,
        EVENT_ALGORITHM_INHIBIT = 354,
        EVENT_ALGORITHM_INHIBIT_REF = 355,
        /// <summary>
        /// TIME_DELAY_NORMAL is 356, separate from TIME_DELAY at 113.
        /// </summary>
        TIME_DELAY_NORMAL = 356,
        RELIABILITY_EVALUATION_INHIBIT = 357,
        /// <summary>
        /// FAULT_PARAMETERS (358) and EVENT_PARAMETERS (83) are distinct identifiers.
        /// </summary>
        FAULT_PARAMETERS = 358,
        /// <summary>
        /// FAULT_TYPE at 359 is likewise separate from EVENT_TYPE at 37.
        /// </summary>
        FAULT_TYPE = 359,
        LOCAL_FORWARDING_ONLY = 360,
        PROCESS_IDENTIFIER_FILTER = 361,
        SUBSCRIBED_RECIPIENTS = 362,
        PORT_FILTER = 363,
        AUTHORIZATION_EXEMPTIONS = 364,
        ALLOW_GROUP_DELAY_INHIBIT = 365,
        CHANNEL_NUMBER = 366,
        CONTROL_GROUPS = 367,
        EXECUTION_DELAY = 368,
        /// <summary>
        /// LAST_PRIORITY (369) is separate from PRIORITY (86) and from CURRENT_COMMAND_PRIORITY
        /// (431).
        /// </summary>
        LAST_PRIORITY = 369,
        WRITE_STATUS = 370,
        PROPERTY_LIST = 371,
        SERIAL_NUMBER = 372,
        BLINK_WARN_ENABLE = 373,
        DEFAULT_FADE_TIME = 374,
        DEFAULT_RAMP_RATE = 375,
        DEFAULT_STEP_INCREMENT = 376,
        EGRESS_TIME = 377,
        /// <summary>
        /// IN_PROGRESS (378) and IN_PROCESS (47) differ by two letters in the name and are
        /// different identifiers.
        /// </summary>
        IN_PROGRESS = 378,
        INSTANTANEOUS_POWER = 379,
        /// <summary>
        /// LIGHTING_COMMAND (380) and LIGHTING_COMMAND_DEFAULT_PRIORITY (381) are adjacent, apart
        /// from COMMAND at 417.
        /// </summary>
        LIGHTING_COMMAND = 380,
        LIGHTING_COMMAND_DEFAULT_PRIORITY = 381,
        /// <summary>
        /// MAX_ACTUAL_VALUE (382) is separate from MAX_PRES_VALUE (65) and MAXIMUM_VALUE (135);
        /// MIN_ACTUAL_VALUE follows at 383.
        /// </summary>
        MAX_ACTUAL_VALUE = 382,
        MIN_ACTUAL_VALUE = 383,
        POWER = 384,
        TRANSITION = 385,
        EGRESS_ACTIVE = 386,
        INTERFACE_VALUE = 387,
        /// <summary>
        /// FAULT_HIGH_LIMIT (388) and FAULT_LOW_LIMIT (389) are distinct from HIGH_LIMIT (45) and
        /// LOW_LIMIT (59).
        /// </summary>
        FAULT_HIGH_LIMIT = 388,
        FAULT_LOW_LIMIT = 389,
        /// <summary>
        /// LOW_DIFF_LIMIT at 390 is a third low-limit name, equal to neither 59 nor 389.
        /// </summary>
        LOW_DIFF_LIMIT = 390,
        STRIKE_COUNT = 391,
        TIME_OF_STRIKE_COUNT_RESET = 392,
        DEFAULT_TIMEOUT = 393,
        INITIAL_TIMEOUT = 394,
        LAST_STATE_CHANGE = 395,
        STATE_CHANGE_VALUES = 396,
        TIMER_RUNNING = 397,
        TIMER_STATE = 398,
        /// <summary>
        /// APDU_LENGTH is 399, separate from MAX_APDU_LENGTH_ACCEPTED at 62.
        /// </summary>
        APDU_LENGTH = 399,
        /// <summary>
        /// Names starting IP_ are not one contiguous block. IP_ADDRESS to IP_DNS_SERVER hold 400 to
        /// 406, the BACNET_IP_ names take 407 to 410, and IP_SUBNET_MASK comes back at 411.
        /// </summary>
        IP_ADDRESS = 400,
        IP_DEFAULT_GATEWAY = 401,
        IP_DHCP_ENABLE = 402,
        IP_DHCP_LEASE_TIME = 403,
        IP_DHCP_LEASE_TIME_REMAINING = 404,
        IP_DHCP_SERVER = 405,
        IP_DNS_SERVER = 406,
        BACNET_IP_GLOBAL_ADDRESS = 407,
        BACNET_IP_MODE = 408,
        BACNET_IP_MULTICAST_ADDRESS = 409,
        BACNET_IP_NAT_TRAVERSAL = 410,
        IP_SUBNET_MASK = 411,
        /// <summary>
        /// BACNET_IP_UDP_PORT (412) has its counterpart BACNET_IPV6_UDP_PORT 26 higher, at 438.
        /// </summary>
        BACNET_IP_UDP_PORT = 412,
        BBMD_ACCEPT_FD_REGISTRATIONS = 413,
        BBMD_BROADCAST_DISTRIBUTION_TABLE = 414,
        BBMD_FOREIGN_DEVICE_TABLE = 415,
        CHANGES_PENDING = 416,
        /// <summary>
        /// COMMAND at 417 is separate from LIGHTING_COMMAND (380) and CAR_DOOR_COMMAND (449).
        /// </summary>
        COMMAND = 417,
        FD_BBMD_ADDRESS = 418,
        FD_SUBSCRIPTION_LIFETIME = 419,
        /// <summary>
        /// LINK_SPEED (420) and LINK_SPEEDS (421) differ only by the plural and by one in value.
        /// </summary>
        LINK_SPEED = 420,
        LINK_SPEEDS = 421,
        LINK_SPEED_AUTONEGOTIATE = 422,
        MAC_ADDRESS = 423,
        NETWORK_INTERFACE_NAME = 424,
        /// <summary>
        /// NETWORK_NUMBER (425) and NETWORK_NUMBER_QUALITY (426) are adjacent values.
        /// </summary>
        NETWORK_NUMBER = 425,
        NETWORK_NUMBER_QUALITY = 426,
        NETWORK_TYPE = 427,
        ROUTING_TABLE = 428,
        VIRTUAL_MAC_ADDRESS_TABLE = 429,
        COMMAND_TIME_ARRAY = 430,
        CURRENT_COMMAND_PRIORITY = 431,
        LAST_COMMAND_TIME = 432,
        /// <summary>
        /// VALUE_SOURCE (433) and VALUE_SOURCE_ARRAY (434) are neighbours in a five-value stretch
        /// that starts with COMMAND_TIME_ARRAY at 430.
        /// </summary>
        VALUE_SOURCE = 433,
        VALUE_SOURCE_ARRAY = 434,
        /// <summary>
        /// BACNET_IPV6_MODE (435) lies 27 above BACNET_IP_MODE (408), and the IPv6 names that
        /// follow do not keep the IPv4 order.
        /// </summary>
        BACNET_IPV6_MODE = 435,
        IPV6_ADDRESS = 436,
        IPV6_PREFIX_LENGTH = 437,
        BACNET_IPV6_UDP_PORT = 438,
        IPV6_DEFAULT_GATEWAY = 439,
        BACNET_IPV6_MULTICAST_ADDRESS = 440,
        IPV6_DNS_SERVER = 441,
        IPV6_AUTO_ADDRESSING_ENABLE = 442,
        /// <summary>
        /// IPV6_DHCP_LEASE_TIME (443) is 40 above IP_DHCP_LEASE_TIME (403), and the remaining-time
        /// pair keeps the same spacing: 444 against 404.
        /// </summary>
        IPV6_DHCP_LEASE_TIME = 443,
        IPV6_DHCP_LEASE_TIME_REMAINING = 444,
        IPV6_DHCP_SERVER = 445,
        IPV6_ZONE_INDEX = 446,
        ASSIGNED_LANDING_CALLS = 447,
        /// <summary>
        /// The CAR_ names run through eleven straight values, 448 to 458.
        /// </summary>
        CAR_ASSIGNED_DIRECTION = 448,
        CAR_DOOR_COMMAND = 449,
        CAR_DOOR_STATUS = 450,
        CAR_DOOR_TEXT = 451,
        CAR_DOOR_ZONE = 452,
        CAR_DRIVE_STATUS = 453,
        CAR_LOAD = 454,
        CAR_LOAD_UNITS = 455,
        CAR_MODE = 456,
        CAR_MOVING_DIRECTION = 457,
        CAR_POSITION = 458,
        ELEVATOR_GROUP = 459,
        ENERGY_METER = 460,
        ENERGY_METER_REF = 461,
        ESCALATOR_MODE = 462,
        FAULT_SIGNALS = 463,
        FLOOR_TEXT = 464,
        /// <summary>
        /// GROUP_ID at 465 ends the 140-member gapless run that began at 326.
        /// </summary>
        GROUP_ID = 465,
        /// <summary>
        /// 466 has no member. GROUP_MODE resumes at 467, and the values stay gapless to the end.
        /// </summary>
        GROUP_MODE = 467,
        HIGHER_DECK = 468,
        INSTALLATION_ID = 469,
        LANDING_CALLS = 470,
        LANDING_CALL_CONTROL = 471,
        LANDING_DOOR_STATUS = 472,
        LOWER_DECK = 473,
        MACHINE_ROOM_ID = 474,
        MAKING_CAR_CALL = 475,
        NEXT_STOPPING_FLOOR = 476,
        OPERATION_DIRECTION = 477,
        PASSENGER_ALARM = 478,
        /// <summary>
        /// POWER_MODE (479) is distinct from POWER (384).
        /// </summary>
        POWER_MODE = 479,
        REGISTERED_CAR_CALL = 480,
        /// <summary>
        /// ACTIVE_COV_MULTIPLE_SUBSCRIPTIONS (481) is separate from ACTIVE_COV_SUBSCRIPTIONS (152).
        /// </summary>
        ACTIVE_COV_MULTIPLE_SUBSCRIPTIONS = 481,
        /// <summary>
        /// PROTOCOL_LEVEL (482) is a further identifier alongside PROTOCOL_VERSION (98) and
        /// PROTOCOL_REVISION (139).
        /// </summary>
        PROTOCOL_LEVEL = 482,
        REFERENCE_PORT = 483,
        DEPLOYED_PROFILE_LOCATION = 484,
        /// <summary>
        /// PROFILE_LOCATION (485) sits one above DEPLOYED_PROFILE_LOCATION (484) and apart from
        /// PROFILE_NAME (168).
        /// </summary>
        PROFILE_LOCATION = 485,
        TAGS = 486,
        SUBORDINATE_NODE_TYPES = 487,
        /// <summary>
        /// SUBORDINATE_TAGS (488) and TAGS (486) are different identifiers, two apart.
        /// </summary>
        SUBORDINATE_TAGS = 488,
        SUBORDINATE_RELATIONSHIPS = 489,
        DEFAULT_SUBORDINATE_RELATIONSHIP = 490,
        REPRESENTS = 491,
        /// <summary>
        /// DEFAULT_PRESENT_VALUE is 492, not PRESENT_VALUE (85).
        /// </summary>
        DEFAULT_PRESENT_VALUE = 492,
        PRESENT_STAGE = 493,
        STAGES = 494,
        STAGE_NAMES = 495,
        /// <summary>
        /// 496 is the highest value, but the gaps leave only 471 members: 193 implicit plus 278
        /// explicit. So Enum.GetValues returns 471 entries, while a table indexed by value needs
        /// 497 slots.
        /// </summary>
        TARGET_REFERENCES = 496
    }
}
