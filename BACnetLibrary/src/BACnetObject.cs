/*
 * Answers questions about a BACnet object's properties: whether the object is commandable or
 * alarmable, and whether a property is required, optional, an array or a list for a given protocol
 * revision. It also finds which properties a live object actually serves. Static questions about
 * an object type are answered by building a throwaway instance with Factory and asking that
 * instance. EstablishListOfProperties talks to the parent device: from revision 14 it reads
 * Property_List, otherwise it takes the required properties and probes each optional one with a
 * read. The per-type required and optional lists declared here are filled by the static
 * constructor in the property-table part. On first use, smartList collects the entries that
 * GetPropertyListForObject gives for every object type, and SmartAdd filters entries by protocol
 * revision.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
    public abstract partial class BACnetObject : DecodeableObject
    {
        /// <summary>
        /// Static, so there is one setting shared by every BACnetObject in the process rather than
        /// one per object.
        /// </summary>
        public static bool restoreParametersAfterTest;
        /// <summary>
        /// Cache for isCommandable on types that are not commandable by class alone. It is null
        /// until the first call reads Relinquish_Default, then fixed for the life of this object,
        /// so later calls send no request.
        /// </summary>
        private bool? establishedCommandableFlag;
        public bool? supportsCOVforPV;

        /// <summary>
        /// The per-type tables below come in required/optional pairs and stay null until
        /// FillPropertyTables runs from the static constructor. Each list keeps the order its table
        /// gives.
        /// </summary>
        private static List<BACNET_PROPERTY_ID> Default_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Device_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Device_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Access_Door_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Access_Door_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Access_Point_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Access_Point_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Access_Zone_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Access_Zone_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Accumulator_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Accumulator_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Alert_Enrollment_Required;
        private static List<BACNET_PROPERTY_ID> Alert_Enrollment_Optional;
        private static List<BACNET_PROPERTY_ID> Analog_Input_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Analog_Input_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Analog_Output_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Analog_Output_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Analog_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Analog_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Averaging_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Averaging_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Binary_Input_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Binary_Input_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Binary_Output_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Binary_Output_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Binary_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Binary_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Bitstring_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Bitstring_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Calendar_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Calendar_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Channel_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Channel_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Command_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Command_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> CharacterString_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> CharacterString_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Event_Enrollment_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Event_Enrollment_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Event_Log_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Event_Log_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Group_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Group_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Global_Group_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Global_Group_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Large_Analog_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Large_Analog_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Lighting_Output_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Lighting_Output_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Life_Safety_Point_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Life_Safety_Point_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Life_Safety_Zone_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Life_Safety_Zone_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Load_Control_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Load_Control_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Loop_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Loop_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Multistate_Input_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Multistate_Input_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Multistate_Output_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Multistate_Output_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Multistate_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Multistate_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Network_Port_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Network_Port_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Notification_Class_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Notification_Class_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Octectstring_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Octectstring_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Positive_Integer_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Positive_Integer_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Program_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Program_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Pulse_Converter_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Pulse_Converter_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Schedule_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Schedule_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Structured_View_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Structured_View_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Trend_Log_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Trend_Log_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Trend_Log_Multiple_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Timer_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Timer_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Trend_Log_Multiple_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> File_Properties_Required;
        private static List<BACNET_PROPERTY_ID> File_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Integer_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Integer_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Access_Credential_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Access_Credential_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Access_Rights_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Access_Rights_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Access_User_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Access_User_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Credential_Data_Input_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Credential_Data_Input_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Date_Pattern_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Date_Pattern_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Date_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Date_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> DateTime_Pattern_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> DateTime_Pattern_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> DateTime_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> DateTime_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Network_Security_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Network_Security_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Notification_Forwarder_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Notification_Forwarder_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Binary_Lighting_Output_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Binary_Lighting_Output_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Elevator_Group_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Elevator_Group_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Escalator_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Escalator_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Time_Pattern_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Time_Pattern_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Time_Value_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Time_Value_Properties_Optional;
        private static List<BACNET_PROPERTY_ID> Lift_Properties_Required;
        private static List<BACNET_PROPERTY_ID> Lift_Properties_Optional;

        /// <summary>
        /// Backing field for smartList: null until its first read, then one flat list holding
        /// entries for every object type.
        /// </summary>
        private static List<PropertiesForObjectType> _smartList;
        private BACnetPropertyObjectIdentifier _propObjectID;
        /// <summary>
        /// The device this object lives in. EstablishListOfProperties dereferences it for the
        /// protocol revision, so it must be set before that method is called; the static helpers
        /// pass null here when they build a throwaway object.
        /// </summary>
        public BACnetDevice parentDevice;
        private BACnetPropertyObjectName _propObjectName;
        public BACnetPropertyStatusFlags _propStatusFlags;
        public BACnetPropertyDescription _propDescription;
        private List<BACnetProperty> _propertyStack;
        private BACnetPropertyPriorityArray shelvedPriorityArray;

        public bool isCommandable()
        {
            // Output objects count as commandable by class alone, with no read and without
            // touching the cached flag.
            if (this is BO_BinaryOutput || this is BO_AnalogOutput || this is BO_MultiStateOutput) return true;
            // Any other type asks the device once, on the first call only.
            if (!establishedCommandableFlag.HasValue)
            {
                BACnetProperty prop;
                prop = this.ReadProperty(PROPERTY_ID.RELINQUISH_DEFAULT, -1, true);
                // Anything the read yields that is not a BACnetPropertyRelinquishDefault, null
                // included, fails the `is` test and caches false.
                if (prop is BACnetPropertyRelinquishDefault)
                {
                    establishedCommandableFlag = true;
                }
                else // could still be commandable (physically) but without support
                {
                    establishedCommandableFlag = false;
                }
            }
            // Value cannot throw here, because both branches above set the flag before it is read.
            return establishedCommandableFlag.Value;
        }

        /// <summary>
        /// this is a simple test, assuming we want to know at Runtime whether to test for AllowGroupActive
        /// - it will return TRUE for binary and analog input, output and value objects
        /// </summary>
        /// <returns></returns>
        public bool isAlarmable()
        {
            // Only the three binary and three analog classes pass. For them the method returns
            // true whatever EstablishProperty does with Event_Enable, because that call's return
            // value is not used, so the answer depends on class alone.
            if (!(this is BO_BinaryInput || this is BO_BinaryOutput || this is BO_BinaryValue ||
                this is BO_AnalogInput || this is BO_AnalogOutput || this is BO_AnalogValue))
                return false;
            EstablishProperty(PROPERTY_ID.EVENT_ENABLE);
            Reporters.Reports.MessageTodo("m2017 - see above for better way (isCommandable())", Reporters.ReleaseTarget.Release);
            return true;
        }

        // these three calls are intentionally close to their synonyms
        public static bool isPropertyRequired(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID prop, uint bacnetRevision)
        {
            // Builds a new throwaway object of the wanted type, instance 1, with no parent device,
            // so the per-type tables can be consulted without a live device. Each call allocates
            // another such object.
            var o = BACnetObject.Factory(null, new BACnetDatatypeObjectIdentifier(objectType, 1, false));
            return o.isPropertyRequired(prop, bacnetRevision);
        }

        /// <summary>
        /// Membership test on the required list for the given revision; ToList makes a new list
        /// from the sequence before Contains walks it.
        /// </summary>
        public bool isPropertyRequired(PROPERTY_ID prop, uint bacnetRevision)
        {
            return ObjectPropertiesRequired(bacnetRevision).ToList().Contains(prop);
        }

        public bool isPropertyOptional(PROPERTY_ID prop, uint bacnetRevision)
        {
            return ObjectPropertiesOptional(bacnetRevision).ToList().Contains(prop);
        }

        /// <summary>
        /// Required is tried first and short-circuits, so the optional list is only built for
        /// properties that are not required; a property in neither list gives false.
        /// </summary>
        public bool isPropertyPossible(PROPERTY_ID propId, uint bacnetRevision)
        {
            if (this.isPropertyRequired(propId, bacnetRevision)) return true;
            if (this.isPropertyOptional(propId, bacnetRevision)) return true;
            return false;
        }

        /// <summary>
        /// Same throwaway-object route as the static isPropertyRequired, answering
        /// required-or-optional for an object type without a live object.
        /// </summary>
        public static bool isPropertyPossible(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID prop, uint bacnetRevision)
        {
            var o = BACnetObject.Factory(null, new BACnetDatatypeObjectIdentifier(objectType, 1, false));
            return o.isPropertyPossible(prop, bacnetRevision);
        }

        /// <summary>
        /// apriori - just a guide for presentation. may not hold for a particular object/property (consider Priority_Array (polarity))
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool isArray(PROPERTY_ID pid)
        {
            // couldHaveProperty screens first, so a property this object cannot have answers false
            // instead of reaching the datatype lookup.
            if (!this.couldHaveProperty(pid)) // tolerant of non-showing null params
                return false;
            Type t;
            t = ObjectPropertyDatatype(this.propObjectID.objectID.objectType, pid);
            // An exact Type comparison: only a recorded datatype of BACnetDatatypeArray itself
            // counts, so a subclass of it, or a null datatype, gives false.
            return t == typeof(BACnetDatatypeArray);
        }

        /// <summary>
        /// apriori, see note above isArray(). 
        ///  - If isArray is reliable, then this method is not needed. 
        ///  - "isPropertyAList" implies that an error (in our understanding of the standard) has occurred; or ...
        ///  - the vendor has ignored our notation, and the property appears (just once) as a List<x> (not an array)
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool isPropertyAList(PROPERTY_ID pid)
        {
            if (!this.couldHaveProperty(pid)) // tolerant of non-showing null params
                return false;
            Type t;
            t = ObjectPropertyDatatype(this.propObjectID.objectID.objectType, pid);
            // Same exact comparison as isArray, but against BACnetDatatypeList; since one Type
            // comes back, a property can never answer true to both checks.
            return t == typeof(BACnetDatatypeList);
        }

        /// <summary>
        /// Knowledgebase calls for these to return the reference "this", not 
        /// - an object, or an Object-type.
        /// so, name is not correct.
        /// </summary>
        /// <returns></returns>
        public bool isBinary
        {
            // Decided by the runtime class only; no property is read.
            get
            {
                if (this is BO_BinaryInput || this is BO_BinaryOutput || this is BO_BinaryValue)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Forwards to the OBJECT_TYPE overload, so the identifier's instance number plays no part.
        /// </summary>
        public static bool isBinaryType(BACnetDatatypeObjectIdentifier oid)
        {
            return isBinaryType(oid.objectType);
        }
        /// <summary>
        /// Object-type counterpart of isBinary: true for exactly Binary Input, Binary Output and
        /// Binary Value, and false for every other type, including Binary Lighting Output and the
        /// multi-state types.
        /// </summary>
        public static bool isBinaryType(BACnetEnums.OBJECT_TYPE objectType)
        {
            if (objectType == BACnetEnums.OBJECT_TYPE.BINARY_INPUT ||
                objectType == BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT ||
                objectType == BACnetEnums.OBJECT_TYPE.BINARY_VALUE)
                return true;
            return false;
        }
        /// <summary>
        /// True for the three analog classes, whose Present_Value the property tables type as REAL.
        /// </summary>
        public bool isReal
        {
            get
            {
                if (this is BO_AnalogInput || this is BO_AnalogOutput || this is BO_AnalogValue)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Attempts to discover list of properties that this object serves. From protocol revision 14 on the
        /// Property_List property is read; for older revisions the required properties are taken and each
        /// optional property is read to see whether it is present.
        /// </summary>
        /// <param name="howDetermined">Describes the approach that was used.</param>
        /// <returns></returns>
        public List<PROPERTY_ID> EstablishListOfProperties(out string howDetermined)
        {
            List<PROPERTY_ID> reply;

            Reporters.Reports.MessageTodo("m0103 - when we start reading epics documents, read it here.");

            // Reads the parent device's protocol revision, so parentDevice must be non-null here.
            // The revision picks the path below and, on the fallback path, which required and
            // optional properties apply.
            uint protocolRevision = this.parentDevice.EstablishProtocolRevision(false);
            BACnetPropertyPropertyList pidlist = null;
            // Property_List exists only from revision 14 (the tables record PROPERTY_LIST as added
            // in 14), so older devices are never asked for it. The `as` cast leaves pidlist null
            // when the read yields anything other than a BACnetPropertyPropertyList.
            if (protocolRevision >= 14)
            {
                pidlist = this.ReadProperty(
                    PROPERTY_ID.PROPERTY_LIST) as BACnetPropertyPropertyList;
            }
            // Reaching here needs both revision 14 or later and a readable list; a revision-14
            // device whose read fails falls through to the probing path as an older device would.
            if (pidlist != null)
            {
                reply = new List<PROPERTY_ID>();
                foreach (PROPERTY_ID newpid in pidlist.Values)
                {
                    reply.Add(newpid);
                }
                // Property_List by definition omits Object_Identifier, Object_Type and
                // Object_Name, so these three are appended after the device's own entries to make
                // the reply complete.
                reply.Add(PROPERTY_ID.OBJECT_IDENTIFIER);
                reply.Add(PROPERTY_ID.OBJECT_TYPE);
                reply.Add(PROPERTY_ID.OBJECT_NAME);
                howDetermined = "by reading Property_List";
                return reply;
            }

            // Fallback path: every required property for the revision is assumed present without a
            // read, and only the optional ones are probed.
            reply = new List<PROPERTY_ID>();
            reply.AddRange(PropertiesRequired(this.propObjectID.objectID.objectType, protocolRevision));
            List<PROPERTY_ID> optionals = PropertiesOptional(this.propObjectID.objectID.objectType, protocolRevision);

            // Sends one read per optional property, so this path costs as many round trips as the
            // type has optional properties for that revision.
            foreach (PROPERTY_ID pid in optionals)
            {
                RespType resp = this.ReadPropertyResp(pid);
                // A Complex-ACK means the device served the property, so the property is kept.
                if (resp is RespTypeComplexAck)
                {
                    reply.Add(pid);
                }
                else
                {
                    string messageString;
                    // An Error of class Property with code Unknown_Property is the expected answer
                    // for an absent optional property and is dropped silently. Any other response
                    // is also left out of the reply, but it raises a to-do message.
                    if (!resp.CheckErrorPDU(MessageTypeApp.ERROR_CLASS.PROPERTY, MessageTypeApp.ERROR_CODE.UNKNOWN_PROPERTY,
                        out messageString))
                    {
                        Reporters.Reports.MessageTodo(string.Format(
                            "m1866 - Wha? {0}, {1}, {2}", this, pid, resp));
                    }
                }
            }
            howDetermined = "by reading RPM-Optional and RPM-Required Properties for this Object";
            return reply;
        }

        /// <summary>
        /// Appends to newList the ids of the entries that exist in bacnetRevision, keeping their
        /// order. An entry is dropped from its obsoletedRevision onward and before its
        /// startRevision. Example: with startRevision 14, revision 13 drops the entry and 14 keeps
        /// it; with obsoletedRevision 2, revision 1 keeps it and 2 drops it. Null bounds never
        /// exclude anything, and an empty source adds nothing.
        /// </summary>
        private static void SmartAdd(List<PROPERTY_ID> newList, List<BACNET_PROPERTY_ID> newSmartList, uint bacnetRevision)
        {
            if (newSmartList.Count > 0)
            {
                foreach (BACNET_PROPERTY_ID bigPid in newSmartList)
                {
                    Boolean okay = true;
                    if (bigPid.obsoletedRevision.HasValue &&
                        bacnetRevision >= bigPid.obsoletedRevision.Value) okay = false;
                    if (bigPid.startRevision.HasValue &&
                        bacnetRevision < bigPid.startRevision.Value) okay = false;
                    if (okay)
                    {
                        newList.Add(bigPid.pid);
                    }
                }
            }
        }

        /// <summary>
        /// Lazily built: the first read fills the list, and later reads return the same instance.
        /// </summary>
        private static List<PropertiesForObjectType> smartList
        {
            get
            {
                if (_smartList == null)
                {
                    // The field is assigned before PopulateGlobalSmartList runs because that
                    // method adds through this same property. Were the field still null, the
                    // getter would call PopulateGlobalSmartList again and recurse without end.
                    _smartList = new List<PropertiesForObjectType>();
                    PopulateGlobalSmartList();
                }
                return _smartList;
            }
        }

        /// <summary>
        /// Walks every value of OBJECT_TYPE and adds one PropertiesForObjectType per entry, first
        /// from the call with true and then from the call with false, tagging each with the flag it
        /// came from. A null list adds nothing for that side, and the same property can appear
        /// under many object types.
        /// </summary>
        private static void PopulateGlobalSmartList()
        {
            foreach (BACnetEnums.OBJECT_TYPE objectType in Enum.GetValues(typeof(BACnetEnums.OBJECT_TYPE)))
            {
                List<BACNET_PROPERTY_ID> propertyList = GetPropertyListForObject(objectType, true);
                if (propertyList != null)
                {
                    foreach (BACNET_PROPERTY_ID bigPid in propertyList)
                    {
                        smartList.Add(new PropertiesForObjectType(objectType, bigPid, true));
                    }
                }
                propertyList = GetPropertyListForObject(objectType, false);
                if (propertyList != null)
                {
                    foreach (BACNET_PROPERTY_ID bigPid in propertyList)
                    {
                        smartList.Add(new PropertiesForObjectType(objectType, bigPid, false));
                    }
                }
            }
        }
    }
}
