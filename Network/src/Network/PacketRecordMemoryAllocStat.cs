/*
 * Decodes a memory allocation statistics frame into counters and a list of tagged allocation
 * records, then shows them as one Comment string. The counter summary from ToString opens the
 * Comment column and is the only text written to the log.
 */
using System.Collections.Generic;
using System.IO;
using BaseLibrary;

namespace Network {
    public class PacketRecordMemoryAllocStat : PacketRecord {

        private struct MallocRec {
            internal uint tag;
            internal uint len;
        }

        private uint totalAllocs;
        private uint mallocHW;
        private uint mallocLW;
        private uint totMem;
        private uint mxMem;
        private uint uxFails;

        private List<MallocRec> mallocRecs = new List<MallocRec>();
        private bool outOfRoom;

        public PacketRecordMemoryAllocStat(BuildBufferBase inbuf) {
            timeStampRemote = new Timestamp(inbuf);
            remoteAgent = new myIPEndPoint(inbuf);

            // Counters start at offset 22: three 16-bit counts, the fail byte, two 32-bit memory
            // totals, then a 16-bit record count.
            inbuf.SetOptr(DataOffset);

            totalAllocs = inbuf.DecodeUInt16();
            mallocHW = inbuf.DecodeUInt16();
            mallocLW = inbuf.DecodeUInt16();

            uxFails = inbuf.GetByte();
            // pad

            totMem = inbuf.DecodeUInt32();
            mxMem = inbuf.DecodeUInt32();

            uint mrLen = inbuf.DecodeUInt16();

            for (int i = 0; i < mrLen; i++) {
                MallocRec rec = new MallocRec();

                // Each record needs three bytes, a tag byte and a 16-bit length. If fewer remain,
                // the loop stops and sets outOfRoom. For example, a count of 5 with 7 bytes left
                // reads two records and flags the rest.
                if (inbuf.remainingSpace < 3) {
                    outOfRoom = true;
                    break;
                }

                rec.tag = inbuf.GetByte();
                rec.len = inbuf.DecodeUInt16();
                mallocRecs.Add(rec);
            }
        }

        public override string FillField(string columnName) {
            switch (columnName) {
                case "Comment":
                    string result = ToString();
                    foreach (MallocRec rec in mallocRecs) {
                        // The tag is shown as a character, so tag 65 with length 12 prints as
                        // "A:12 ".
                        result += string.Format("{0}:{1} ", (char) rec.tag, rec.len);
                    }
                    if (outOfRoom) result += "... and more.";
                    return result;
                case "Port":
                    return "";
            }

            return base.FillField(columnName);
        }

        public override string ToString() {
            return string.Format("Mallocs( Cnt:Curr/max/decay:{0}/{1}/{2}   Mem:Alloc/max:{3}/{4}   Fails:{5} ) : ",
                totalAllocs, mallocHW, mallocLW, totMem, mxMem, uxFails);
        }

        public override void LogToFile(StreamWriter sw, string header = null) {
            string buf = LogToFileCommon();
            if (header != null)
                sw.WriteLine(buf + string.Format("{0}: {1}", header, ToString()));
            else
                sw.WriteLine(buf + ToString());
            sw.WriteLine("");
        }
    }
}
