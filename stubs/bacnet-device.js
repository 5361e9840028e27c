// Stand-in for a BACnet/IP device, for the BACnet browser's runs and tests (a real device is not
// available). Loopback only: it binds 127.0.0.1 on the given port, its broadcast address is
// 127.0.0.1 too, and it answers every request unicast to the requester's address and port.
// It holds a Device object and six objects (AI, AO, AV, BI, BO, BV) in memory and answers
// Who-Is, ReadProperty, ReadPropertyMultiple, WriteProperty (real priority arrays) and SubscribeCOV
// (with COV notifications) from those values.
//
// Usage: node stubs/bacnet-device.js <port> <device-instance>     e.g. 47809 1234

'use strict';

const Bacnet = require('@bacnet-js/client');
const BacnetClient = Bacnet.default;
const { ObjectType, PropertyIdentifier: P, ApplicationTag: T, ErrorClass, ErrorCode, EngineeringUnits, EventState, Reliability, Segmentation, DeviceStatus,
    Polarity, StatusFlags, ServicesSupported, ObjectTypesSupported, StatusFlagsBitString,
    ServicesSupportedBitString, ObjectTypesSupportedBitString, ASN1_ARRAY_ALL } = Bacnet;

const port = parseInt(process.argv[2], 10);
const deviceInstance = parseInt(process.argv[3], 10);
if (!(port > 0 && port < 65536) || !(deviceInstance >= 0 && deviceInstance < 4194303)) {
    console.error('usage: node bacnet-device.js <port> <device-instance>');
    process.exit(2);
}

const VENDOR_ID = 999;
const WILDCARD_INSTANCE = 4194303;
const ARRAY_PROPS = [P.OBJECT_LIST, P.PRIORITY_ARRAY, P.PROPERTY_LIST];
const OPTIONAL_PROPS = [P.DESCRIPTION, P.LOCATION, P.RELIABILITY, P.ACTIVE_TEXT, P.INACTIVE_TEXT];
const COMMANDABLE = [ObjectType.ANALOG_OUTPUT, ObjectType.ANALOG_VALUE, ObjectType.BINARY_OUTPUT,
    ObjectType.BINARY_VALUE];
const ANALOG = [ObjectType.ANALOG_INPUT, ObjectType.ANALOG_OUTPUT, ObjectType.ANALOG_VALUE];

// ---- the objects: key "type:instance" -> { id, props: Map(propertyId -> array of app data) } ----

const objects = new Map();
const key = (id) => id.type + ':' + id.instance;
const str = (s) => [{ type: T.CHARACTER_STRING, value: s }];
const enm = (v) => [{ type: T.ENUMERATED, value: v }];
const uns = (v) => [{ type: T.UNSIGNED_INTEGER, value: v }];
const real = (v) => [{ type: T.REAL, value: v }];
const bool = (v) => [{ type: T.BOOLEAN, value: v }];
const NULL = { type: T.NULL, value: null };

function addObject(type, instance, name, description, extra) {
    const id = { type, instance };
    const props = new Map([
        [P.OBJECT_IDENTIFIER, [{ type: T.OBJECTIDENTIFIER, value: id }]],
        [P.OBJECT_NAME, str(name)],
        [P.OBJECT_TYPE, enm(type)],
        [P.DESCRIPTION, str(description)],
    ]);
    for (const [p, v] of extra) props.set(p, v);
    props.set(P.PROPERTY_LIST, [...props.keys()]
        .filter((p) => ![P.OBJECT_IDENTIFIER, P.OBJECT_NAME, P.OBJECT_TYPE].includes(p))
        .concat(P.PROPERTY_LIST)
        .map((p) => ({ type: T.ENUMERATED, value: p })));
    objects.set(key(id), { id, props });
}

