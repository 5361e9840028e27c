using BACnetLibrary;
using BaseLibrary;
using System.Linq;
using System.Drawing;
using Reporters;
using System.IO;
using System.Windows.Forms;

namespace Network
{
    /// <summary>
    /// Parent class that holds packets we have seen.
    /// </summary>
    public class PacketRecord
    {
        public BTApacketType? packetType;
        public ushort? processID;
        public ushort? flags;
        public Timestamp timeStampRemote; // If there is no remote, it will default to the current timestamp
        public Timestamp timeStampUTCpc;
        public myIPEndPoint remoteAgent;
        public ulong? timeStampDelta_ns;

        static Timestamp priorPacketTimestamp;
        public BACnetMACaddress from;
        public BACnetMACaddress to;
        public string cachedDescription;
        public Color? color;

        public virtual bool isInError { get { return false; } }
        
        // If this is false, then we do not record this reading.
        //
        // This allows us to maintain some control over different types
        // of packets that might be exchange over a MS/TP segment.   For example, one
        // might like to ignore TokenPassings in favor of PFM or DER, or indeed, we might
        // like to look at all instances of DNER (DataNotExpectingReply), but damn everyone else.
        public virtual bool shouldWeRecord { get { return true; } }

        protected const int DataOffset = 22;  // This the length of the header of a BTA packet. 

        protected PacketRecord()
        {
            this.timeStampUTCpc = new Timestamp();
            if (priorPacketTimestamp != null)
                this.timeStampDelta_ns = this.timeStampUTCpc - priorPacketTimestamp;
            priorPacketTimestamp = this.timeStampUTCpc;
        }

        protected PacketRecord(BuildBufferBase inbuf) : this()
        {

            timeStampRemote = new Timestamp(inbuf);
            remoteAgent = new myIPEndPoint(inbuf);

            flags = inbuf.GetByte();
            processID = inbuf.DecodeUInt16();
        }

        protected string tabString = "      ";

        protected string LogToFileCommon()
        {
            return string.Format("{0} {1} | ",
                    this.timeStampUTCpc, this.remoteAgent);
        }

        public virtual string FillField(string columnName)
        {
            switch (columnName)
            {
                case ColHdr.PortID:
                    if (this.remoteAgent == null)
                        return "-";
                    return remoteAgent.Port.ToString();
                case ColHdr.RemAgent:
                    if (remoteAgent == null)
                        return "";
                    return this.remoteAgent.Address.ToString();
                   
                default:
                    return "";
            }
        }

        public virtual void SetColor(ListViewItem lvi)
        {
        }

        public virtual void Analyze()
        {
        }

        public virtual void LogToFile(StreamWriter sw, string header = null)
        {
            throw new ExceptionNeedsAnOverrideMethod("m1782", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }
    }

    public class PacketRecordPing : PacketRecord
    {
        public PacketRecordPing(myIPEndPoint peerIPEP)
        {
            remoteAgent = peerIPEP;
        }

        public override string FillField(string columnName)
        {
            switch(columnName)
            {
                case ColHdr.Comment:
                    return "Simplest possible BTA Ping";
                default:
                    return base.FillField(columnName);
            }
        }
    }

}
