/*
 * Describes which BACnet properties belong to which object types, and the data type expected for
 * each property. PropertiesForObjectType links an object type to a BACNET_PROPERTY_ID and a
 * required/optional flag. BACNET_PROPERTY_ID works out its expected data type by merging the type
 * the caller passes with a built-in type for certain property IDs. Some IDs also get a fixed
 * revision or element type. Bad inputs never propagate out of the constructor; they end up as
 * Reports messages.
 */
using BaseLibrary;
using System;
using Reporters;

namespace BACnetLibrary
{
    internal class PropertiesForObjectType
    {
        // try to use standard datatype names
        internal BACnetEnums.OBJECT_TYPE objectType;
        internal BACNET_PROPERTY_ID property_id;
        internal bool required;

        internal PropertiesForObjectType(BACnetEnums.OBJECT_TYPE objectType, BACNET_PROPERTY_ID property_id, bool required)
        {
            this.objectType = objectType;
            this.property_id = property_id;
            this.required = required;
        }

        public override string ToString()
        {
            // The last field is "R" for a required property and "O" for an optional one.
            return string.Format("{0}.{1} {2}", BACnetEnums.EnumToDescription(objectType), property_id, required ? "R" : "O");
        }
    }

    internal class BACNET_PROPERTY_ID
    {
        internal PROPERTY_ID pid;
        internal int? startRevision;
        internal int? obsoletedRevision;
        internal BACnetEnums.SERVICES_SUPPORTED? serviceRequired;

        // OBSV kv1647 - include below in some sort of post-init check
        internal Type expectedDataType;
        internal Type expectedElementDatatype;

        internal BACNET_PROPERTY_ID(PROPERTY_ID pid, int? revision = null,
                                        BACnetEnums.SERVICES_SUPPORTED? service = null,
                                        int? obsoletedRevision = null,
                                        bool? required = null,      // not needed
                                        Type expectedDatatype = null,
                                        Type expectedElementDatatype = null
                                        )
        {
            try
            {
                this.pid = pid;
                this.startRevision = revision;
                this.serviceRequired = service;
                this.obsoletedRevision = obsoletedRevision;
                this.expectedElementDatatype = expectedElementDatatype;
                if (expectedElementDatatype != null)
                {
                    if (expectedDatatype != typeof(BACnetDatatypeArray) && expectedDatatype != typeof(BACnetDatatypeList))
                    {
                        Reports.MessageTodo("m2198 - review possible error");
                    }
                }
                // This is the built-in type for the property ID, which gets reconciled with the
                // caller's expectedDatatype after the switch.
                Type prejudicedExpectedDatatype = null;
                switch (pid)
                {
                    case PROPERTY_ID.EVENT_DETECTION_ENABLE:
                        // This property has a fixed start revision of 13. Passing null defaults it
                        // to 13, and any other value throws, which the catch below turns into a
                        // panic report.
                        if (startRevision != null)
                        {
                            if (startRevision != 13)
                                throw new ProgrammingException($"m2201 - {startRevision}", null);
                        }
                        else
                        {
                            startRevision = 13;
                        }
                        break;
                    case PROPERTY_ID.STATUS_FLAGS:
                        prejudicedExpectedDatatype = typeof(BACnetStatusFlags);
                        break;
                    case PROPERTY_ID.EVENT_TIME_STAMPS:
                        if (expectedDatatype != null)
                        {
                            if (expectedDatatype != typeof(BACnetDatatypeArray))
                                throw new ProgrammingException("m2202 - Expecting an array here", null);
                            expectedDataType = expectedDatatype;
                        }
                        else
                        {
                            expectedDataType = typeof(BACnetDatatypeArray);
                        }
                        if (this.expectedElementDatatype != null)
                        {
                            if (this.expectedElementDatatype != typeof(BACnetTimeStampChoice))
                                throw new ProgrammingException("m2232 - expecting an element datatype here", null);
                        }
                        this.expectedElementDatatype = typeof(BACnetTimeStampChoice);
                        return;
                    default:
                        break;
                }
                // When both types are present, the caller's type wins even if it differs. For
                // example, STATUS_FLAGS passed with some other type gets a panic report, but
                // expectedDataType still ends up as the caller's type.
                if (expectedDatatype != null && prejudicedExpectedDatatype != null)
                {
                    if (prejudicedExpectedDatatype != expectedDatatype)
                    {
                        string msg = string.Format("m2612 [{0}] [{1}]",
                            prejudicedExpectedDatatype,
                            expectedDatatype);
                        Reports.MessagePanic(msg);
                    }
                    expectedDataType = expectedDatatype;
                }
                else if (expectedDatatype != null)
                {
                    expectedDataType = expectedDatatype;
                }
                else if (prejudicedExpectedDatatype != null)
                {
                    expectedDataType = prejudicedExpectedDatatype;
                }
                else
                {
                    Reports.MessageTodo(string.Format("m2613 Define default DataType for [{0}] [{1}]", "objectType", pid),
                        ReleaseTarget.Alpha);
                }
                if (expectedDataType == null)
                {
                    switch (pid)
                    {
                        case PROPERTY_ID.COV_INCREMENT:
                        case PROPERTY_ID.DEADBAND:  // object-level DEADBAND is different from intrinisic-type DEADBAND
                        case PROPERTY_ID.HIGH_LIMIT:
                        case PROPERTY_ID.LOW_LIMIT:
                        case PROPERTY_ID.PRIORITY_ARRAY:
                        case PROPERTY_ID.RELINQUISH_DEFAULT:
                            Reports.MessageTodo(string.Format("m2615 Define DataType for [{0}] [{1}]", "objectType", pid),
                    ReleaseTarget.Alpha);
                            break;
                        default: break;
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception is caught here, including the ProgrammingException thrown above,
                // so the constructor never throws. The object keeps whatever fields were set
                // before the failure; for example, EVENT_DETECTION_ENABLE with revision 12 keeps
                // startRevision at 12.
                Reports.MessagePanic("m2265", e);
            }
        }
    }
}