function pointProps(type, presentValue, units) {
    const list = [
        [P.PRESENT_VALUE, presentValue],
        [P.STATUS_FLAGS, [{ type: T.BIT_STRING, value: new StatusFlagsBitString() }]],
        [P.EVENT_STATE, enm(EventState.NORMAL)],
        [P.RELIABILITY, enm(Reliability.NO_FAULT_DETECTED)],
        [P.OUT_OF_SERVICE, bool(false)],
    ];
    if (ANALOG.includes(type)) {
        list.push([P.UNITS, enm(units)]);
    } else {
        if (type !== ObjectType.BINARY_VALUE) list.push([P.POLARITY, enm(Polarity.NORMAL)]);
        list.push([P.ACTIVE_TEXT, str('On')], [P.INACTIVE_TEXT, str('Off')]);
    }
    if (COMMANDABLE.includes(type)) {
        list.push([P.PRIORITY_ARRAY, new Array(16).fill(NULL)],
            [P.RELINQUISH_DEFAULT, presentValue]);
    }
    return list;
}

addObject(ObjectType.ANALOG_INPUT, 1, 'AI-1 Room Temperature', 'Analog input stand-in',
    pointProps(ObjectType.ANALOG_INPUT, real(21.5), EngineeringUnits.DEGREES_CELSIUS));
addObject(ObjectType.ANALOG_OUTPUT, 1, 'AO-1 Valve Position', 'Analog output stand-in',
    pointProps(ObjectType.ANALOG_OUTPUT, real(0), EngineeringUnits.PERCENT));
addObject(ObjectType.ANALOG_VALUE, 1, 'AV-1 Setpoint', 'Analog value stand-in',
    pointProps(ObjectType.ANALOG_VALUE, real(20), EngineeringUnits.DEGREES_CELSIUS));
addObject(ObjectType.BINARY_INPUT, 1, 'BI-1 Occupancy', 'Binary input stand-in',
    pointProps(ObjectType.BINARY_INPUT, enm(0)));
addObject(ObjectType.BINARY_OUTPUT, 1, 'BO-1 Fan Command', 'Binary output stand-in',
    pointProps(ObjectType.BINARY_OUTPUT, enm(0)));
addObject(ObjectType.BINARY_VALUE, 1, 'BV-1 Enable', 'Binary value stand-in',
    pointProps(ObjectType.BINARY_VALUE, enm(0)));

const deviceId = { type: ObjectType.DEVICE, instance: deviceInstance };
const objectList = [deviceId, ...[...objects.values()].map((o) => o.id)]
    .map((id) => ({ type: T.OBJECTIDENTIFIER, value: id }));
addObject(ObjectType.DEVICE, deviceInstance, 'Stand-in Device ' + deviceInstance,
    'BACnet/IP device stand-in on loopback', [
        [P.SYSTEM_STATUS, enm(DeviceStatus.OPERATIONAL)],
        [P.VENDOR_NAME, str('Stand-in Vendor')],
        [P.VENDOR_IDENTIFIER, uns(VENDOR_ID)],
        [P.MODEL_NAME, str('Stand-in Device')],
        [P.FIRMWARE_REVISION, str('1.0')],
        [P.APPLICATION_SOFTWARE_VERSION, str('1.0.0')],
        [P.LOCATION, str('127.0.0.1 (loopback)')],
        [P.PROTOCOL_VERSION, uns(1)],
        [P.PROTOCOL_REVISION, uns(14)],
        [P.PROTOCOL_SERVICES_SUPPORTED, [{ type: T.BIT_STRING, value: new ServicesSupportedBitString(
            ServicesSupported.SUBSCRIBE_COV, ServicesSupported.READ_PROPERTY,
            ServicesSupported.READ_PROPERTY_MULTIPLE, ServicesSupported.WRITE_PROPERTY,
            ServicesSupported.WHO_IS) }]],
        [P.PROTOCOL_OBJECT_TYPES_SUPPORTED, [{ type: T.BIT_STRING,
            value: new ObjectTypesSupportedBitString(ObjectTypesSupported.ANALOG_INPUT,
                ObjectTypesSupported.ANALOG_OUTPUT, ObjectTypesSupported.ANALOG_VALUE,
                ObjectTypesSupported.BINARY_INPUT, ObjectTypesSupported.BINARY_OUTPUT,
                ObjectTypesSupported.BINARY_VALUE, ObjectTypesSupported.DEVICE) }]],
        [P.OBJECT_LIST, objectList],
        [P.MAX_APDU_LENGTH_ACCEPTED, uns(1476)],
        [P.SEGMENTATION_SUPPORTED, enm(Segmentation.NO_SEGMENTATION)],
        [P.APDU_TIMEOUT, uns(3000)],
        [P.NUMBER_OF_APDU_RETRIES, uns(3)],
        [P.DEVICE_ADDRESS_BINDING, []],
        [P.DATABASE_REVISION, uns(1)],
    ]);

