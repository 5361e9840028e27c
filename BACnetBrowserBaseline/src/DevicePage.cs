/*
 * A page: a name, an optional picture and a grid of objects whose values are kept current. Each
 * object on the page is watched through a few KnownProperty (its name, description, present value
 * and reliability) held in knownPropertyList2. A background worker hands those that are due to a
 * SmartQueue, which reads them one at a time; each answer comes back on the UI thread
 * (ProgressChanged) and fills the object's row in dpGridRows, the list the grid is bound to. So
 * StartThread is called on the UI thread, and rows are only ever changed there. Properties loaded
 * from a file name their device by instance; the worker finds the device once discovery has.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using BACnetLibrary;
using GUILibrary;
using Reporters;

namespace BACnet_Browser_Baseline
{
    public class DevicePage
    {
        static readonly PROPERTY_ID[] gridProperties = { PROPERTY_ID.OBJECT_NAME, PROPERTY_ID.DESCRIPTION, PROPERTY_ID.PRESENT_VALUE, PROPERTY_ID.RELIABILITY };

        BACnetManager ourBACnetManager;
        SmartQueue smartQueue = new SmartQueue();
        BackgroundWorker pollThread;

        public string pageName;
        public Image pageImage;
        public string pageImageFile;
        public BindingList<DPgridRow> dpGridRows = new BindingList<DPgridRow>();
        public KnownPropertyList knownPropertyList2 = new KnownPropertyList();

        public DevicePage(BACnetManager bacnetManager)
        {
            ourBACnetManager = bacnetManager;
            DeviceBrowserManager.bacnetManager = bacnetManager;     // for the pages it loads from a file
        }

        public void Initialize(string name)
        {
            pageName = name;
        }

        public string GetDeviceName()
        {
            return pageName;
        }

        public void Rename(string name)
        {
            pageName = name;
        }

        public void SetDeviceImage(string fileName)
        {
            pageImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
            pageImageFile = fileName;
        }

        /// <summary>
        /// A copy of this page under a new name; null if the name is empty or a page's already.
        /// </summary>
        public DevicePage Clone(BACnetManager bacnetManager, string name)
        {
            if (String.IsNullOrEmpty(name) || DeviceBrowserManager.GetPages().Any(p => p.pageName == name))
                return null;

            DevicePage clone = new DevicePage(bacnetManager);
            clone.Initialize(name);
            clone.pageImage = pageImage;
            clone.pageImageFile = pageImageFile;
            lock (knownPropertyList2)
                foreach (KnownProperty kp in knownPropertyList2)
                    clone.AddKnownProperty(new KnownProperty { device = kp.device, deviceInstance = kp.deviceInstance, objectID = kp.objectID, propertyID = kp.propertyID, lastValue = kp.lastValue });
            return clone;
        }

        public void AddObjectFromTreeView(TreeNodeObject node)
        {
            BACnetObjectIdentifier objectID = new BACnetObjectIdentifier(node.objectID.objectType, node.objectID.objectInstance);
            foreach (PROPERTY_ID pid in gridProperties)
                AddKnownProperty(new KnownProperty(node.device, objectID, pid));
        }

        public void AddKnownProperty(KnownProperty kp)
        {
            lock (knownPropertyList2)
                if (!knownPropertyList2.Contains(kp))
                    knownPropertyList2.Add(kp);
            EstablishDPgridRow(kp);
        }

        /// <summary>
        /// The row of the property's object, added if it is not there yet, with the property's last
        /// value written to its column.
        /// </summary>
        public DPgridRow EstablishDPgridRow(KnownProperty kp)
        {
            string deviceID = kp.deviceInstance.ToString();
            string objectID = kp.objectID.ToString();

            DPgridRow row = dpGridRows.FirstOrDefault(r => r.Device_ID == deviceID && r.Object_ID == objectID);
            if (row == null)
            {
                row = new DPgridRow { Device_ID = deviceID, Object_ID = objectID };
                dpGridRows.Add(row);
            }
            if (kp.lastValue != null)
            {
                string text = kp.lastValue.ToString();
                switch (kp.propertyID)
                {
                    case PROPERTY_ID.OBJECT_NAME: row.Object_Name = text; break;
                    case PROPERTY_ID.DESCRIPTION: row.Description = text; break;
                    case PROPERTY_ID.PRESENT_VALUE: row.Present_Value = text; break;
                    case PROPERTY_ID.RELIABILITY: row.Reliability = text; break;
                }
                dpGridRows.ResetItem(dpGridRows.IndexOf(row));
            }
            return row;
        }

        static bool IsOfObject(KnownProperty kp, string deviceID, string objectID)
        {
            return kp.deviceInstance.ToString() == deviceID && kp.objectID.ToString() == objectID;
        }

        public KnownProperty FindAnyKnownProperty(string deviceID, string objectID)
        {
            lock (knownPropertyList2)
                return knownPropertyList2.FirstOrDefault(kp => IsOfObject(kp, deviceID, objectID));
        }

        /// <summary>
        /// Removes the object's row and stops watching its properties.
        /// </summary>
        public void DeletePropertyFromPage(string deviceID, string objectID)
        {
            lock (knownPropertyList2)
                knownPropertyList2.RemoveAll(kp => IsOfObject(kp, deviceID, objectID));
            foreach (DPgridRow row in dpGridRows.Where(r => r.Device_ID == deviceID && r.Object_ID == objectID).ToList())
                dpGridRows.Remove(row);
        }

        /// <summary>
        /// Reads the row's properties next. Waits while a read is under way, so not for the UI
        /// thread.
        /// </summary>
        public void RefreshRow(DPgridRow row)
        {
            List<KnownProperty> rowProperties;
            lock (knownPropertyList2)
                rowProperties = knownPropertyList2.Where(kp => IsOfObject(kp, row.Device_ID, row.Object_ID)).ToList();
            foreach (KnownProperty kp in rowProperties)
                smartQueue.EnqueueHighPriority(kp);
        }

        /// <summary>
        /// Makes every property due for a read now.
        /// </summary>
        public void RescanAll()
        {
            lock (knownPropertyList2)
                foreach (KnownProperty kp in knownPropertyList2)
                    kp.neverRead = true;
        }

        #region The thread that keeps the values current

            public void StartThread()
            {
                if (ThreadRunning())
                    return;
                pollThread = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                pollThread.DoWork += pollThread_DoWork;
                pollThread.ProgressChanged += pollThread_ProgressChanged;
                pollThread.RunWorkerAsync();
            }

            public void StopThread()
            {
                if (pollThread != null)
                    pollThread.CancelAsync();
            }

            public bool ThreadRunning()
            {
                return pollThread != null && pollThread.IsBusy && !pollThread.CancellationPending;
            }

            void pollThread_DoWork(object sender, DoWorkEventArgs e)
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                while (!worker.CancellationPending && !staticsForBACnetLibrary.shutDownInitiated)
                {
                    lock (knownPropertyList2)
                        foreach (KnownProperty kp in knownPropertyList2)
                        {
                            if (kp.device == null || kp.device.bacnetRoute == null)
                                kp.device = FindDevice(kp.deviceInstance);
                            if (kp.device != null && kp.NeedsRefresh())
                                smartQueue.EnqueueLowPriority(kp);
                        }

                    if (smartQueue.Count() == 0 || staticsForBACnetLibrary.stopPolling)
                    {
                        Thread.Sleep(200);
                        continue;
                    }
                    try
                    {
                        smartQueue.ProcessNext(worker);     // reports each answer to ProgressChanged
                    }
                    catch (Exception ex)
                    {
                        Reports.MessageLog("Page " + pageName + ": a read failed: " + ex.Message, false, false);
                    }
                }
            }

            void pollThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
            {
                KnownProperty kp = e.UserState as KnownProperty;
                lock (knownPropertyList2)
                    if (!knownPropertyList2.Contains(kp))
                        return;                             // removed while it was being read
                EstablishDPgridRow(kp);
            }

            /// <summary>
            /// A device that discovery has found (and so knows the route to), or null.
            /// </summary>
            BACnetDevice FindDevice(uint instance)
            {
                lock (ourBACnetManager.listOfBACnetDevices)
                    return ourBACnetManager.listOfBACnetDevices.OfType<BACnetDevice>().FirstOrDefault(d => d.bacnetRoute != null && d.bacnetDeviceObject != null && d.ourInstance == instance);
            }

        #endregion
    }
}
