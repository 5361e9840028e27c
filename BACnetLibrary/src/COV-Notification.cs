using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// This is the common structure for a COV/ConfirmedCOV/COVMultiple.
    /// It is actually called a COVNotification in the spec, we're renaming it so we can distinguish it from Unconfirmed.
    /// </summary>
    public class CommonCOV
    {
        /// <summary>
        /// Essential Field
        /// ReadPropertyMultiple reply starts with this.. and then every other thing is a propertyValue thing.
        /// </summary>
        public BACnetDatatypeObjectIdentifier deviceID;

        public uint timeRemaining; // essential

        // 135.1-2013:  9.17.6.1.3 Command Prioritization

        private MessageTypeApp parentAPDU;
        /// <summary>
        /// 
        /// <ListOfValues> ::=
        ///         One or more tagged propertyIdentifier values,
        ///         each followed by an optional tagged propertyArrayIndex value,
        ///         followed by a tagged value value,
        ///         and optionally followed by a tagged priority value
        /// 
        /// * 135.1-2013 7.3.2.23.6 Command Prioritization
        /// * 
        /// </summary>
        public List<BACnetPropertyValue> propertyValues = new List<BACnetPropertyValue>();

        public CommonCOV(MessageTypeApp apdu, BACnetInPacket pkt)
        {
            parentAPDU = apdu;
            var buf = pkt.inbuf;

            apdu.processID = buf.DecodeContextTagUInt(0);

            deviceID = new BACnetDatatypeObjectIdentifier(buf, 1);
            apdu.objectID = new BACnetDatatypeObjectIdentifier(buf, 2);
            timeRemaining = buf.DecodeContextTagUInt(3);

            buf.AssertConstructedContextOpeningTag(4);
            while (!buf.CheckConstructedContextClosingTag(4))
            {
                var pv = new BACnetPropertyValue(apdu.objectID.objectType, buf);
                propertyValues.Add(pv);
            }
            buf.AssertConstructedContextClosingTag(4);
        }

        /// <summary>
        /// Stores the notified values in the monitored objects: those subscribed with SubscribeCOV, or
        /// else the object of the manager's device, when the manager knows the device and the object.
        /// </summary>
        public void StoreValues(BACnetManager bacnetManager)
        {
            List<BACnetObject> monitored;
            lock (bacnetManager.covSubscribers)
                monitored = bacnetManager.covSubscribers.Where(o => o.parentDevice.ourInstance == deviceID.objectInstance && o.propObjectID.objectID.Equals(parentAPDU.objectID)).ToList();
            if (monitored.Count == 0)
            {
                BACnetDevice device;
                lock (bacnetManager.listOfBACnetDevices)
                    device = bacnetManager.listOfBACnetDevices.OfType<BACnetDevice>().FirstOrDefault(d => d.ourInstance == deviceID.objectInstance);
                BACnetObject obj = device?.FindObject(parentAPDU.objectID);
                if (obj != null) monitored.Add(obj);
            }
            foreach (var obj in monitored)
                foreach (var pv in propertyValues)
                    obj.EstablishProperty(pv.propertyID).SetValue(pv.value);
        }

        /// <summary>
        /// Essential Field
        /// </summary>
        public BACnetDatatype presentValue
        {
            get
            {
                return propertyValues.FirstOrDefault(p => p.propertyID == PROPERTY_ID.PRESENT_VALUE)?.value;
            }
        }

        /// <summary>
        /// Essential Field
        /// </summary>
        public BACnetStatusFlags statusFlags
        {
            get
            {
                var a = propertyValues.FirstOrDefault(p => p.propertyID == PROPERTY_ID.STATUS_FLAGS);
                return a?.value as BACnetStatusFlags;
            }
        }


        /// <summary>
        /// Text display
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			string s =
	            deviceID?.ToString() 
	            +" "
	            +parentAPDU.objectID?.ToString()
	            +".";

            var a = propertyValues.FirstOrDefault(p => p.propertyID == PROPERTY_ID.STATUS_FLAGS);
            if (a != null)
                s += a.ToString() + ", ";
            
            foreach (var v in propertyValues)
            {
                if (v.propertyID == PROPERTY_ID.STATUS_FLAGS)
                    continue;

                s += BACnetEnums.EnumToDescription(v.propertyID) + "=";
                s += v.ToString() + ", ";
            }
            return s.TrimEnd(',', ' ');

        }
    }

    public class APDUunconfirmedServiceRequestCOVnotification : APDUUnconfirmedServiceRequest
    {
        public CommonCOV commonCOV;

        public APDUunconfirmedServiceRequestCOVnotification(BACnetInPacket pkt)
            :
            base(pkt, UNCONFIRMED_SERVICE.COV_NOTIFICATION)
        {

            commonCOV = new CommonCOV(this, pkt);
           
          
        }


        public override ReqType RequestAllocator()
        {
            return ReqTypeUnconfirmedRequest.Factory(parentBACnetInPacket);
        }


        protected override byte? Encode2()
        {
            EncodeAPDUheader();
            bbuf.EncodeContextTag(0, processID);
            bbuf.EncodeContextTag(1, commonCOV.deviceID);
            bbuf.EncodeContextTag(2, objectID);
            bbuf.EncodeContextTag(3, commonCOV.timeRemaining);
            bbuf.EncodeContextOpeningTag(4);

            foreach (var p in commonCOV.propertyValues)
            {
                p.Encode(bbuf);
            }
            bbuf.EncodeContextClosingTag(4);

            return null;
        }

        public override string ToString()
        {
            return "Unconfirmed COV Notification / " + commonCOV.ToString();
        }

        public override void Respond()
        {
            commonCOV.StoreValues(bacnetManager);
        }

        public override BACnetProperty GetBacnetProperty()
        {
            Reports.MessageTodo("m0309 - examine this for sanity");
            var i = commonCOV.propertyValues.FirstOrDefault(p => p.propertyID == PROPERTY_ID.PRESENT_VALUE);

            Reports.MessagePanic("m2066 - todo");

            return null;
        }
    }
}