// ---- reading ----

class BacnetError extends Error {
    constructor(errorClass, errorCode) {
        super('error ' + ErrorClass[errorClass] + '/' + ErrorCode[errorCode]);
        this.errorClass = errorClass;
        this.errorCode = errorCode;
    }
}

function findObject(id) {
    const realId = id.type === ObjectType.DEVICE && id.instance === WILDCARD_INSTANCE ? deviceId : id;
    const obj = objects.get(key(realId));
    if (!obj) throw new BacnetError(ErrorClass.OBJECT, ErrorCode.UNKNOWN_OBJECT);
    return obj;
}

function readValue(obj, propertyId, index) {
    const value = obj.props.get(propertyId);
    if (!value) throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.UNKNOWN_PROPERTY);
    if (index === ASN1_ARRAY_ALL) return value;
    if (!ARRAY_PROPS.includes(propertyId)) {
        throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.PROPERTY_IS_NOT_AN_ARRAY);
    }
    if (index === 0) return uns(value.length);
    if (index > value.length) throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.INVALID_ARRAY_INDEX);
    return [value[index - 1]];
}

function expandProperties(obj, propertyId) {
    const all = [...obj.props.keys()];
    if (propertyId === P.ALL) return all;
    if (propertyId === P.REQUIRED) return all.filter((p) => !OPTIONAL_PROPS.includes(p));
    if (propertyId === P.OPTIONAL) return all.filter((p) => OPTIONAL_PROPS.includes(p));
    return null;
}

// ---- writing ----

function coerce(obj, value) {
    const analog = ANALOG.includes(obj.id.type);
    if (analog && [T.REAL, T.DOUBLE, T.UNSIGNED_INTEGER, T.SIGNED_INTEGER].includes(value.type)) {
        return { type: T.REAL, value: value.value };
    }
    if (!analog && [T.ENUMERATED, T.UNSIGNED_INTEGER].includes(value.type)) {
        if (value.value !== 0 && value.value !== 1) {
            throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.VALUE_OUT_OF_RANGE);
        }
        return { type: T.ENUMERATED, value: value.value };
    }
    throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.INVALID_DATA_TYPE);
}

function updatePresentValue(obj) {
    const active = obj.props.get(P.PRIORITY_ARRAY).find((slot) => slot.type !== T.NULL);
    obj.props.set(P.PRESENT_VALUE, active ? [active] : obj.props.get(P.RELINQUISH_DEFAULT));
}

