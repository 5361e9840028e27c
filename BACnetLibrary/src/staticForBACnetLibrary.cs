/*
 * Hands out unused numbers by tracking free ranges as inclusive start-end gaps. UniqueNodeManager
 * keeps its gaps in AddressMapGaps.xml under the common documents folder. It loads them when
 * constructed and rewrites the file after every occupied address, all under one static lock.
 * UniqueUIntManager applies the same splitting rule to an in-memory list with no lock and no file.
 * Taking a value removes its gap and appends the remainder to the end of the list, and each new
 * value is the start of the first gap in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.IO;
using System.Xml.Serialization;

using BaseLibrary;
using Reporters;

using DeviceKnowledgebase;

namespace BACnetLibrary
{
    /// <summary>
    /// Public fields and a parameterless constructor let XmlSerializer write and read the gap list.
    /// </summary>
    [Serializable]
    public class AddressMapGap
    {
        public uint start;
        public uint end;

        public AddressMapGap() { }

        public AddressMapGap(uint start, uint end)
        {
            this.start = start;
            this.end = end;
        }

        public override string ToString()
        {
            return string.Format("Gap:{0}-{1}", start, end);
        }

    }

    public class UniqueNodeManager
    {
        List<AddressMapGap> knownAddressMapGaps;

        string addressMapFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "AddressMapGaps.xml");
        /// <summary>
        /// Static, so every UniqueNodeManager instance shares this one lock for file access and gap
        /// updates.
        /// </summary>
        static object filelock = new object();

        public UniqueNodeManager()
        {
            lock (filelock)
            {
                // A project should only have ONE instance of uniqueNodeManager allocated!!!
                if (knownAddressMapGaps == null)
                {
                    Stream fileStream = null;
                    if (File.Exists(addressMapFilename))
                        try
                        {
                            fileStream = File.Open(addressMapFilename, FileMode.Open);
                            XmlSerializer reader = XmlSerializer.FromTypes(
                                                    new Type[] { typeof(List<AddressMapGap>) }
                                                )[0];
                            knownAddressMapGaps = (List<AddressMapGap>)reader.Deserialize(fileStream);
                        }
                        catch (Exception e)
                        {
                            // A read or parse failure is reported, and the list then falls back to
                            // the same single default gap used when the file is missing.
                            Reports.MessagePanic("m1868 - " + addressMapFilename + " / " + e);
                            knownAddressMapGaps = new List<AddressMapGap>();
                            knownAddressMapGaps.Add(new AddressMapGap(0, 0x003FFFFE));
                        }
                        finally
                        {
                            if (fileStream != null)
                                fileStream.Close();
                        }
                    else
                    {
                        knownAddressMapGaps = new List<AddressMapGap>();
                        knownAddressMapGaps.Add(new AddressMapGap(0, 0x003FFFFE));
                    }
                }
            }
        }

        public void OccupyAddressMap(uint newAddress)
        {
            lock (filelock)
            {
                // Whenever our data exists in a multithreaded environment
                // and it is being changed, be sure to hold a lock on it.

                AddressMapGap amg = knownAddressMapGaps.FirstOrDefault(f => f.start <= newAddress && !(f.end < newAddress));
                // The search finds the gap with start <= newAddress <= end. An address that lies
                // in no gap is already taken, and it leaves both the list and the file unchanged.
                if (amg == null) return;
                knownAddressMapGaps.Remove(amg);
                // Example with gap 1-9: occupying 1 leaves 2-9, occupying 9 leaves 1-8, and
                // occupying 5 leaves 1-4 and 6-9. A single-value gap such as 7-7 simply
                // disappears.
                if (newAddress == amg.start)
                {
                    if (amg.start != amg.end)
                        knownAddressMapGaps.Add(new AddressMapGap(newAddress + 1, amg.end));
                }
                else if (newAddress == amg.end)
                {
                    knownAddressMapGaps.Add(new AddressMapGap(amg.start, newAddress - 1));
                }
                else
                {
                    knownAddressMapGaps.Add(new AddressMapGap(amg.start, newAddress - 1));
                    knownAddressMapGaps.Add(new AddressMapGap(newAddress + 1, amg.end));
                }

                Stream savingFileStream = null;
                try
                {
                    // FileMode.Create overwrites the whole file with the current list each time. A
                    // write failure is only reported, so the list in memory and the file can then
                    // differ.
                    savingFileStream = File.Open(addressMapFilename, FileMode.Create);
                    XmlSerializer writer = XmlSerializer.FromTypes(
                                            new Type[] { typeof(List<AddressMapGap>) }
                                        )[0];
                    writer.Serialize(savingFileStream, knownAddressMapGaps);
                }
                catch (Exception e)
                {
                    Reports.MessagePanic("m1869 - " + addressMapFilename + " / " + e);
                }
                finally
                {
                    if (savingFileStream != null)
                        savingFileStream.Close();
                }
            }
        }

        public uint GetUniqueDeviceInstance()
        {
            uint uniqueDeviceID;
            lock (filelock)
            {
                // Throws ArgumentOutOfRangeException once no gap is left. Because remainders go to
                // the end of the list, this is not always the lowest free number. From gaps 1-9
                // and 11-20, occupying 5 gives 11-20, 1-4 and 6-9, and the next call then returns
                // 11.
                uniqueDeviceID = knownAddressMapGaps[0].start;
                // Monitor locks are re-entrant, so calling OccupyAddressMap while holding filelock
                // does not deadlock. Reading the start and removing it therefore happen as one
                // step.
                OccupyAddressMap(uniqueDeviceID);
            }
            return uniqueDeviceID;
        }


    }


    public class UniqueUIntMapGap
    {
        public uint start;
        public uint end;

        public UniqueUIntMapGap(uint start, uint end)
        {
            this.start = start;
            this.end = end;
        }

        public override string ToString()
        {
            return string.Format("Gap:{0}-{1}", start, end);
        }
    }

    // Returns unique instances of unsigned ints, as defined in the
    // constructors.  Defaults to 0...4,294,967,295
    public class UniqueUIntManager
    {
        public UniqueUIntManager() : this(0,uint.MaxValue)
        {

        }

        private List<UniqueUIntMapGap> blackHoles = new List<UniqueUIntMapGap>();

        public UniqueUIntManager(uint start, uint end)
        {
            blackHoles.Add(new UniqueUIntMapGap(start, end));
        }

        /// <summary>
        /// The range is 0 to max inclusive, so a max of 3 yields 0, 1, 2 and 3.
        /// </summary>
        public UniqueUIntManager(uint max)
        {
            blackHoles.Add(new UniqueUIntMapGap(0, max));
        }

        public void NoLongerUnique(uint newUsedupInt)
        {
            UniqueUIntMapGap amg = blackHoles.FirstOrDefault(f => f.start <= newUsedupInt && !(f.end < newUsedupInt));
            if (amg == null) return;
            blackHoles.Remove(amg);
            if (newUsedupInt == amg.start)
            {
                // The start != end check stops a single-value gap from producing a gap that starts
                // at newUsedupInt + 1. At uint.MaxValue that value would wrap to 0.
                if (amg.start != amg.end)
                    blackHoles.Add(new UniqueUIntMapGap(newUsedupInt + 1, amg.end));
            }
            else if (newUsedupInt == amg.end)
            {
                blackHoles.Add(new UniqueUIntMapGap(amg.start, newUsedupInt - 1));
            }
            else
            {
                blackHoles.Add(new UniqueUIntMapGap(amg.start, newUsedupInt - 1));
                blackHoles.Add(new UniqueUIntMapGap(newUsedupInt + 1, amg.end));
            }
        }

        public uint GetUniqueUInt()
        {
            // Uses the same picking rule as GetUniqueDeviceInstance: the first gap's start, which
            // is not always the lowest free value. It throws ArgumentOutOfRangeException when no
            // gap is left.
            uint uniqueID = blackHoles[0].start;
            NoLongerUnique(uniqueID);
            return uniqueID;
        }
    }
}
