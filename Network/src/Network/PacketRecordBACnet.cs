/*
 * Wraps one decoded BACnet packet as a capture-viewer row. FillField turns a column name into
 * display text, SetColor marks rows that carry meta comments, and LogToFile writes a summary line
 * followed by indented packet details. The packet is attached through the bacnetPacket property,
 * which gives every packet the same shared manager. The NPCI and packet texts are built on first
 * request and cached in fields. Columns not handled here fall through to the base record.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BACnetLibrary;
using BaseLibrary;
using Reporters;

namespace Network {
    public class PacketRecordBACnet : PacketRecord {

        private BACnetInPacket _bacnetPacket;
        /// <summary>
        /// Created on the first packet assignment and shared by every record of this type; each
        /// packet set through the property points at this one manager.
        /// </summary>
        private static BACnetManager fakeManager;
        private string npciString;
        private string packetString;

        public BACnetInPacket bacnetPacket {
            get { return _bacnetPacket; }
            set {
                if (fakeManager == null) fakeManager = new BACnetManager("FakeManager", 1);
                _bacnetPacket = value;
                bacnetPacket.bacnetManager = fakeManager;
            }
        }

        public override string FillField(string columnName) {
        
            string tstr = "";

            switch (columnName) {
                case "TxRx":
                    if (flags == 0)
                        tstr = "R";
                    else
                        tstr = "T";
                    return tstr;
                case "Source MAC":
                    return from == null ? "" : from.ToString();
                case "Dest MAC":
                    return to == null ? "" : to.ToString();
                case "Port":
                    if (processID == 88) return "IzoT";
                    if (processID == 89) return "MSTP";
                    return processID.ToString();
                case "Dadr":
                    // Each link in the chain is checked, so a packet without a network layer or
                    // destination shows an empty cell instead of failing.
                    if (bacnetPacket == null || bacnetPacket.npci == null || bacnetPacket.npci.dadr == null) return "";
                    return bacnetPacket.npci.dadr.ToString();
                case "Sadr":
                    if (bacnetPacket == null || bacnetPacket.npci == null || bacnetPacket.npci.sourceAdr == null) return "";
                    return bacnetPacket.npci.sourceAdr.ToString();
                case "BVLC":
                    if (bacnetPacket != null && bacnetPacket.bvlcInfo != null) {
                        // A failure while formatting the BVLC info is reported and the cell stays
                        // empty, so one bad packet doesn't stop the list from filling.
                        try {
                            return bacnetPacket.bvlcInfo.ToString();
                        }
                        catch {
                            Reports.MessagePanic("m0386");
                            return "";
                        }
                    }

                    return "";
                case "NPCI":
                    // npciString is set to an empty string before anything else, so this null test
                    // passes only on the first call. It is never cleared, so it reflects the
                    // packet present at that first request.
                    if (npciString == null) {
                        npciString = "";
                        if (bacnetPacket != null && bacnetPacket.npci != null) {
                            // Example: expecting a reply, with a destination and hop count 255,
                            // gives "DER HC:255". No reply expected and no destination leaves a
                            // single space, which the trim turns into an empty string.
                            npciString = bacnetPacket.npci.expectingReply ? "DER " : " ";
                            if (bacnetPacket.npci.dadr != null) npciString += "HC:" + bacnetPacket.npci.hopcount;
                            npciString = npciString.Trim(new char[] {' '});
                        }
                    }

                    return npciString;
                case "Packet":
                    if (bacnetPacket == null) return "";
                    if (packetString == null) // this only gets called once even if its a "" could end up being same computaion more than once.
                        packetString = bacnetPacket.ToString();
                    return packetString;
                case "Comment":
                    if (bacnetPacket == null) return "";
                    if (bacnetPacket.metaComments != null) 
                        return MakeCommentStringFromMetacomments();
                    return "";
                case "IID":
                    return ResolveInvokeID(bacnetPacket);
            }

            return base.FillField(columnName);
        }

        /// <summary>
        /// Returns the invoke ID only for confirmed-service APDUs; a null packet or any other
        /// message type gives an empty string. Feeds both the IID column and the bracketed prefix
        /// in the log.
        /// </summary>
        protected string ResolveInvokeID(BACnetPacket bacPacket) {
            if (bacPacket == null) return "";
            if (!(bacPacket.bacnetMessage is APDUConfirmedService)) return "";
            return (bacPacket.bacnetMessage as APDUConfirmedService).invokeID.ToString();
        }

        /// <summary>
        /// Joins the text of each meta comment with ", ", so comments "a", "b", "c" give "a, b, c".
        /// Callers check metaComments for null first.
        /// </summary>
        private string MakeCommentStringFromMetacomments() {
            string tstr = bacnetPacket.metaComments[0].text;
            for (int i = 1; i < bacnetPacket.metaComments.commentList.Count; i++) {
                tstr += ", " + bacnetPacket.metaComments[i].text;
            }

            return tstr;
        }

        /// <summary>
        /// A first byte of 0x81 marks a BACnet/IP BVLC header, and the second byte picks the
        /// function label. Other first bytes give an empty string. An exception is reported and the
        /// method returns "m1584".
        /// </summary>
        public static string BVLCtoString(BuildBuffer tbbuf) {
            try {
                if (tbbuf.buildbuf[0] == BACnetEnums.BVLC_TYPE_BIP) {
                    string str = "BVLC: ";
                    switch (tbbuf.buildbuf[1]) {
                        case (byte) BVLC_FUNCTION.REGISTER_FOREIGN_DEVICE:
                            str += "Register Foreign Device, TTL = ";
                            // Register Foreign Device appends the 16-bit TTL at offset 4 only when
                            // the 16-bit value at offset 2 equals 6; any other value appends a
                            // message instead.
                            if (tbbuf.ExtractUInt16(2) == 6)
                                str += tbbuf.ExtractUInt16(4);
                            else
                                str += "m0538 - Unexpected length";
                            return str;
                        case (byte) BVLC_FUNCTION.ORIGINAL_BROADCAST_NPDU:
                            return str + "Orig. B'cast";
                        case (byte) BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU:
                            return str + "Orig. U'cast";
                        case (byte) BVLC_FUNCTION.RESULT:
                            return str + "Result";
                        case (byte) BVLC_FUNCTION.FORWARDED_NPDU:
                            return str + "Forwarded NPDU ( ) ";
                        default:
                            return str + BACnetEnums.EnumToDescription((BVLC_FUNCTION) tbbuf.buildbuf[1]);
                    }
                }
                else
                    return "";
            }
            catch (Exception e) {Reports.MessagePanic("m1583", e);}

            return "m1584";
        }

        /// <summary>
        /// Only rows with meta comments change: they get the joined comments as the tooltip and a
        /// chocolate background. Other rows keep their current colours.
        /// </summary>
        public override void SetColor(ListViewItem lvi) {
            if (bacnetPacket != null && bacnetPacket.metaComments != null) {
                lvi.ToolTipText = MakeCommentStringFromMetacomments();
                lvi.BackColor = System.Drawing.Color.Chocolate;
            }
        }


        // Writes a detailed record of the packet to the logfile.
        protected void WriteBACnetPacketDetails(StreamWriter sw, int tabs, BACnetPacket packet) {
            string tabstr = "";
            for (var i = 0; i < tabs; i++) tabstr += tabString;

            if (packet == null) sw.WriteLine("m1965 - Packet was NOT decoded");
            else {
                // NPCI layer next.
                if (packet.npci != null) {
                    // The address line is written only when a source or a destination address is
                    // present.
                    if (packet.npci.sourceAdr != null || packet.npci.dadr != null)
                        sw.WriteLine(tabstr + "SADR:" + packet.npci.sourceAdr + "   DADR:" + packet.npci.dadr);
                }

                if (packet.bacnetMessage is APDUConfirmedService)
                    sw.WriteLine(tabstr + "[" + ResolveInvokeID(packet) + "] " + packet);
                else
                    sw.WriteLine(tabstr + packet);
            }

            // The raw buffer comes last: inbuf for received packets, bbuf for outgoing ones.
            if (packet is BACnetInPacket)
                sw.WriteLine(tabstr + (packet as BACnetInPacket).inbuf);
            else if (packet != null)
                sw.WriteLine(tabstr + (packet as BACnetOutPacket).bbuf);
        }

        public override void LogToFile(StreamWriter sw, string header = null) {
            // Summary line: the common prefix, the endpoints and the BVLC summary of the raw input
            // buffer, then Rx or Tx by the same flags test as the TxRx column.
            string buf = LogToFileCommon() + String.Format("From:{0}, To: {1}, | {2}", from, to, bacnetPacket == null ? "" : BVLCtoString(bacnetPacket.inbuf));
            if (flags == 0)
                buf += "| Rx";
            else
                buf += "| Tx";

            sw.WriteLine(buf);
            // Details are indented one level under the summary, and the blank line separates this
            // record from the next.
            WriteBACnetPacketDetails(sw, 1, bacnetPacket);
            sw.WriteLine("");
        }
    }
}