function writeValue(obj, propertyId, index, values, priority) {
    if (!obj.props.has(propertyId)) throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.UNKNOWN_PROPERTY);
    if (index !== ASN1_ARRAY_ALL && !ARRAY_PROPS.includes(propertyId)) {
        throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.PROPERTY_IS_NOT_AN_ARRAY);
    }
    const commandable = COMMANDABLE.includes(obj.id.type);
    const value = values[0];
    if (!value || values.length !== 1) throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.INVALID_DATA_TYPE);
    if (propertyId === P.PRESENT_VALUE && commandable) {
        const slots = obj.props.get(P.PRIORITY_ARRAY).slice();
        slots[priority - 1] = value.type === T.NULL ? NULL : coerce(obj, value);
        obj.props.set(P.PRIORITY_ARRAY, slots);
        updatePresentValue(obj);
    } else if (propertyId === P.PRESENT_VALUE && obj.props.get(P.OUT_OF_SERVICE)[0].value) {
        obj.props.set(P.PRESENT_VALUE, [coerce(obj, value)]);
    } else if (propertyId === P.RELINQUISH_DEFAULT) {
        obj.props.set(P.RELINQUISH_DEFAULT, [coerce(obj, value)]);
        updatePresentValue(obj);
    } else if (propertyId === P.OUT_OF_SERVICE) {
        if (value.type !== T.BOOLEAN) throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.INVALID_DATA_TYPE);
        obj.props.set(P.OUT_OF_SERVICE, bool(value.value));
        obj.props.set(P.STATUS_FLAGS, [{ type: T.BIT_STRING,
            value: value.value ? new StatusFlagsBitString(StatusFlags.OUT_OF_SERVICE) : new StatusFlagsBitString() }]);
    } else {
        throw new BacnetError(ErrorClass.PROPERTY, ErrorCode.WRITE_ACCESS_DENIED);
    }
}

// ---- COV subscriptions ----

let subscriptions = [];

function covValues(obj) {
    return [
        { property: { id: P.PRESENT_VALUE }, value: obj.props.get(P.PRESENT_VALUE) },
        { property: { id: P.STATUS_FLAGS }, value: obj.props.get(P.STATUS_FLAGS) },
    ];
}

function notify(sub, obj) {
    const remaining = sub.expires ? Math.max(0, Math.round((sub.expires - Date.now()) / 1000)) : 0;
    console.log('  -> ' + (sub.confirmed ? 'confirmed' : 'unconfirmed') + ' COV notification to '
        + sub.receiver.address + ' process ' + sub.processId + ' ' + name(obj.id));
    if (sub.confirmed) {
        client.confirmedCOVNotification(sub.receiver, obj.id, sub.processId, deviceInstance, remaining,
            covValues(obj)).catch((err) => console.log('  COV notification to ' + sub.receiver.address
            + ' failed: ' + err.message));
    } else {
        client.unconfirmedCOVNotification(sub.receiver, sub.processId, deviceInstance, obj.id, remaining,
            covValues(obj));
    }
}

function notifyChanged(obj, before) {
    const after = JSON.stringify([obj.props.get(P.PRESENT_VALUE), obj.props.get(P.STATUS_FLAGS)]);
    if (after === before) return;
    subscriptions = subscriptions.filter((s) => !s.expires || s.expires > Date.now());
    for (const sub of subscriptions) {
        if (sub.objectKey === key(obj.id)) notify(sub, obj);
    }
}

// ---- the BACnet/IP side ----

function name(id) {
    return ObjectType[id.type] + ':' + id.instance;
}

function propName(id, index) {
    return (P[id] || id) + (index === ASN1_ARRAY_ALL || index === undefined ? '' : '[' + index + ']');
}

function replyError(content, err) {
    if (!(err instanceof BacnetError)) throw err;
    console.log('  -> ' + err.message);
    client.errorResponse(content.header.sender, content.service, content.invokeId, err.errorClass, err.errorCode);
}

const client = new BacnetClient({ port, interface: '127.0.0.1', broadcastAddress: '127.0.0.1', reuseAddr: false });

client.on('listening', () => console.log('listening 127.0.0.1:' + port + ' device ' + deviceInstance));

client.on('error', (err) => {
    console.error('error: ' + err.message);
    process.exit(1);
});

client.on('whoIs', (content) => {
    const { lowLimit, highLimit } = content.payload;
    console.log('who-is from ' + content.header.sender.address
        + (lowLimit !== undefined ? ' range ' + lowLimit + '-' + highLimit : ''));
    if (lowLimit !== undefined && (deviceInstance < lowLimit || deviceInstance > highLimit)) return;
    console.log('  -> i-am device ' + deviceInstance);
    client.iAmResponse(content.header.sender, deviceInstance, Segmentation.NO_SEGMENTATION, VENDOR_ID);
});

