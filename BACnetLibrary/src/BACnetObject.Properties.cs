using System.Collections.Generic;
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Base class on all Object types. This is used to extend the BACnet protocol by providing a container for all Properties.
    /// It provides operations to manipulate Properties such as WriteProperty, ReadProperty, and event handling
    /// The class gets attached to a BACnetDevice
    /// </summary>
    public abstract partial class BACnetObject : DecodeableObject
    {
        public List<BACnetProperty> FindPropertyWritablePropertyList(int? max = null)
        {
            List<BACnetProperty> ret = new List<BACnetProperty>();
            lock (propertyList)
            foreach (BACnetProperty x in propertyList)
            {
                if (x.isWritable.HasValue && x.isWritable.Value)
                {
                    ret.Add(x);
                    if (max != null && ret.Count >= (int)max)
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the first Property of the given class type
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public BACnetProperty FindProperty(System.Type t)
        {
            lock (propertyList)
            {
                foreach (BACnetProperty x in propertyList)
                {
                    if (x.GetType().Equals(t))
                        return x;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the Property that has the same type as the reference Property
        /// </summary>
        /// <param name="refprop"></param>
        /// <returns></returns>
        public BACnetProperty FindProperty(BACnetProperty refprop)
        {
            if (refprop == null)
                return null;

            lock (propertyList)
            {
                int idx = propertyList.FindIndex(x => x.EqualsType(refprop.propertyID));
                if (idx >= 0)
                    return propertyList[idx];
            }
            return null;
        }

        /// <summary>
        /// Finds the Property with the given PropertyID
        /// </summary>
        /// <param name="propid"></param>
        /// <returns></returns>
        public BACnetProperty FindProperty(PROPERTY_ID propid)
        {
            lock (propertyList)
            {
                int idx = propertyList.FindIndex(x => x.propertyID == propid);
                if (idx >= 0)
                    return propertyList[idx];
            }
            return null;
        }

        public virtual BACnetDatatype GetMinVal()
        {
            throw new ExceptionNeedsAnOverrideMethod("m2628", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual BACnetDatatype GetLoMed()
        {
            throw new ExceptionNeedsAnOverrideMethod("m2629", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual BACnetDatatype GetHiMed()
        {
            throw new ExceptionNeedsAnOverrideMethod("m2630", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual BACnetDatatype GetMaxVal()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1937", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual BACnetDatatype GetLowLimit()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1828", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual BACnetDatatype GetHighLimit()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1932", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual BACnetDatatype GetDeadband()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1936", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Gets the boolean value of a cached Property
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool GetBoolean(PROPERTY_ID pid)
        {
            BACnetProperty prop = FindProperty(pid);
            if (prop == null)
                throw new ProgrammingException("m0821 - Could not find specified Property");

            BACnetDatatype data = prop.GetBACnetApplicationData();
            if (data == null)
                throw new ProgrammingException("m0822 - Could not find specified ApplicationDataType");

            return data.ToBool();
        }

        public override int GetHashCode()
        {
            return (propObjectID?.objectID?.objectType).GetHashCode();
        }

        public BACnetEnums.OBJECT_TYPE GetTypeBACnet()
        {
            return propObjectID.objectID.objectType;
        }

        public BACnetProperty AddProperty(BACnetProperty prop)
        {
            lock (propertyList)
            {
                propertyList.Add(prop);
            }
            return prop;
        }

        /// <summary>
        /// Adds the Property if it is not yet known
        /// </summary>
        /// <param name="prop"></param>
        public void EstablishProperty(BACnetProperty prop)
        {
            BACnetProperty existing = FindProperty(prop.propertyID.Value);
            if (existing == null)
            {
                AddProperty(prop);
            }
            else if (!existing.Equals(prop))
            {
                Reporters.Reports.MessageTodo($"m2316 - changing properties are common with BSA due to duplicate device instances... note and move on - [{this}] - [{existing}] vs [{prop}]", new System.DateTime(2021, 5, 30));
            }
        }

        /// <summary>
        /// Returns the known Property or creates an empty one
        /// </summary>
        /// <param name="propertyID"></param>
        /// <returns></returns>
        public BACnetProperty EstablishProperty(PROPERTY_ID propertyID)
        {
            BACnetProperty prop = FindProperty(propertyID);
            if (prop != null)
                return prop;

            prop = BACnetProperty.Factory(this, propertyID, null, null, false);
            return AddProperty(prop);
        }

        /// <summary>
        /// Returns the known Property, reading it from the IUT if it has never been read
        /// </summary>
        /// <param name="propertyID"></param>
        /// <returns></returns>
        public BACnetProperty EstablishPropertyWithRead(PROPERTY_ID propertyID)
        {
            BACnetProperty prop = FindProperty(propertyID);
            if (prop != null)
            {
                if (!prop.neverRead)
                    return prop;
            }
            else
            {
                prop = BACnetProperty.Factory(this, propertyID, null, null, false);
                AddProperty(prop);
            }

            prop.Read(-1, false, 3);
            return prop;
        }

        /// <summary>
        /// Adds the Property or updates the known one with its value
        /// </summary>
        /// <param name="refprop"></param>
        /// <returns></returns>
        public BACnetProperty EstablishPropertyWithUpdate(BACnetProperty refprop)
        {
            if (refprop == null)
                throw new ProgrammingException("m1267");

            BACnetProperty existing = FindProperty(refprop);
            if (existing != null)
            {
                if (!object.ReferenceEquals(existing, refprop))
                    existing.SetProperty(refprop);
                return existing;
            }

            refprop.parentBACnetObject = this;
            lock (propertyList)
            {
                propertyList.Add(refprop);
            }
            return refprop;
        }

        public override bool Equals(object bo)
        {
            if (bo is BACnetPropertyObjectIdentifier)
                return propObjectID.Equals(bo);

            if (bo is BACnetDatatypeObjectIdentifier)
                return propObjectID.objectID.Equals(bo);

            BACnetObject other = bo as BACnetObject;
            if (other == null)
                return false;

            if (other.propObjectID == null)
            {
                Reporters.Reports.MessageTodo("m0030 - Implement Equals() in class: " + bo.GetType().ToString());
                return false;
            }

            return other.propObjectID.Equals(this);
        }

        /// <summary>
        /// Creates the BACnetObject class that matches the object type
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="boi"></param>
        /// <returns></returns>
        public static BACnetObject Factory(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi)
        {
            switch (boi.objectType)
            {
                case BACnetEnums.OBJECT_TYPE.ACCESS_DOOR:
                    return new BO_AccessDoor(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ACCESS_POINT:
                    return new BO_AccessPoint(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ACCESS_ZONE:
                    return new BO_AccessZone(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                    return new BO_AnalogInput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                    return new BO_AnalogOutput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                    return new BO_AnalogValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.BINARY_INPUT:
                    return new BO_BinaryInput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                    return new BO_BinaryOutput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                    return new BO_BinaryValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.CALENDAR:
                    return new BO_Calendar(dev, boi);
                case BACnetEnums.OBJECT_TYPE.EVENT_ENROLLMENT:
                    return new BO_EventEnrollment(dev, boi);
                case BACnetEnums.OBJECT_TYPE.EVENT_LOG:
                    return new BO_EventLog(dev, boi);
                case BACnetEnums.OBJECT_TYPE.NOTIFICATION_CLASS:
                    return new BO_NotificationClass(dev, boi);
                case BACnetEnums.OBJECT_TYPE.SCHEDULE:
                    return new BO_Schedule(dev, boi);
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                    return new BO_MultiStateOutput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT:
                    return new BO_MultiStateInput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                    return new BO_MultiStateValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.DEVICE:
                    return new BO_DeviceObject(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT:
                    return new BO_AlertEnrollment(dev, boi);
                case BACnetEnums.OBJECT_TYPE.ACCUMULATOR:
                    return new BO_Accumulator(dev, boi);
                case BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER:
                    return new BO_PulseConverter(dev, boi);
                case BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE:
                    return new BO_LargeAnalogValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE:
                    return new BO_BitStringValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.INTEGER_VALUE:
                    return new BO_IntegerValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE:
                    return new BO_CharacterStringValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE:
                    return new BO_OctetStringValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE:
                    return new BO_TrendLogMultiple(dev, boi);
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT:
                    return new BO_LifeSafetyPoint(dev, boi);
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE:
                    return new BO_LifeSafetyZone(dev, boi);
                case BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP:
                    return new BO_GlobalGroup(dev, boi);
                case BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE:
                    return new BO_PositiveIntegerValue(dev, boi);
                case BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT:
                    return new BO_LightingOutput(dev, boi);
                case BACnetEnums.OBJECT_TYPE.COMMAND:
                    return new BO_Command(dev, boi);
                case BACnetEnums.OBJECT_TYPE.FILE:
                    return new BO_File(dev, boi);
                case BACnetEnums.OBJECT_TYPE.LOAD_CONTROL:
                    return new BO_LoadControl(dev, boi);
                case BACnetEnums.OBJECT_TYPE.LOOP:
                    return new BO_Loop(dev, boi);
                case BACnetEnums.OBJECT_TYPE.CHANNEL:
                    return new BO_Channel(dev, boi);
                case BACnetEnums.OBJECT_TYPE.TRENDLOG:
                    return new BO_TrendLog(dev, boi);
                case BACnetEnums.OBJECT_TYPE.NETWORK_PORT:
                    return new BO_NetworkPort(dev, boi);
                default:
                    Reporters.Reports.MessageTodo("m1938 - Fully implement missing object type: " + boi.objectType.ToString(), Reporters.ReleaseTarget.MICRO__PCAPPLICATION);
                    return new BO_Generic(dev, boi);
            }
        }

        private List<BACnetProperty> propertyStack
        {
            get
            {
                if (_propertyStack == null)
                    _propertyStack = new List<BACnetProperty>();
                    return _propertyStack;
            }
            set { }

        }
        /// <summary>
        /// Removes/Shelves all Command Priorities.
        /// Only works if the Object if Commandabe
        /// </summary>
        public void ShelvePriorityArrayAndClear()
        {
            if (!isCommandable())
                return;

            //Read the PRIORITY_ARRAY property somewhere
            shelvedPriorityArray = ReadProperty(PROPERTY_ID.PRIORITY_ARRAY)?.Clone() as BACnetPropertyPriorityArray;

            if (shelvedPriorityArray != null)
            {
                // write all PRIORITY_ARRAY entries to NULL
                // startat commandPriority 1
                for (int commandPriority = 1; commandPriority <= 16;)
                    WriteProperty(PROPERTY_ID.PRIORITY_ARRAY, new BACnetDatatypeNull(), null, commandPriority++, true, false, 3, false);
            }
        }
        /// <summary>
        /// Restore the Priority array to an earlier version.
        /// Used after running a test
        /// </summary>
        public void RestorePriorityArray()
        {
            if (!isCommandable())
                return;

            if(shelvedPriorityArray == null)
                Reporters.Reports.MessagePanic("m1791 - Not shelved!");

            int c = 1;
            foreach(var item in shelvedPriorityArray.values)
                WriteProperty(PROPERTY_ID.PRIORITY_ARRAY, item, null, c++, true, false, 3, false);

        }

        /// <summary>
        /// Shelves a given Property. Meaning it 
        ///  -Pushes the current version of the property onto a Stack object owned by the BACnetObject
        ///  -Reads the Property from the IUT deep-cloning it internally
        ///   After this step the IUT Property will be READ but not modified
        ///   The BACnetObject owns the property which was stored.
        ///
        /// <param name="tpde"></param>
        /// <param name="throwError"></param>
        /// </summary>

        public BACnetProperty ShelveProperty(PROPERTY_ID propertyId, bool throwError = false, string tpde = "tpde00179")
        {
            //Read the old value from the IUT
            BACnetProperty retval = null;
            try
            {
                retval = ReadProperty(propertyId, -1, false);
            }
            catch (BACnetErrorException e)
            {
                //Errors during a shelve do not have an affect on the Complex Ack result.
                MetaComment.AddError(ref metacomments, e.lec.ToString());
            }
            catch (System.Exception)
            {
                if (!throwError)
                    return null;
                throw new ExceptionFailedToRead(tpde, this, propertyId);
            }

            if (retval == null)
            {
                if (throwError)
                {
                    throw new ExceptionFailedToRead(tpde, this, propertyId);
                }
                return null;
            }
            //Clone It, saving the old value
            var oldVal = (BACnetProperty)retval.Clone();

            //Put it in the stack
            propertyStack.Add(oldVal);
            return retval;
        }

        /// <summary>
        /// CAUTION - Very picky normalization. Writes the entire property and restores at the end of a test.
        /// All writes are fixed.
        /// </summary>
        /// <param name="newProp"></param>
        /// <returns></returns>

        public RespType PushPropertyResponse(BACnetProperty newProp)
        {
            RespType retval;

            retval = ReadPropertyResp(newProp.propertyID.Value, -1, false, false);
            if (retval is RespTypeError)
                return retval;

            var oldprop = retval.GetBACnetProperty();
            if (oldprop == null)
            {
                //Error Complex has bad data
                return retval;
            }

            var WriteResp = WritePropertyResp(newProp);
            if (WriteResp is RespTypeError)
                return WriteResp;

            //Save the old value
            propertyStack.Add(oldprop);
            return retval;
        }
        public bool PushProperty(BACnetProperty newProp)
        {
            BACnetProperty oldProp;
            //Send an RPM
            oldProp = ReadProperty(newProp.propertyID.Value);
            if (oldProp == null)
                return false;

            bool writeResp = WriteProperty(newProp);
            if (!writeResp)
                return false;

            //Save the old value
            propertyStack.Add(oldProp);
            return true;
        }

        public bool PushProperty(PROPERTY_ID pid, BACnetDatatype newVal, bool throwError = false)
        {
            //Send an RPM
            BACnetProperty oldProp = ReadProperty(pid);
            if (oldProp == null)
            {
                if(throwError)
                    throw new System.Exception($"tpde01281 - Could not read property {this}.{pid}");
                return false;
            }

            RespType retval = WriteProperty(pid, newVal, null, -1, !throwError, false, 3, false);
            if(retval is RespTypeError)
            {
                return false;
            }

            //Save the old value
            propertyStack.Add(oldProp);
            return true;
        }
        public bool PushProperty(PROPERTY_ID pid, uint newVal)
        {
            return PushProperty(pid, new BACnetDatatypeUnsignedInt(newVal));
        }
        public bool PushProperty(PROPERTY_ID pid, bool newVal, bool throwError = false)
        {
            return PushProperty(pid, new BACnetDatatypeBoolean(newVal), throwError);
        }

        /// <summary>
        /// Shelves a previously fetched property
        /// Used when the IUT's entire value is fetched and then you want to write just a piece of it
        /// 
        /// This method does not shelve the property but rather pushes
        /// the previously read property.
        /// </summary>
        /// <param name="prop"></param>
        public void ShelveProperty(BACnetProperty prop)
        {
            if(prop ==null)
            {
                return;
            }

            propertyStack.Add(prop);
        }
        public void RestoreProperties()
        {
            if (!restoreParametersAfterTest)
            {
                Reporters.Reports.MessageLog($"Not restoring original Properties to [{this}] because restore is disabled in settings.", true, false);
                return;
            }

            Reporters.Reports.MessageLog($"Restoring all Properties for [{this}]", true, false);
            if (_propertyStack == null)
                return;
            BACnetProperty oosProp = null;
            List<BACnetProperty> props = new List<BACnetProperty>();
            foreach (BACnetProperty x in _propertyStack)
            {
                if (x is BACnetPropertyOutOfService)
                {
                    oosProp = x;
                }
                else
                {
                    props.Add(x);
                }
            }

            //In this section of code we restore the OOS property before other
            //properties. This is to deal with the cross property problems that arise.
            if (this.isPropertyPossible(PROPERTY_ID.OUT_OF_SERVICE, 12))
            {
                if (oosProp == null)
                {
                    oosProp = ReadProperty(PROPERTY_ID.OUT_OF_SERVICE);
                }

                if (oosProp != null)
                {
                    var resp = WriteProperty(PROPERTY_ID.OUT_OF_SERVICE, new BACnetDatatypeBoolean(true));
                    if (!resp)
                    {
                        Reporters.Reports.MessageLog($"tpde01188 - Writing OOS to [{this}] timed out. Assuming that the IUT is offline. Abandoning restore operation.", true, false);
                        return;
                    }
                }
            }

            _propertyStack = null;

            props.Reverse();
            foreach (BACnetProperty x in props)
            {
                var resp = WriteProperty(x, true, true);
                if (!resp)
                {
                    Reporters.Reports.MessageLog($"tpde01195 - Write [{x}] timed out. Assuming that the IUT is offline. Abandoning restore operation.", true, false);
                    return;
                }
            }
            if (oosProp!=null)
                if(!oosProp.ToBool())
                    WriteProperty(oosProp, true, false);
        }

        /// <summary>
        /// Helper Method. Use SubscribeCOV() or UnsubscribeCOV()
        ///
        /// Send an SubscribeCOV, FinalACK messageo to the IUT on this object.
        /// </summary>
        /// <param name="confirmedUnconfirmedUnsubscribe"></param>
        /// <returns></returns>
        RespType SubscribeCOVlocal(bool? confirmedUnconfirmedUnsubscribe)
        {
            BACnetOutPacket outPkt = new BACnetOutPacket(parentDevice);

            outPkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV);
            outPkt.SetAckProcessID(88);

            outPkt.SetObjectID(this.propObjectID.objectID);
            if (confirmedUnconfirmedUnsubscribe != null)
            {
                outPkt.SetConfirmedNotifications((bool)confirmedUnconfirmedUnsubscribe);
                outPkt.SetLifetimeSeconds(0);   // We don't care: we will manually unscribe. Don't have to unsubscribe if we do it this way.
            }
            RespType retval;
            using (PacketQueue pq = new PacketQueue(bacnetManager, "(Un)Subscibing COV"))
            {
                byte pktId = outPkt.EncodeAndSendConfirmedServicePacket();
                retval = pq.WaitForResponse(5000, false, false, false, pktId);
            }
            lock (bacnetManager.covSubscribers)
            {
                bacnetManager.covSubscribers.RemoveAll(o => ReferenceEquals(o, this));
                if (confirmedUnconfirmedUnsubscribe != null)
                    bacnetManager.covSubscribers.Add(this);
            }

            return retval;
        }
        /// <summary>
        /// Unsubscribes using the SubscribeCOV service. 
        /// Must be a valid COV object like a AnalogInput
        /// </summary>
        /// <returns>Gets either an ACK or some kind of error</returns>
        public RespType UnsubscribeCOV()
        {
            return SubscribeCOVlocal(null);
        }

        /// <summary>
        /// Subscribes using the SubscribeCOV service.
        /// Must be a valid COV object like a AnalogInpuT
        /// </summary>
        /// <returns></returns>
        public RespType SubscribeCOV()
        {
            return SubscribeCOVlocal(false);
        }

        /// <summary>
        /// This method does depricated downcasting via enums, and returns a RAW data item based upon the property.
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public BACnetDatatype ReadApplicationData(PROPERTY_ID? pid)
        {
            if (pid == null)
                throw new ProgrammingException();
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            PacketQueue pq = new PacketQueue(bacnetManager, this.ToString(), filterDevice: this.parentDevice);
            try
            {
                outPkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY);
                outPkt.SetDestinationAddress(parentDevice);
                outPkt.SetObjectID(propObjectID);
                outPkt.SetPropertyID((PROPERTY_ID)pid);
                byte pktId = outPkt.EncodeAndSendConfirmedServicePacket();

                RespType r = pq.WaitForResponse(5000, false, false, false, pktId);

                RespTypeRead rd = r as RespTypeRead;
                if (rd == null)
                    throw new ProgrammingException("tpde00670 - Could not read property");
                return rd.bacnetInPacket.GetPropertyFromPacket().GetBACnetApplicationData();
            }
            finally
            {
                pq.Dispose();
            }
        }
        private RespType WritePropertyHelper2(PROPERTY_ID propToWrite, BACnetDatatype valueToWrite, APDUConfirmedService.CONFIRMED_SERVICE svc, bool timeoutsTolerated, bool errorsTolerated, int? priority, int? index, uint retries = 3)
        {
            if (!staticsForBACnetLibrary.writeEnabled)
                throw new ProgrammingException("m0104 - Attempting to write when writes are disabled");

            Reporters.Reports.MessageTodo("m0105 - implement retries", Reporters.ReleaseTarget.MICRO__PCAPPLICATION_EXTRA);

            using (PacketQueue pq = new PacketQueue(parentDevice.bacnetManager, this.ToString()))
            {
                if (retries != 0)
                    timeoutsTolerated = true;   // We are retrying and must tolerate that we do not get message back and thus get a timeout

                for (int tries = (int)System.Math.Max(1, retries + 1) ; tries-- > 0; )
                {
                    try
                    {
                        //Send the WP/WPM messageo
                        BACnetOutPacket outPkt = new BACnetOutPacket(this);

                        outPkt.SetApplicationMessageFunction(svc);
                        outPkt.SetDestinationAddress(parentDevice);
                        outPkt.SetObjectID(propObjectID);
                        outPkt.SetPropertyID(propToWrite);
                        outPkt.SetBACnetPropertyToWrite(valueToWrite);

                        if (priority != null)
                        {
                            outPkt.SetPriority((int)priority);
                        }

                        if (index != null)
                            outPkt.SetIndex((int)index);

                        byte pktId = outPkt.EncodeAndSendConfirmedServicePacket();

                        return pq.WaitForResponse(5000, timeoutsTolerated, false, errorsTolerated, pktId);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }

            return new RespTypeTimeout();
        }

        private RespType WritePropertyHelper(BACnetProperty propToWrite, bool timeoutsTolerated, bool errorsTolerated, int? priority, int? index, APDUConfirmedService.CONFIRMED_SERVICE svc, uint retries = 3)
        {
            if (!staticsForBACnetLibrary.writeEnabled)
                throw new ProgrammingException("m0106 - Attempting to write when writes are disabled");

            //Send the WP/WPM messageo
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            PacketQueue pq = new PacketQueue(parentDevice.bacnetManager, this.ToString());
            try
            {
                //Send the WP/WPM messageo
                outPkt.SetApplicationMessageFunction(svc);
                outPkt.SetDestinationAddress(parentDevice);
                outPkt.SetObjectID(propObjectID);
                outPkt.SetPropertyID(propToWrite.propertyID.Value);
                outPkt.SetBACnetPropertyToWrite(propToWrite);
                if (priority != null)
                {
                    outPkt.SetPriority((int)priority);
                }

                if (index != null)
                    outPkt.SetIndex((int)index);

                byte pktId = outPkt.EncodeAndSendConfirmedServicePacket();

                // Tolerate timeouts due to retry capability
                if (retries != 0)
                    timeoutsTolerated = true;   // We are retrying and must tolerate that we do not get message back and thus get a timeout

                int cntr = (int)System.Math.Max(1, retries + 1);
                RespType retval = null;

                while (cntr-- > 0)
                {
                    retval = pq.WaitForResponse(5000, timeoutsTolerated, false, errorsTolerated, pktId);
                    if (retval is RespTypeTimeout)
                    {
                        if (cntr > 0)
                        {
                            //try again
                            outPkt.ResendConfirmedServicePacket();
                            continue;
                        }
                        break;
                    }
                    else if (!(retval is RespTypeError))
                    {
                        propToWrite.isWritable = true;
                        return retval;
                    }

                    if (errorsTolerated)
                        return retval;

                    throw new ProtocolException($"tpde00558 - {this.propObjectID}.{propToWrite.propertyID}, response is {retval.ToString()}", ProtocolException.ExceptionType.INCORRECT_RESPONSE);
                }

                if (retval is RespTypeTimeout)
                {
                    // Time outs were tolerated
                    if (timeoutsTolerated)
                        return retval;

                    // Normal time out behavior.
                    throw new System.TimeoutException();
                }

                throw new ProtocolException();
            }
            finally
            {
                pq.Dispose();
            }
        }
        /// <summary>
        /// Writes a property to the IUT
        ///
        /// This version does NOT do casting onto the IUT.
        /// Example, If you write an unsigned param, and the IUT wants a REAL, then the recipt is likely be a REJECT.
        /// </summary>
        /// <param name="propToWrite"></param>
        /// <param name="timeoutsTolerated"> Returns True if user wants to ignore timeouts, False if user wants to know about them</param>
        /// <param name="errorsTolerated"> Returns True if user wants to ignore errors, False if user wants to know about them</param>
        ///<param name="retries"> Number of times the execution should retry in the face of RespTypeTimeout </param>
        /// <returns></returns>
        public RespType WritePropertyResp(BACnetProperty propToWrite, bool timeoutsTolerated = false, bool errorsTolerated = false, int? priority = null, int? index = null, uint retries = 3)
        {
            return WritePropertyHelper(propToWrite, timeoutsTolerated, errorsTolerated, priority, index, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY, retries);
        }

        public RespType WritePropertyResp(PROPERTY_ID propToWrite, BACnetDatatype dataToWrite, bool timeoutsTolerated = false, bool errorsTolerated = false, int? priority = null, int? index = null, uint retries = 3)
        {
            return WritePropertyHelper2(propToWrite, dataToWrite, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY, timeoutsTolerated, errorsTolerated, priority, index, retries);
        }

        public RespType WritePropertyMultipleResp(BACnetProperty propToWrite, bool timeoutsTolerated = false, bool errorsTolerated = false, int? priority = null, int? index = null, uint retries = 3)
        {
            return WritePropertyHelper(propToWrite, timeoutsTolerated, errorsTolerated, priority, index, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE, retries);
        }

        public RespType WritePropertyMultipleResp(PROPERTY_ID propToWrite, BACnetDatatype dataToWrite, bool timeoutsTolerated = false, bool errorsTolerated = false, int? priority = null, int? index = null, uint retries = 3)
        {
            return WritePropertyHelper2(propToWrite, dataToWrite, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE, timeoutsTolerated, errorsTolerated, priority, index, retries);
        }
        private RespType AddRemoveListHelper(PROPERTY_ID propertyID, BACnetDatatype dataItem, APDUConfirmedService.CONFIRMED_SERVICE svc)
        {
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            PacketQueue pq = new PacketQueue(parentDevice.bacnetManager, this.ToString());
            try
            {

                outPkt.SetApplicationMessageFunction(svc);
                outPkt.SetDestinationAddress(parentDevice);
                outPkt.SetObjectID(propObjectID);
                outPkt.SetPropertyID(propertyID);
                outPkt.SetValueToWrite(dataItem);
                byte pktId = outPkt.EncodeAndSendConfirmedServicePacket();

                return pq.WaitForResponse(5000, false, false, false, pktId);
            }
            finally
            {
                pq.Dispose();
            }
        }

        /// <summary>
        /// Adds a value to a List
        /// </summary>
        /// <param name="propertyID"></param>
        /// <param name="dataItem"></param>
        /// <returns></returns>
        public RespType AddListElement(PROPERTY_ID propertyID, BACnetDatatype dataItem)
        {
            return AddRemoveListHelper(propertyID, dataItem, APDUConfirmedService.CONFIRMED_SERVICE.ADD_LIST_ELEMENT);
        }

        /// <summary>
        /// Removes a single element from a List
        /// </summary>
        /// <param name="propertyID"></param>
        /// <param name="dataItem"></param>
        /// <returns></returns>
        public RespType RemoveListElement(PROPERTY_ID propertyID, BACnetDatatype dataItem)
        {
            return AddRemoveListHelper(propertyID, dataItem, APDUConfirmedService.CONFIRMED_SERVICE.REMOVE_LIST_ELEMENT);
        }

        /// <summary>
        /// Generic WriteProperty, converts a WritePropertyResp into a boolean based on reponse type
        /// to a bool value based on RespTYpe Respond
        /// </summary>
        /// <param name="propToWrite"></param>
        /// <param name="errorsTolerated"> Returns True if user wants to ignore errors, False if user wants to know about them</param>
        /// <param name="timeoutsTolerated"> Returns True if user wants to ignore timeouts, False if user wants to know about them</param>
        ///<param name="retries"> Number of times the execution should retry in the face of RespTypeTimeout </param>
        /// <returns></returns>
        public bool WriteProperty(BACnetProperty propToWrite, bool errorsTolerated = false, bool timeoutsTolerated = false, uint retries = 3)
        {
            RespType retval = WritePropertyResp(propToWrite, timeoutsTolerated, errorsTolerated, null, null, retries);

            if (retval is RespTypeError)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Generic WriteProperty, converts a WriteBoolean into a boolean based on a RespType
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="state"></param>
        /// <param name="timeoutsTolerated"> Returns True if user wants to ignore timeouts, False if user wants to know about them</param>
        /// <param name="errorsTolerated"> Returns True if user wants to ignore errors, False if user wants to know about them</param>
        /// <returns></returns>
        public bool WriteProperty(PROPERTY_ID pid, bool state, bool timeoutsTolerated = false, bool errorsTolerated = false)
        {
            RespType retval = WritePropertyResp(pid, new BACnetDatatypeBoolean(state), timeoutsTolerated, errorsTolerated);

            if (retval is RespTypeError)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Generic WriteProperty, converts a WriteBoolean into a boolean based on a RespType. This one casts.
        /// You should provide the float and let the library decide if the IUT requrires something different.
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="val"></param>
        /// <param name="errorsTolerated"> Returns True if user wants to ignore errors, False if user wants to know about them</param>
        /// <returns></returns>
        public bool WriteProperty(PROPERTY_ID pid, double val, bool errorsTolerated = true)
        {
            RespType retval = WritePropertyResp(pid, new BACnetDatatypeReal(val), timeoutsTolerated: false, errorsTolerated: errorsTolerated);

            if (retval is RespTypeError)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes an unsigned integer to the specified PropertyID
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool WriteProperty(PROPERTY_ID pid, uint val)
        {
            RespType retval = WritePropertyResp(pid, new BACnetDatatypeUnsignedInt(val));

            if (retval is RespTypeError)
            {
                return false;
            }
            return true;
        }

        public bool WriteProperty(PROPERTY_ID pid, BACnetDatatype propToWrite)
        {
            RespType retval = WritePropertyResp(pid, propToWrite);

            if (retval is RespTypeError)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads a property and caches it using EstablishPropertyWithUpdate().
        /// If an error is returnedn the function returns false. TRUE otherwise.
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool ReadPropertyAndCache(PROPERTY_ID pid)
        {
            RespType r = ReadPropertyResp(pid, -1, true, true);
            if (r is RespTypeRead)
            {
                EstablishPropertyWithUpdate(r.GetBACnetProperty());
                return true;
            }
            return false;
        }
    }
}
