using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public abstract partial class BACnetObject : DecodeableObject
    {
        #region getters

        /// <summary>
        /// Convenience function for PresentValue
        /// </summary>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public BACnetProperty ReadPropertyPresentValue(bool errorsTolerated = true)
        {
            return this.ReadProperty(PROPERTY_ID.PRESENT_VALUE, errorsTolerated: errorsTolerated);
        }

        /// <summary>
        /// BACnetRoutes (Switches) may have different response times to answer the request
        /// if they are reporting the status, for example, where Touchpanels 
        /// may respond to the request extremely quickly.
        /// </summary>
        /// <param name="errorsTolerated"></param>
        /// <param name="index"></param>
        /// <param name="latencyStopwatch">It's on Off right now, so as to not interfere with the old method of determining the latency of round trip, as this might be more accurate.</param>
        /// <returns></returns>
        public BACnetProperty ReadProperty(PROPERTY_ID pid, int index = -1, bool errorsTolerated = true, uint retries = 3, string tpde = "tpde00227", Stopwatch latencyStopwatch = null)
        {
            bool readErrorsTolerated = errorsTolerated;
            if (isArray(pid))
            {
                if (index == -1) readErrorsTolerated = true;
            }
            else if (isPropertyAList(pid))
                readErrorsTolerated = true;

            RespType resp = this.ReadPropertyResp(pid, index, readErrorsTolerated, errorsTolerated, retries, timeout: 5000, latencyStopwatch: latencyStopwatch);

            // HANDLE THE RESPONSE
            if (resp is RespTypeRead)
            {
                BACnetProperty has = resp.GetBACnetProperty();
                BACnetProperty rv = this.EstablishPropertyWithUpdate(has);

                if (index >= 0)
                {
                    if (!has.isArrayType)
                        throw new ProgrammingException("m2270 - " + has, null);

                    return has;
                }

                return rv;
            }
            if (resp is RespTypeAbortPDU) // Aborts caused by size constraints are not yet told apart from other aborts.
            {
                RespTypeAbortPDU abt = resp as RespTypeAbortPDU;
                if (abt.abortReason == MessageTypeApp.ABORT_REASON.BUFFER_OVERFLOW)
                {
                    // BUFFER_OVERFLOW GOES HERE
                    Reports.MessageTodo("mxxxx - I do not believe this is a valid response for " + this.parentDevice);
                }
                if (abt.abortReason == MessageTypeApp.ABORT_REASON.SEGMENTATION_NOT_SUPPORTED || abt.abortReason == MessageTypeApp.ABORT_REASON.BUFFER_OVERFLOW)
                {
                    if (isArray(pid))
                        return ReadArrayBestMethod(pid, errorsTolerated, retries);
                    else if (isPropertyAList(pid))
                    {
                        return ReadListBestMethod(pid, errorsTolerated, retries);
                    }
                    else
                    {
                        if (errorsTolerated) return null;
                        throw new ExceptionFailedToRead(tpde, this, pid, resp); ;
                    }
                }
            }
            if (resp is RespTypeTimeout
                && isArray(pid)
                && !parentDevice.bacnetRoute.isOnLocalBACnetNetwork)
            {
                return ReadArrayBestMethod(pid, errorsTolerated, retries);
            }
            if (!errorsTolerated)
            {
                throw new ExceptionFailedToRead(tpde, this, pid, resp);
            }
            // User wants to know it wasn't read
            return null;
        }

        private BACnetProperty ReadArrayBestMethod(PROPERTY_ID pid, bool errorsTolerated, uint retries)
        {
            BACnetProperty has = this.EstablishProperty(pid);
            if (this.parentDevice.ConfirmProtocolServiceSupported(APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE))
            {
                int maxAPDUSDesired = 50;
                int octetsPerProperty = 16;

                // Reading long arrays too fast causes an error
                BACnetProperty apduLengthProperty = this.FindProperty(PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED);                
                if (apduLengthProperty == null)
                {
                    maxAPDUSDesired = 30;
                }
                else
                {
                    int apduLength = apduLengthProperty.ToInt();
                    maxAPDUSDesired = apduLength / octetsPerProperty;
                }

                // Temporary fix for device #7101
                maxAPDUSDesired = 5;
                has.Read(0, errorsTolerated, retries);
                int size = (has as BACnetPropertyTypeArray).size.Value;

                for (int i = 0; i < size && maxAPDUSDesired > 0; i += Math.Min(maxAPDUSDesired, size - i), maxAPDUSDesired = Math.Min(maxAPDUSDesired, size - i))
                {
                    has.ReadPropertyMultipleArray(i + 1, maxAPDUSDesired, errorsTolerated, false, retries);
                }
            }
            else
            {
                if (!(has is BACnetPropertyTypeArray))
                    throw new ProgrammingException("m2670 - fix BACnetProperty.isArray");


                has.Read(0, errorsTolerated, retries);
                for (int i = 1; i <= (has as BACnetPropertyTypeArray).size.Value; i++)
                {
                    has.Read(i, errorsTolerated, retries);
                }
            }
            return has;
        }

        private BACnetProperty ReadListBestMethod(PROPERTY_ID pid, bool errorsTolerated, uint retries)
        {
            BACnetProperty bacnetProp = EstablishProperty(pid);
            List<BACnetDatatype> values = new List<BACnetDatatype>();
            bool success = false;

            // Best method is to ReadRange
            if (this.isPropertyAList(pid)
                && this.parentDevice.ConfirmProtocolServiceSupported(APDUConfirmedService.CONFIRMED_SERVICE.READ_RANGE))
            {
                // ReadRange is not efficient because of the data encoding. so instead, read the list
                // item by item. 
                uint position = 1;
                bool forever = true; // Really more 'while' than 'forever', but easier to read that way
                while (forever)
                {
                    RespType resp = bacnetProp.parentBACnetObject.ReadRangePosition(bacnetProp.propertyID.Value, (int)position, 1, errorsTolerated, false, true);
                    if (resp is RespTypeComplexAck)
                    {
                        APDUComplexAckInReadRange readRangeAck = resp.bacnetInPacket.messageAPDU as APDUComplexAckInReadRange;
                        if (readRangeAck.itemCount != 0)
                        {
                            BACnetDatatypeList list = readRangeAck.GetBACnetApplicationData() as BACnetDatatypeList;
                            if (list != null && list.values?.Count > 0)
                            {
                                values.Add(list.values[0]);
                                success = true;
                            }
                        }
                        if (readRangeAck.itemCount == 0 || readRangeAck.resultFlags.lastItem)
                        {
                            // done.
                            break;
                        }
                    }
                    else if (resp is RespTypeError)
                    {
                        //CT4 objects support only timeDuration and current time - catch error and keep going
                        //Users should be able to handle an incomplete list; Lets keep it.
                        break;
                    }
                    position++;
                }

                //what if we don't answer this request?  Say readrange packet is dropped or they refuse to give a ComplexAck
                if (success)
                {
                    //Should we just add this to the cache if isPropertyAList rather than checking for success?
                    BACnetPropertyTypeList tmpArray = bacnetProp as BACnetPropertyTypeList;
                    tmpArray.values = values;
                }
            }
            else
            {
                if (!(bacnetProp is BACnetPropertyTypeArray))
                    throw new ProgrammingException("m0107 - fix BACnetProperty.isArray");

                bacnetProp.Read(0, errorsTolerated, retries);
                for (int i = 1; i <= (bacnetProp as BACnetPropertyTypeArray).size.Value; i++)
                {
                    bacnetProp.Read(i, errorsTolerated, retries);
                }
            }
            return bacnetProp;
        }

        public float? ReadPropertyFloat(PROPERTY_ID pid, int index = -1, bool errorsTolerated = true, string tpde = "tpde00236")
        {
            RespType resp = ReadPropertyResp(pid, index, errorsTolerated: errorsTolerated, timeoutsTolerated: errorsTolerated);
            if (resp is RespTypeRead)
            {
                BACnetDatatype data = resp.GetBACnetDatatype();
                if (data is BACnetDatatypeReal)
                    return (data as BACnetDatatypeReal).value;
            }

            if (errorsTolerated) return null;
            throw new ExceptionFailedToRead(tpde, this, pid, resp);
        }

        public bool ReadPropertyBool(PROPERTY_ID pid, int index = -1)
        {
            RespType resp = ReadPropertyResp(pid, index, errorsTolerated: false, timeoutsTolerated: false);
            if (resp is RespTypeRead)
            {
                BACnetDatatype data = resp.GetBACnetDatatype();
                if (data is BACnetDatatypeBoolean)
                    return (data as BACnetDatatypeBoolean).value;
            }
            throw new ProgrammingException("m1851");
        }

        public uint? ReadPropertyUint(PROPERTY_ID pid, int index = -1, bool errorsTolerated = false, uint retries = 3)
        {
            RespType resp = ReadPropertyResp(pid, index, errorsTolerated, timeoutsTolerated: false, retries: retries);
            if (resp is RespTypeRead)
            {
                BACnetDatatype data = resp.GetBACnetDatatype();
                return data.ToUInt();
            }
            else
            {
                if (errorsTolerated) return null;
                throw new ProgrammingException("m1028");
            }
        }

        public int? ReadPropertyInt(PROPERTY_ID pid, int index = -1, bool errorsTolerated = false)
        {
            RespType resp = ReadPropertyResp(pid, index, errorsTolerated, timeoutsTolerated: false);
            if (resp is RespTypeRead)
            {
                BACnetDatatype data = resp.GetBACnetDatatype();
                return data.ToInt();
            }
            else
            {
                if (errorsTolerated) return null;
                throw new ProgrammingException("m1886");
            }
        }

        public int? ReadPropertyEnum(PROPERTY_ID pid, int index = -1, bool errorsTolerated = false)
        {
            return ReadPropertyInt(pid, index, errorsTolerated);
        }

        public BACnetDatatype ReadBACnetData(PROPERTY_ID pid, int index = -1, bool errorsTolerated = false)
        {
            RespType resp = ReadPropertyResp(pid, index, errorsTolerated, timeoutsTolerated: false);
            if (resp is RespTypeRead)
            {
                return resp.GetBACnetDatatype();
            }
            if (errorsTolerated) return null;
            throw new ProgrammingException("tpde00331 - Implement optional errorsTolerated?");
        }

        /// <summary>
        /// Convenience function for ReadBACnetData
        /// </summary>
        /// <returns></returns>
        public BACnetDatatype ReadPresentValue()
        {
            return ReadBACnetData(PROPERTY_ID.PRESENT_VALUE);
        }

        /// <summary>
        /// BACnetRoutes (Switches) may have different response times to answer the request
        /// if they are reporting the status, for example, where Touchpanels 
        /// may respond to the request extremely quickly.
        /// </summary>
        /// <param name="errorsTolerated"></param>
        /// <param name="index"></param>
        /// <param name="latencyStopwatch">It's on Off right now, so as to not interfere with the old method of determining the latency of round trip, as this might be more accurate.</param>
        /// <returns></returns>
        public RespType ReadPropertyResp(PROPERTY_ID pid, int index = -1, bool errorsTolerated = false, bool timeoutsTolerated = false, uint retries = 3, uint timeout = 5000, Stopwatch latencyStopwatch = null)
        {
            return ReadPropertyHelper(
                pid, index, 
                errorsTolerated, timeoutsTolerated,
                APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY,
                retries,
                timeout,
                latencyStopwatch);
        } // CPropertyReadSingle

        public RespType ReadPropertyMultipleResp(PROPERTY_ID pid, int index = -1, bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            return ReadPropertyHelper(
                pid, index,
                errorsTolerated, timeoutsTolerated,
                APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE);
        }

        /// <summary>
        /// error responses are valid responses
        /// </summary>
        /// <param name="outPkt"></param>
        /// <param name="pid"></param>
        /// <param name="errorsTolerated"></param>
        /// <param name="timeoutsTolerated"></param>
        /// <returns></returns>
        public RespType ReadPacketHelper(BACnetOutPacket outPkt, PROPERTY_ID pid, bool errorsTolerated, bool timeoutsTolerated, uint retries = 3, uint timeout = 5000, Stopwatch latencyStopwatch = null)
        {
            bool waitTimeoutsTolerated = timeoutsTolerated;
            if (retries > 0 && !waitTimeoutsTolerated)
            {
                waitTimeoutsTolerated = true; // error handling, the PacketQueue.Dispose() will handle this correctly
            }
            using (PacketQueue pq = new PacketQueue(bacnetManager, ToString(), null, this.parentDevice))
            {
                // pq is disposed of in this block
                byte? invokeID = outPkt.Encode();
                int t = (int)Math.Max(1u, retries + 1);
                try
                {
                    outPkt.SendPacket(latencyStopwatch);

                    while (t-- > 0)
                    {
                        RespType returnResponse = pq.WaitForResponse(outPkt, timeout, invokeID, waitTimeoutsTolerated,
                            bacnetErrorsOK: errorsTolerated);
                        if (returnResponse is RespTypeComplexAck)
                        {
                            latencyStopwatch?.Stop();

                            RespTypeComplexAck cplx = returnResponse as RespTypeComplexAck;

                            // Cases:
                            // (1) Get One Property
                            // (2) Get Referenced Property (from readaccess) 
                            //
                            // CASE 1: Get One Property
                            BACnetProperty bp = null;
                            if (returnResponse.bacnetInPacket.GetReadAccessResultList() != null)
                            {
                                // Two cases: 
                                // (1) REf -> UNknown Error : In this case, it should store the data and not continue
                                // (2) REf -> OK
                                ListReadAccessResultList lra = cplx.readAccessResult;
                                foreach (ReadAccessResult lrab in lra.results)
                                {
                                    // The result must come from the object the packet went out to.
                                    if (!lrab.objectIdentifier.Equals(this.propObjectID))
                                    {
                                        throw new ProtocolException("m2271", ProtocolException.ExceptionType.Protocol_Bug);
                                    }
                                    foreach (ReadAccessPropertyResult braa in lrab.listOfResults)
                                    {
                                        if (braa.error != null)
                                        {
                                            continue;
                                        }
                                        bp = EstablishProperty(braa.propertyId);
                                        bp.SetProperty(braa.property);
                                    }
                                }
                                returnResponse.bacnetInPacket.bacnetProperty = bp;
                            }
                            else if (cplx.propertyRead != null)
                            {
                                // Cache the response
                                cplx.propertyRead.parentBACnetObject = this;
                                bp = this.StoreProperty(pid, cplx.propertyRead);
                            }
                            else
                            {
                                throw new ProgrammingException("m1903 - What else could it be?");
                            }

                            return cplx; // QUIT
                        }
                        else if (returnResponse is RespTypeTimeout)
                        {
                            if (t > 0)
                            {
                                outPkt.ResendConfirmedServicePacket();
                                continue;
                            }

                            if (timeoutsTolerated)
                                return returnResponse;

                            throw new TimeoutException();
                        }
                        else if (returnResponse is RespTypeError) // this is a valid response
                        {
                            if (errorsTolerated)
                                return returnResponse;
                            throw new BACnetErrorException(returnResponse, string.Format("tpde00746 - Could not read {0}.{1}", this, BACnetEnums.EnumToDescription(pid)));
                        }
                        else if (returnResponse is RespTypeRead)
                        {
                            Reports.MessageTodo("m1313 - I don't think this is a valid response... most likely a random read from some other source. ", new DateTime(2014, 10, 19));
                            return returnResponse;
                        }

                        // FINISH PROCESSING RESPONSE
                    }

                    if (timeoutsTolerated)
                        return new RespTypeTimeout();

                    throw new ProgrammingException("m1280 - Could not read property: " + BACnetEnums.EnumToDescription(pid));
                }
                catch (BACnetErrorException)
                {
                    throw;
                }
                catch (TimeoutException)
                {
                    throw;
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    string what = string.Format("tpde00529 - Could not read {0}.{1}", this, BACnetEnums.EnumToDescription(pid));
                    Reports.MessagePanic("m1796", e);
                    MetaComment.AddError(ref metacomments, what);
                    throw new ProtocolException(what, ProtocolException.ExceptionType.Protocol_Bug);
                }
            } // end PacketQueue
        } // end ReadPacketHelper

        /// <summary>
        /// Forms the read packet for the given property and service and sends it through ReadPacketHelper.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private RespType ReadPropertyHelper(PROPERTY_ID pid, int index, bool errorsTolerated, bool timeoutsTolerated, APDUConfirmedService.CONFIRMED_SERVICE svc, uint retries=3, uint timeout=5000, Stopwatch latencyStopwatch = null)
        {
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            outPkt.SetApplicationMessageFunction(svc);
            outPkt.SetDestinationAddress(this.parentDevice);
            if (this.propObjectID != null)
                outPkt.SetObjectID(propObjectID);
            else
                throw new ProgrammingException("m1877 - Establish Object Id for " + this);

            outPkt.SetPropertyID(pid);
            outPkt.SetIndex(index);

            return ReadPacketHelper(outPkt, pid, errorsTolerated, timeoutsTolerated,
                retries, timeout,
                latencyStopwatch);
        }

        /// <summary>
        /// Read Range is new to protocol revision 4.
        /// If possible, provide an index.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="index">Unsigned16</param>
        /// <param name="errorsTolerated"></param>
        /// <param name="timeoutsTolerated"></param>
        /// <returns></returns>
        public RespType ReadRange(PROPERTY_ID property, uint? index=null, bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            APDUconfirmedServiceRequestReadRange apdu = new APDUconfirmedServiceRequestReadRange(this, property, index, (Range)null);
            return ReadRangeHelper(property, errorsTolerated, timeoutsTolerated, apdu);
        }

        public RespType ReadRange(PROPERTY_ID property, BACnetDateTime dateTime, int count, bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            APDUconfirmedServiceRequestReadRange apdu = new APDUconfirmedServiceRequestReadRange(this, property, dateTime, count);
            return ReadRangeHelper(property, errorsTolerated, timeoutsTolerated, apdu);
        }

        public RespType ReadRangePosition(PROPERTY_ID property, int position, int count, bool errorsTolerated = false, bool timeoutsTolerated = false, bool dontStore=false)
        {
            Range xrange = new RangePosition(position, count);
            APDUconfirmedServiceRequestReadRange apdu = new APDUconfirmedServiceRequestReadRange(this, property, xrange);
            return this.ReadRangeHelper(property, errorsTolerated, timeoutsTolerated, apdu, dontStore);
        }

        public RespType ReadRangeSequence(PROPERTY_ID property, int position, int count, uint? index=null, bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            Range xrange = new RangeSequence(position, count);
            APDUconfirmedServiceRequestReadRange apdu = new APDUconfirmedServiceRequestReadRange(this, property, xrange);
            return ReadRangeHelper(property, errorsTolerated, timeoutsTolerated, apdu);
        }

        public RespType ReadRangeDateTime(PROPERTY_ID property, BACnetDateTime dateTime, int count, uint? index = null, bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            Range xrange = new RangeDateTime(dateTime, count);
            APDUconfirmedServiceRequestReadRange apdu = new APDUconfirmedServiceRequestReadRange(this, property, xrange);
            return ReadRangeHelper(property, errorsTolerated, timeoutsTolerated, apdu);
        }

        private RespType ReadRangeHelper(PROPERTY_ID property, bool errorsTolerated, bool timeoutsTolerated, APDUconfirmedServiceRequestReadRange apdu, bool dontStore=false)
        {
            PacketQueue pq = new PacketQueue(bacnetManager, ToString(), null, this.parentDevice);
            try
            {
                BACnetOutPacket opkt = new BACnetOutPacket(this, apdu);
                byte bid = opkt.EncodeAndSendConfirmedServicePacket();
                RespType resp = pq.WaitForResponse(
                    opkt,
                    5000,
                    bid,
                    timeoutsTolerated,
                    bacnetErrorsOK: errorsTolerated);

                if (resp is RespTypeComplexAck)
                {
                    RespTypeComplexAck cplx = resp as RespTypeComplexAck;
                    cplx.propertyRead.parentBACnetObject = this;
                    if (!dontStore)
                    {
                        this.StoreProperty(property, cplx.propertyRead);
                    }
                    return cplx;
                }
                else if (resp is RespTypeTimeout)
                {
                    if (timeoutsTolerated)
                        return resp;
                    throw new TimeoutException();
                }
                else if (resp is RespTypeError)
                {
                    if (errorsTolerated)
                        return resp;

                    throw new BACnetErrorException(resp, String.Format("tpde01282 - Could not read {0}.{1}", this, BACnetEnums.EnumToDescription(property)));
                }
                else if (resp is RespTypeRead)
                {
                    Reports.MessageTodo("m0353 - I dont think this is a valid response... most likely a random read from some other source. ", new DateTime(2014, 10, 19));
                    return resp;
                }

                throw new ProgrammingException("m0354 - Could not read property: " + BACnetEnums.EnumToDescription(property));
            }
            catch (TimeoutException)
            {
                string s = String.Format("tpde01283 - Could not read {0}.{1} (Timeout)", this, BACnetEnums.EnumToDescription(property));
                throw new ProtocolException(s, ProtocolException.ExceptionType.Protocol_Bug);
            }
            catch (ExceptionNeedsAnOverrideMethod)
            {
                throw;
            }
            catch (Exception)
            {
                string s = String.Format("tpde01427 - Could not read {0}.{1}", this, BACnetEnums.EnumToDescription(property));
                MetaComment.AddError(ref metacomments, s);
                throw new ProtocolException(s, ProtocolException.ExceptionType.Protocol_Bug);
            }
            finally
            {
                pq.Dispose();
            }
        }

        #endregion

        #region store

        /// <summary>
        /// Stores the property as part of the object.  
        /// This Method must be overridden.
        /// </summary>
        /// <param name="bp"></param>
        public virtual void StoreProperty(BACnetProperty bp)
        {
            this.EstablishPropertyWithUpdate(bp);
        }

        /// <summary>
        /// Stores a property.  This is a derived class.  
        /// It cannot be called if overrided in a derived class.
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="responseProperty"></param>
        /// <returns> the BACnetProperty of the stored object.</returns>
        public BACnetProperty StoreProperty(PROPERTY_ID pid, BACnetProperty responseProperty)
        {
            // Find THe stored Property 
            BACnetProperty storedProperty = FindProperty(pid);

            // Is it missing?
            if (storedProperty == null)
            {
                //ADD It
                storedProperty = AddProperty(responseProperty);
            }
            //  has it been read before
            else
            {
                // The model name should be reliably immutable.
                if (pid == PROPERTY_ID.MODEL_NAME)
                {
                    // Ignore multiple/redundant responses where the result is the same.  If it's not the same, we have an error though,
                    // and should panic.
                    if (!storedProperty.Equals(responseProperty))
                    {
                        Reports.MessagePanic("mxxxx - contradictory read of [{0}] (should NEVER change), original [{1}], new [{2}]", pid, storedProperty, responseProperty);
                    }
                }
                storedProperty.SetProperty(responseProperty);
            }
            // Transfer metacomments in responseProperty
            MetaComment.Transfer(ref metacomments, storedProperty.metacomments);
            return storedProperty;
        } // CProperty.StoreProperty

        #endregion

        public override string ToString()
        {
            if (this.propObjectID == null)
                return "m0997 - Missing ObjectID";

            return this.propObjectID.ToString();
        }

        #region Write

        /// <summary>
        ///     a VALUE CANNOT BE UNSIGNED FOR A VALID PRIORITY - all priorities are signed
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="propToWrite"></param>
        /// <param name="priority"></param>
        /// <param name="index"></param>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public RespType WriteProperty(PROPERTY_ID pid, BACnetProperty propToWrite, int? priority = null,
            int index = -1, bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            if (!staticsForBACnetLibrary.writeEnabled) throw new ProgrammingException("m0218 - Attempting to write when writes are disabled");
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            RespType returnResponse;

            using (PacketQueue pq = new PacketQueue(this.parentDevice.bacnetManager, ToString(), null, this.parentDevice))
            {

                outPkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY);
                outPkt.SetDestinationAddress(this.parentDevice);
                outPkt.SetObjectID(this.propObjectID);
                outPkt.SetPropertyID(pid);
                outPkt.SetPriority(priority);
                outPkt.SetIndex(index);
                outPkt.SetValueToWrite(propToWrite.GetBACnetApplicationData());
                byte invokeID = outPkt.EncodeAndSendConfirmedServicePacket();
                returnResponse = pq.WaitForResponse(5000, timeoutTolerated: timeoutsTolerated,
                    bacnetErrorsOK: errorsTolerated,
                    invokeID: invokeID);
            }
            if (errorsTolerated)
                return returnResponse; // simpleack is responseType.ok

           
            if (!(returnResponse is RespTypeSimpleAck))
            {
                throw new ExceptionFailedToWrite(this, pid, propToWrite, returnResponse);
            }
            
            return returnResponse;
        }

        /// <summary>
        ///     a VALUE CANNOT BE UNSIGNED FOR A VALID PRIORITY - all priorities are signed
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="dataToWrite"></param>
        /// <param name="priority"></param>
        /// <param name="index"></param>
        /// <param name="errorsTolerated"></param>
        /// <param name="timeoutsTolerated"></param>
        /// <param name="retries"></param>
        /// <param name="allowBadDataType"></param>
        /// <returns></returns>
        public RespType WriteProperty(PROPERTY_ID pid, BACnetDatatype dataToWrite, int? priority = null,
            int index = -1, bool errorsTolerated = false, bool timeoutsTolerated = false, uint retries = 3, bool allowBadDataType = false)
        {
            if (!staticsForBACnetLibrary.writeEnabled) throw new ProgrammingException("m0219 - Attempting to write when writes are disabled");
            using (PacketQueue pq = new PacketQueue(this.parentDevice.bacnetManager, ToString(), null, this.parentDevice))
            {
                bool readTimeoutOK = timeoutsTolerated;
                if (!timeoutsTolerated && retries>0)
                {
                    readTimeoutOK = true;// leave pq in an okay state using Dispose()
                }
                RespType rv;
                int t = (int)Math.Max(1u, retries + 1);
                for (; t > 0; t--)
                {
                // Don't throw Protocol Bug for Pressure Controllers
                try
                {
                    BACnetOutPacket outPkt = new BACnetOutPacket(this);
                    outPkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY);
                    outPkt.SetDestinationAddress(this.parentDevice);
                    outPkt.SetObjectID(propObjectID);
                    outPkt.SetPropertyID(pid);
                    outPkt.SetPriority(priority);
                    outPkt.SetIndex(index);
                    outPkt.SetValueToWrite(dataToWrite, allowBadDataType);
                    byte bid = outPkt.EncodeAndSendConfirmedServicePacket();
                    rv = pq.WaitForResponse(5000, timeoutTolerated: readTimeoutOK,
                        bacnetErrorsOK: errorsTolerated,
                        invokeID: bid);
                    if (errorsTolerated) return rv;

                    if (!(rv is RespTypeSimpleAck))
                    {
                        if (rv is RespTypeTimeout && !timeoutsTolerated)
                        {
                            if (Reports.developerMode)
                            {
                                throw new BACnetErrorException(rv, string.Format("m1152 - Could not write {0}.{1}=[{2}]", this, pid, dataToWrite));
                            }
                        }
                        else
                        {
                            Reports.MessageTodo("m2372 - I suspect we are leaking OK returns when errors should not be tolerated");
                            return rv;
                        }
                    }
                    else
                    {
                        return rv;
                    }
                }
                catch (TimeoutException)
                {
                    throw;
                }
                catch (BACnetErrorException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Reports.MessagePanic("m1721", e);
                    rv = new RespTypeTimeout();
                }
                } // for
                return new RespTypeTimeout();
            }
        } // CPropertywrite

        /// <summary>
        ///     a VALUE CANNOT BE UNSIGNED FOR A VALID PRIORITY - all priorities are signed
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="propToWrite"></param>
        /// <param name="priority"></param>
        /// <param name="index"></param>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public RespType WritePropertyMultiple(PROPERTY_ID pid, BACnetProperty propToWrite, int? priority = null,
            int index = -1, bool errorsTolerated = false)
        {
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            PacketQueue pq = new PacketQueue(this.parentDevice.bacnetManager, null, null, this.parentDevice);
            try
            {
                outPkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE);
                outPkt.SetDestinationAddress(this.parentDevice);
                outPkt.SetObjectID(propObjectID);
                outPkt.SetPropertyID(pid);
                outPkt.SetPriority(priority);
                outPkt.SetIndex(index);
                outPkt.SetValueToWrite(propToWrite.GetBACnetApplicationData());
                byte bid = outPkt.EncodeAndSendConfirmedServicePacket();
                RespType rv = pq.WaitForResponse(5000, timeoutTolerated: false,
                    bacnetErrorsOK: errorsTolerated,
                    invokeID: bid);
                if (errorsTolerated)
                    return rv;

                if (!(rv is RespTypeSimpleAck))
                    // Any error will be covered by this check
                    throw new ProgrammingException("tpde00672 - Could not Write Property Multiple: " + rv);
                return rv;
            }
            finally
            {
                pq.Dispose();
            }
        } // CPropertywrite

        /// <summary>
        ///     a VALUE CANNOT BE UNSIGNED FOR A VALID PRIORITY - all priorities are signed
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="appdataToWrite"></param>
        /// <param name="priority"></param>
        /// <param name="index"></param>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public RespType WritePropertyMultiple(PROPERTY_ID pid, BACnetDatatype appdataToWrite, int? priority = null,
            int index = -1, bool errorsTolerated = false)
        {
            BACnetOutPacket outPkt = new BACnetOutPacket(this);
            PacketQueue pq = new PacketQueue(this.parentDevice.bacnetManager, null, null, this.parentDevice);
            try
            {
                outPkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE);
                outPkt.SetDestinationAddress(this.parentDevice);
                outPkt.SetObjectID(propObjectID);
                outPkt.SetPropertyID(pid);
                outPkt.SetPriority(priority);
                outPkt.SetIndex(index);
                outPkt.SetValueToWrite(appdataToWrite);
                byte bid = outPkt.EncodeAndSendConfirmedServicePacket();
                RespType rv = pq.WaitForResponse(5000, timeoutTolerated: false,
                    bacnetErrorsOK: errorsTolerated,
                    invokeID: bid);
                if (errorsTolerated)
                    return rv;

                if (!(rv is RespTypeSimpleAck))
                    // Any error will be covered by this check
                    throw new ProgrammingException("tpde00334 - Could not Write Property Multiple: " + rv);
                return rv;
            }
            finally
            {
                pq.Dispose();
            }
        } // CPropertywrite

        /// <summary>
        ///     Writes the present value. This method always uses Write Property.
        /// </summary>
        /// <param name="propToWrite"></param>
        /// <param name="priority"></param>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public RespType WritePresentValue(BACnetDatatype propToWrite, int? priority = null,
            bool errorsTolerated = false, bool timeoutsTolerated = false, uint retries = 3)
        {
            return WriteProperty(PROPERTY_ID.PRESENT_VALUE, propToWrite, priority,
                errorsTolerated: errorsTolerated, timeoutsTolerated: timeoutsTolerated, retries: retries);
        }

        /// <summary>
        ///     May have errors
        /// </summary>
        /// <param name="val"></param>
        /// <param name="priority"></param>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public virtual RespType WritePresentValue(bool val, int? priority,
            bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            throw new ProgrammingException("m1511 - Your Object must override this method with it's own. [" + this.GetType().ToString() + "]");
        }


        public virtual RespType WritePresentValue(float value, int? priority = null,
            bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            return this.WritePresentValue((double)value, priority, errorsTolerated: errorsTolerated, timeoutsTolerated: timeoutsTolerated);
        }

        public virtual RespType WritePresentValue(double value, int? priority = null,
            bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            throw new ProgrammingException("m1799 - Your Object must override this method with it's own. [" + this.ToString() + "]");
        }

        public virtual RespType WritePresentValue(string value, int? priority = null,
            bool errorsTolerated = false, bool timeoutsTolerated = false)
        {
            // Real
            if (this.isReal)
            {
                // Real
                return this.WritePresentValue(new BACnetDatatypeReal(value), priority,
                    errorsTolerated: errorsTolerated, timeoutsTolerated: timeoutsTolerated);
            }
            else if (this.isBinary)
            {
                //BinaryPV
                return this.WritePresentValue(new BACnetDatatypeBinaryPV(BACnetDatatype.stringToBool(value)), priority,
                    errorsTolerated: errorsTolerated, timeoutsTolerated: timeoutsTolerated);
            }
            else
                // String
                return this.WritePresentValue(new BACnetDatatypeCharacterString(value), priority,
                    errorsTolerated: errorsTolerated, timeoutsTolerated: timeoutsTolerated);
        }

        #endregion

        #region validate

        /// <summary>
        /// PVs
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public virtual bool ValidateWriteData(string s)
        {
            throw new ProgrammingException("m0321 - Each Object Type must have it's own data validator. [" + this.ToString() + "]");
        }

        #endregion

        #region states

        /// <summary>
        /// Used where we must write a present value, but we need to use the present value to decide if 
        /// we need to out of service the write we are going to do.
        /// 
        /// This functions should be used wherever you write to a present value, for effecency.
        /// 
        /// Examples (Each of these could be optimized a bit more.)
        /// OPMetaStateBinaryAppByWrite, OutOfService is always changed where possible.
        /// OPBuilderHelper.cs -> OutOfService is only changed IF the state does need to change. -- UPDATE: Not sure about this.
        /// </summary>
        /// <returns></returns>
        protected bool MacroEnsureOutOfService()
        {
            bool? readChanged = this.ReadPropertyResp(PROPERTY_ID.OUT_OF_SERVICE, errorsTolerated: true, timeoutsTolerated: true) is RespTypeComplexAck resp ? resp.ToBool() : (bool?)null;
            if (!readChanged.HasValue)
            {                                
                                // false: I cant think of any reason this should return false as I dont believe any change
                                //        to the data needs to be made.
                return false; // Read Failed and we will not be able to write. [off is not set.]
            
            }
            else if (readChanged.Value == false)
            {
                this.PushProperty(PROPERTY_ID.OUT_OF_SERVICE, true, throwError: true); // Read Success, off is ready to true
            }


            return true; // off should be read correctly.  Writes should succeed.
        }

        #endregion
    }
}
