/*
 * BACnet constructed datatypes: lighting commands, notification destinations, device instance
 * ranges, a few enumerated values and the event-parameter variants. Each type is read from a
 * BuildBuffer by a constructor and written back by an encode method that emits the same context or
 * application tags in the same order. Parsing an event parameter starts at
 * BACnetEventParameter.Factory. It reads the opening context tag, treats its number as the event
 * type and hands the buffer to the matching subclass constructor, which reads the inner fields.
 * The factory then checks the closing tag. BACnetDestination instances all share one static
 * process-id manager, so ids given out or registered by one instance affect the ids handed to
 * later instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using System.Xml.Schema;

#pragma warning disable 1591
namespace BACnetLibrary
{
    /// <summary>
    /// A lighting command: a required operation at context tag 0 and five optional values at tags 1
    /// to 5. The decoding constructor and EncodeConstructedData must keep the same tag numbers and
    /// order.
    /// </summary>
    public class BACnetLightingCommand : BACnetDatatype
    {
        /// <summary>
        /// Always present: it is decoded unconditionally and encoded without a null check.
        /// </summary>
        public BACnetLightingOperation bacnetLightingOperation;
        public BACnetDatatypeReal target_level;					// optional
        public BACnetDatatypeReal ramp_rate;
        public BACnetDatatypeReal step_increment;				// optional
        public BACnetDatatypeUnsignedInt fade_time;              // optional
        public BACnetDatatypeUnsignedInt priority;				// optional

        /// <summary>
        /// Copy constructor used by Clone. It assigns each field directly without cloning the field
        /// values, so the copy refers to the same field objects as old.
        /// </summary>
        public BACnetLightingCommand(BACnetLightingCommand old)
        {
            this.bacnetLightingOperation = old.bacnetLightingOperation;
            this.target_level = old.target_level;
            this.ramp_rate = old.ramp_rate;
            this.step_increment = old.step_increment;
            this.fade_time = old.fade_time;
            this.priority = old.priority;
        }
        /// <summary>
        /// Reads the fields in tag order 0 to 5, which must match the order they appear in the
        /// buffer. Each optional field is read by FactoryContextOptional with the tag number and a
        /// lower and upper bound (for example priority with tag 5, 1 and 16). A field whose tag is
        /// not present is left null, and EncodeConstructedData then skips it.
        /// </summary>
        public BACnetLightingCommand(BuildBuffer bbuf)
        {
            this.bacnetLightingOperation = new BACnetLightingOperation(bbuf, 0);
            target_level = BACnetDatatypeReal.FactoryContextOptional(bbuf, 1, 0, 100);
            ramp_rate = BACnetDatatypeReal.FactoryContextOptional(bbuf, 2, 0.1, 100);
            step_increment = BACnetDatatypeReal.FactoryContextOptional(bbuf, 3, 0.1, 100);
            fade_time = BACnetDatatypeUnsignedInt.FactoryContextOptional(bbuf, 4, 100, 86400000);
            priority = BACnetDatatypeUnsignedInt.FactoryContextOptional(bbuf, 5, 1, 16);
        }
        /// <summary>
        /// The operation is written first with tag 0. Each optional field follows only when it is
        /// non-null, so a command decoded without tags 3 and 4 is re-encoded as tags 0, 1, 2 and 5.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bacnetLightingOperation.EncodeConstructedContextData(bbuf, 0);
            if (target_level != null) target_level.EncodeConstructedContextData(bbuf, 1);
            if (ramp_rate != null) ramp_rate.EncodeConstructedContextData(bbuf, 2);
            if (step_increment != null) step_increment.EncodeConstructedContextData(bbuf, 3);
            if (fade_time != null) fade_time.EncodeConstructedContextData(bbuf, 4);
            if (priority != null) priority.EncodeConstructedContextData(bbuf, 5);
        }
        public override string ToString()
        {
            // String.Format renders a null argument as an empty string, so absent optional fields
            // show up as empty slots between commas.
            string ret = String.Format("{{{0}, {1}, {2}, {3}, {4}, {5}}}", bacnetLightingOperation, target_level, ramp_rate, step_increment,
                    fade_time, priority);
            return ret;
        }
        /// <summary>
        /// Runs ToString with formatForEPICS set to true. The finally block puts the flag back to
        /// false even when formatting throws, so it is not left on for later ToString calls.
        /// </summary>
        public override string EPICSstring()
        {
            formatForEPICS = true;
            try
            {
                return ToString();
            } finally
            {
                formatForEPICS = false;
            }
        }
        public override BACnetDatatype Clone()
        {
            return new BACnetLightingCommand(this);
        }
    }


    /// <summary>
    /// A notification destination: days, a time window, a recipient, a process id, a confirmation
    /// flag and transition bits. Every instance uses the one static uniqueProcessIdmanager for its
    /// process ids.
    /// </summary>
    public class BACnetDestination : BACnetDatatype
    {
		public BACnetDaysOfWeek validDays;

        public BACnetTime fromTime;
        
        public BACnetTime toTime;


        public BACnetRecipient recipient;

        public uint processId;

        public bool issueConfirm;
        public BACnetTransitionBits transitions;

        /// <summary>
        /// Shared across all instances. Ids taken by GetUniqueUInt or reported through
        /// NoLongerUnique are recorded here for the lifetime of the process.
        /// </summary>
        private static UniqueUIntManager uniqueProcessIdmanager = new UniqueUIntManager();

        /// <summary>
        /// Shared defaults for the non-decoding constructors. The window runs from 00:00:00 to
        /// 23:59:59.999, which covers the whole day. Only issueConfirm differs between callers.
        /// </summary>
        private void SetupCommon(bool confirmed) {
            validDays = new BACnetDaysOfWeek();
            fromTime = new BACnetTime(new TimeSpan(0, 0, 0));
            toTime = new BACnetTime(new TimeSpan(0, 23, 59, 59, 999));
            issueConfirm = confirmed;
            transitions = new BACnetTransitionBits();
        }

        /// <summary>
        /// Builds a confirmed destination whose recipient is the DEVICE object identifier with
        /// instance 555, and takes a fresh process id from the shared manager.
        /// </summary>
        public BACnetDestination()
        {
            SetupCommon(true);
            this.recipient = new BACnetRecipient(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, 555, false));
            processId = uniqueProcessIdmanager.GetUniqueUInt();
        }

        /// <summary>
        /// Uses the caller's process id as given, then reports it to the shared manager through
        /// NoLongerUnique so that later GetUniqueUInt calls are told it is taken. Clone also goes
        /// through this constructor.
        /// </summary>
        public BACnetDestination(BACnetRecipient recipient, uint processId, bool confirmed)
        {
            SetupCommon(confirmed);
            this.recipient = recipient;
            this.processId = processId;
            uniqueProcessIdmanager.NoLongerUnique(processId);
        }

        /// <summary>
        /// Fields are read in the exact order EncodeConstructedData writes them. The process id and
        /// confirmation flag are plain application-tagged values placed between the recipient and
        /// the transition bits.
        /// </summary>
        public BACnetDestination(BuildBuffer bbuf)
        {
            validDays = new BACnetDaysOfWeek(bbuf);
            fromTime = new BACnetTime(bbuf);
            toTime = new BACnetTime(bbuf);
            this.recipient = new BACnetRecipient(bbuf);

            processId   = bbuf.DecodeApplicationTagUInt();
            
            issueConfirm = bbuf.DecodeApplicationTagBoolean();
            
            transitions = new BACnetTransitionBits(bbuf);
        }

        /// <summary>
        /// Reports every process id in avoidList to the shared manager before requesting a new one.
        /// Every entry must be a BACnetDestination; any other type makes the as-cast null, and
        /// reading processId then throws. Unlike the parameterless constructor, this one sets
        /// issueConfirm to false.
        /// </summary>
        public BACnetDestination(List<BACnetDatatype> avoidList)
        {
            foreach (BACnetDatatype dtx in avoidList)
                uniqueProcessIdmanager.NoLongerUnique((dtx as BACnetDestination).processId);
            SetupCommon(false);
            processId = uniqueProcessIdmanager.GetUniqueUInt();
            this.recipient = new BACnetRecipient(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, 555, false));
        }
        
        /// <summary>
        /// The write order must stay in step with the BuildBuffer constructor, because decoding
        /// reads the fields positionally with no context tags.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			validDays.EncodeConstructedData(bbuf);
			fromTime.EncodeConstructedData(bbuf);
			toTime.EncodeConstructedData(bbuf);
			recipient.EncodeConstructedData(bbuf);

            bbuf.EncodeApplicationTagUnsignedInt(processId);
            bbuf.EncodeApplicationTagBoolean(issueConfirm);
            transitions.EncodeConstructedData(bbuf);
		}

        /// <summary>
        /// Returns false for null or for a non-BACnetDestination, then compares the fields one by
        /// one and stops at the first difference. The two times are compared through their
        /// two-argument Equals with 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BACnetDestination))
                return false;
            BACnetDestination ta = obj as BACnetDestination;
            if (!validDays.Equals(ta.validDays))
                return false;
            if (!fromTime.Equals(ta.fromTime, 0))
                return false;
            if (!toTime.Equals(ta.toTime, 0))
                return false;
            if (!recipient.Equals(ta.recipient))
                return false;
            if (!processId.Equals(ta.processId))
                return false;
            if (!issueConfirm.Equals(ta.issueConfirm))
                return false;
            if (!transitions.Equals(ta.transitions))
                return false;
            return true;
        }
        
        public override string ToString()
		{
			string ret = String.Format("{{{0}, {1}, {2}, {3}, {4}, {5}, {6}}}", validDays, fromTime, toTime, recipient, processId, issueConfirm,
					transitions);
			return ret;
		}
        public override string EPICSstring()
        {
            formatForEPICS = true;
            try
            {
                return ToString();
            }
            finally
            {
                formatForEPICS = false;
            }
        }

        /// <summary>
        /// Same id-avoidance steps as the avoidList constructor, applied to an existing instance.
        /// Each entry must again be a BACnetDestination.
        /// </summary>
        public override void MakeMeUnique(IEnumerable<BACnetDatatype> listOfOthers)
        {
            foreach (BACnetDatatype dtx in listOfOthers)
            {
                uniqueProcessIdmanager.NoLongerUnique((dtx as BACnetDestination).processId);
            }
            processId = uniqueProcessIdmanager.GetUniqueUInt();
        }
        /// <summary>
        /// Takes a new id from the shared manager without reporting any other ids first.
        /// </summary>
        public override void MakeMeUnique()
        {
            processId = uniqueProcessIdmanager.GetUniqueUInt();
        }
        /// <summary>
        /// The copy keeps the same process id, which is re-registered through the explicit
        /// constructor. The days, times and transitions are assigned by reference from this
        /// instance.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            BACnetDestination copy = new BACnetDestination(this.recipient, processId, this.issueConfirm);
            copy.validDays = this.validDays;
            copy.fromTime = this.fromTime;
            copy.toTime = this.toTime;
            copy.transitions = this.transitions;
            return copy;
        }
    }

    /// <summary>
    /// This is a weird concept. There are places where a Device/Instance Range is to be specified.
    /// An example is in WhoIs, if we're wanting to look for all devices. 
    /// device,4192399... 
    /// Instead of having ranges that span a single value (4192399-4192399), we created a class,
    /// that can hold a single device instance.
    /// </summary>
    public class BACnetDeviceRange : BACnetDatatype
    {
        /// <summary>
        /// Inclusive lower bound of the instance range; ToUInt returns only this value.
        /// </summary>
        public uint deviceInstanceLowRange;
        public uint deviceInstanceHighRange;

        /// <summary>
        /// Nothing checks that lowInstance is not greater than highInstance. If it is, inRange is
        /// false for every instance.
        /// </summary>
        public BACnetDeviceRange(uint lowInstance, uint highInstance)
        {
            this.deviceInstanceLowRange = lowInstance;
            this.deviceInstanceHighRange = highInstance;
        }

        public BACnetDeviceRange(uint oneInstance)
        {
            this.deviceInstanceLowRange = oneInstance;
            this.deviceInstanceHighRange = oneInstance;
        }

        public override string ToString()
        {
            return deviceInstanceLowRange.ToString() + " - " + deviceInstanceHighRange.ToString();
        }

        /// <summary>
        /// Writes the low bound as context tag 0 and the high bound as context tag 1, with no
        /// enclosing tag.
        /// </summary>
        internal void Encode(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, this.deviceInstanceLowRange);
            bbuf.EncodeContextTag(1, this.deviceInstanceHighRange);
        }

        /// <summary>
        /// Both ends are inclusive. For the range 10 to 20, the instances 10 and 20 give true and
        /// 21 gives false. A single-instance range of 7 matches only 7.
        /// </summary>
        public bool inRange(uint instance)
        {
            return (instance <= deviceInstanceHighRange) && (instance >= deviceInstanceLowRange);
        }
        public override uint ToUInt()
        {
            return deviceInstanceLowRange;
        }
    }

    public class BACnetDatatypeChannelValue : BACnetDatatype {
        public BACnetDatatypeChannelValue() {
        }
    }

    /// <summary>
    /// The remaining classes read an application-tagged enumeration and check it against their enum
    /// type before storing it.
    /// </summary>
    public class BACnetDatatypeLifeSafetyState : BACnetDatatypeEnumerated<LIFE_SAFETY_STATE>
    {
        public BACnetDatatypeLifeSafetyState(BuildBuffer bbuf)
        {
            uint val = bbuf.DecodeApplicationTagEnum();
            // The checked cast runs before IsDefined. A raw value above int.MaxValue, such as
            // 3000000000, therefore throws OverflowException rather than ProtocolException. Values
            // that fit but are not defined in LIFE_SAFETY_STATE throw a ProtocolException of type
            // ParsingProblem.
            if (!Enum.IsDefined(typeof(LIFE_SAFETY_STATE), checked((int)val))) {
                throw new ProtocolException(String.Format("Parameter {0} is not a typeof {1}", val, typeof(LIFE_SAFETY_STATE)), ProtocolException.ExceptionType.ParsingProblem);
            }
                this.value = (LIFE_SAFETY_STATE)checked((int)val);
        }

    }
    public class BACnetShedState : BACnetDatatypeEnumerated<SHED_STATE>
    {
        public BACnetShedState(BuildBuffer bbuf)
        {
            uint val = bbuf.DecodeApplicationTagEnum();
            // Same validation as the life-safety state: an out-of-int value throws
            // OverflowException and an undefined value throws ProtocolException.
            if (!Enum.IsDefined(typeof(SHED_STATE), checked((int)val)))
            {
                throw new ProtocolException(String.Format("Parameter {0} is not a typeof {1}", val, typeof(SHED_STATE)), ProtocolException.ExceptionType.ParsingProblem);
            }
            this.value = (SHED_STATE)checked((int)val);
        }

    }
    public class BACnetAccessEvent : BACnetDatatypeEnumerated<ACCESS_EVENT>
    {
        public BACnetAccessEvent(BuildBuffer bbuf)
        {
            uint val = bbuf.DecodeApplicationTagEnum();
            // Same validation again, against ACCESS_EVENT. It is used for each entry in the
            // access-event parameter list.
            if (!Enum.IsDefined(typeof(ACCESS_EVENT), checked((int)val)))
            {
                throw new ProtocolException(String.Format("Parameter {0} is not a typeof {1}", val, typeof(ACCESS_EVENT)), ProtocolException.ExceptionType.ParsingProblem);
            }
            this.value = (ACCESS_EVENT)checked((int)val);
        }

    }

    /// <summary>
    /// Buffer-ready parameters: the threshold at context tag 0 and the previous count at tag 1.
    /// This class defines no encode override of its own.
    /// </summary>
    public class BACnetEventParameterBufferReady : BACnetEventParameter
    {
        public BACnetDatatypeUnsignedInt notificationThreshold;
        public BACnetDatatypeUnsigned32 previousNotificationCount;
        public BACnetEventParameterBufferReady(BuildBuffer bbuf)
        {
            notificationThreshold = new BACnetDatatypeUnsignedInt(bbuf, 0);
            previousNotificationCount = new BACnetDatatypeUnsigned32(bbuf, 1);
        }
        public override string ToString()
        {
            // The null-conditional calls print an empty string for a missing field instead of
            // throwing.
            return notificationThreshold?.ToString() + ", " + previousNotificationCount?.ToString();
        }
    }

    /// <summary>
    /// Access-event parameters: a list of events wrapped in context tag 0, followed by the time
    /// reference at tag 1.
    /// </summary>
    public class BACnetEventParameterAccessEvent : BACnetEventParameter {
        public BACnetDeviceObjectPropertyReference accessEventTimeReference;
        public List<BACnetAccessEvent> listOfAccessEvents = new List<BACnetAccessEvent>();
        public BACnetEventParameterAccessEvent(BuildBuffer bbuf) {

            // Events are read until the closing tag 0 appears; an immediately closed tag gives an
            // empty list. The closing tag is then consumed before the reference at tag 1 is read.
            bbuf.AssertConstructedContextOpeningTag(0);
            while (!bbuf.CheckConstructedContextClosingTag(0))
            {
                BACnetAccessEvent bs = new BACnetAccessEvent(bbuf);
                listOfAccessEvents.Add(bs);
            }
            bbuf.AssertConstructedContextClosingTag(0);
            accessEventTimeReference = new BACnetDeviceObjectPropertyReference(bbuf, 1);

        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Ref:" + accessEventTimeReference?.ToString() + ", Events: ";

            foreach (BACnetAccessEvent accessEvent in listOfAccessEvents)
            {
                us += accessEvent.ToString() + ", ";
            }
            // Trim strips trailing spaces and commas, which removes the separator left after the
            // last event.
            return us.Trim(new char[] { ' ', ',' });
        }
    }


    /// <summary>
    /// Life-safety parameters: the time delay at tag 0, two lists of states at tags 1 and 2, and
    /// the mode reference at tag 3.
    /// </summary>
    public class BACnetEventParamaterChangeOfLifeSafety : BACnetEventParameter
    {
        public uint timeDelay;
        public BACnetDeviceObjectPropertyReference modePropertyReference;
        public List<BACnetDatatypeLifeSafetyState> listOfLifeSafetyAlarmValues = new List<BACnetDatatypeLifeSafetyState>();
        public List<BACnetDatatypeLifeSafetyState> listOfAlarmValues = new List<BACnetDatatypeLifeSafetyState>();
        public BACnetEventParamaterChangeOfLifeSafety(BuildBuffer bbuf)
        {
            // The order matters. Each list is read until its own closing tag and that tag is
            // consumed before the next field, so the mode reference is read only after both lists.
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            bbuf.AssertConstructedContextOpeningTag(1);
            while (!bbuf.CheckConstructedContextClosingTag(1))
            {
                BACnetDatatypeLifeSafetyState bs = new BACnetDatatypeLifeSafetyState(bbuf);
                listOfLifeSafetyAlarmValues.Add(bs);
            }
            bbuf.AssertConstructedContextClosingTag(1);
            bbuf.AssertConstructedContextOpeningTag(2);
            while (!bbuf.CheckConstructedContextClosingTag(2))
            {
                BACnetDatatypeLifeSafetyState bs = new BACnetDatatypeLifeSafetyState(bbuf);
                listOfAlarmValues.Add(bs);
            }
            bbuf.AssertConstructedContextClosingTag(2);
            modePropertyReference = new BACnetDeviceObjectPropertyReference(bbuf, 3);
        }
        /// <summary>
        /// Wraps the fields in an opening and closing context tag numbered by the
        /// CHANGE_OF_LIFE_SAFETY event type, which is the tag Factory reads to choose this class.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag((int)EVENT_TYPE.CHANGE_OF_LIFE_SAFETY);
            {
                bbuf.EncodeContextTag(0, timeDelay);
                bbuf.EncodeContextOpeningTag(1);
                foreach (BACnetDatatypeLifeSafetyState lifestate in listOfLifeSafetyAlarmValues)
                {
                    lifestate.EncodeConstructedData(bbuf);
                }
                bbuf.EncodeContextClosingTag(1);
                bbuf.EncodeContextOpeningTag(2);
                foreach (BACnetDatatypeLifeSafetyState lifestate in listOfAlarmValues)
                {
                    lifestate.EncodeConstructedData(bbuf);
                }
                bbuf.EncodeContextClosingTag(2);
                modePropertyReference.EncodeConstructedContextData(bbuf, 3);
            }
            bbuf.EncodeContextClosingTag((int)EVENT_TYPE.CHANGE_OF_LIFE_SAFETY);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", LifeSafetyAlarmValues: ";

            foreach (BACnetDatatypeLifeSafetyState el in listOfLifeSafetyAlarmValues)
            {
                us += el.ToString() + ", ";
            }
            us += ", AlarmValues: ";
            foreach (BACnetDatatypeLifeSafetyState el in listOfAlarmValues)
            {
                us += el.ToString() + ", ";
            }
            us += ", ModePropertyReference: " + modePropertyReference.ToString();
            return us.Trim(new char[] { ' ', ',' });
        }
    }
    /// <summary>
    /// Change-of-state parameters: the time delay at tag 0 and a list of property states.
    /// </summary>
    public class BACnetEventParameterChangeOfState : BACnetEventParameter
    {
        public uint timeDelay;
        public List<BACnetPropertyStates> states = new List<BACnetPropertyStates>();
        /// <summary>
        /// ToList puts the given elements into a new list, so later adds or removes on the caller's
        /// list do not change states. The element objects themselves are shared.
        /// </summary>
        public BACnetEventParameterChangeOfState(uint timeDelay, List<BACnetPropertyStates> states)
        {
            this.timeDelay = timeDelay;
            this.states = states.ToList<BACnetPropertyStates>();
        }
        /// <summary>
        /// Receives eventType from Factory, so it is set before the list is read. The list's
        /// opening tag number is read, not asserted, and the same number is required as the closing
        /// tag. EncodeConstructedData always writes it as tag 1.
        /// </summary>
        public BACnetEventParameterChangeOfState(BuildBuffer bbuf, EVENT_TYPE eventType)
        {
            this.eventType = eventType;
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            int openTag = bbuf.GetConstructedContextOpeningTag();
            while (!bbuf.CheckConstructedContextClosingTag(openTag))
            {
                BACnetPropertyStates pss = new BACnetPropertyStates(bbuf);
                states.Add(pss);
            }
            bbuf.AssertConstructedContextClosingTag(openTag);
        }
        /// <summary>
        /// Writes tag 0 and the list inside tag 1, all wrapped in the CHANGE_OF_STATE event-type
        /// tag.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag((int)EVENT_TYPE.CHANGE_OF_STATE);
            {
                bbuf.EncodeContextTag(0, timeDelay);
                bbuf.EncodeContextOpeningTag(1);
                foreach (BACnetPropertyStates pss in states)
                {
                    pss.EncodeConstructedData(bbuf);
                }
                bbuf.EncodeContextClosingTag(1);
            }
            bbuf.EncodeContextClosingTag((int)EVENT_TYPE.CHANGE_OF_STATE);
        }
        /// <summary>
        /// Goes through the list-copying constructor, so the clone gets its own list holding the
        /// same state objects.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            return new BACnetEventParameterChangeOfState(this.timeDelay, this.states);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";

            foreach (BACnetPropertyStates ps in states)
            {
                us += ps.ToString() + ", ";
            }
            return us.Trim(new char[] { ' ', ',' });
        }
    }

    /// <summary>
    /// Change-of-status-flags parameters: the time delay at tag 0 and the selected flags at context
    /// tag 1.
    /// </summary>
    public class BACnetEventParameterChangeOfStatusFlags : BACnetEventParameter
    {
        public uint timeDelay;
        public BACnetStatusFlags selectedFlags;
        public BACnetEventParameterChangeOfStatusFlags(BuildBuffer bbuf) {
                this.timeDelay = bbuf.DecodeContextTagUInt(0);
                this.selectedFlags = new BACnetStatusFlags(bbuf, 1);
            }
        /// <summary>
        /// Encoding mirrors the constructor's tags 0 and 1 inside the event-type wrapper.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf) {
            bbuf.EncodeContextOpeningTag((int)EVENT_TYPE.EVENT_CHANGE_OF_STATUS_FLAGS);
            {
                bbuf.EncodeContextTag(0, timeDelay);
                this.selectedFlags.EncodeContextTag(bbuf, 1);
            }
            bbuf.EncodeContextClosingTag((int)EVENT_TYPE.EVENT_CHANGE_OF_STATUS_FLAGS);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString()
                + ", SelectedFlags: " + selectedFlags?.ToString();
            return us.Trim(new char[] { ' ', ',' });
        }
    }

    /// <summary>
    /// Change-of-character-string parameters: the time delay at tag 0 and alarm strings inside
    /// context tag 1.
    /// </summary>
    public class BACnetEventParameterChangeOfCharacterString : BACnetEventParameter
    {
        public uint timeDelay;
        public List<BACnetDatatypeCharacterString> listOfAlarmValues = new List<BACnetDatatypeCharacterString>();
        public BACnetEventParameterChangeOfCharacterString(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            // Strings are read until the closing tag 1 appears, and an empty list is allowed.
            // Encoding writes each string with its application tag inside that context tag.
            bbuf.AssertConstructedContextOpeningTag(1);
            while (!bbuf.CheckConstructedContextClosingTag(1))
            {
                BACnetDatatypeCharacterString bby = new BACnetDatatypeCharacterString(bbuf);
                listOfAlarmValues.Add(bby);
            }
            bbuf.AssertConstructedContextClosingTag(1);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag((int)EVENT_TYPE.EVENT_CHANGE_OF_CHARACTERSTRING);
            {
                bbuf.EncodeContextTag(0, timeDelay);
                bbuf.EncodeContextOpeningTag(1);
                foreach (BACnetDatatypeCharacterString c in listOfAlarmValues)
                    c.EncodeApplicationTag(bbuf);
                bbuf.EncodeContextClosingTag(1);
            }
            bbuf.EncodeContextClosingTag((int)EVENT_TYPE.EVENT_CHANGE_OF_CHARACTERSTRING);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", Strings: ";
            foreach (BACnetDatatypeCharacterString bby in listOfAlarmValues)
                us += bby.ToString() + ", ";
            return us.Trim(new char[] { ' ', ',' });
        }
    }

    /// <summary>
    /// Change-of-bitstring parameters: the time delay at tag 0, the bitmask at tag 1 and alarm
    /// bitstrings inside tag 2.
    /// </summary>
    public class BACnetEventParameterChangeOfBitString : BACnetEventParameter
    {
        public uint timeDelay;
        public BACnetDatatypeBitString bitmask;
        public List<BACnetDatatypeBitString> listOfAlarmValues = new List<BACnetDatatypeBitString>();
        public BACnetEventParameterChangeOfBitString(BuildBuffer bbuf)
        {
            // The bitmask is context-tagged with tag 1, while the list entries inside tag 2 are
            // read in their untagged-constructor form. Encoding writes the list entries with
            // application tags.
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            bitmask = new BACnetDatatypeBitString(bbuf, 1);
            bbuf.AssertConstructedContextOpeningTag(2);
            while (!bbuf.CheckConstructedContextClosingTag(2))
            {
                BACnetDatatypeBitString bby = new BACnetDatatypeBitString(bbuf);
                listOfAlarmValues.Add(bby);
            }
            bbuf.AssertConstructedContextClosingTag(2);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag((int)EVENT_TYPE.CHANGE_OF_BITSTRING);
            {
                bbuf.EncodeContextTag(0, timeDelay);
                bitmask.EncodeContextTag(bbuf, 1);
                bbuf.EncodeContextOpeningTag(2);
                foreach (BACnetDatatypeBitString bby in listOfAlarmValues)
                    bby.EncodeApplicationTag(bbuf);
                bbuf.EncodeContextClosingTag(2);
            }
            bbuf.EncodeContextClosingTag((int)EVENT_TYPE.CHANGE_OF_BITSTRING);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + "Bitmask:" + bitmask?.ToString() + ", Bitstrings: ";
            foreach (BACnetDatatypeBitString bby in listOfAlarmValues)
                us += bby.ToString() + ", ";
            return us.Trim(new char[] { ' ', ',' });
        }
    }

    /// <summary>
    /// Command-failure parameters: the time delay at tag 0 and a feedback reference enclosed in tag
    /// 1.
    /// </summary>
    public class BACnetEventParameterCommandFailure : BACnetEventParameter
    {
        public uint timeDelay;
        public BACnetDeviceObjectPropertyReference feedbackPropertyReference;
        public BACnetEventParameterCommandFailure(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            // Here the reference sits between explicit opening and closing tags 1 and is read with
            // the plain constructor. The other classes pass the tag number to the reference
            // constructor instead.
            bbuf.AssertConstructedContextOpeningTag(1);
            this.feedbackPropertyReference = new BACnetDeviceObjectPropertyReference(bbuf);
            bbuf.AssertConstructedContextClosingTag(1);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag((int)EVENT_TYPE.COMMAND_FAILURE);
            {
                bbuf.EncodeContextTag(0, timeDelay);
                bbuf.EncodeContextOpeningTag(1);
                feedbackPropertyReference.EncodeConstructedData(bbuf);
                bbuf.EncodeContextClosingTag(1);
            }
            bbuf.EncodeContextClosingTag((int)EVENT_TYPE.COMMAND_FAILURE);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", FBDOP: " + feedbackPropertyReference?.ToString();
            return us.Trim(new char[] { ' ', ',' });
        }
    }
    
    /// <summary>
    /// Out-of-range parameters with REAL limits and deadband at context tags 1 to 3, after the time
    /// delay at tag 0.
    /// </summary>
    public class BACnetEventParameterOutOfRange : BACnetEventParameter
	{
		public uint timeDelay;
		public BACnetDatatypeReal lowLimit;
		public BACnetDatatypeReal highLimit;
		public BACnetDatatypeReal deadband;

        public BACnetEventParameterOutOfRange(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            this.lowLimit = new BACnetDatatypeReal(bbuf, 1);
            this.highLimit = new BACnetDatatypeReal(bbuf, 2);
            this.deadband = new BACnetDatatypeReal(bbuf, 3);
        }
        /// <summary>
        /// Writes tags 0 to 3 in decode order, with no enclosing event-type tag.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, this.timeDelay);
            lowLimit.EncodeContextTag(bbuf, 1);
            highLimit.EncodeContextTag(bbuf, 2);
            deadband.EncodeContextTag(bbuf, 3);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";
            us += String.Format("LowLimit={0}, HighLimit={1}, Deadband={2}", lowLimit, highLimit, deadband);
            return us;
        }
    }

	/// <summary>
	/// Same layout as the REAL out-of-range parameters, using double values at tags 1 to 3.
	/// </summary>
	public class BACnetEventParameterDoubleOutOfRange : BACnetEventParameter
	{
		public uint timeDelay;
		public BACnetDatatypeDouble lowLimit;
		public BACnetDatatypeDouble highLimit;
		public BACnetDatatypeDouble deadband;

        public BACnetEventParameterDoubleOutOfRange(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            this.lowLimit = new BACnetDatatypeDouble(bbuf, 1);
            this.highLimit = new BACnetDatatypeDouble(bbuf, 2);
            this.deadband = new BACnetDatatypeDouble(bbuf, 3);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, this.timeDelay);
            lowLimit.EncodeContextTag(bbuf, 1);
            highLimit.EncodeContextTag(bbuf, 2);
            deadband.EncodeContextTag(bbuf, 3);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";
            us += String.Format("LowLimit={0}, HighLimit={1}, Deadband={2}", lowLimit, highLimit, deadband);
            return us;
        }
    }

	/// <summary>
	/// Signed limits at tags 1 and 2 with an unsigned deadband at tag 3, so the deadband cannot be
	/// negative.
	/// </summary>
	public class BACnetEventParameterSignedOutOfRange : BACnetEventParameter
	{
		public uint timeDelay;
		public BACnetDatatypeSignedInt lowLimit;
		public BACnetDatatypeSignedInt highLimit;
		public BACnetDatatypeUnsignedInt deadband;

        public BACnetEventParameterSignedOutOfRange(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            this.lowLimit = new BACnetDatatypeSignedInt(bbuf, 1);
			this.highLimit = new BACnetDatatypeSignedInt(bbuf, 2);
            this.deadband = new BACnetDatatypeUnsignedInt(bbuf, 3);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, this.timeDelay);
            lowLimit.EncodeContextTag(bbuf, 1);
			highLimit.EncodeContextTag(bbuf, 2);
            deadband.EncodeContextTag(bbuf, 3);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";
            us += String.Format("LowLimit={0}, HighLimit={1}, Deadband={2}", lowLimit, highLimit, deadband);
            return us;
        }
    }

	/// <summary>
	/// Only two limits at tags 1 and 2 after the time delay, with no deadband.
	/// </summary>
	public class BACnetEventParameterUnsignedRange : BACnetEventParameter
	{
		public uint timeDelay;
		public BACnetDatatypeUnsignedInt lowLimit;
		public BACnetDatatypeUnsignedInt highLimit;

        public BACnetEventParameterUnsignedRange(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            this.lowLimit = new BACnetDatatypeUnsignedInt(bbuf, 1);
            this.highLimit = new BACnetDatatypeUnsignedInt(bbuf, 2);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, this.timeDelay);
            lowLimit.EncodeContextTag(bbuf, 1);
            highLimit.EncodeContextTag(bbuf, 2);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";
            us += String.Format("LowLimit={0}, HighLimit={1}", lowLimit, highLimit);
            return us;
        }
    }

	/// <summary>
	/// Unsigned limits and deadband at tags 1 to 3 after the time delay at tag 0.
	/// </summary>
	public class BACnetEventParameterUnsignedOutOfRange : BACnetEventParameter
	{
		public uint timeDelay;
		public BACnetDatatypeUnsignedInt lowLimit;
		public BACnetDatatypeUnsignedInt highLimit;
		public BACnetDatatypeUnsignedInt deadband;

        public BACnetEventParameterUnsignedOutOfRange(BuildBuffer bbuf)
        {
            this.timeDelay = bbuf.DecodeContextTagUInt(0);
            this.lowLimit = new BACnetDatatypeUnsignedInt(bbuf, 1);
            this.highLimit = new BACnetDatatypeUnsignedInt(bbuf, 2);
            this.deadband = new BACnetDatatypeUnsignedInt(bbuf, 3);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, this.timeDelay);
            lowLimit.EncodeContextTag(bbuf, 1);
            highLimit.EncodeContextTag(bbuf, 2);
            deadband.EncodeContextTag(bbuf, 3);
        }
        public override string ToString()
        {
            string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";
            us += String.Format("LowLimit={0}, HighLimit={1}, Deadband={2}", lowLimit, highLimit, deadband);
            return us;
        }
    }
    public class BACnetEventParameterFloatingLimit : BACnetEventParameter
    {
		// 	[0] time-delay (Unsigned),
        public uint timeDelay;
		//	[1] setpoint-reference(BACnetDeviceObjectPropertyReference),
        public BACnetDeviceObjectPropertyReference setpointReference;
		//	[2] low-diff-limit(REAL),
        public BACnetDatatypeReal lowLimit;
		//	[3] high-diff-limit(REAL),
        public BACnetDatatypeReal highLimit;
		//	[4] deadband(REAL)
        public BACnetDatatypeReal deadband;

        /// <summary>
        /// Reads tags 0 to 4 in the order given by the field comments. This class defines no encode
        /// override of its own.
        /// </summary>
        public BACnetEventParameterFloatingLimit(BuildBuffer bbuf)
        {
			timeDelay = bbuf.DecodeContextTagUInt(0);
			setpointReference = new BACnetDeviceObjectPropertyReference(bbuf, 1);
			lowLimit = new BACnetDatatypeReal(bbuf, 2);
			highLimit = new BACnetDatatypeReal(bbuf, 3);
			deadband = new BACnetDatatypeReal(bbuf, 4);

        }
        public override string ToString()
        {
			string us = eventType.ToString() + " Time_Delay:" + timeDelay.ToString() + ", ";
			us += string.Format("Setpoint Ref: {0}, ", setpointReference);
            us += String.Format("LowLimit={0}, HighLimit={1}, Deadband={2}", lowLimit, highLimit, deadband);
            return us;
        }
    }

	/// <summary>
	/// Base class for event parameters. Factory is the decoding entry point, and eventType is
	/// filled in by Factory after the subclass constructor returns.
	/// </summary>
	public abstract class BACnetEventParameter : BACnetDatatype
	{
		public EVENT_TYPE eventType;

		/// <summary>
		/// Reads an opening context tag and casts its number directly to EVENT_TYPE: tag n becomes
		/// the EVENT_TYPE whose value is n. The chosen constructor reads only the inner fields. The
		/// closing tag with that same number is then asserted here, so a constructor that reads too
		/// few or too many fields fails that check. eventType is assigned last, so inside most
		/// constructors it still holds its default value.
		/// </summary>
		public static BACnetEventParameter Factory(BuildBuffer bbuf)
		{
			BACnetEventParameter retVal;
            int eventTypeLocation = bbuf.GetConstructedContextOpeningTag();
            EVENT_TYPE eventType = (EVENT_TYPE)eventTypeLocation;
			switch (eventType) {
			case EVENT_TYPE.CHANGE_OF_STATE:
				retVal = new BACnetEventParameterChangeOfState(bbuf, eventType);
				break;

            case EVENT_TYPE.CHANGE_OF_LIFE_SAFETY:
                retVal = new BACnetEventParamaterChangeOfLifeSafety(bbuf);
                break;

                case EVENT_TYPE.BUFFER_READY:
                    retVal = new BACnetEventParameterBufferReady(bbuf);
                    break;

                case EVENT_TYPE.OUT_OF_RANGE:
				retVal = new BACnetEventParameterOutOfRange(bbuf);
				break;

			case EVENT_TYPE.EVENT_DOUBLE_OUT_OF_RANGE:
				retVal = new BACnetEventParameterDoubleOutOfRange(bbuf);
				break;

			case EVENT_TYPE.EVENT_SIGNED_OUT_OF_RANGE:
				retVal = new BACnetEventParameterSignedOutOfRange(bbuf);
				break;

			case EVENT_TYPE.EVENT_UNSIGNED_OUT_OF_RANGE:
				retVal = new BACnetEventParameterUnsignedOutOfRange(bbuf);
				break;

			case EVENT_TYPE.UNSIGNED_RANGE:
				retVal = new BACnetEventParameterUnsignedRange(bbuf);
				break;

			case EVENT_TYPE.EVENT_CHANGE_OF_STATUS_FLAGS:
                    retVal = new BACnetEventParameterChangeOfStatusFlags(bbuf);
				break;

			case EVENT_TYPE.EVENT_CHANGE_OF_CHARACTERSTRING:
				retVal = new BACnetEventParameterChangeOfCharacterString(bbuf);
				break;

			case EVENT_TYPE.CHANGE_OF_BITSTRING:
				retVal = new BACnetEventParameterChangeOfBitString(bbuf);
				break;

			case EVENT_TYPE.COMMAND_FAILURE:
				retVal = new BACnetEventParameterCommandFailure(bbuf);
				break;

            case EVENT_TYPE.EVENT_ACCESS_EVENT:
                retVal = new BACnetEventParameterAccessEvent(bbuf);
                break;

			case EVENT_TYPE.FLOATING_LIMIT:
				retVal = new BACnetEventParameterFloatingLimit(bbuf);
				break;

            // Any event type without a case, including numbers with no named EVENT_TYPE member,
            // throws ProgrammingException after the opening tag has already been consumed.
            default:
                throw new ProgrammingException("m1631 - do type: " + eventType.ToString(), null);
            }
			bbuf.AssertConstructedContextClosingTag(eventTypeLocation);
			retVal.eventType = eventType;
			return retVal;
		}

	}

}
#pragma warning restore 1591
