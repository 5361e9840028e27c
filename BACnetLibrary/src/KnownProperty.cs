/*
 * One property of one object of one device that the program keeps up to date (grid views and
 * pages poll them through SmartQueue). Saved with the grid and page files, so it serialises to
 * XML by device instance; the device itself is found again after loading (see FormMain).
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class KnownProperty
    {
        [XmlIgnore]
        public BACnetDevice device { get; set; }

        public uint deviceInstance;
        public BACnetObjectIdentifier objectID;
        public PROPERTY_ID propertyID;

        /// <summary>
        /// Seconds between reads of the property.
        /// </summary>
        public uint intervalSeconds = 10;

        /// <summary>
        /// True until the first read has been sent.
        /// </summary>
        [XmlIgnore]
        public bool neverRead = true;

        /// <summary>
        /// When the last read was sent.
        /// </summary>
        [XmlIgnore]
        public DateTime issuedAt;

        /// <summary>
        /// The value of the last successful read.
        /// </summary>
        [XmlIgnore]
        public BACnetProperty lastValue;

        public KnownProperty()       // for XML serialisation
        {
        }

        public KnownProperty(BACnetDevice device, BACnetObjectIdentifier objectID, PROPERTY_ID propertyID)
        {
            this.device = device;
            this.deviceInstance = device.ourInstance;
            this.objectID = objectID;
            this.propertyID = propertyID;
        }

        public bool NeedsRefresh()
        {
            return neverRead || issuedAt < DateTime.Now.AddSeconds(-intervalSeconds);
        }

        /// <summary>
        /// Reads the property from the device (waiting for the answer) and reports the result to
        /// the worker, when it reports progress. A failed read is logged; the next refresh tries
        /// again.
        /// </summary>
        public void SendReadMessage(BackgroundWorker worker)
        {
            if (device == null || objectID == null)
                return;

            issuedAt = DateTime.Now;
            neverRead = false;
            try
            {
                BACnetObject bo = device.EstablishObject(new BACnetDatatypeObjectIdentifier(objectID.objectType, objectID.objectInstance));
                BACnetProperty value = bo.ReadProperty(propertyID, -1, true, 1);
                if (value != null)
                    lastValue = value;
                if (worker != null && worker.WorkerReportsProgress)
                    worker.ReportProgress(0, this);
            }
            catch (TimeoutException)
            {
                Reports.MessageLog("No answer reading " + this, false, false);
            }
            catch (ProtocolException e)
            {
                Reports.MessageLog("Reading " + this + " failed: " + e.Message, false, false);
            }
        }

        public override bool Equals(object obj)
        {
            KnownProperty other = obj as KnownProperty;
            if (other == null)
                return false;
            return deviceInstance == other.deviceInstance
                && propertyID == other.propertyID
                && (objectID == null ? other.objectID == null : objectID.Equals(other.objectID));
        }

        public override int GetHashCode()
        {
            return unchecked((int)deviceInstance * 31 + (int)propertyID * 17 + (objectID == null ? 0 : (int)objectID.objectInstance));
        }

        public override string ToString()
        {
            return string.Format("Dev:{0} {1} {2}", deviceInstance, objectID, propertyID);
        }
    }
}
