using BaseLibrary;
using Reporters;
using System;
using System.Linq;

namespace BACnetLibrary
{
    /// <summary>
    /// Base class for all BACnetObjects referenced in the standard.
    /// </summary>
    public abstract partial class BACnetObject : DecodeableObject
    {
        /// <summary>
        /// Confirm alarms until all alarms have been verified as acknowledged. On failure return false, on success return true.
        /// </summary>
        /// <param name="stateToAck"></param>
        /// <returns></returns>
        protected bool MacroAlarmAck(EVENT_STATE stateToAck)
        {
            BACnetPropertyEventTimeStamps timeStamps = ReadProperty(PROPERTY_ID.EVENT_TIME_STAMPS, -1, true, 3, "tpde00227") as BACnetPropertyEventTimeStamps;
            if (timeStamps == null)
            {
                return false;
            }
            BACnetTimeStampChoice stamp = timeStamps.GetTimeStamp(stateToAck);

            using (PacketQueue pq = new PacketQueue(bacnetManager, "MacroAlarmAck " + ToString(), null, parentDevice, null, false))
            {
                BACnetOutPacket opX = new BACnetOutPacket(parentDevice);
                opX.messageAPDU = new APDUconfirmedServiceRequestAcknowledgeAlarm(opX, propObjectID.objectID, 88u, stateToAck, stamp);
                byte invokeID_X = opX.EncodeAndSendConfirmedServicePacket();

                RespType respType = pq.WaitForResponse(5000, invokeID: invokeID_X);
                if (respType is RespTypeError)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ensure all alarms associated with this object are acked.
        /// </summary>
        /// <returns></returns>
        public bool MacroAllAlarmsAck()
        {
            for (int ix = 0; ix < 10; ++ix)
            {
                bool ackedAll = true;
                bool confirmed = true;

                BACnetPropertyAckedTransitions transitions = ReadProperty(PROPERTY_ID.ACKED_TRANSITIONS, -1, true, 3, "tpde00227") as BACnetPropertyAckedTransitions;
                if (!transitions.toNormal)
                {
                    confirmed &= MacroAlarmAck(EVENT_STATE.NORMAL);
                    ackedAll = false;
                }
                if (!transitions.toOffNormal)
                {
                    confirmed &= MacroAlarmAck(EVENT_STATE.OFFNORMAL);
                    ackedAll = false;
                }
                if (!transitions.toFault)
                {
                    confirmed &= MacroAlarmAck(EVENT_STATE.FAULT);
                    ackedAll = false;
                }
                if( ackedAll)       // if this exits this loop then we have confirmed that all three are acked.
                {
                    return confirmed;
                }
            }
            Reports.MessageLog("tpde00085 - Could not Ack alarms even after 10 tries");
            return false;
        }

        public void MacroEstablishTimeDelays(out uint? timeDelay, out uint? timeDelayNormal)
        {
            timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY, -1, false);
            timeDelayNormal = ReadPropertyUint(PROPERTY_ID.TIME_DELAY_NORMAL, -1, true);
            if (!timeDelay.HasValue)
                timeDelay = 0;
            if (!timeDelayNormal.HasValue)
                timeDelayNormal = timeDelay;

        }

        /// <summary>
        /// TRUE if any ACK_TRANSITION is not acked, which is not the same as event state not normal.
        /// </summary>
        /// <returns></returns>
        public bool MacroInAlarm()
        {
            BACnetPropertyAckedTransitions o = ReadProperty(PROPERTY_ID.ACKED_TRANSITIONS, tpde: "tpde00227") as BACnetPropertyAckedTransitions;
            if (!o.toNormal)
                return true;
            if (!o.toOffNormal)
                return true;
            if (!o.toFault)
                return true;
            int? evState = ReadPropertyEnum(PROPERTY_ID.EVENT_STATE);
            if (!evState.HasValue)
                throw new ProgrammingException("m1905");
            if (evState != (int)EVENT_STATE.NORMAL)
                return true;
            return false;
        }

        /// <summary>
        /// is there an unacked alarm that has occured at this object.
        /// </summary>
        /// <returns></returns>
        public bool MacroHasUnackedEvent()
        {
            BACnetPropertyEventTimeStamps o = ReadProperty(PROPERTY_ID.EVENT_TIME_STAMPS, tpde: "tpde00227") as BACnetPropertyEventTimeStamps;
            if (!o.toOffNormal.isDefault)
                return true;
            if (!o.toNormal.isDefault)
                return true;
            if (!o.toFault.isDefault)
                return true;
            return false;
        }

        /// <summary>
        /// Declare a nice and stupid function to sleep for a specified number of milliseconds. Never called from test script.
        /// Can be aborted by rich user GUI.
        /// Does not abort mid-interval because that makes the system too unpredictable.
        /// </summary>
        /// <param name="ms">Milliseconds to sleep.</param>
        protected void DelayMs(uint ms)
        {
            staticsForBACnetLibrary.RemainingDelay_Set(ms);

            while (staticsForBACnetLibrary.remainingDelay_ms != 0)
            {
                // do in small amounts so we can detect a thrown Exception that indicates
                // the user wants to stop.
                uint quantum = Math.Min(313u, staticsForBACnetLibrary.remainingDelay_ms);       // be a little rando about our quantum sleep
                System.Threading.Thread.Sleep((int)quantum);
                staticsForBACnetLibrary.RemainingDelay_Decrement(quantum);
                if (staticsForBaseLib.stopDiagnosticsAndScans)
                {
                    throw new ExceptionUserCancel();
                }
            }
        }

        /// <summary>
        /// MacroSetAnalogInAlarm
        /// </summary>
        /// <param name="eventEnable"></param>
        /// <returns></returns>
        protected bool MacroSetAnalogInAlarm(bool eventEnable)
        {
            if (!MacroEnsureOutOfService()) { return false; }
            uint? timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY, -1, false);     // tpde00229
            if (!timeDelay.HasValue)
                return false;
            float? highLimPresent = ReadPropertyFloat(PROPERTY_ID.HIGH_LIMIT, -1, true, "tpde00236");
            if (!highLimPresent.HasValue)
                return false;                  // No High Limit so we can't put it into alarm!
            float? deadband = ReadPropertyFloat(PROPERTY_ID.DEADBAND, -1, true, "tpde00236");
            if (!deadband.HasValue)
                return false;
            BACnetPropertyLimitEnable limEnable = new BACnetPropertyLimitEnable(false, true);
            WriteProperty(limEnable);
            if (eventEnable)          // For cases when we are however going to set Event_Enable True.
            {
                WriteProperty(new BACnetPropertyEventEnable(true, true, true), true);
            }
            RespType rr = WritePresentValue(highLimPresent.Value + deadband.Value * 2.0, 1, true);
            if (rr is RespTypeError)
            {
                Reports.MessageLog($"tpde00087 - Could not write Present value [{highLimPresent.Value + deadband.Value * 2.0}], error is {rr}");
                return false;
            }
            DelayMs((timeDelay.Value+2) * 1000);              // give it time even if Time_Delay is not related to wait time.
            return true;
        }

