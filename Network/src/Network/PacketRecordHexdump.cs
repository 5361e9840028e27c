/*
 * Turns a hexdump frame into a row: the Packet column holds a description and the Comment column
 * holds the bytes as a hex dump, and the log writes both on one line. The constructor decodes the
 * frame once and keeps the description and a copy of the bytes.
 */
using System.IO;
using System.Windows.Forms;
using BaseLibrary;
using Reporters;

namespace Network {
    public class PacketRecordHexdump : PacketRecord {
        private string description;
        private byte[] buffer;

        public PacketRecordHexdump(BuildBufferBase inbuf) {DecodeBinaryHexdumpFrame(inbuf);}

        private void DecodeBinaryHexdumpFrame(BuildBufferBase inbuf) {
            try {
                timeStampRemote = new Timestamp(inbuf);
                remoteAgent = new myIPEndPoint(inbuf);

                // hexdumps get variable padding at end of packet. ugh
                int totalLength = inbuf.DecodeUInt16(); // used to be length, which is now the length of the description and the length of the buffer. err, not so useful.
                // but now the length is actually contained later, where it's useful

                // string length ( of description, not shown to user, but tells us where the hexdump buffer is)
                int strLength = inbuf.DecodeUInt16();

                // this length does not take into account padding?
                description = inbuf.DecodeString();

                // With the fields removed above, and the next two lines
                // the extra padding bytes will be ignored.
                buffer = new byte[totalLength - strLength];
                // The total length less strLength, read before the description, sets how many bytes
                // are copied from the buffer position just after the description. Bytes past that
                // count are left unread.
                System.Buffer.BlockCopy(inbuf.buildbuf, inbuf.ptr, buffer, 0, buffer.Length);
            }
            catch (System.Exception e) {
                // On a decode failure the error is reported, and any field not yet decoded keeps
                // its default.
                Reports.MessagePanic("m1784", e);
            }
        }

        public override string FillField(string columnName) {
            switch (columnName) {
                // TxRx and Port don't apply to hexdumps and stay blank.
                case "TxRx":
                case "Port":
                    return "";
                case "Rem Agent":
                    return remoteAgent.Address.ToString();
                case "Packet":
                    return description;
                case "Comment":
                    return BaseLib.HexDump(buffer);
            }

            return base.FillField(columnName);
        }

        public override void LogToFile(StreamWriter sw, string header = null) {
            string buf = LogToFileCommon();
            buf += string.Format("{0}: {1}", description, BaseLib.HexDump(buffer));
            sw.WriteLine(buf);
            sw.WriteLine("");
        }
    }
}
