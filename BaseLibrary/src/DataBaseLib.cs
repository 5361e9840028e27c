/*
 * Collects general helpers used across the library: an immutable timing snapshot, a six-byte MAC
 * address type, file and stream utilities, a List-to-DataTable converter, a UDP relay that turns
 * remote error messages into local reports, and a locked queue with a blocking, cancellable
 * dequeue. The file utilities cover application folders, MD5 hashing, chunked copying and XML
 * serialization. Most of them log failures through Reports and return null or false rather than
 * throwing. myQueue pairs a lock on itself with a ManualResetEvent. Enqueue sets the event after
 * adding, and BlockingDequeue resets it under the same lock before polling, so an item added after
 * its empty check is not missed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Security.Cryptography;
using Reporters;

namespace BaseLibrary
{

    /// <summary>
    /// This immutable structure represents a DateTime value captured at a known instant represented
    /// in terms of both accurate and imprecise time sources.
    /// </summary>
    sealed class DateTimePreciseSafeImmutable
    {
        /// <summary>
        /// The approximate time [in DateTime units] observed at _s_observed.
        /// </summary>
        internal readonly DateTime _t_observed;

        /// <summary>
        /// The time [in DateTime units] used as the basis for calculating every DateTime value derived from this capture.
        /// </summary>
        internal readonly DateTime _t_base;

        /// <summary>
        /// The observed Stopwatch value that corresponds exactly to _t_observed, in Stopwatch units.
        /// </summary>
        internal readonly long _s_observed;

        /// <summary>
        /// The speed of the Stopwatch in Stopwatch counts per second.
        /// </summary>
        internal readonly long _stopWatchFrequency;

        /// <summary>
        /// Stores the four values exactly as given; nothing is derived or checked here.
        /// </summary>
        internal DateTimePreciseSafeImmutable(DateTime t_observed, DateTime t_base, long s_observed, long stopWatchFrequency)
        {
            _t_observed = t_observed;
            _s_observed = s_observed;
            _t_base = t_base;
            _stopWatchFrequency = stopWatchFrequency;
        }
    }

   

    /// <summary>
    /// Methods that help when dealing with MAC addresses.
    /// </summary>
    public class IEEE_MACaddress : IEquatable<IEEE_MACaddress>
    {
        /// <summary>
        /// Always six bytes; the parameterless constructor leaves them all zero.
        /// </summary>
        public byte[] macAddress = new byte[6];

        public IEEE_MACaddress()
        {
        }

        /// <summary>
        /// With offset 0 the bytes come through GetByte, which advances bbuf's read position by
        /// six. Any other offset reads buildbuf directly at offset..offset+5 and leaves the
        /// position untouched. A one-argument call binds to the next overload, which behaves like
        /// offset 0.
        /// </summary>
        public IEEE_MACaddress(BuildBufferBase bbuf, int offset = 0)
        {
            for (int i = 0; i < 6; i++)
            {
                if (offset == 0)
                {
                    macAddress[i] = bbuf.GetByte();
                }
                else
                {
                    macAddress[i] = bbuf.buildbuf[offset + i];
                }
            }
        }

        public IEEE_MACaddress(BuildBufferBase bbuf) // Get from bbuf
        {
            for (int i = 0; i < 6; i++)
            {
                macAddress[i] = bbuf.GetByte();
            }
        }

        /// <summary>
        /// Copies the first six bytes; buffer must hold at least six.
        /// </summary>
        public IEEE_MACaddress(byte[] buffer)
        {
            for (int i = 0; i < 6; i++)
            {
                macAddress[i] = buffer[i];
            }
        }

        /// <summary>
        /// Expects twelve hex digits with no separators, two per byte. Example: 001A2B3C4D5E gives
        /// 00 1A 2B 3C 4D 5E. The colon form from ToString does not parse here, because 00:1A...
        /// puts a colon in the second pair and Convert.ToByte throws FormatException.
        /// </summary>
        public IEEE_MACaddress(string mac)
        {
            for (int i = 0; i < 6; i++)
            {
                macAddress[i] = Convert.ToByte(mac.Substring(i * 2, 2), 16);
            }
        }

        /// <summary>
        /// Compares byte by byte; other must not be null.
        /// </summary>
        public bool Equals(IEEE_MACaddress other)
        {
            for (int i = 0; i < 6; i++)
            {
                if (macAddress[i] != other.macAddress[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Produces uppercase hex pairs joined by colons, e.g. 00:1A:2B:3C:4D:5E.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            for (int i = 0; i < 6; i++)
            {
                s += macAddress[i].ToString("X2");
                if (i < 5)
                    s += ":";
            }
            return s;
        }
    }

    /// <summary>
    /// We couldn't decide where to put file related classes, so we just made one class.
    /// </summary>
    public class FileHandling
    {
        #region EstablishApplicationPath
        /// <summary>
        /// Determines the base path of the application - a directory named after the product is created in the
        /// user's Personal directory.
        /// </summary>
        /// <returns></returns>
        public static string EstablishApplicationPath()
        {
            // The folder is the user's Personal (Documents) directory plus the product name, and
            // it is created if missing on every call, so callers can write into it immediately.
            string dir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Application.ProductName);
            Directory.CreateDirectory(dir);     // If the directory already exists, this does nothing.
            return dir;
        }

        /// <summary>
        /// This method is used to establish a subdirectory with a specific name. I have moved the bool clearAll parameter outside this
        /// routine since I think it should be managed independently from the application - that may be what is causing us confusion 
        /// recently.
        /// </summary>
        /// <param name="subpathname">This string name can also have path seperators in it.
        /// eg TrafficAnalyzer\bob</param>
        /// <returns>the path that was established.</returns>
        public static string EstablishApplicationSubpath(string subpathname)
        {            // So this is just /TrafficAnalyzer
            // The subpath is relative to the application folder, so a nested name such as a\b
            // creates each level.
            string path = Path.Combine(EstablishApplicationPath(), subpathname);
            Directory.CreateDirectory(path);                    // If the directory already exists, this does nothing.
            return path;
        }
        #endregion

        #region MD5 sums for files and streams
        /// <summary>
        /// Given a File (local or network) return the MD5 sum
        /// </summary>
        /// <param name="fileName"></param>
        /// <remarks>No exceptions are thrown</remarks>
        public static String GetMD5(string fileName)
        {
            // Returns null when the file cannot be opened or hashed; the opened stream is disposed
            // in finally on every path.
            string value = null;
            try
            {
                FileStream openedFile = null;
                using (MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider())
                {
                    try
                    {
                        openedFile = File.OpenRead(fileName);
                        // Hashing is delegated to the Stream overload, which also returns null on
                        // failure.
                        value = GetMD5(openedFile);
                    }
                    catch
                    {
                        // If file access is denied, it is OK not to have it's value.
                        // We have noted that value is not initialized and move on
                    }
                    finally
                    {
                        if (openedFile != null)
                            openedFile.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Reports.LogDiagnosticMessageToFile("m0704 - Failed to extract MD5 hash from file: " + fileName + ". Error Message: " + ex.Message);
            }


            return value;
        }
        /// <summary>
        /// Given a Stream (local or network) return the MD5 sum
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>No exceptions are thrown</remarks>
        public static String GetMD5(Stream stream)
        {
            string value = null;

            // A stream that cannot be read yields null without logging. The hash covers the bytes
            // from the stream's current position to its end, so a reused stream should be rewound
            // first.
            if (stream.CanRead)
            {
                try
                {
                    using (MD5 md5 = new MD5CryptoServiceProvider())
                    {                        
                        var hashData = md5.ComputeHash(stream);
                        // BitConverter gives dash-separated uppercase pairs such as A1-B2-C3;
                        // removing the dashes leaves 32 hex characters.
                        value = BitConverter.ToString(hashData).Replace("-", "");
                    }
                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0705 - Failed to extract MD5 hash from stream: " + stream.ToString() + ". Error Message: " + ex.Message);
                }
            }

            return value;
        }
        #endregion

        #region Copy streams both to and from files
        /// <summary>
        /// Given a filestream - e.g. the contents of a downloaded file -
        /// produce a local file.
        /// </summary>
        /// <param name="stream">File as a stream e.g. http stream. This MUST be readable, or else an exception is thrown</param>
        /// <param name="filePath">Where to write out the local file</param>
        /// <param name="worker">null or BackgroundWorker to report progress</param>
        /// <returns></returns>
        public static bool WriteStreamToFile(Stream stream, string filePath, BackgroundWorker worker = null)
        {
            // A worker passed in must have WorkerReportsProgress enabled; otherwise ReportProgress
            // throws InvalidOperationException, which the catch turns into a false result.
            bool success = false;
            // File.Create truncates an existing file, and it sits outside the try, so failing to
            // create the file throws to the caller instead of returning false.
            using (FileStream destination_stream = File.Create(filePath))
            {
                try
                {
                    if (destination_stream.CanWrite)
                    {
                        byte[] buffer = new byte[1024];
                        long stream_bytesRead = 0;
                        long fileLength = 0;
                        try { fileLength = stream.Length; } catch (NotSupportedException) { }
                        while (true)
                        {
                            int temp_transferred = 0;
                            int progressPercentage = 0;

                            // Copies in 1024-byte chunks until Read returns 0 at end of stream;
                            // writing only temp_transferred bytes keeps a short final read from
                            // adding stale buffer bytes.
                            temp_transferred = stream.Read(buffer, 0, buffer.Length);
                            stream_bytesRead += temp_transferred;
                            if (temp_transferred == 0) 
                                break; // need EOF test, or we overwite with 0000 bytes
                            destination_stream.Write(buffer, 0, temp_transferred);

                            if (fileLength > 0)
                                progressPercentage = (int)(stream_bytesRead * 100 / fileLength);

                            // notify controller that user code has sent us a 
                            // message to display progress
                            if (worker != null)
                                worker.ReportProgress(progressPercentage);

                        }
                        // Reached only after end of stream, so true means every byte was written.
                        success = true;     // signals that the write to local file was successful:
                    }
                    else
                    {
                        Reports.LogDiagnosticMessageToFile("m0706 - Cannot write stream to file: " + filePath);
                        success = false;
                    }
                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0707 - Failure to write stream to file: " + filePath + ". Error Message: " + ex.Message);
                    success = false;
                }
                finally
                {
                    // Both this Close and the Dispose from the using block run; the second call on
                    // a FileStream does nothing.
                    if (destination_stream != null)
                        destination_stream.Close();
                }
            }
            return success;
        }

        /// <summary>
        /// A File is written to a local stream. The caller should access the stream later to write the stream to a place of interest.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="stream">Must be readable</param>
        public static void ReadFileToStream(string filePath, Stream stream, BackgroundWorker worker = null)
        {
            FileStream file_stream = null;
            try
            {
                // A file that cannot be opened is logged, and the method returns without touching
                // stream.
                file_stream = File.OpenRead(filePath);
            }
            catch (Exception ex)
            {
                Reports.LogDiagnosticMessageToFile("m0708 - Failed to open file:" + filePath + ". Error message: " + ex.Message);
                return;
            }

            try
            {
                if (file_stream != null)
                {
                    // Copy the stream in blocks of 1024 to represent one packet
                    byte[] buffer = new byte[1024];
                    // Running total across chunks, used for the progress percentage.
                    int stream_bytesWritten = 0;
                    while (true)
                    {
                        int file_bytesRead;
                        int fileLength = (int)file_stream.Length;
                        int progressPercentage = 0;

                        file_bytesRead = file_stream.Read(buffer, 0, buffer.Length);
                        stream_bytesWritten += file_bytesRead;
                        // Because the test for 0 comes before any write, an empty file leaves the
                        // loop before the percentage is computed, so its zero length is never
                        // divided by.
                        if (file_bytesRead == 0) break; // Need to test for EOF to avoid overwriting with garbage
                        stream.Write(buffer, 0, file_bytesRead);

                        //Update BackgroundWorker progress
                        progressPercentage = (int)((long)stream_bytesWritten * 100 / fileLength);
                        // The percentage is multiplied in long because bytes*100 overflows int
                        // past about 21 MB: a 25,000,000-byte file reaches 2,500,000,000, beyond
                        // int.MaxValue.
                        if (worker != null)
                            worker.ReportProgress(progressPercentage);
                    }
                }
            }
            catch (Exception ex)
            {
                Reports.LogDiagnosticMessageToFile("m0709 - Failed to read file to stream:" + filePath + ". Error message: " + ex.Message);
            }
            finally
            {
                // Only the file is closed; stream stays open and positioned after the copied
                // bytes, so a caller reading it back must rewind it.
                if (file_stream != null)
                    file_stream.Close();
            }
            // stream is still opened. The caller will write this out.
        }
        #endregion

        #region Object Serialization
        /// <summary>
        /// Takes an Object argument and serializes it to a file. Narrowly the intention is to support
        /// writing UserDetails, creating a file called UserDetails.xml.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <param name="objectToWrite"></param>
        /// <returns></returns>
        public static bool WriteObjectToFile(string path, string fileName, object objectToWrite)
        {
            // A null object is reported and rejected before any directory or file is created.
            if (objectToWrite == null)
            {
                Reports.MessagePanic("m0494 - Resolve this");
                return false;
            }

            Directory.CreateDirectory(path);

            Stream saveFile;
            try
            {
                // The name is joined with a backslash separator, and File.Create replaces any
                // existing file.
                saveFile = File.Create(path + @"\" + fileName);
            }
            catch
            {
                MessageBox.Show("Could not write User Details to file" +
                    Environment.NewLine + path + @"\" + fileName + Environment.NewLine +
                    "Please retry", "Error", MessageBoxButtons.OK);
                return false;
            }
            try
            {
                // this is not documented as a flush for the Stream.
                System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(objectToWrite.GetType());
                writer.Serialize(saveFile, objectToWrite);
            }
            catch (Exception ex)
            {
                Reports.MessagePanic("m000 - " + string.Format("Failed to save Object [{0}] into file [{1}]", objectToWrite.ToString(),
                    fileName) + ex);
                MessageBox.Show(string.Format("Failed to save Object [{0}] into file [{1}]", objectToWrite.ToString(),
                    fileName), "Entry Error", MessageBoxButtons.OK);
                return false;
            }
            finally
            {
                // Closing in finally flushes and releases the file whether or not serialization
                // succeeded; after a failure a partial file may remain.
                if (saveFile != null)
                    saveFile.Close();
            }
            return true;
        }
        #endregion



    }

    /// <summary>
    /// Converts lists of arbitrary classes to DataTables.
    /// </summary>
    public class GenericToDataTable
    {

        /// <summary>
        /// The private constructor leaves only the static methods usable.
        /// </summary>
        private GenericToDataTable() { }

        /// <summary>
        /// Convert a List{T} to a DataTable
        /// </summary>
        /// <typeparam name="T">Any arbitrary class</typeparam>
        /// <param name="lst">The instantiated object with optionally some data in it</param>
        /// <returns></returns>
        public static DataTable ConvertTo<T>(IList<T> lst)
        {
            //create DataTable Structure
            DataTable tmp = CreateTable<T>();
            // Values come from the same TypeDescriptor property list that built the columns, so
            // each value lands in the column of the same name; an empty list gives a table with
            // columns and no rows.
            Type entType = typeof(T);
            System.ComponentModel.PropertyDescriptorCollection propCol =
                System.ComponentModel.TypeDescriptor.GetProperties(entType);
            foreach (T item in lst)
            {
                DataRow rd = tmp.NewRow();
                foreach (System.ComponentModel.PropertyDescriptor prop in propCol)
                {
                    Type t = prop.GetType();
                    // The value is stored as returned and must fit the column's type.
                    rd[prop.Name] = prop.GetValue(item);
                }
                tmp.Rows.Add(rd);
            }
            return tmp;
        }
        /// <summary>
        /// Create a new DataTable based on the class template
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static DataTable CreateTable<T>()
        {
            //T –> ClassName
            Type entType = typeof(T);

            //set the datatable name as class name
            DataTable tmp = new DataTable(entType.Name);
            System.ComponentModel.PropertyDescriptorCollection propCol =
                System.ComponentModel.TypeDescriptor.GetProperties(entType);

            //add a column to table for each public property on T
            foreach (System.ComponentModel.PropertyDescriptor prop in propCol)
            {
                // One column per TypeDescriptor property, typed with the property's type; the
                // table is named after T.
                tmp.Columns.Add(prop.Name, prop.PropertyType);
            }
            return tmp;
        }
    }

    /// <summary>
    /// This is a class to have the Assembly Common relay an error to BACnetTrafficAnalyzer. There could be other applications that
    /// want to use this but the receiver needs to unpick the meaning of the CommChannelPacket passed as an argument into the 
    /// constructor. This is an example of a generically useful intra-application messaging pattern. A case like this
    /// is pretty trivial, "DefaultCallback" but if you get complex like TrafficAnalyzer you can see how elegant this becomes.
    /// </summary>
    public class SiteErrorRelay
    {
        private PhysChannelUDP ourChannel;

        private SiteErrorRelayObserverCallbackDelegate observerCallback;

        public delegate void SiteErrorRelayObserverCallbackDelegate(CommChannelPacketUDP pkt);

        public SiteErrorRelay(SiteErrorRelayObserverCallbackDelegate callback)
        {
            try
            {
                // Listens on UDP port 502 on every interface with echo filtering off, so messages
                // sent from this host itself are delivered too.
                ourChannel = new PhysChannelUDP(502, PacketArrivedCallback, false);
                observerCallback = callback;
            }
            catch (Exception exanything)
            {
                // If construction fails, ourChannel stays null and ShutDown later does nothing.
                Reporters.Reports.MessagePanic("m2488 - Fairly benign exception occurrred", exanything);
            }
        }

        public void ShutDown()
        {
            if (ourChannel != null)
                ourChannel.ShutDown();
        }

        /// <summary>
        /// Runs on the channel's listener thread and forwards every packet unchanged.
        /// </summary>
        private void PacketArrivedCallback(CommChannelPacketUDP pkt)
        {
            observerCallback(pkt);
        }

        /// <summary>
        /// This is for the host site, so it should be customized there, maybe with an 
        /// inherited class or something, rather than using this default handler.
        /// </summary>
        /// <param name="pkt"></param>
        public static void DefaultCallback(CommChannelPacket pkt)
        {
            // Only UDP packets are accepted; anything else throws a ProgrammingException.
            CommChannelPacketUDP pktUdp = pkt as CommChannelPacketUDP;
            if (pktUdp == null)
                throw new ProgrammingException("m1151");
            // The first two bytes carry the priority; values of 32 or more are ignored entirely.
            uint tlprio = pkt.inbuf.DecodeUInt16();
            if (tlprio < 32u)
            {
                TLD_Prio prio = (TLD_Prio)tlprio;
                string rcvmsg;

                

                // The text starts at offset 2 and drops the final byte. Example: bbuflen 10 is 2
                // priority bytes, 7 text bytes and 1 ETX, so 10 - 3 = 7 characters are decoded.
                if (prio == TLD_Prio.Scribe) // This message originated from within TrafficAnalyzer it does not need a source!
                {
                    // We don't need to unpick all the parameters, because AssemblyCommon has formatted them for us before sending the packet to us.
                    rcvmsg = System.Text.Encoding.ASCII.GetString(pkt.inbuf.buildbuf, 2, pkt.inbuf.bbuflen - 3); // Start at offset 2 skipping the short Prio value
                    // Subtract one from message length to get rid of the appended ETX character.
                }
                else                    // So this is a meaningful message from someplace out on the network that is trying to relay something to us.
                {
                    // Messages from elsewhere are prefixed with the sender's IP address, so the
                    // report shows where they came from.
                    rcvmsg = pktUdp.remoteIPEP.Address.ToString() + " : " + System.Text.Encoding.ASCII.GetString(pkt.inbuf.buildbuf, 2, pkt.inbuf.bbuflen - 3); // Start at offset 2 skipping the Prio value
                                                                                                                                              // Subtract one from message length to get rid of the appended ETX character.
                }

                // Only the priorities listed here produce a report; any other value below 32 is
                // decoded and then dropped.
                switch (prio)
                {   // These translations must exist on both sides because all we are sending back is a numeric value
                    case TLD_Prio.Panic:
                        Reporters.Reports.MessagePanic(rcvmsg);
                        break;
                    case TLD_Prio.PlgError:
                        Reporters.Reports.MessageNotify(rcvmsg);
                        break;
                    case TLD_Prio.Config:
                    case TLD_Prio.Backtrack:
                        Reporters.Reports.MessageConfig(rcvmsg);
                        break;
                    case TLD_Prio.Notify:
                    case TLD_Prio.Task:
                    case TLD_Prio.Filter:
                    case TLD_Prio.Error:
                    case TLD_Prio.Prgmer:
                    case TLD_Prio.Status:
                    case TLD_Prio.License:
                        Reporters.Reports.MessageNotify(rcvmsg);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A thread-safe Queueing object for storing CommChannelPackets. The default is the Queue takes
    /// items off of the "head" in the order that they were put on. 
    /// 
    /// It says threadsafe right in the .net documentation:
    /// http://msdn.microsoft.com/en-us/library/0746608c%28v=VS.90%29.aspx
    /// </summary>
    public class myQueue<T> : Queue<T> where T : class
    {
        /// <summary>
        /// Enqueue rejects an item only when Count &gt; MX_QUEUE, so the queue can reach MX_QUEUE +
        /// 1 items (10001 by default).
        /// </summary>
        public int MX_QUEUE = 10000;
        /// <summary>
        /// This is a signalling mechanism that a packet has arrived.
        /// </summary>
        private System.Threading.ManualResetEvent mre = new ManualResetEvent(false);


        /// <summary>
        /// The name of this queue, used in reports.
        /// </summary>
        protected string myName;

        #region public Accessors

        /// <summary>
        /// Instantiate a new queue.
        /// </summary>
        public myQueue(string queueName)
            : base()
        {
            myName = queueName;
        }

        /// <summary>
        /// This method was added to pull a specific itsas_msg off the Queue to make the MessageExchange able to work on both
        /// windows and linux platforms. That is MessageExchange should never have touched TLQueue or its successor the TLAppMsgQueue.
        /// This can be removed to increase efficiency down the road. 
        /// 
        /// The question is whether there is performance penalty on the current method here with two While statements.
        /// </summary>
        /// <param name="qobj"></param>
        public void RemoveFromQueue(T qobj)
        {
            int i;
            // Rotates the whole queue once: each item is dequeued and put back on the tail unless
            // it is the same reference as qobj. Every occurrence of qobj is removed and the other
            // items keep their order; for example A,B,X,C without X becomes A,B,C.
            lock (this)
            {// is lock() here actually necessary or an optimizer trap because we are using a two concurrent Queue operations?
                // Count is read once, so the loop visits each original item exactly once even as
                // items return to the tail.
                int Mqueue = Count; // Count is an External Method that ensures the Queue is locked when Count is measured
                for (i = 0; i < Mqueue; i++) // So if the Queue = 300 items its going to remove the item we are looking for            
                {
                    T rmvp = Dequeue(); // Dequeue is the locked Method of this class
                    if (qobj != rmvp)
                    { // if we haven't found the item, put it on the back of the queue so it doesn't get skipped
                        Enqueue(rmvp);
                    }
                }
            }
        }


        /// <summary>
        /// This turns out to be a more commonly used method than I thought.  TLAppMsgQueue is the 
        /// current subclass using this
        /// </summary>
        /// <param name="item"></param>
        public void Enqueue(T item)
        {
            // Enqueue, Dequeue and Count hide rather than override the Queue<T> members, so this
            // locking applies only to calls made through a myQueue<T> reference.
            lock (this) // if not locked, empty queues have been observed to occur - because of this same code location executing concurrently
            {
                // A full queue reports and drops the new item; the caller is not told, and the
                // event is not set.
                if (Count > MX_QUEUE)
                {   // we need to discard packets at some point to avoid overflow otherwise we are time travelling!
                    Reports.MessageTodo(string.Format("m0263  - Message Queue [{0}] overflow", myName));
                    return;  // Interesting that we don't wrap around to the head of this buffer but just refuse to put more packets on
                }
                base.Enqueue(item);
                // Wakes any BlockingDequeue waiter; the event stays set until a later
                // BlockingDequeue finds the queue empty and resets it.
                mre.Set();
            }
        }
        /// <summary>
        /// We  need to block on the Queue waiting for something to arrive. TCP/IP or UDP. We need a predictable response
        /// to that consumer. TCP/IP Packets are not consumed so they are handled differently (See TLUDPRouter).
        /// </summary>
        public T BlockingDequeue(UInt32 timeoutMS)
        {
            lock (this)
            {
                // Fast path: an item already queued is returned at once without waiting.
                if (Count != 0) // Early release, pull it off the queue and don't wait for more
                {
                    return base.Dequeue();
                }
                // The reset happens under the same lock as the empty check, so any Enqueue after
                // this point sets the event again and its item is seen by the wait below.
                mre.Reset();
            }
            Stopwatch sw = Stopwatch.StartNew();
            // Clears any earlier cancel request at the start of each wait; another thread sets
            // this flag to make the waiter throw ExceptionUserCancel within about 10 ms.
            staticsForBaseLib.stopWaitingForPackets = false;
            // Polls in 10 ms slices until timeoutMS elapses; a timeout of 0 skips the loop and
            // returns null at once when the queue is empty.
            while (sw.ElapsedMilliseconds < timeoutMS)
            {   // someone will signal the mre if we cancel or there is a packet arrived
                if (mre.WaitOne(10)) // This is the polling timeslot.
                {
                    lock (this) // avoid cross-threaded locking problem
                    {
                        // Another consumer can take the item between the signal and this lock, and
                        // that case returns null here.
                        if (Count == 0) // would be a programming error to reach here
                        {
                            Reporters.Reports.MessagePanic("m1236 - Who poached our packet?");
                            return default(T);
                        }
                        return base.Dequeue();
                    }
                }
                if (staticsForBaseLib.stopWaitingForPackets)
                {
                    // This is a legitimate way to cancel this thread (instead of thread.Abort())
                    AppDomain ap = Thread.GetDomain();
                    throw new ExceptionUserCancel();
                }
            }
            // For a reference type default(T) is null, so a timeout returns null.
            return default(T); // timeout was reached
        }
        public T Dequeue()
        {
            lock (this)
            {
                // Unlike BlockingDequeue, this does not wait; Queue<T>.Dequeue throws
                // InvalidOperationException on an empty queue.
                return base.Dequeue();
            }
        }
        /// <summary>
        /// The count of the elements in the queue - this is fully locked. In previous versions we referred to this as Length
        /// </summary>
        public int Count
        {
            get
            {
                lock (this)
                {
                    return base.Count;
                }
            }
        }
        /// <summary>
        /// Returns the myName of the object concatentated with the super-class response.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Queue<T> keeps object's ToString, so the result is the name followed by the runtime
            // type name.
            return myName + " " + base.ToString();
        }
        #endregion public
    }
}