        protected bool MacroClearAnalogAlarm( out string errMsg)
        {
            if (!MacroEnsureOutOfService())
            {
                errMsg = $"tpde00242 - {this} cannot be set Out_of_Service";
                return false;
            }
            uint? timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY_NORMAL, -1, true);     // tpde00229
            if (!timeDelay.HasValue)
            {
                timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY, -1, true);     // tpde00229
                if (!timeDelay.HasValue)
                {
                    errMsg = "tpde00268 - Unable to establish Time_Delay or Time_Delay_Normal for " + this;
                    return false;
                }
            }
            if (timeDelay.Value > 10000)
            {
                throw new Exception("tpde00762 - This time delay is not acceptable " + timeDelay.Value.ToString());
            }
            BACnetDatatype highLim, lowLim, deadband;
            if (!MacroEstablishAlarmLimits(out highLim, out lowLim, out deadband, out errMsg))
            {
                return false;
            }
            WritePresentValue((lowLim + highLim) / 2.0);
            System.Threading.Thread.Sleep((int)(timeDelay.Value + 2) * 1000);
            if (!MacroAllAlarmsAck())
                return false;
            return true;
        }

        /// <summary>
        /// Place a binary i/o object into alarm, based on the alarm_value property.
        /// </summary>
        /// <returns></returns>
        protected bool MacroSetBinaryInAlarm()
        {
            if (!MacroEnsureOutOfService()) { return false; }
            uint? timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY);
            if (!timeDelay.HasValue)
                return false;
            int? alarmValue = ReadPropertyEnum(PROPERTY_ID.ALARM_VALUE);
            if (!alarmValue.HasValue)
                return false;
            WritePresentValue(new BACnetDatatypeBinaryPV(alarmValue.Value));
            System.Threading.Thread.Sleep((int)(timeDelay.Value + 2) * 1000);
            return true;
        }

        protected bool MacroClearBinaryAlarm()
        {
            if (!MacroEnsureOutOfService()) { return false; }
            uint? timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY_NORMAL, -1, true);     // tpde00229
            if (!timeDelay.HasValue)
            {
                timeDelay = ReadPropertyUint(PROPERTY_ID.TIME_DELAY, -1, true);     // tpde00229
                if (!timeDelay.HasValue)
                {
                    Reports.MessageLog("tpde00687 - Unable to establish Time_Delay or Time_Delay_Normal for " + this);
                    return false;
                }
            }
            if (!(this is BO_BinaryOutput)) // Can't clear out a BO alarm.
                                            // It makes no sense to clear alarm by setting alarm value into present value.
                                            // The whole idea is to pull back to the other condition.
                                            // Note: This could be done if we could override Relinquish Default.
                                            // Or if we retrieved the relinquish default, noted it, and put it back at the end.
            {
                // alternatively we could write new alarm_value to present value
                // but we're going to need to change both ways at the same time
                // alternatively we could write Event_Enable false for this specific test
                // but it seems the 2008 standard suggests we should be able to write present value.
                int? almValNegation = ReadPropertyEnum(PROPERTY_ID.ALARM_VALUE);
                if (!almValNegation.HasValue)
                    return false;
                almValNegation = almValNegation.Value == (int)BACnetEnums.BINARY_PV.BINARY_ACTIVE ? (int)BACnetEnums.BINARY_PV.BINARY_INACTIVE : (int)BACnetEnums.BINARY_PV.BINARY_ACTIVE;

                WritePresentValue(new BACnetDatatypeBinaryPV(almValNegation.Value));        // write Complimentary Alarm_Value -- now in normal
                System.Threading.Thread.Sleep((int)(timeDelay.Value + 2) * 1000);   // and then wait for this factor of time and...
            }
            if (!MacroAllAlarmsAck())       // switch over to the Ack method.
                return false;
            return true;
        }

        /// <summary>
        /// Set a triggerable AI or BI/BO to enter alarm using the supported Set Alarm features.
        /// </summary>
        /// <param name="eventEnable"></param>
        /// <returns></returns>
        public bool MacroSetInAlarm(bool eventEnable = true)
        {
            Reports.MessageLog($"Placing {this} into alarm");
            if (isBinary)
            {
                return MacroSetBinaryInAlarm();
            }
            else
            {
                return MacroSetAnalogInAlarm(eventEnable);
            }

        }

        public bool MacroEstablishAlarmLimits(out BACnetDatatype highLim, out BACnetDatatype lowLim, out BACnetDatatype deadband, out string errMsg)
        {
            using (new LogStep())
            {
                Reports.MessageLogStepIn();
                ShelveProperty(PROPERTY_ID.LIMIT_ENABLE, false, "tpde00179");
                ShelveProperty(PROPERTY_ID.EVENT_ENABLE, false, "tpde00179");

                BACnetProperty pvHighLim = ReadProperty(PROPERTY_ID.HIGH_LIMIT, tpde: "tpde00227");
                BACnetProperty pvLowLim = ReadProperty(PROPERTY_ID.LOW_LIMIT, tpde: "tpde00227");
                uint versA = parentDevice.EstablishProtocolRevision(false);
                BACnetProperty pvDeadband;
                if (isPropertyPossible(PROPERTY_ID.DEADBAND, versA))
                {
                    pvDeadband = ReadProperty(PROPERTY_ID.DEADBAND, tpde: "tpde00227");
                }
                else
                {
                    Reports.MessageTodo("m2262 - singlestep this with this opportunity for those objects w/o deadband.");
                    pvDeadband = BACnetProperty.Factory(_propObjectID.objectID.objectType, PROPERTY_ID.DEADBAND, null, new BACnetDatatypeReal(2.0));
                }
                // case 1: Hi and Low Great enough apart
                if (this is BO_AnalogInput || this is BO_AnalogOutput || this is BO_AnalogValue || this is BO_LargeAnalogValue
                    || this is BO_IntegerValue) // adding a couple of extra non-derived from AnalogObject type objects.
                {

                    // case 2: Hi Low too close, need to adjust
                    if ((pvHighLim.GetBACnetApplicationData() - pvDeadband.GetBACnetApplicationData() * 2) <= 
                        (pvLowLim.GetBACnetApplicationData() +  pvDeadband.GetBACnetApplicationData() * 2))
                    {
                        ShelveProperty(pvHighLim);
                        ShelveProperty(pvLowLim);
                        ShelveProperty(pvDeadband);
                        BACnetProperty pvNewH = BACnetProperty.Factory(this._propObjectID.objectID.objectType, PROPERTY_ID.HIGH_LIMIT, null, new BACnetDatatypeReal(20));
                        BACnetProperty pvNewL = BACnetProperty.Factory(this._propObjectID.objectID.objectType, PROPERTY_ID.LOW_LIMIT, null, new BACnetDatatypeReal(10));
                        BACnetProperty pvNewB = BACnetProperty.Factory(this._propObjectID.objectID.objectType, PROPERTY_ID.DEADBAND, null, new BACnetDatatypeReal(2));
                        Reports.MessageLog($"Alarm limits are too close together for the given Deadband (H:{pvHighLim}, L:{pvLowLim}, DB:{pvDeadband}");
                        Reports.MessageLog($"Will attempt to adjust to {pvNewH}, {pvNewL} and {pvNewB}");

                        RespType resp = WritePropertyResp(pvNewB);
                        if (resp is RespTypeError)
                        {
                            errMsg = string.Format($"tpde01087 - Unable to write a new {this}.{pvNewB.propertyID}={pvNewB}. Error is [{resp}]. Cannot continue.");
                            return (highLim = lowLim = deadband = null) != null;
                        }
                        resp = WritePropertyResp(pvNewH);
                        if (resp is RespTypeError)
                        {
                            errMsg = string.Format($"tpde01088 - Unable to write a new {this}.{pvNewH.propertyID}={pvNewH}. Error is [{resp}]. Cannot continue.");
                            return (highLim = lowLim = deadband = null) != null;
                        }
                        resp = WritePropertyResp(pvNewL);
                        if (resp is RespTypeError)
                        {
                            errMsg = string.Format($"tpde01709 - Unable to write a new {this}.{pvNewL.propertyID}={pvNewL}. Error is [{resp}]. Cannot continue.");
                            return (highLim = lowLim = deadband = null) != null;
                        }

                        // it's tempting to just assign them in but this is a better test...
                        pvDeadband = ReadProperty(PROPERTY_ID.DEADBAND, tpde: "tpde00227");
                        pvHighLim = ReadProperty(PROPERTY_ID.HIGH_LIMIT, tpde: "tpde00227");
                        pvLowLim = ReadProperty(PROPERTY_ID.LOW_LIMIT, tpde: "tpde00227");
                        if (!((pvHighLim.Equals(pvNewH) && pvLowLim.Equals(pvNewL))) || !pvDeadband.Equals(pvNewB))
                        {
                            errMsg = string.Format($"Unable to adjust Alarm limits");
                            return (highLim = lowLim = deadband = null) != null;
                        }
                    }
                    else
                    {
                        Reports.MessageLog(string.Format($"Alarm limits are fine for this test. Leaving in place (H:{pvHighLim}, L:{pvLowLim}, DB:{pvDeadband}"));
                        errMsg = null;
                    }
                }
                else if (this is BO_PositiveIntegerValue)
                {
                    if ((pvLowLim.ToInt() < (pvDeadband.ToInt() + 1)) || (pvHighLim.ToInt() < (pvLowLim.ToInt() + pvDeadband.ToInt() * 2)))
                    {
                        ShelveProperty(pvHighLim);
                        ShelveProperty(pvLowLim);
                        ShelveProperty(pvDeadband);
                        BACnetProperty pvNewH = BACnetProperty.Factory(this._propObjectID.objectID.objectType, PROPERTY_ID.HIGH_LIMIT, null, new BACnetDatatypeUnsignedInt(20));
                        BACnetProperty pvNewL = BACnetProperty.Factory(this._propObjectID.objectID.objectType, PROPERTY_ID.LOW_LIMIT, null, new BACnetDatatypeUnsignedInt(4));
                        BACnetProperty pvNewB = BACnetProperty.Factory(this._propObjectID.objectID.objectType, PROPERTY_ID.DEADBAND, null, new BACnetDatatypeUnsignedInt(2));
                        Reports.MessageLog($"Alarm limits are not suitable for the given Deadband (H:{pvHighLim}, L:{pvLowLim}, DB:{pvDeadband})");
                        Reports.MessageLog($"Will attempt to adjust to H:{pvNewH}, L:{pvNewL} and DB:{pvNewB}");

                        RespType resp = WritePropertyResp(pvNewB);
                        if (resp is RespTypeError)
                        {
                            errMsg = string.Format($"tpde01583 - Unable to write a new {this}.{pvNewB.propertyID}={pvNewB}. Error is [{resp}]. Cannot continue.");
                            return (highLim = lowLim = deadband = null) != null;
                        }
                        resp = WritePropertyResp(pvNewH);
                        if (resp is RespTypeError)
                        {
                            errMsg = string.Format($"tpde01584 - Unable to write a new {this}.{pvNewH.propertyID}={pvNewH}. Error is [{resp}]. Cannot continue.");
                            return (highLim = lowLim = deadband = null) != null;
                        }
                        resp = WritePropertyResp(pvNewL);
                        if (resp is RespTypeError)
                        {
                            errMsg = string.Format($"tpde01585 - Unable to write a new {this}.{pvNewL.propertyID}={pvNewL}. Error is [{resp}]. Cannot continue.");
                            return (highLim = lowLim = deadband = null) != null;
                        }

                        // it's tempting to just assign them in but this is a better test...
                        pvDeadband = ReadProperty(PROPERTY_ID.DEADBAND, tpde: "tpde00227");
                        pvHighLim = ReadProperty(PROPERTY_ID.HIGH_LIMIT, tpde: "tpde00227");
                        pvLowLim = ReadProperty(PROPERTY_ID.LOW_LIMIT, tpde: "tpde00227");
                        if (!((pvHighLim.Equals(pvNewH) && pvLowLim.Equals(pvNewL))) || !pvDeadband.Equals(pvNewB))
                        {
                            errMsg = string.Format($"Unable to adjust Alarm limits");
                            return (highLim = lowLim = deadband = null) != null;
                        }
                    }
                    else
                    {
                        Reports.MessageLog(string.Format($"Alarm limits are fine for this test. Leaving in place (H:{pvHighLim}, L:{pvLowLim}, DB:{pvDeadband}"));
                        errMsg = null;
                    }
                }
                else
                {
                    throw new ProgrammingException("m2373 - We don't support this object type here.");
                }
                if (!WriteProperty(new BACnetPropertyEventEnable(true, false, false)))
                
                {
                    errMsg = string.Format($"Unable to adjust set EVENT_ENABLE flags");
                    return (highLim = lowLim = deadband = null) != null;
                }

                if (!WriteProperty(new BACnetPropertyLimitEnable(true, true)))
                {
                    errMsg = string.Format($"Unable to adjust set LIMIT_ENABLE flags");
                    return (highLim = lowLim = deadband = null) != null;
                }

                highLim = pvHighLim.GetBACnetApplicationData();
                lowLim = pvLowLim.GetBACnetApplicationData();
                deadband = pvDeadband.GetBACnetApplicationData();
                errMsg = null;
                return true;
            }
        }

        public bool MacroClearAlarm(out string errMsg)
        {
            Reports.MessageLog("Checking and clearing any outstanding Alarms");
            if (isBinary)
            {
                errMsg = null;
                return MacroClearBinaryAlarm();
            }
            else
            {
                return MacroClearAnalogAlarm(out errMsg);
            }
        }
    }
}
