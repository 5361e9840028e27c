/*
 * Works out which BACnet properties an object type carries, and what datatype each one holds, from
 * per-type required and optional tables plus smartList entries that carry revision ranges and
 * expected datatypes. Required lookups always go through Properties, which starts from the default
 * required set, adds the smartList entries that match the object type, the required flag and the
 * revision window, then removes any duplicates. Optional lookups use Properties too when smartList
 * has optional entries for the type; otherwise they fall back to the static optional arrays.
 * ObjectPropertyDatatype answers common properties from a fixed switch and looks the rest up in
 * smartList. The instance members tie an object to its parent device and find its identifier,
 * name, status flags and description by property type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public abstract partial class BACnetObject : DecodeableObject
	{
        /// <summary>
        /// Maps an object type to one of its two static property tables, chosen by the required
        /// flag. It returns the shared static list itself, not a copy, so a caller that changes the
        /// result changes that table for every later caller.
        /// </summary>
        private static List<BACNET_PROPERTY_ID> GetPropertyListForObject(BACnetEnums.OBJECT_TYPE objType, bool required)
        {
            // This will be used as a lookup table
            switch (objType)
            {
                // Every case has the same shape: required true picks the *_Required table and
                // false picks the *_Optional table. For example, ANALOG_INPUT with required false
                // returns Analog_Input_Properties_Optional.
                case BACnetEnums.OBJECT_TYPE.DEVICE:
                    return required == true ? Device_Properties_Required : Device_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCESS_DOOR:
                    return required == true ? Access_Door_Properties_Required : Access_Door_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCESS_POINT:
                    return required == true ? Access_Point_Properties_Required : Access_Point_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCESS_ZONE:
                    return required == true ? Access_Zone_Properties_Required : Access_Zone_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCUMULATOR:
                    return required == true ? Accumulator_Properties_Required : Accumulator_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT:
                    return required == true ? Alert_Enrollment_Required : Alert_Enrollment_Optional; 
                case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                    return required == true ? Analog_Input_Properties_Required : Analog_Input_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                    return required == true ? Analog_Output_Properties_Required : Analog_Output_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                    return required == true ? Analog_Value_Properties_Required : Analog_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.AVERAGING:
                    return required == true ? Averaging_Properties_Required : Averaging_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.BINARY_INPUT:
                    return required == true ? Binary_Input_Properties_Required : Binary_Input_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                    return required == true ? Binary_Output_Properties_Required : Binary_Output_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                    return required == true ? Binary_Value_Properties_Required : Binary_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE:
                    return required == true ? Bitstring_Value_Properties_Required : Bitstring_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.CALENDAR:
                    return required == true ? Calendar_Properties_Required : Calendar_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.CHANNEL:
                    return required == true ? Channel_Properties_Required : Channel_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.COMMAND:
                    return required == true ? Command_Properties_Required : Command_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE:
                    return required == true ? CharacterString_Value_Properties_Required : CharacterString_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.EVENT_ENROLLMENT:
                    return required == true ? Event_Enrollment_Properties_Required : Event_Enrollment_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.EVENT_LOG:
                    return required == true ? Event_Log_Properties_Required : Event_Log_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP:
                    return required == true ? Global_Group_Properties_Required : Global_Group_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE:
                    return required == true ? Large_Analog_Value_Properties_Required : Large_Analog_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT:
                    return required == true ? Lighting_Output_Properties_Required : Lighting_Output_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT:
                    return required == true ? Life_Safety_Point_Properties_Required : Life_Safety_Point_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE:
                    return required == true ? Life_Safety_Zone_Properties_Required : Life_Safety_Zone_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LOAD_CONTROL:
                    return required == true ? Load_Control_Properties_Required : Load_Control_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LOOP:
                    return required == true ? Loop_Properties_Required : Loop_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT:
                    return required == true ? Multistate_Input_Properties_Required : Multistate_Input_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                    return required == true ? Multistate_Output_Properties_Required : Multistate_Output_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                    return required == true ? Multistate_Value_Properties_Required : Multistate_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.NETWORK_PORT:
                    return required == true ? Network_Port_Properties_Required : Network_Port_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.NOTIFICATION_CLASS:
                    return required == true ? Notification_Class_Properties_Required : Notification_Class_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE:
                    return required == true ? Octectstring_Value_Properties_Required : Octectstring_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE:
                    return required == true ? Positive_Integer_Value_Properties_Required : Positive_Integer_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER:
                    return required == true ? Pulse_Converter_Properties_Required : Pulse_Converter_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.SCHEDULE:
                    return required == true ? Schedule_Properties_Required : Schedule_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.TRENDLOG:
                    return required == true ? Trend_Log_Properties_Required : Trend_Log_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE:
                    return required == true ? Trend_Log_Multiple_Properties_Required : Trend_Log_Multiple_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.FILE:
                    return required == true ? File_Properties_Required : File_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.INTEGER_VALUE:
                    return required == true ? Integer_Value_Properties_Required : Integer_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.GROUP:
                    return required == true ? Group_Properties_Required : Group_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.PROGRAM:
                    return required == true ? Program_Properties_Required : Program_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.STRUCTURED_VIEW:
                    return required == true ? Structured_View_Properties_Required : Structured_View_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.TIMER:
                    return required == true ? Timer_Properties_Required : Timer_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCESS_CREDENTIAL:
                    return required == true ? Access_Credential_Properties_Required : Access_Credential_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCESS_RIGHTS:
                    return required == true ? Access_Rights_Properties_Required : Access_Rights_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ACCESS_USER:
                    return required == true ? Access_User_Properties_Required : Access_User_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.CREDENTIAL_DATA_INPUT:
                    return required == true ? Credential_Data_Input_Properties_Required : Credential_Data_Input_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.DATE_PATTERN_VALUE:
                    return required == true ? Date_Pattern_Value_Properties_Required : Date_Pattern_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.TIME_PATTERN_VALUE:
                    return required == true ? Time_Pattern_Value_Properties_Required : Time_Pattern_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.DATE_VALUE:
                    return required == true ? Date_Value_Properties_Required : Date_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.DATETIME_PATTERN_VALUE:
                    return required == true ? DateTime_Pattern_Value_Properties_Required : DateTime_Pattern_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.DATETIME_VALUE:
                    return required == true ? DateTime_Value_Properties_Required : DateTime_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.NETWORK_SECURITY:
                    return required == true ? Network_Security_Properties_Required : Network_Security_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.NOTIFICATION_FORWARDER:
                    return required == true ? Notification_Forwarder_Properties_Required : Notification_Forwarder_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.BINARY_LIGHTING_OUTPUT:
                    return required == true ? Binary_Lighting_Output_Properties_Required : Binary_Lighting_Output_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ELEVATOR_GROUP:
                    return required == true ? Elevator_Group_Properties_Required : Elevator_Group_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.ESCALATOR:
                    return required == true ? Escalator_Properties_Required : Escalator_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.TIME_VALUE:
                    return required == true ? Time_Value_Properties_Required : Time_Value_Properties_Optional; 
                case BACnetEnums.OBJECT_TYPE.LIFT:
                    return required == true ? Lift_Properties_Required : Lift_Properties_Optional;    

                // Any type without a case, including proprietary types, is reported here. If
                // Reports.MessagePanic returns, control falls through to the null return below, so
                // callers must handle null.
                default:
                    Reports.MessagePanic("m2638 - Implement Object Type " + objType.ToString());
                    break;

            }
            // Only reached from the default case, because every listed case returns directly.
            return null;
        }

        /// <summary>
        /// Returns true if an entry for the object type and required flag exists in the smart list
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        static bool doesSmartListExist(BACnetEnums.OBJECT_TYPE objectType, bool required)
        {
            // A linear scan of smartList. It returns true as soon as any single entry matches both
            // the object type and the required flag. The revision is not checked here, so an entry
            // can count even if Properties later filters it out for the requested revision.
            foreach (PropertiesForObjectType entry in smartList)
            {
                if (entry.objectType == objectType && entry.required == required)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Builds the property list for one object type, one revision and one required flag. It
        /// returns a new list on each call, so callers can add or remove items without touching
        /// smartList or the default table.
        /// </summary>
        static List<PROPERTY_ID> Properties(BACnetEnums.OBJECT_TYPE objectType, uint bacnetRevision, bool required)
        {
            // BACnet object types are 10-bit values, so 1024 and above cannot occur. The check
            // runs before any work so such a value is never looked up.
            if ((int)objectType >= 1024) 
				throw new ProgrammingException("m2669 - Impossible Object Type: " + objectType.ToString(), null);


            // Default required properties go in first, so they come ahead of the type-specific
            // entries taken from smartList.
            List<PROPERTY_ID> result = new List<PROPERTY_ID>();

            // Is this the first set of requested properties for our object?
            if(required == true)
            {
                foreach (BACNET_PROPERTY_ID thisProp in Default_Properties_Required)
                {
                    result.Add(thisProp.pid);
                }
                // Types 128 to 1023 are the proprietary range, where only the common default
                // properties are known. They get just the defaults and skip smartList. Public
                // callers reach this only if smartList holds a required entry for such a type,
                // because PropertiesRequired checks that first.
                if ((int)objectType >= 128)
                {
                    return result;
                }

            }

            // Each smartList entry must pass the revision window before its type and flag are
            // compared. With startRevision 14 and revision 12, the entry is skipped because 14 >
            // 12. With obsoletedRevision 10 and revision 12, it is also skipped because 12 >= 10.
            foreach (PropertiesForObjectType entry in smartList)
            {
                // A null startRevision means the property has no lower revision bound.
                if (entry.property_id.startRevision != null)
                {
                    if(entry.property_id.startRevision.Value > bacnetRevision)
                    {
                        // This is a property not in this revision this when iterating for the revision we are using
                        continue;
                    }
                }
                // The obsolete bound is exclusive from that revision onward: a property obsoleted
                // in revision 10 still appears for revision 9.
                if (entry.property_id.obsoletedRevision != null && bacnetRevision >= entry.property_id.obsoletedRevision.Value) continue;

                if (entry.objectType == objectType && entry.required == required)
                {
                    result.Add(entry.property_id.pid);
                }
            }

            // SERIAL_NUMBER is dropped below revision 14 whatever smartList says. List.Remove
            // removes only the first match, which is enough because duplicates are reported just
            // below.
            if (bacnetRevision < 14)
            {
                result.Remove(PROPERTY_ID.SERIAL_NUMBER);
            }

            // PROPERTY_LIST is removed below revision 8 only from the required list, so an
            // optional entry for it would be kept.
            if (bacnetRevision < 8)
            {
                if (required == true)
                {
                    result.Remove(PROPERTY_ID.PROPERTY_LIST);
                }
            }

            // Check there are no duplicates.
            HashSet<PROPERTY_ID> hash = new HashSet<PROPERTY_ID>();
            // A duplicate triggers a panic report but does not stop the method. The set still
            // keeps one copy, so the returned list has each PID once.
            foreach (PROPERTY_ID thisPID in result)
            {
                if (hash.Add(thisPID) == false)
                { 
                    Reports.MessagePanic(string.Format("m1772 - Our PropertiesRequired list for object type {0} has duplicate values for {1}", objectType, thisPID));
                }
            }

            // The result is rebuilt from the set, not from the list, so any duplicate reported
            // above appears only once in what callers receive.
            return hash.ToList();
        }

        /// <summary>
        /// Get the datatype for a particular object
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static Type ObjectPropertyElementDatatype(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid)
        {
            // Scans smartList for the first entry matching both the object type and the PID. It
            // ignores the required flag and the revision window, so any listed entry counts.
            foreach (PropertiesForObjectType entry in smartList)
            {
                if (entry.objectType == objectType && entry.property_id.pid == pid)
                {
                    // A matching entry with no expectedDataType gets a to-do report, and Boolean
                    // is returned as a placeholder so callers still receive a type.
                    if (entry.property_id.expectedDataType == null)
                    {
                        Reports.MessageTodo(string.Format("m2722 - [{0}].[{1}]", objectType, pid));
                        return typeof(BACnetDatatypeBoolean);
                    }
                    // Otherwise the element type of the entry is returned, which matters for array
                    // or list properties whose items differ from the container type.
                    return entry.property_id.expectedElementDatatype;
                }
            }
            // Reached when no smartList entry matches the pair at all.
            throw new ProgrammingException("m2723", null);
        }

        /// <summary>
        /// Get the datatype for a particular object
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static Type ObjectPropertyDatatype(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid)
        {
            // Common properties are answered from this switch without consulting smartList. Only
            // the default branch depends on the object type's entries.
            switch (pid)
            {
                // These limit and default values share the type of PRESENT_VALUE for the same
                // object. The recursion ends after one step because PRESENT_VALUE has no case here
                // and falls to the smartList lookup in the default branch.
                case PROPERTY_ID.HIGH_LIMIT:
                case PROPERTY_ID.LOW_LIMIT:
                case PROPERTY_ID.RELINQUISH_DEFAULT:
                    return ObjectPropertyDatatype(objectType, PROPERTY_ID.PRESENT_VALUE);

                case PROPERTY_ID.DESCRIPTION:
                case PROPERTY_ID.LOCATION:
                case PROPERTY_ID.OBJECT_NAME:
                case PROPERTY_ID.TAGS:
                    return typeof(BACnetDatatypeCharacterString);
                case PROPERTY_ID.ACKED_TRANSITIONS:
                case PROPERTY_ID.ACK_REQUIRED:
                case PROPERTY_ID.EVENT_ENABLE:
                case PROPERTY_ID.LIMIT_ENABLE:
                    return typeof(BACnetDatatypeBitString);
                case PROPERTY_ID.EVENT_STATE:
                case PROPERTY_ID.RELIABILITY:
                case PROPERTY_ID.UNITS:
                    return typeof(BACnetDatatypeEnumerated);
                case PROPERTY_ID.OBJECT_IDENTIFIER:
                    return typeof(BACnetDatatypeObjectIdentifier);
                case PROPERTY_ID.NOTIFY_TYPE:
                case PROPERTY_ID.OBJECT_TYPE:
                    return typeof(BACnetDatatypeEnumerated);
                case PROPERTY_ID.NOTIFICATION_CLASS:
                case PROPERTY_ID.NUMBER_OF_STATES:
                case PROPERTY_ID.PRIORITY_FOR_WRITING:
                case PROPERTY_ID.TIME_DELAY:
                case PROPERTY_ID.TIME_DELAY_NORMAL:
                    return typeof(BACnetDatatypeUnsignedInt);
                case PROPERTY_ID.DAYLIGHT_SAVINGS_STATUS:
                case PROPERTY_ID.OUT_OF_SERVICE:
                case PROPERTY_ID.EVENT_DETECTION_ENABLE:
                    return typeof(BACnetDatatypeBoolean);
                case PROPERTY_ID.EVENT_TIME_STAMPS:
                    // EVENT_TIME_STAMPS and PROPERTY_LIST resolve to array wrapper types, not to
                    // the type of each element.
                    return typeof(BACnetDatatypeArrayTimeStamp);
                case PROPERTY_ID.PROPERTY_LIST:
                    return typeof(BACnetDatatypeArray);
                default:
                    // Takes the first smartList entry matching both type and PID, whichever
                    // required flag it carries and whatever its revision range.
                    foreach (PropertiesForObjectType entry in smartList)
                    {
                        if (entry.objectType == objectType && entry.property_id.pid == pid)
                        {
                            // A null expectedDataType gets a to-do hint and Boolean as a
                            // placeholder type, so decoding can go on instead of failing.
                            if (entry.property_id.expectedDataType == null)
                            { 
                                string hint= string.Format("m2639 - Add correct property datatype to *_Properties_Required: [{0}].[{1}]", objectType, pid);
                                Reports.MessageTodo(hint);
                                return typeof(BACnetDatatypeBoolean);
                            }
                            return entry.property_id.expectedDataType;
                        }
                    }
                    // Thrown when the PID is neither in the switch nor listed for this object type
                    // in smartList.
                    throw new ProgrammingException("m1773", null);
                    
            }
        }


        /// <summary>
        /// Is the property on the required list for the object type 
        /// True: property required for the object type
        /// False: property not in required list for the object type (this does not mean your Device is right, check Optional too.)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static bool mustHaveProperty(BACnetEnums.OBJECT_TYPE type, PROPERTY_ID pid)
        {
            // Uses a fixed revision of 8 whatever the device reports. At revision 8, PROPERTY_LIST
            // stays in the list because the below-8 removal does not apply. SERIAL_NUMBER is
            // removed because 8 < 14, and so are smartList properties whose startRevision is above
            // 8. For example, mustHaveProperty(type, SERIAL_NUMBER) is false. Throws through
            // PropertiesRequired if smartList has no required entries for the type.
            List<PROPERTY_ID> requiredProps = PropertiesRequired(type, 8);

            // Is this in the list of required properties
            if (requiredProps.Contains(pid)) return true;

            return false;
        }

        /// <summary>
        /// True if the PID is required or optional for the type, both judged at the same fixed
        /// revision 8. The required check runs first, so its exceptions can surface before the
        /// optional list is built.
        /// </summary>
        public static bool couldHaveProperty(BACnetEnums.OBJECT_TYPE type, PROPERTY_ID pid)
        {
            if (mustHaveProperty(type, pid)) return true;

            // For types with no optional smartList entries, this comes from the static optional
            // arrays, which have no revision filtering.
            List<PROPERTY_ID> optionalProps = PropertiesOptional(type, 8);
            if (optionalProps.Contains(pid)) return true;

            return false;
        }

        /// <summary>
        /// Instance form: resolves the object's own type through GetTypeBACnet and defers to the
        /// static check with revision 8.
        /// </summary>
        public bool mustHaveProperty(PROPERTY_ID pid)
        {
            return mustHaveProperty(GetTypeBACnet(), pid);
        }

        /// <summary>
        /// Instance form of couldHaveProperty, using this object's type from GetTypeBACnet.
        /// </summary>
        public bool couldHaveProperty(PROPERTY_ID pid)
        {
            return couldHaveProperty(GetTypeBACnet(), pid);
        }

        /// <summary>
        /// Get the Required properties for a given BACnet Object
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public static List<PROPERTY_ID> PropertiesRequired(BACnetEnums.OBJECT_TYPE objectType, uint bacnetRevision)
        {
            // Requires at least one required smartList entry for the type; otherwise it throws. So
            // required lists come only from smartList plus the defaults, never from the static
            // tables.
            if (doesSmartListExist(objectType, true))
            {
                return Properties(objectType, bacnetRevision, true);
            }

            throw new ProgrammingException("m2640", null);
        }

        /// <summary>
        /// Gets the property list by referencing the constant and return for use
        /// as a property list for the use of read property multiple requests. 
        /// </summary>
        /// <param name="readPropMultOption"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public static List<PROPERTY_ID> GetPropertyListUsingRPM(PROPERTY_ID readPropMultOption, BACnetEnums.OBJECT_TYPE objectType, uint bacnetRevision)
        {
            // Each branch gets a freshly built list from PropertiesRequired or PropertiesOptional,
            // so the AddRange and Remove calls below change only this result.
            List<PROPERTY_ID> propertyList;
            switch (readPropMultOption)
            {
                // ALL puts required properties first, then optional ones. The two lists are not
                // de-duplicated against each other, so a PID found in both appears twice.
                case PROPERTY_ID.ALL:
                    propertyList = PropertiesRequired(objectType, bacnetRevision);
                    propertyList.AddRange(PropertiesOptional(objectType, bacnetRevision));
                    break;
                case PROPERTY_ID.OPTIONAL:
                    propertyList = PropertiesOptional(objectType, bacnetRevision);
                    break;
                case PROPERTY_ID.REQUIRED:
                    propertyList = PropertiesRequired(objectType, bacnetRevision);
                    break;
                // Any other option value, such as a real property ID, is treated as a programming
                // error, with the option name added to the message.
                default:
                    throw new ProgrammingException("m1717" + readPropMultOption.ToString(), null);
            }

            // Some clean up driven by BACnet Revision
            if (bacnetRevision < 13)
            {
                // List.Remove removes only the first occurrence, so with ALL a second copy from
                // the optional part could remain.
                propertyList.Remove(PROPERTY_ID.EVENT_DETECTION_ENABLE);
            }

            if (bacnetRevision < 14)
            {
                // This removes PROPERTY_LIST for every revision below 14. Properties removes it
                // only below 8, and only from required lists.
                propertyList.Remove(PROPERTY_ID.PROPERTY_LIST);
            }

            return propertyList;
        }

        /// <summary>
        /// Turns a device's PROPERTY_LIST reply into a full PID list. It takes a general property
        /// and throws unless it is a BACnetPropertyPropertyList.
        /// </summary>
        public static List<PROPERTY_ID> CompleteListOfPropertiesFromPropertyList(BACnetProperty prop)
        {
            BACnetPropertyPropertyList thisPP = prop as BACnetPropertyPropertyList;
            if (thisPP == null)
            {
                throw new ProgrammingException("m1718 - expected a Property List", null);
            }

            // The default required properties are added ahead of the device's list, because a
            // BACnet Property_List does not name the properties every object has.
            List<PROPERTY_ID> result = new List<PROPERTY_ID>();
            foreach (BACNET_PROPERTY_ID thisProp in Default_Properties_Required)
            {
                result.Add(thisProp.pid);
            }

            // Each enumerated value is cast straight to PROPERTY_ID, so vendor values not in the
            // enum still pass through as numbers. No de-duplication is done, so a PID also in the
            // defaults would appear twice.
            foreach (BACnetDatatypeEnumerated thisIndex in thisPP.values)
            {
                result.Add((PROPERTY_ID)thisIndex.value);
            }

            return result;
        }

        /// <summary>
        /// Revision defaults to 18 when not given. Required properties come first, then optional
        /// ones, and the two parts are not de-duplicated against each other.
        /// </summary>
        public static List<PROPERTY_ID> PropertiesAll(BACnetEnums.OBJECT_TYPE objectType, uint bacnetRevision = 18)
		{
			List<PROPERTY_ID> result = new List<PROPERTY_ID>();
			result.AddRange(PropertiesRequired(objectType, bacnetRevision));
			result.AddRange(PropertiesOptional(objectType, bacnetRevision));

			return result;
		}

		/// <summary>
		/// Get the optional properties for a given BACnet Object
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		public static List<PROPERTY_ID> PropertiesOptional(BACnetEnums.OBJECT_TYPE objectType, uint bacnetRevision)
        {
            //Lazy replacement 
            if (doesSmartListExist(objectType, false))
            {
                // When smartList holds optional entries for the type, the revision-filtered path
                // is used. The static arrays below are used only when it has none.
                return Properties(objectType, bacnetRevision, false);
            }
            else
            {



                // This fallback applies no revision filtering. Every entry in the static array is
                // returned whatever bacnetRevision is.
                List<BACNET_PROPERTY_ID> result = new List<BACNET_PROPERTY_ID>();
                switch (objectType)
                {
                    // Each case copies one static optional array into the local list, so the
                    // shared arrays are left as they are.
                    case BACnetEnums.OBJECT_TYPE.ACCUMULATOR:
                        result.AddRange(Accumulator_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                        result.AddRange(Analog_Input_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                        result.AddRange(Analog_Output_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.BINARY_INPUT:
                        result.AddRange(Binary_Input_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                        result.AddRange(Binary_Output_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                        result.AddRange(Binary_Value_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE:
                        result.AddRange(Bitstring_Value_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.SCHEDULE:
                        result.AddRange(Schedule_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.CALENDAR:
                        result.AddRange(Calendar_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.DEVICE:
                        result.AddRange(Device_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.NOTIFICATION_CLASS:
                        result.AddRange(Notification_Class_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE:
                        result.AddRange(CharacterString_Value_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.COMMAND:
                        result.AddRange(Command_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT:
                        result.AddRange(Multistate_Input_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                        result.AddRange(Multistate_Output_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                        result.AddRange(Multistate_Value_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.CHANNEL:
                        result.AddRange(Channel_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT:
                        result.AddRange(Alert_Enrollment_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE:
                        result.AddRange(Octectstring_Value_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.FILE:
                        result.AddRange(File_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT:
                        result.AddRange(Life_Safety_Point_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.LOAD_CONTROL:
                        result.AddRange(Load_Control_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.NETWORK_PORT:
                        result.AddRange(Network_Port_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.EVENT_LOG:
                        result.AddRange(Event_Log_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.ACCESS_ZONE:
                        result.AddRange(Access_Zone_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.ACCESS_DOOR:
                        result.AddRange(Access_Door_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.ACCESS_POINT:
                        result.AddRange(Access_Point_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.EVENT_ENROLLMENT:
                        result.AddRange(Event_Enrollment_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE:
                        result.AddRange(Life_Safety_Zone_Properties_Optional);
                        break;
                    case BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP:
                        result.AddRange(Global_Group_Properties_Optional);
                        break;
                    default:
                        // Unlisted types split by range: 1024 and above throws, below 128 gets a
                        // to-do report and an empty list, and 128 to 1023 (proprietary) silently
                        // gets an empty list.
                        if ((int)objectType >= 1024) throw new ProgrammingException("m2269 - Impossible Object Type: " + objectType.ToString(), null);
                        if ((int)objectType < 128) Reports.MessageTodo("m0751 - Missing Optional Property generator for " + objectType.ToString());
                        break;

                }

                // Check there are no duplicates.
                HashSet<PROPERTY_ID> hash = new HashSet<PROPERTY_ID>();
                // The first copy of each PID goes into the set; a later copy fails Add and is
                // reported.
                foreach (BACNET_PROPERTY_ID thisBPID in result)
                {
                    if (hash.Add(thisBPID.pid) == false)
                    {

                        // A repeated ACTIVE_COV_SUBSCRIPTIONS is let through without a report. The
                        // set still holds it only once.
                        if (thisBPID.pid == PROPERTY_ID.ACTIVE_COV_SUBSCRIPTIONS)
                        {
                            // Do nothing this gets reported as an a duplicate
                        }
                        else
                        {
                            Reports.MessagePanic(string.Format("m1871 - Our PropertiesOptional list for object type {0} has duplicate values for {1}", objectType, thisBPID));
                        }
                     }
                }

                // Returned from the set, so the caller gets each optional PID once.
                return hash.ToList();
            }
        }

        // Every object should be in the above list by object type and has these properties from birth!

		public List<BACnetProperty> propertyList = new List<BACnetProperty>();

        /// <summary>
        /// Here when we need to build an object that we don't know (don't know everything about) 
        /// </summary>
        /// <param name="device"></param>
        public BACnetObject(BACnetDevice device)
        {
            // Only the parent device is recorded here; no properties are created. bacnetManager
            // depends on this reference being non-null.
            this.parentDevice = device;
        }

        /// <summary>
        /// Here for the normal case when we read the OID from the device
        /// and create a new object with the information in the OID
        /// </summary>
        /// <param name="device"></param>
        public BACnetObject(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : this(device)
        {
            // Chains to the device-only constructor first so parentDevice is set. Then it assigns
            // through the propObjectID setter, which registers the identifier property through
            // EstablishPropertyWithUpdate.
            this.propObjectID = new BACnetPropertyObjectIdentifier(this, boi);
        }

        public virtual IEnumerable<PROPERTY_ID> ObjectPropertiesRequired(uint bacnetRevision)
        {
            // Reads the object type from the identifier property, so it needs propObjectID to be
            // set. An object built with the device-only constructor would fail here unless the
            // identifier was added later.
            return PropertiesRequired(this.propObjectID.objectID.objectType, bacnetRevision);
        }

        public virtual IEnumerable<PROPERTY_ID> ObjectPropertiesOptional(uint bacnetRevision)
        {
            // Needs the identifier property, like the required version above.
            return PropertiesOptional(this.propObjectID.objectID.objectType, bacnetRevision);
        }


        /// <summary>
        /// Get us a list of Properties all (Required and Optional) for this object.
        /// Will only return Optional properties if generated so
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<PROPERTY_ID> ObjectPropertiesAll(uint bacnetRevision)
        {
            // Goes through the virtual ObjectPropertiesRequired, so a subclass override of it
            // takes effect here.
            IEnumerable<PROPERTY_ID> required = this.ObjectPropertiesRequired(bacnetRevision);
			// Calls the static PropertiesOptional directly rather than the virtual
			// ObjectPropertiesOptional, so an override of ObjectPropertiesOptional does not change
			// this result.
			IEnumerable<PROPERTY_ID> optional = PropertiesOptional(this.propObjectID.objectID.objectType, bacnetRevision);

			// Concat is deferred: the two sequences are joined only when the result is enumerated,
			// and duplicates between them are kept.
			required = required.Concat(optional);

			return required;
		}

        public BACnetManager bacnetManager
        {
            get 
            {
                // The manager always comes from the parent device. An object with no parent throws
                // instead of returning null.
                if (parentDevice != null)
                    return parentDevice.bacnetManager;

                throw new ProgrammingException("m1208 - Looking for bacnetmanager", null);
            }
        }

        public BACnetPropertyObjectIdentifier propObjectID
        {
            // Useful as easy identification
            get
            {
                // The getter looks the property up by type through FindProperty and does not read
                // _propObjectID. The setter below stores what EstablishPropertyWithUpdate returns.
                return (BACnetPropertyObjectIdentifier)FindProperty(typeof(BACnetPropertyObjectIdentifier));
            }
            set
            {
                // The property goes through EstablishPropertyWithUpdate and the result is cast
                // back, so the stored value is whatever that call returns, not necessarily the
                // same instance as value.
                this._propObjectID = (BACnetPropertyObjectIdentifier)EstablishPropertyWithUpdate(value);
            }
        }

        public BACnetPropertyObjectName propObjectName
        {
            get
            {
                // Read by property type through FindProperty, while the setter writes only the
                // backing field.
                return (BACnetPropertyObjectName)FindProperty(typeof(BACnetPropertyObjectName));
            }
            set
            {
                // Assigning a second time is reported as a to-do, but the new value still replaces
                // the old one.
                if (this._propObjectName != null)
                    Reports.MessageTodo("m1324");
                this._propObjectName = value;
            }
        }

        public BACnetPropertyStatusFlags propStatusFlags
        {
            get
            {
                // Found by property type, like the other accessors. The setter writes only
                // _propStatusFlags.
                return (BACnetPropertyStatusFlags)FindProperty(typeof(BACnetPropertyStatusFlags));
            }
            set
            {
                // A repeated assignment is reported and then overwrites the earlier value.
                if (this._propStatusFlags != null)
                    Reports.MessageTodo("m1325");
                this._propStatusFlags = value;
            }
        }

        public BACnetPropertyDescription propDescription
        {
            get
            {
                // Found by property type through FindProperty. The setter writes only
                // _propDescription.
                return (BACnetPropertyDescription)FindProperty(typeof(BACnetPropertyDescription));
            }
            set
            {
                // As with the name and status flags, a second assignment is reported but still
                // applied.
                if (this._propDescription != null)
                    Reports.MessageTodo("m1326");
                this._propDescription = value;
            }
        }

    }
}