client.on('readProperty', (content) => {
    const { objectId, property } = content.payload;
    console.log('read-property from ' + content.header.sender.address + ' ' + name(objectId) + ' '
        + propName(property.id, property.index));
    try {
        const obj = findObject(objectId);
        const value = readValue(obj, property.id, property.index);
        client.readPropertyResponse(content.header.sender, content.invokeId, obj.id, property, value);
    } catch (err) {
        replyError(content, err);
    }
});

client.on('readPropertyMultiple', (content) => {
    console.log('read-property-multiple from ' + content.header.sender.address + ' '
        + content.payload.properties.map((spec) => name(spec.objectId) + ' ('
        + spec.properties.map((p) => propName(p.id, p.index)).join(', ') + ')').join('; '));
    const results = [];
    let firstError = null;
    let anyValue = false;
    for (const spec of content.payload.properties) {
        const values = [];
        let obj = null;
        let objectError = null;
        try {
            obj = findObject(spec.objectId);
        } catch (err) {
            objectError = err;
        }
        for (const p of spec.properties) {
            const expanded = obj && expandProperties(obj, p.id);
            for (const id of expanded || [p.id]) {
                const index = expanded ? ASN1_ARRAY_ALL : p.index;
                try {
                    if (!obj) throw objectError;
                    values.push({ property: { id, index }, value: readValue(obj, id, index) });
                    anyValue = true;
                } catch (err) {
                    if (!(err instanceof BacnetError)) throw err;
                    firstError = firstError || err;
                    values.push({ property: { id, index },
                        value: [{ value: { type: 'BacnetError', errorClass: err.errorClass, errorCode: err.errorCode } }] });
                }
            }
        }
        results.push({ objectId: obj ? obj.id : spec.objectId, values });
    }
    if (!anyValue && firstError) return replyError(content, firstError);
    client.readPropertyMultipleResponse(content.header.sender, content.invokeId, results);
});

client.on('writeProperty', (content) => {
    const { objectId, value } = content.payload;
    console.log('write-property from ' + content.header.sender.address + ' ' + name(objectId) + ' '
        + propName(value.property.id, value.property.index) + ' = '
        + JSON.stringify(value.value.map((v) => v.value)) + ' priority ' + value.priority);
    try {
        const obj = findObject(objectId);
        const before = JSON.stringify([obj.props.get(P.PRESENT_VALUE), obj.props.get(P.STATUS_FLAGS)]);
        writeValue(obj, value.property.id, value.property.index, value.value, value.priority);
        client.simpleAckResponse(content.header.sender, content.service, content.invokeId);
        notifyChanged(obj, before);
    } catch (err) {
        replyError(content, err);
    }
});

client.on('subscribeCov', (content) => {
    const p = content.payload;
    const receiver = { ...content.header.sender };
    console.log('subscribe-cov from ' + receiver.address + ' ' + name(p.monitoredObjectId) + ' process '
        + p.subscriberProcessId + (p.cancellationRequest ? ' cancel'
            : (p.issueConfirmedNotifications ? ' confirmed' : ' unconfirmed') + ' lifetime ' + p.lifetime));
    try {
        const obj = findObject(p.monitoredObjectId);
        if (obj.id.type === ObjectType.DEVICE) {
            throw new BacnetError(ErrorClass.OBJECT, ErrorCode.OPTIONAL_FUNCTIONALITY_NOT_SUPPORTED);
        }
        const objectKey = key(obj.id);
        subscriptions = subscriptions.filter((s) => !(s.receiver.address === receiver.address
            && s.processId === p.subscriberProcessId && s.objectKey === objectKey));
        client.simpleAckResponse(content.header.sender, content.service, content.invokeId);
        if (p.cancellationRequest) return;
        const sub = { receiver, processId: p.subscriberProcessId, objectKey,
            confirmed: p.issueConfirmedNotifications, expires: p.lifetime ? Date.now() + p.lifetime * 1000 : 0 };
        subscriptions.push(sub);
        notify(sub, obj);
    } catch (err) {
        replyError(content, err);
    }
});
