using BACnetLibrary;
using BaseLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Reporters;

namespace Network
{
    // This class holds all the packets that we see from our sensors - the UDP packets all adapted
    // into instances of PacketRecord derived classes.
    //
    // To speed the display, we only display a final viewable list of packets, called the 'filteredDisplayList'.
    // The PacketRecords are recorded in the incomingPacketList, but then the filtered records are added to the Display
    // list.

    public class PacketListManager
    {
        public List<PacketRecord> incomingPacketList = new List<PacketRecord>();

        public List<PacketRecord> filteredDisplayList = new List<PacketRecord>();
        public int rawCount { get { return this.incomingPacketList.Count; } }

        public int baseLine; 


        public void ClearQueues()
        {
            lock (this.incomingPacketList)
            {
                incomingPacketList.Clear();
            }
            lock (this.filteredDisplayList)
            {
                filteredDisplayList.Clear();
            }
            this.baseLine = 0;
        }

        public void RecordIncomingPacket(PacketRecord pr, string header = null)
        {
            if (pr == null) return;

            if (!pr.shouldWeRecord)
                return;

            lock (this.incomingPacketList)
            {
                this.incomingPacketList.Add(pr);
            }

            lock (this.filteredDisplayList)
            {
                var trimsize = 1000 * 100;

                while (this.filteredDisplayList.Count > trimsize)
                {
                    // We want to force this list to no more than much.
                    int trimcount = this.filteredDisplayList.Count - trimsize;
                    this.baseLine += trimcount;
                    Reports.MessageTodo("m1516 - Flush to disk?");
                    this.filteredDisplayList.RemoveRange(0, trimcount);
                }
                this.filteredDisplayList.Add(pr);

            }


            lock (logfileDir)
            {
                try
                {
                    StreamWriter sw = LogFileSetup();
                    try
                    {
                        pr.LogToFile(sw, header);
                    }
                    catch(Exception ex)
                    {
                        Reports.MessagePanic("m1792 - Failing to log packet", ex);
                    }
                    finally
                    {
                        sw.Close();
                    }
                    return;
                }
                catch
                {
                    Reports.MessagePanic("m1793 - Could not open Packet Logfile");
                }
            }
        }

        public const string logfileDir = "Packet Logs";
        public static StreamWriter LogFileSetup()
        {
            var logDir = Path.Combine(Reports.applicationFileDirectory, logfileDir);
            System.IO.Directory.CreateDirectory(logDir);
            return new StreamWriter(logDir + @"\" + string.Format("BTA Packet Log - {0:yyyy.MM.dd.HH}.txt", DateTime.UtcNow), true);
        }
        public void MakeAcomment(string comment)
        {
            BACnetTrafficAnalyzer.SendBTAtestServerMessage(comment);
            var pr = new PacketRecordComment(comment);
            pr.timeStampRemote = new Timestamp();
            pr.remoteAgent = new myIPEndPoint();
            this.RecordIncomingPacket(pr);
        }
    }
}
