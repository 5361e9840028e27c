/*
 * Models one BACnet device as a network node that owns a list of BACnet objects, one of which is
 * the device object that holds the device-level properties. A local device, when concreteDevice is
 * set, gets its device object filled with fixed identity and protocol properties by SetupCommon. A
 * remote device's properties are filled lazily, either by reads through the device object or from
 * I-Am data. Every lookup and creation of an object goes through listOfObjects, and
 * EstablishObject's search-then-add runs under a lock on that list. Confirmed services build a
 * BACnetOutPacket and open a PacketQueue for this device before sending, then wait up to 5000 for
 * the reply. The static UpgradeToDeviceIfNecessary helpers turn a plain node into a device once an
 * I-Am or an identifier reveals it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// This is the BACnet representation of a physical device.
    /// It is characterized by all BACnet mandatory properties, the presence of a device object and a specified instance.
    /// This is a representation of a "real" or "concrete" device.  One with a network address and route back.
    /// </summary>
    public class BACnetDevice : BACnetNode
    {
        /// <summary>
        /// True for a local device whose properties this program publishes itself. Only the
        /// localDevice constructor sets it. When it is true, SetupCommon fills the fixed property
        /// block and propertyObjectList creates a missing list. When it is false, the device counts
        /// as remote, so ConfirmObjectListRead may fetch its object list over the network.
        /// </summary>
        public bool concreteDevice;

        /// <summary>
        /// When true, FindObject creates and stores an object for any unknown non-device identifier
        /// instead of returning null.
        /// </summary>
        public bool autoCreateObjects = true;

        /// <summary>
        /// Plain negation of concreteDevice, so every device that is not local is treated as
        /// remote.
        /// </summary>
        public bool remote => concreteDevice == false;

        /// <summary>
        /// Created to address clock skew concerns across varying machines.  This is the difference between the device's clock and this machine's.
        /// </summary>
        private TimeSpan _realTimeClockDelta;

        /// <summary>
        /// Set once by ConfirmRealTimeClockTimeEstablished, whether or not the clock read
        /// succeeded. After that, the delta is never read again for this instance.
        /// </summary>
        private bool _isRtcSet;

        /// <summary>
        /// Built on first access to defaultDeviceSettingsPath and reused afterwards.
        /// </summary>
        private string _defaultDeviceSettingsPath;

        /// <summary>
        /// Loaded on first access to deviceParameters and kept for the life of this instance.
        /// </summary>
        private DeviceParameters _deviceParameters;

        #region Device Object

        /// Accessor into the objects list.
        public BO_DeviceObject bacnetDeviceObject
        {
            // Scans listOfObjects in order and returns the first BO_DeviceObject, or null when the
            // device has no device object yet. The setter only appends to the list, so the getter
            // still returns whichever device object comes first.
            get
            {
                foreach (var obj in listOfObjects)
                    if (obj is BO_DeviceObject)
                        return obj as BO_DeviceObject;
                return null;
            }
            set => listOfObjects.Add(value);
        }

        public BACnetPropertyObjectList propertyObjectList
        {
            get
            {
                // A local device gets an empty list bound to its device object on first access.
                // For a remote device the stored value is returned as is, and it can be null until
                // ConfirmObjectListRead installs a list read from the network.
                if (concreteDevice && bacnetDeviceObject.propertyObjectList == null)
                    bacnetDeviceObject.propertyObjectList = new BACnetPropertyObjectList(bacnetDeviceObject);
                return bacnetDeviceObject.propertyObjectList;
            }
            set => bacnetDeviceObject.propertyObjectList = value;
        }

        /// <summary>
        /// The as cast yields null both when the property is absent and when it has another type.
        /// The ConfirmProtocolServiceSupported overloads treat either case as unsupported.
        /// </summary>
        public BACnetPropertyProtocolServicesSupported propertyProtocolServices
            => bacnetDeviceObject.FindProperty(
                PROPERTY_ID.PROTOCOL_SERVICES_SUPPORTED) as BACnetPropertyProtocolServicesSupported;

        public BACnetPropertyObjectTypesSupported propertyObjectTypesSupported
        {
            get =>
                bacnetDeviceObject.FindProperty(
                    PROPERTY_ID.PROTOCOL_OBJECT_TYPES_SUPPORTED) as BACnetPropertyObjectTypesSupported;
            // The setter obtains the property slot through EstablishProperty and copies the given
            // value into it with SetProperty, rather than storing the passed object itself.
            set => bacnetDeviceObject.EstablishProperty(PROPERTY_ID.PROTOCOL_OBJECT_TYPES_SUPPORTED)
                .SetProperty(value);
        }

        public BACnetPropertyProtocolRevision protocolRevision
        {
            get
            {
                // Unlike its sibling accessors, this getter returns null only when the property is
                // absent. A property of the wrong type throws ProgrammingException instead of
                // quietly reading as null.
                var bacnetProperty = bacnetDeviceObject.FindProperty(PROPERTY_ID.PROTOCOL_REVISION);
                if (bacnetProperty == null) return null;

                if (!(bacnetProperty is BACnetPropertyProtocolRevision p))
                    throw new ProgrammingException("m1908");

                return p;
            }
            set => bacnetDeviceObject.EstablishProperty(PROPERTY_ID.PROTOCOL_REVISION).SetProperty(value);
        }

        public BACnetPropertyProtocolVersion protocolVersion
        {
            get =>
                bacnetDeviceObject.FindProperty(PROPERTY_ID.PROTOCOL_VERSION) as BACnetPropertyProtocolVersion;
            set => bacnetDeviceObject.EstablishProperty(PROPERTY_ID.PROTOCOL_VERSION).SetProperty(value);
        }

        #endregion

        #region Accessor properties

        public uint ourInstance
        {
            get
            {
                // Without a device object, this reports a panic and yields 0, so InstanceAsString
                // shows "0" for such a device. Otherwise the instance number comes from the
                // OBJECT_IDENTIFIER property.
                if (bacnetDeviceObject == null)
                {
                    Reports.MessagePanic("m2321");
                    return 0;
                }

                var propertyObjectIdentifier
                    = bacnetDeviceObject.FindProperty(PROPERTY_ID.OBJECT_IDENTIFIER) as
                        BACnetPropertyObjectIdentifier;

                return propertyObjectIdentifier.objectID.objectInstance;
            }
        }

        /// <summary>
        /// The checked cast throws OverflowException for a negative revision. The protocolRevision
        /// property must already be present, for example after EstablishProtocolRevision has run.
        /// </summary>
        public uint protocolRevisionUInt => checked((uint)protocolRevision.ToInt());

        /// <summary>
        ///     There's actually no requirement to read the RTC when reading object list so things work
        ///     backwards from normal
        /// </summary>
        public DateTime realTimeClockTime
        {
            get
            {
                // This getter never starts the clock read itself. While _isRtcSet is false it
                // returns local time, and only after ConfirmRealTimeClockTimeEstablished has run
                // does it apply the stored delta. Example: with a delta of +90 s and a local time
                // of 10:00:00, it returns 10:01:30.
                if (_isRtcSet)
                {
                    ConfirmRealTimeClockTimeEstablished();
                    return DateTime.Now.Add(_realTimeClockDelta);
                }

                return DateTime.Now;
            }
        }

        public IEnumerable<BACnetObject> allObjects
        {
            get
            {
                // Because this is an iterator, these checks run on the first MoveNext, not when
                // the property is read. For a local device whose list is not fully populated,
                // ConfirmObjectListRead returns false, so enumeration throws.
                if (!ConfirmObjectListRead())
                    throw new ProgrammingException("m1283");

                if (bacnetDeviceObject == null || bacnetDeviceObject.propertyObjectList == null ||
                    bacnetDeviceObject.propertyObjectList.Values == null)
                    throw new ProgrammingException("m1288");

                // Each list value is cast to an object identifier and passed through
                // EstablishObject. Enumerating therefore creates and stores a BACnetObject for
                // every listed identifier that is not yet known.
                foreach (BACnetDatatypeObjectIdentifier oid in bacnetDeviceObject.propertyObjectList.Values)
                    yield return EstablishObject(oid);
            }
        }

        public string defaultDeviceSettingsPath
        {
            get
            {
                // The name is derived from this device once. Later changes to the device are not
                // reflected in the cached path.
                if (_defaultDeviceSettingsPath == null)
                    _defaultDeviceSettingsPath = DeviceParameters.BuildDefaultDeviceSettingsName(this);
                return _defaultDeviceSettingsPath;
            }
        }

        public DeviceParameters deviceParameters
        {
            get
            {
                if (_deviceParameters != null) return _deviceParameters;

                // If no saved settings can be restored, a default DeviceParameters is created and
                // cached, so the restore is attempted only once per instance.
                _deviceParameters = DeviceParameters.RestoreSettings(defaultDeviceSettingsPath);
                if (_deviceParameters == null) _deviceParameters = new DeviceParameters();
                return _deviceParameters;
            }
        }

        public int restartDelay
        {
            get
            {
                if (bacnetDeviceObject.modelName != null && modelDelays.ContainsKey(bacnetDeviceObject.modelName.ToString()))
                    return modelDelays[bacnetDeviceObject.modelName.ToString()];

                Reports.MessageTodo("m0374 - Enter coldstart delay for model " + bacnetDeviceObject.modelName?.ToString());
                return 120000;
            }
            private set { }
        }

        public BACnetDatatypeCharacterString.BACnetEncoding bacnetEncoding
        {
            get
            {
                // The encoding is taken from the character string held in the model name property.
                // A missing device object or model name throws ProgrammingException.
                if (bacnetDeviceObject == null || bacnetDeviceObject.modelName == null)
                    throw new ProgrammingException("m1422");
                return (bacnetDeviceObject.modelName.GetBACnetApplicationData() as BACnetDatatypeCharacterString).encoding;
            }
        }

        #endregion

        /// <summary>
        /// Holds every object known for this device, including the device object. EstablishObject
        /// and FindObject lock on this list while they search it and add to it.
        /// </summary>
        public List<BACnetObject> listOfObjects = new List<BACnetObject>();
        public uint I_Am_Count = 0; // default is unset
        public uint timeout = 5000;

        public bool warmstartPasswordRequired;

        public bool coldstartPasswordRequired;
        public BACnetInPacket packet;

        /// <summary>
        /// Restart delays keyed by exact model name, read only by restartDelay.
        /// </summary>
        private Dictionary<string, int> modelDelays = new Dictionary<string, int>
        {
            { "SmartCO2", 0 },
            { "BIU-1000", 5000 }
        };

        /// <summary>
        /// Returns the revision already stored on the device object without network traffic.
        /// Otherwise it reads it once with errors not tolerated and 3 retries, and stores it
        /// through the protocolRevision setter. With exceptionIfBelow4 set, revision 2 throws,
        /// while revision 4 returns 4.
        /// </summary>
        public uint EstablishProtocolRevision(bool exceptionIfBelow4 = false)
        {
            if (protocolRevision != null)
            {
                if (exceptionIfBelow4 && protocolRevision.value.ToInt() < 4)
                    throw new Exception(
                        "tpde00448 - This test requires BACnet Protocol Revision 4 or above. Device shows Rev. " +
                        protocolRevision.value);
                return protocolRevision.value.ToUInt();
            }

            // The value read is stored into the device object's PROTOCOL_REVISION slot, so later
            // calls take the cached branch above.
            protocolRevision = ReadProperty(PROPERTY_ID.PROTOCOL_REVISION, false, 3) as BACnetPropertyProtocolRevision;
            if (exceptionIfBelow4 && protocolRevision.value.ToInt() < 4)
                throw new Exception(
                    "tpde00449 - This test requires BACnet Protocol Revision 4 or above. Device shows Rev. " +
                    protocolRevision.value);
            return protocolRevision.value.ToUInt();
        }

        public bool ConfirmRealTimeClockTimeEstablished()
        {
            // The first call reads LOCAL_DATE and LOCAL_TIME and stores the device clock minus the
            // local clock. If either read is null, the delta becomes zero. The flag is set in both
            // cases, so a failed read is never retried, and the method always returns true.
            if (_isRtcSet) return true;

            var date = bacnetDeviceObject.ReadBACnetData(PROPERTY_ID.LOCAL_DATE, -1, true);
            var time = bacnetDeviceObject.ReadBACnetData(PROPERTY_ID.LOCAL_TIME, -1, true);
            if (time != null && date != null)
            {
                var deviceDateTime = new BACnetDateTime(date as BACnetDate, time as BACnetTime);
                // DateTime.Now is sampled after both reads, so read latency shrinks the delta
                // slightly. Example: device 10:00:30 and local 10:00:00 give a delta of +30 s.
                _realTimeClockDelta = deviceDateTime.ToDateTime().Subtract(DateTime.Now);
            }
            else
            {
                _realTimeClockDelta = TimeSpan.Zero;
            }

            _isRtcSet = true;
            return true;
        }

        public bool ConfirmObjectListRead()
        {
            // A list that is already fully populated is accepted without traffic. A local device
            // never reads over the network and reports false if its list is incomplete. A remote
            // device reads OBJECT_LIST, with errors tolerated and 3 retries, and returns false
            // when nothing comes back.
            if (bacnetDeviceObject.propertyObjectList != null && bacnetDeviceObject.propertyObjectList.fullyPopulated)
                return true;

            if (!remote) return false;

            var objectList = ReadObjectList();
            if (objectList == null) return false;

            // A missing first element is treated as a programming error, since the list is
            // expected to hold at least the device object's own entry.
            if (objectList.values[0] == null)
                throw new ProgrammingException("m0888 - Null objectlist element - there should at least be a Device Dbject");

            // The freshly read list replaces whatever list the device object held before.
            bacnetDeviceObject.propertyObjectList = objectList;
            return true;
        }

        public bool ConfirmObjectTypesSupportedRead(bool errorsTolerated = false)
        {
            // A property that is already stored short-circuits to true. Otherwise a PacketQueue
            // labelled for this device is opened before the read so the reply can be captured.
            // Timeouts are swallowed only when errorsTolerated is set; any other exception is
            // reported as a panic and turned into false.
            if (propertyObjectTypesSupported == null)
            {
                using (new PacketQueue(bacnetManager, $"D3 {ToString()}", null, this))
                {
                    try
                    {
                        var prop = bacnetDeviceObject.ReadProperty(PROPERTY_ID.PROTOCOL_OBJECT_TYPES_SUPPORTED, -1,
                            true, 3, "tpde00227", null);
                        // Success means only that the read returned a property object.
                        return prop != null;
                    }
                    catch (TimeoutException)
                    {
                        if (errorsTolerated) return false;
                        throw;
                    }
                    catch (Exception e)
                    {
                        Reports.MessagePanic("m0517 - " + e);
                        return false;
                    }
                }
            }

            return true;
        }

        public bool ConfirmObjectTypesSupported(BACnetEnums.OBJECT_TYPE type)
        {
            // The read is called with errorsTolerated at its default of false, so a timeout here
            // propagates to the caller instead of returning false.
            if (!ConfirmObjectTypesSupportedRead()) return false;
            return propertyObjectTypesSupported.isSupported(type);
        }

        /// <summary>
        /// First makes sure the device object exists. For a local device it then fills a fixed set
        /// of properties: max APDU 1476, no segmentation, names picked by application ID, vendor,
        /// firmware and software version, protocol version 1 and revision 8, APDU timeout 3000 with
        /// 3 retries, status OPERATIONAL, an empty address binding, database revision 0, status
        /// flags, object type, and object types supported. Every device then gets an object list
        /// holding its own identifier.
        /// </summary>
        private void SetupCommon(uint instance)
        {
            EstablishObject(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, instance));

            #region For local servers that are publishing local knowledgebases

            if (concreteDevice)
            {
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyMaxAPDUlen(1476));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertySegmentation(
                    BACnetPropertySegmentation.SEGMENTATION.NONE));

                // Object, model and description names depend on the running application.
                // BACNET_TEST_SERVER, BEHAVIOR_VERIFICATION_AGENT and the default all publish the
                // same test-server strings, and the default also raises a panic report.
                switch (Reports.applicationID)
                {
                    case Reporters.ApplicationID.BACNET_TEST_SERVER: // for security test
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Test Server"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Test Server and BTT Transponder"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Test Server, by Contoso Devices Ltd."));
                        break;

                    case Reporters.ApplicationID.BEHAVIOR_VERIFICATION_AGENT: // for Device Under Test
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Test Server"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Test Server and BTT Transponder"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Test Server, by Contoso Devices Ltd."));
                        break;

                    case Reporters.ApplicationID.BTT_SITE_AUDITOR:
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Auditor"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Auditor"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Site Auditor by Contoso Devices Ltd."));
                        break;

                    case Reporters.ApplicationID.BTT_SITE_MONITOR:
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Monitor"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Monitor"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Site Monitor, by Contoso Devices Ltd."));
                        break;

                    case Reporters.ApplicationID.BTT_SITE_MONITOR_SERVICE:
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Monitor Service"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Monitor Service"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Site Monitor Service, by Contoso Devices Ltd."));
                        break;

                    case Reporters.ApplicationID.BTT_SITE_MONITOR_CONTROL:
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Monitor Control"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Site Monitor Control"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Site Monitor Control, by Contoso Devices Ltd."));
                        break;

                    default:
                        Reports.MessagePanic("m2522 - 1111"); // Is it OK to use type object in Jenkins?
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Test Server"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyModelName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "BACnet Test Server and BTT Transponder"));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "This is a BACnet Test Server, by Contoso Devices Ltd."));
                        break;
                }

                // Every branch sets the same vendor identifier and name. An application ID not
                // listed here, BTT_SITE_MONITOR among them, takes the default and additionally
                // raises a panic report.
                switch (Reports.applicationID)
                {
                    case Reporters.ApplicationID.BTT_SITE_AUDITOR:
                    case Reporters.ApplicationID.BACNET_TEST_SERVER:
                    case Reporters.ApplicationID.BTT_SITE_MONITOR_SERVICE:
                    case Reporters.ApplicationID.BTT_SITE_MONITOR_CONTROL:
                    case Reporters.ApplicationID.BEHAVIOR_VERIFICATION_AGENT:
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyVendorIdentifier("Contoso Devices Ltd."));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyVendorName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "Contoso Devices Ltd."));
                        break;

                    default:
                        Reports.MessagePanic("m2523 - 2222"); // Is it OK to use type object in Jenkins?
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyVendorIdentifier("Contoso Devices Ltd."));
                        bacnetDeviceObject.EstablishPropertyWithUpdate(
                            new BACnetPropertyVendorName(BACnetDatatypeCharacterString.BACnetEncoding.UTF8,
                                "Contoso Devices Ltd."));
                        break;
                }

                // Firmware and application software version both publish the running product
                // version string.
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyFirmwareRevision(
                    BACnetDatatypeCharacterString.BACnetEncoding.UTF8, Reports.productVersion));
                bacnetDeviceObject.EstablishPropertyWithUpdate(
                    new BACnetPropertyApplicationSoftwareVersion(
                        BACnetDatatypeCharacterString.BACnetEncoding.UTF8, Reports.productVersion));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyProtocolVersion(1));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyProtocolRevision(8));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyAPDUtimeout(3000));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyNumberofAPDUretries(3));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertySystemStatus(
                    BACnetPropertySystemStatus.DEVICE_STATUS.OPERATIONAL));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyDeviceAddressBinding());

                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyDatabaseRevision(0));
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyStatusFlags());
                bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyObjectType(BACnetEnums.OBJECT_TYPE.DEVICE));
                // The update call's return value is cast back so the device's own DEVICE type can
                // be marked as supported.
                var ots = bacnetDeviceObject.EstablishPropertyWithUpdate(
                    new BACnetPropertyObjectTypesSupported()) as BACnetPropertyObjectTypesSupported;
                ots.SetObjectType(BACnetEnums.OBJECT_TYPE.DEVICE, true);
            }

            #endregion

            // This runs for local and non-local devices alike, so every device built through
            // SetupCommon has an object list.
            bacnetDeviceObject.EstablishPropertyWithUpdate(new BACnetPropertyObjectList());

            // Adding the device's own identifier makes the list non-empty from the start, which
            // matches the first-element check in ConfirmObjectListRead.
            bacnetDeviceObject.propertyObjectList.Append(bacnetDeviceObject.propObjectID.objectID);
        }

        #region Constructors

        /// <summary>
        /// Copies the node through the base constructor only. No device object is created here.
        /// </summary>
        public BACnetDevice(BACnetNode dev) : base(dev)
        {
        }

        /// <summary>
        ///     Upgrade this device when we get the I-Am that sealed its fate.  This should only be used to
        ///     transition from a Node to a Device object.
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="iam"></param>
        public BACnetDevice(BACnetNode dev, APDUUnconfirmedServiceRequestIAm iam) : base(dev)
        {
            // Intended only for upgrading a plain node. If dev is already a device, this reports a
            // panic and applies none of the I-Am data.
            if (dev is BACnetDevice)
                Reports.MessagePanic($"m2469 - we should not be trying to upgrade device [{dev}] to [{iam}]");
            else
                EmbellishWithIAm(iam);
        }

        /// <summary>
        /// Creates the device object for the given instance but adds no properties and no object
        /// list, unlike SetupCommon.
        /// </summary>
        public BACnetDevice(BACnetNode dev, uint instance) : base(dev)
        {
            var device = EstablishObject(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE,
                instance));
        }

        /// <summary>
        ///     For BACnetRouteDynamic
        /// </summary>
        /// <param name="route"></param>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        public BACnetDevice(BACnetRouteDynamic route, uint instance, string name = null) : base(route)
        {
            // Creates the device object and, when a name is given, an OBJECT_NAME property built
            // from it.
            var device = EstablishObject(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE,
                instance));

            if (name != null)
            {
                var prop = BACnetProperty.Factory(device, PROPERTY_ID.OBJECT_NAME,
                    new BACnetDatatypeCharacterString(name));
                device.EstablishProperty(prop);
            }
        }

        /// <summary>
        ///     For BACnetRouteDirect
        /// </summary>
        /// <param name="route"></param>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        public BACnetDevice(BACnetRouteDirect route, uint instance, string name = null) : base(route)
        {
            // Same as the dynamic-route constructor: a device object, plus an OBJECT_NAME property
            // when a name is supplied.
            var device = EstablishObject(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE,
                instance));

            if (name != null)
            {
                var prop = BACnetProperty.Factory(device, PROPERTY_ID.OBJECT_NAME,
                    new BACnetDatatypeCharacterString(name));
                device.EstablishProperty(prop);
            }
        }

        /// <summary>
        ///     For "concreteDevice"
        /// </summary>
        /// <param name="bacnetManager"></param>
        /// <param name="route"></param>
        /// <param name="instance"></param>
        public BACnetDevice(BACnetManager bacnetManager, BACnetRouteDynamic route, uint instance) : base(route)
        {
            // concreteDevice is not set here and stays false, so SetupCommon adds only the device
            // object and its object list, without the local property block.
            SetupCommon(instance);
        }

        /// <summary>
        ///     Used for BIU when running as hosted or standalone; also when manager is creating
        ///     BACnetDevices for tests.
        /// </summary>
        /// <param name="bacnetManager"></param>
        /// <param name="instance"></param>
        /// <param name="localDevice"></param>
        public BACnetDevice(BACnetManager bacnetManager, uint instance, bool localDevice = false) : base(bacnetManager, null)
        {
            // The base node gets a null route. localDevice decides whether SetupCommon publishes
            // the fixed local properties.
            concreteDevice = localDevice;

            SetupCommon(instance);
        }

        public BACnetDevice(BACnetInPacket pkt) : base(pkt.bacnetManager, new BACnetRouteDirect(pkt))
        {
            // Only an I-Am packet populates the device. Any other message leaves it without a
            // device object, so bacnetDeviceObject stays null. The route is always taken from the
            // packet.
            if (pkt.bacnetMessage is APDUUnconfirmedServiceRequestIAm)
                try
                {
                    var iam = (APDUUnconfirmedServiceRequestIAm)pkt.bacnetMessage;
                    // The device object comes from the I-Am's identifier, and vendor, segmentation
                    // and max APDU are then copied onto it.
                    EstablishObject(iam.objectID);
                    bacnetDeviceObject.vendorID = iam.vendorID;
                    bacnetDeviceObject.EstablishPropertyWithUpdate(iam.segmentationSupported);
                    bacnetDeviceObject.EstablishPropertyWithUpdate(iam.maxAPDUlen);
                }
                catch (Exception e)
                {
                    // On failure the identifier is rebuilt with type DEVICE and the same instance
                    // number, and the same properties are applied again. An exception raised
                    // inside this handler escapes the constructor.
                    Reports.MessagePanic("m1820", e);
                    var iam = (APDUUnconfirmedServiceRequestIAm)pkt.bacnetMessage;
                    EstablishObject(
                        new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE,
                            iam.objectID.objectInstance));
                    bacnetDeviceObject.vendorID = iam.vendorID;
                    bacnetDeviceObject.EstablishPropertyWithUpdate(iam.segmentationSupported);
                    bacnetDeviceObject.EstablishPropertyWithUpdate(iam.maxAPDUlen);
                }
        }

        public BACnetDevice(BACnetInPacket pkt, BACnetDatatypeObjectIdentifier objectID) : this(pkt)
        {
            // Adds a further object after the I-Am setup. If it matches an object already present,
            // EstablishObject returns the existing one instead of adding a duplicate.
            EstablishObject(objectID);
        }

        public BACnetDevice(ReqTypeIAm resp) : this(resp.bacnetInPacket)
        {
            // Adds the responder's device identifier after the packet constructor has processed
            // the I-Am.
            EstablishObject(resp.deviceObjectID);
        }

        #endregion

        public override string ToString()
        {
            // The device object identifier is preferred, then the route, then an empty string.
            // PacketQueue labels in this class use this text.
            if (bacnetDeviceObject != null && bacnetDeviceObject.propObjectID != null)
                return bacnetDeviceObject.propObjectID.ToString();
            if (bacnetRoute != null) return bacnetRoute.ToString();
            return "";
        }

        public bool ConfirmProtocolServiceSupported(APDUUnconfirmedService.UNCONFIRMED_SERVICE service)
        {
            var retval = false;

            // The result of the read is ignored. Support is decided only by whether the property
            // is present afterwards and has the matching service bit set.
            ConfirmProtocolServicesSupportedRead();

            if (propertyProtocolServices == null)
            {
                Reports.MessageTodo("m0162");
                return false;
            }

            if (propertyProtocolServices.GetService(service))
                retval = true;
            return retval;
        }

        public bool ConfirmProtocolServiceSupported(APDUConfirmedService.CONFIRMED_SERVICE service)
        {
            var retval = false;

            // Same flow as the unconfirmed-service overload, but for a confirmed service.
            ConfirmProtocolServicesSupportedRead();

            if (propertyProtocolServices == null)
            {
                Reports.MessageTodo("m0163");
                return false;
            }

            if (propertyProtocolServices.GetService(service)) retval = true;
            return retval;
        }

        /// <summary>
        ///     This version is used in YesNo validations.
        /// </summary>
        /// <param name = "svcToConfirm"></param>
        /// <returns></returns>
        public bool ConfirmProtocolServiceSupported(BACnetEnums.SERVICES_SUPPORTED svcToConfirm,
            bool reconfirm = false)
        {
            var retval = false;

            // With reconfirm set, the stored property is ignored and the list is read from the
            // device again.
            ConfirmProtocolServicesSupportedRead(reconfirm);

            if (propertyProtocolServices == null)
            {
                Reports.MessageTodo("m0363");
                return false;
            }

            if (propertyProtocolServices.GetService(svcToConfirm)) retval = true;
            return retval;
        }

        /// <summary>
        ///     This is just kind of vestigial right now; there is a more "generic" way of accomplishing
        ///     this with
        ///     BACnetProperty.Read()
        /// </summary>
        /// <param name="propertyID"></param>
        /// <returns></returns>
        public bool EnsurePropertyRead(PROPERTY_ID propertyID)
        {
            // The property is read at most once here, with 3 retries. Afterwards, a property that
            // is still unread gives false.
            var p = bacnetDeviceObject.EstablishProperty(propertyID);
            if (p.neverRead) p.Read(-1, false, 3);
            return p.neverRead == false;
        }

        public bool ConfirmProtocolServicesSupportedRead(bool reconfirm = false)
        {
            // Any stored property counts, whether it was set locally or read earlier, so no
            // network read takes place.
            if (!reconfirm)
            {
                var userSetProperty = bacnetDeviceObject.FindProperty(PROPERTY_ID.PROTOCOL_SERVICES_SUPPORTED);
                if (userSetProperty != null) return true;
            }

            // It's incumbent upon the device to know its own Protocol_Services_Supported.
            var prop = bacnetDeviceObject.ReadProperty(PROPERTY_ID.PROTOCOL_SERVICES_SUPPORTED, -1, true, 3,
                "tpde00227", null);

            return prop != null;
        }

        /// <summary>
        ///     For dup checking beyond just references
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Two devices are equal whenever their routes are equal, whatever their object lists
            // or instances.
            if (!(obj is BACnetDevice device))
                return false;

            if (device.bacnetRoute.Equals(bacnetRoute))
                return true;

            return false;
        }

        public BACnetObject FindObject(BACnetDatatypeObjectIdentifier ooi)
        {
            // A DEVICE identifier always returns the device object, whatever instance it names.
            switch (ooi.objectType)
            {
                case BACnetEnums.OBJECT_TYPE.DEVICE:
                    return bacnetDeviceObject;

                default:
                    lock (listOfObjects)
                    {
                        // Each stored object is compared with the identifier through the object's
                        // own Equals, under the list lock.
                        foreach (var obj in listOfObjects)
                            if (obj.Equals(ooi))
                                return obj;

                        if (autoCreateObjects)
                        {
                            Reports.MessageTodo(
                                "m2211 - Who uses this - we should be using EstablishObject if we want to optionally create object?");

                            Reports.MessageNotify(
                                "Autocreating object (change autoCreateObjects flag if this is not desired): " +
                                ooi);
                            // The new object is stored, so later lookups for the same identifier
                            // find it instead of creating another.
                            var obj = BACnetObject.Factory(this, ooi);
                            listOfObjects.Add(obj);
                            return obj; // store and recall
                        }
                    }

                    // Reached only when no match was found and automatic creation is off.
                    return null;
            }
        }

        public override int GetHashCode()
        {
            // unchecked lets the sum of the two hash codes wrap around instead of throwing on
            // overflow.
            return unchecked(base.GetHashCode() + bacnetRoute.GetHashCode());
        }

        /// <summary>
        /// Reads the device object's OBJECT_LIST with errors tolerated. A null result casts to
        /// null, while a property of another type throws InvalidCastException.
        /// </summary>
        public BACnetPropertyObjectList ReadObjectList(uint retries = 3)
        {
            var prop = ReadProperty(PROPERTY_ID.OBJECT_LIST, true, retries);
            return (BACnetPropertyObjectList)prop;
        }

        public BACnetObject EstablishObject(BACnetDatatypeObjectIdentifier obj)
        {
            // Holding the lock across both the search and the add means concurrent calls for one
            // identifier get one shared object rather than two.
            lock (listOfObjects)
            {
                // Entries that lack an identifier are skipped rather than compared.
                foreach (var o in listOfObjects)
                    if (o != null && o.propObjectID != null && o.propObjectID.objectID != null &&
                        o.propObjectID.objectID.Equals(obj))
                        if (o.propObjectID.objectID.Equals(obj))
                            return o;
                // didnt find the object, create it so it can be tracked - useful for blanket reads
                var bacnetObject = BACnetObject.Factory(this, obj);
                listOfObjects.Add(bacnetObject);
                return bacnetObject;
            }
        }

        public void EmbellishWithIAm(APDUUnconfirmedServiceRequestIAm apduIam)
        {
            // A device object is created from the I-Am identifier only if none exists yet. Vendor,
            // segmentation and max APDU are then recorded through EstablishProperty.
            if (bacnetDeviceObject == null) EstablishObject(apduIam.objectID);
            bacnetDeviceObject.EstablishProperty(apduIam.vendorID);
            bacnetDeviceObject.EstablishProperty(apduIam.segmentationSupported);
            bacnetDeviceObject.EstablishProperty(apduIam.maxAPDUlen);
        }

        /// <summary>
        ///     Use this to allow extension of device with information obtained during IAM exchange.
        /// </summary>
        /// <param name="exchange"></param>
        public void EmbellishWithExchange(ExchangeType exchange)
        {
            if (exchange is ReqTypeIAm)
            {
                var iam = ((ReqTypeIAm)exchange).GetBACnetAPDU() as APDUUnconfirmedServiceRequestIAm;
                EmbellishWithIAm(iam);
            }
            else
            {
                Reports.MessageTodo("m2525 - we need to update our object (establishproperties)");
            }
        }

        /// <summary>
        ///     Makes this device real.
        ///     Go out over network, asking a specific WhoIs, and upgrade this device to full knowledge
        ///     (i.e. establish real route
        ///     rather than loopback);
        /// </summary>
        /// <param name="mgr"></param>
        /// <returns></returns>
        public bool Bind(BACnetManager mgr)
        {
            // The queue is opened before the broadcast so the I-Am reply cannot arrive unobserved.
            // The queue uses this device's manager, while the broadcast goes through mgr. Any
            // exception, including an OverflowException from the checked int cast, is reported and
            // gives false.
            using (var packetQueue = new PacketQueue(bacnetManager, $"Binding {ToString()}"))
            {
                try
                {
                    mgr.SendWhoIsGlobalBroadcast(checked((int)bacnetDeviceObject.propObjectID.objectInstance));
                    // Waits up to 5000 for the next request. Anything that is not an I-Am, null
                    // included, ends the bind with false.
                    var resp = packetQueue.WaitForRequest(5000, true);
                    if (!(resp is ReqTypeIAm iam)) return false;

                    // At this point we've got everything we need to satisfy the binding.
                    bacnetRoute = resp.bacnetInPacket.route;
                }
                catch (Exception e)
                {
                    Reports.MessagePanic(e);
                    return false;
                }
            }

            return true;
        }

        public void SendIam(uint deviceInstance)
        {
            // The stored route must be a BACnetRoute, otherwise the cast throws
            // InvalidCastException.
            bacnetManager.SendIAm((BACnetRoute)bacnetRoute, deviceInstance);
        }

        public void SendIHave(BACnetDatatypeObjectIdentifier oid)
        {
            // Both the device and object identifiers in the I-Have are set from oid. The object
            // name sent is the fixed literal shown, not one read from the object.
            var bpkt = new BACnetOutPacket(bacnetManager, (BACnetRoute)bacnetRoute, APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_HAVE);

            bpkt.SetDeviceObjectID(oid);
            bpkt.SetObjectID(oid);
            bpkt.SetObjectName(new BACnetDatatypeCharacterString("m1822"));

            bpkt.EncodeAndSendPacket();
        }

        public void SendWhoHas(BACnetDatatypeCharacterString objectName)
        {
            var bpkt = new BACnetOutPacket(bacnetManager, (BACnetRoute)bacnetRoute,
                APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_HAS);

            bpkt.SetObjectName(objectName);

            bpkt.EncodeAndSendPacket();
        }

        /// <summary>
        ///     Sends a BACnet WhoIs message to a concrete device only.  If parameter not specified uses
        ///     this devices Object Instance
        /// </summary>
        public void SendWhoIs(uint? deviceInstance = null)
        {
            // The low and high limits are set to the same instance, so only that one device is
            // addressed. Without an argument, this device's own instance is used.
            var bpkt = new BACnetOutPacket(bacnetManager, (BACnetRoute)bacnetRoute,
                APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS);

            if (deviceInstance == null)
                bpkt.SetInstanceRange(bacnetDeviceObject.propObjectID.objectID.objectInstance,
                    bacnetDeviceObject.propObjectID.objectID.objectInstance);
            else
                bpkt.SetInstanceRange((uint)deviceInstance, (uint)deviceInstance);

            bpkt.EncodeAndSendPacket();
        }

        public BACnetProperty ReadProperty(PROPERTY_ID pid, bool errorsTolerated = true, uint retries = 3,
            Stopwatch latencyStopwatch = null)
        {
            if (bacnetDeviceObject.propObjectID == null)
            {
                Reports.MessageTodo("m2212 - Investigate why this is...");
                return null;
            }

            return bacnetDeviceObject.ReadProperty(pid, -1, errorsTolerated, retries, "tpde00227", latencyStopwatch);
        }

        /// <summary>
        /// Accepts every packet without inspecting it.
        /// </summary>
        private static bool DefaultNetworkLayerHandler(BACnetInPacket packet)
        {
            // We don't care, just stash the packet away - nobody can find what doesn't exist
            return true;
        }

        public BACnetDatatype ReadBACnetData(PROPERTY_ID pid)
        {
            // Delegates to the device object with index -1, matching the other whole-property
            // reads here.
            return bacnetDeviceObject.ReadBACnetData(pid, -1, false);
        }

        #region RespType and BOOLUInt[] Type

        public RespType ReadPropertyResp(PROPERTY_ID pid, int index = -1, bool timeoutsTolerated = false,
            bool errorsTolerated = false, uint timeout = 5000, uint retries = 3, Stopwatch latencyStopwatch = null)
        {
            // The target overload takes errorsTolerated before timeoutsTolerated, the reverse of
            // this signature, and the arguments are placed in that order.
            return ReadProperty(bacnetDeviceObject.propObjectID.objectID, pid, index, errorsTolerated,
                timeoutsTolerated, timeout, retries, latencyStopwatch);
        }

        /// <summary>
        ///     Did NOT want to do this "helper" business - decided better to do this to avoid
        ///     proliferation of specific read bool (etc.) functions
        ///     when major purpose of RespType was established
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool? ReadPropertyBool(BACnetDatatypeObjectIdentifier oid, PROPERTY_ID pid)
        {
            // The read runs with errors not tolerated and timeouts tolerated. A RespTypeError
            // becomes null, and any other response is converted with ToBool.
            var r = ReadProperty(oid, pid, -1, false, true);
            if (r is RespTypeError)
                return null;

            return r.ToBool();
        }

        public uint? ReadPropertyEnum(BACnetDatatypeObjectIdentifier oid, PROPERTY_ID pid)
        {
            // Same flow as ReadPropertyBool, except that the response is converted with ToUInt.
            var r = ReadProperty(oid, pid, -1, false, true);
            if (r is RespTypeError)
                return null;

            return r.ToUInt();
        }

        public RespType WriteProperty(BACnetDatatypeObjectIdentifier oid, PROPERTY_ID pid, BACnetDatatype val,
            int index = -1, bool timeoutsTolerated = false)
        {
            try
            {
                // Creates the target object if it is unknown. The write always runs with errors
                // tolerated. Any exception is reported and turned into a null return, so callers
                // must handle null.
                var o = EstablishObject(oid);
                return o.WriteProperty(pid, val, null, index, errorsTolerated: true, timeoutsTolerated: timeoutsTolerated);
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m1909", e);
            }

            return null;
        }

        /// <summary>
        ///     Reads a property of the given object of this device.
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="pid"></param>
        /// <param name="index"></param>
        /// <param name="errorsTolerated"></param>
        /// <param name="timeoutsTolerated"></param>
        /// <param name="timeout"></param>
        /// <param name="retries"></param>
        /// <param name="latencyStopwatch"></param>
        /// <returns></returns>
        public RespType ReadProperty(BACnetDatatypeObjectIdentifier oid, PROPERTY_ID pid, int index = -1,
            bool errorsTolerated = false, bool timeoutsTolerated = false, uint timeout = 5000,
            uint retries = 3, Stopwatch latencyStopwatch = null)
        {
            try
            {
                // EstablishObject adds any unknown identifier to listOfObjects before reading. The
                // object's ReadPropertyResp takes retries before timeout, which is the reverse of
                // this method's order.
                var o = EstablishObject(oid);
                return o.ReadPropertyResp(pid, index, errorsTolerated, timeoutsTolerated, retries, timeout,
                    latencyStopwatch);
            }
            finally
            {
            }
        }

        public RespType ReadPropertyMultiple(BACnetDatatypeObjectIdentifier objectId, PROPERTY_ID rpmOption,
            bool timeoutsTolerated = false, bool errorsTolerated = false)
        {
            // The queue is opened before the confirmed packet is sent so the reply is captured.
            // The wait uses a fixed 5000, not the timeout field.
            using (var packetQueue = new PacketQueue(bacnetManager, $"D1 {ToString()}", null, this))
            {
                var bpkt = new BACnetOutPacket(this);
                bpkt.SetDestinationAddress(this);
                bpkt.SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE.READ_PROP_MULTIPLE);
                bpkt.SetObjectID(objectId);
                bpkt.SetPropertyID(rpmOption);

                var invokeID = bpkt.EncodeAndSendConfirmedServicePacket();

                return packetQueue.WaitForResponse(bpkt, 5000, null, timeoutsTolerated,
                    bacnetErrorsOK: errorsTolerated);
            }
        }

        public void SetTimeLocal(BACnetTime bacnetTime)
        {
        }

        public RespType SendCOVnotificationConfirmed()
        {
            var requestCOVnotification = new APDUconfirmedServiceRequestCOVnotification();

            // Each confirmed-service helper below follows the same order: build the request with
            // its defaults, bind a packet to this device, open the queue, send, then wait 5000 for
            // the response inside the using block.
            var bpkt = new BACnetOutPacket(this, requestCOVnotification);
            using (var packetQueue =
                new PacketQueue(bacnetManager, $"{nameof(SendCOVnotificationConfirmed)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType GetEventInformation(BACnetDatatypeObjectIdentifier lastObjectID = null,
            MAX_APDU maxAPDU = MAX_APDU.UP_TO_1476)
        {
            var getEventInformation = new APDUconfirmedServiceGetEventInformation(lastObjectID, maxAPDU);
            var bpkt = new BACnetOutPacket(this, getEventInformation);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(GetEventInformation)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType SendGetAlarmSummary()
        {
            var getAlarmSummary = new APDUconfirmedServiceGetAlarmSummary();
            var bpkt = new BACnetOutPacket(this, getAlarmSummary);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(SendGetAlarmSummary)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType SendGetEnrollmentSummary()
        {
            var getEnrollmentSummary = new APDUconfirmedServiceGetEnrollmentSummary();
            var bpkt = new BACnetOutPacket(this, getEnrollmentSummary);
            using (var packetQueue =
                new PacketQueue(bacnetManager, $"{nameof(SendGetEnrollmentSummary)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType SendAtomicWriteFile()
        {
            // Refuses before anything is built or sent when writes are globally disabled.
            if (!staticsForBACnetLibrary.writeEnabled)
                throw new ProgrammingException("m1097 - Attempting to write when writes are disabled");

            var atomicWriteFile = new APDUconfirmedServiceRequestAtomicWriteFile();
            var bpkt = new BACnetOutPacket(this, atomicWriteFile);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(SendAtomicWriteFile)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType SendAtomicReadFile()
        {
            var atomicReadFile = new APDUconfirmedServiceRequestAtomicReadFile();
            var bpkt = new BACnetOutPacket(this, atomicReadFile);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(SendAtomicReadFile)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType SubscribeCOV(BACnetDatatypeObjectIdentifier oid, bool confirmed = true)
        {
            var apdu = new APDUconfirmedServiceRequestSubscribeCOV(oid);
            var bpkt = new BACnetOutPacket(this, apdu);

            // Asks for a subscription lifetime of 10000 seconds, roughly 2.8 hours. confirmed
            // decides whether notifications are requested as confirmed.
            bpkt.SetLifetimeSeconds(10000);
            bpkt.SetConfirmedNotifications(confirmed);

            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(SubscribeCOV)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType UnsubscribeCOV(BACnetDatatypeObjectIdentifier oid)
        {
            var requestSubscribeCOV = new APDUconfirmedServiceRequestSubscribeCOV(oid);
            var bpkt = new BACnetOutPacket(this, requestSubscribeCOV);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(UnsubscribeCOV)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType ReinitializeDevice()
        {
            var requestReinitializeDevice = new APDUconfirmedServiceRequestReinitializeDevice();
            var bpkt = new BACnetOutPacket(this, requestReinitializeDevice);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(ReinitializeDevice)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        /// <summary>
        ///     Subclause: 13.23.1.1.4.2
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public RespType ReadRange(PROPERTY_ID prop, int start, int count)
        {
            // The range read targets a property of the device object itself, starting at start and
            // covering count items.
            var apdu = new APDUconfirmedServiceRequestReadRange(bacnetDeviceObject, prop,
                new RangePosition(start, count));

            var bpkt = new BACnetOutPacket(this, apdu);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(ReinitializeDevice)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType DeviceCommunicationsControl(BACnetEnums.COMMUNICATION_ENABLE_DISABLE enable)
        {
            // Sends only the enable or disable choice, with no duration or password.
            var requestDeviceCommunicationControl =
                new APDUconfirmedServiceRequestDeviceCommunicationControl(enable);
            var bpkt = new BACnetOutPacket(this, requestDeviceCommunicationControl);
            using (var packetQueue = new PacketQueue(bacnetManager, $"{nameof(ReinitializeDevice)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        public RespType AddListElement(PROPERTY_ID pid, BACnetDatatype newListElement)
        {
            // Delegates straight to the device object, which performs the list change on its own
            // property.
            return bacnetDeviceObject.AddListElement(pid, newListElement);
        }

        public RespType RemoveListElement(PROPERTY_ID pid, BACnetDatatype newListElement)
        {
            return bacnetDeviceObject.RemoveListElement(pid, newListElement);
        }

        public RespType SendEventNotificationConfirmed()
        {
            var requestEventNotification = new APDUconfirmedServiceEventNotification();
            var bpkt = new BACnetOutPacket(this, requestEventNotification);
            using (var packetQueue =
                new PacketQueue(bacnetManager, $"{nameof(SendEventNotificationConfirmed)} {ToString()}", null, this))
            {
                bpkt.EncodeAndSendConfirmedServicePacket();
                return packetQueue.WaitForResponse(5000);
            }
        }

        #endregion

        /// <summary>
        ///     Sends a time synchronization, waits 2 seconds to allow for run time, then verifies
        ///     the device's date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        public void SetTimeLocal(DateTime dateTime)
        {
            // The delay is added to the expected time because the device clock keeps running
            // during the sleep. Example: setting 12:00:00 expects about 12:00:02 on readback,
            // within the tolerance of 10 passed to the time comparison.
            var delayTimeSeconds = 2;
            var timeSynch = new APDUUnconfirmedServiceRequestTimeSynch();
            timeSynch.time = new BACnetTime(dateTime);
            timeSynch.date = new BACnetDate(dateTime);

            // The time synch is unconfirmed, so success is judged only by reading the clock back
            // after the pause.
            var bpkt = new BACnetOutPacket((BACnetRoute)bacnetRoute, timeSynch);

            bpkt.EncodeAndSendPacket();
            Thread.Sleep(checked(delayTimeSeconds * 1000));
            // Both reads run with errors not tolerated. The date is compared with dateTime as
            // given, and the time with dateTime plus the delay. A mismatch throws a
            // ProtocolException marked TestNotRun.
            var date = ReadProperty(PROPERTY_ID.LOCAL_DATE, false) as BACnetPropertyLocalDate;
            var time = ReadProperty(PROPERTY_ID.LOCAL_TIME, false) as BACnetPropertyLocalTime;
            if (!date.Equals(dateTime))
                throw new ProtocolException(
                    "tpde00760 - We were unable to change the Date in the IUT.",
                    ProtocolException.ExceptionType.TestNotRun);
            if (!time.Equals(dateTime.Add(new TimeSpan(0, 0, delayTimeSeconds)),
                10)) //Time set doesnt mean it will be exactly the same.
                throw new ProtocolException(
                    "tpde00847 - We were unable to change the Time in the IUT.",
                    ProtocolException.ExceptionType.TestNotRun);
        }

        /// <summary>
        /// Uses ourInstance, so a device without a device object shows "0".
        /// </summary>
        public override string InstanceAsString => ourInstance.ToString();

        public static BACnetDevice UpgradeToDeviceIfNecessary(BACnetNode original,
            APDUUnconfirmedServiceRequestIAm iam)
        {
            // An existing device is updated in place and returned as the same object. A router
            // becomes a BACnetRouterDevice, and any other node becomes a new BACnetDevice. Callers
            // should replace their reference to original with the returned object.
            if (original is BACnetDevice)
            {
                ((BACnetDevice)original).EmbellishWithIAm(iam);
                return original as BACnetDevice;
            }

            if (original is BACnetRouter) return new BACnetRouterDevice(original, iam);

            return new BACnetDevice(original, iam);
        }

        public static BACnetDevice UpgradeToDeviceIfNecessary(BACnetNode original,
            BACnetDatatypeObjectIdentifier oid)
        {
            // Devices, router devices included, are returned unchanged. Any other node, even one
            // that is not a router, is replaced by a new BACnetRouterDevice for the identifier's
            // instance.
            if (original is BACnetRouterDevice) return original as BACnetDevice;
            if (original is BACnetDevice) return original as BACnetDevice;

            return new BACnetRouterDevice(original, oid.objectInstance);
        }

        public static BACnetDevice UpgradeToDeviceIfNecessary(BACnetNode original, BACnetProperty prop)
        {
            // Expects an object identifier property. An unexpected property or value is reported
            // as a panic before the identifier is passed on to the identifier overload.
            var opid = prop as BACnetPropertyObjectIdentifier;
            if (opid == null)
                Reports.MessagePanic($"m2650 - Unexpected property [{prop}] upgrading BACnetNode [{original}]");

            var oid = opid.value as BACnetDatatypeObjectIdentifier;
            if (oid == null)
                Reports.MessagePanic($"m2651 - Unexpected OID [{opid}] upgrading BACnetNode [{original}]");

            return UpgradeToDeviceIfNecessary(original, oid);
        }
    }
}
