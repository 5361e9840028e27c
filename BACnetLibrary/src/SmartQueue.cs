using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class SmartQueue
    {
        // How to use:
        //   Add devices to the hiPriority queue to cause a particular device to be refreshed quickly
        //
        // Don't set a token[???].issuedAt because:
        //   SmartQueue will call NeedsRefresh(), which checks (issuedAt < DateTime.Now - intervalSeconds)
        //   which will cause the refresh if an actual refresh is really needed.

        private Queue<KnownProperty> hiPriority = new Queue<KnownProperty>(1000);
        private Queue<KnownProperty> loPriority = new Queue<KnownProperty>(1000);

        public void EnqueueLowPriority(KnownProperty kp)
        {
            lock (this)
            {
                if (!loPriority.Contains(kp))
                {
                    loPriority.Enqueue(kp);
                }
            }
        }

        public void EnqueueHighPriority(KnownProperty kp)
        {
            lock (this)
            {
                hiPriority.Enqueue(kp);
            }
        }


        public int Count()
        {
            return this.hiPriority.Count() + this.loPriority.Count();
        }

        public void Remove(KnownProperty kp)
        {
            lock (this)
            {
                // Remove all of the low and high priority KnownProperty that equal to kp
                int count = loPriority.Count;
                for (int i = 0; i < count; i++)
                {
                    KnownProperty kp2 = loPriority.Dequeue();
                    if (!kp2.Equals(kp))
                    {
                        loPriority.Enqueue(kp2);
                    }
                }
                count = hiPriority.Count;
                for (int i = 0; i < count; i++)
                {
                    KnownProperty kp2 = hiPriority.Dequeue();
                    if (!kp2.Equals(kp))
                    {
                        hiPriority.Enqueue(kp2);
                    }
                }
            }
        }

        public void ProcessNext(BackgroundWorker worker)
        {
            if (staticsForBACnetLibrary.stopPolling) return;


            lock (this)
            {
                if (hiPriority.Count > 0)
                {
                    KnownProperty kp2 = hiPriority.Dequeue();
                    kp2.SendReadMessage(worker);
                    if (kp2.NeedsRefresh())
                    {
                        // If this property needs to be refreshed, put it back, but at the end of the low priority queue.
                        loPriority.Enqueue(kp2);
                    }
                    return;
                }

                if (loPriority.Count > 0)
                {
                    KnownProperty kp2 = loPriority.Dequeue();
                    kp2.SendReadMessage(worker);
                    if (kp2.NeedsRefresh())
                    {
                        if (!loPriority.Contains(kp2))
                        {
                            // If this property needs to be refreshed, put it back only if it's not
                            // there already.
                            loPriority.Enqueue(kp2);
                        }
                    }
                    return;
                }
            }
       }

        public void Clear()
        {
            lock (this)
            {
                loPriority.Clear();
                hiPriority.Clear();
            }
        }
    }
}
