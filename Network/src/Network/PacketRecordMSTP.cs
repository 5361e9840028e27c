using System;
using System.Linq;
using BACnetLibrary;
using BaseLibrary;
using System.IO;
using Reporters;
using System.Drawing;

namespace Network
{
    public class PacketRecordMSTP : PacketRecordBACnet
    {
        // These constants are used in maintaining the state machines of the participants.
        public enum MSTPtype
        {
            TokenPass, // token
            PFM, // poll for master
            ReplyPFM, // reply to poll for master
            TestReq, // test_request
            TestResp, // test_response
            DER, // DataExpectingReply
            DNER, // DataNotExpectingReply
            ReplyPostp, // ReplyPostponed
        }
        public MSTPtype mstpFrameType;
        internal byte portId;
        internal byte source;
        internal byte dest;
        internal int length;
        internal BuildBuffer npduBuf; 
        private BACnetAddress sadr;
        private BACnetAddress dadr;
        internal string mstpErr;

        public static bool showPFM;

        public static bool showTokenPass;

        public PacketRecordMSTP(MSTPtype frameType, byte dest, byte source, byte[] npdu, int npdulen)
        {
            this.source = source;
            this.dest = dest;
            this.mstpFrameType = frameType;
            if (npdu != null && npdulen > 0)
            {
                BuildBuffer npdubuf = new BuildBuffer(npdu, 0, npdulen);
                bacnetPacket = new BACnetInPacket(npdubuf);
                bacnetPacket.isNPDUonly = true;
            }
        }
     
        void DecodeBinaryMSTPFrame(BuildBufferBase inbuf)
        {
            try
            {
                timeStampRemote = new Timestamp(inbuf);
                remoteAgent = new myIPEndPoint(inbuf);
                flags = new ushort?(inbuf.GetByte());
                portId = inbuf.GetByte();
                inbuf.ptr = PacketRecord.DataOffset;
                mstpFrameType = (MSTPtype)inbuf.GetByte();
                dest = inbuf.GetByte();
                source = inbuf.GetByte();
                length = inbuf.DecodeUInt16();
                byte preamble = inbuf.GetByte();

                if (length > 480)
                {
                    Reports.MessagePanic("m1785");
                    this.cachedDescription = "tpde01363 - Could not decode MSTP packet";
                    return;
                }
                if (length > 0 && inbuf.CheckByte == 1)
                {
                    npduBuf = new BuildBuffer(inbuf.buildbuf, inbuf.ptr, length);
                    bacnetPacket = new BACnetInPacket(npduBuf);
                    bacnetPacket.DecodeNPDU();

                    this.cachedDescription = this.bacnetPacket.ToString();
                }
            }
            catch (Exception ex)
            {
                Reports.MessagePanic("m1786", ex);
                
                this.cachedDescription = ex.ToString();
            }
        }

        public override bool shouldWeRecord
        {
            get
            {
                if (showPFM && mstpFrameType == MSTPtype.PFM)
                    return true;
                if (showTokenPass && mstpFrameType == MSTPtype.TokenPass)
                    return true;

                // We are no recording all other types.
                return false;
            }
        }
        public PacketRecordMSTP(BuildBufferBase inbuf)
        {
            DecodeBinaryMSTPFrame(inbuf);
        }

        public override string FillField(string columnName)
        {
            switch (columnName)
            {
                case ColHdr.TxRx:
                    if (this.flags != 0)
                        return "T";
                    else
                        return "R";
                case ColHdr.PortID:
                    return this.portId.ToString(); 
                case ColHdr.RemAgent:
                    if (this.remoteAgent != null) 
                        return this.remoteAgent.Address.ToString();
                    return "TBD";
                case ColHdr.SourceMAC:
                    return source.ToString();
                case ColHdr.DestMAC:
                    return dest.ToString();
                case ColHdr.InvokeID:
                    return ResolveInvokeID(this.bacnetPacket);
                case ColHdr.SADR: 
                    if (this.bacnetPacket?.npci?.sourceAdr != null)
                        return this.bacnetPacket.npci.sourceAdr.ToString();
                    return "";
                case ColHdr.DADR:
                    if (this.bacnetPacket?.npci?.dadr != null)
                        return this.bacnetPacket.npci.dadr.ToString();
                    return "";
                case ColHdr.Packet:
                    if (this.npduBuf != null)
                    {
                        if (this.cachedDescription == null && this.npduBuf != null)
                        {
                            try
                            {
                                BACnetInPacket packet = new BACnetInPacket(this.npduBuf);
                                packet.DecodeNPDU();
                                this.cachedDescription = packet.ToString();
                                this.sadr = packet.npci.sourceAdr;
                                this.dadr = packet.npci.dadr;
                            }
                            catch (Exception ex)
                            {
                                this.cachedDescription = "m1395 - Decode Err: " + ex.ToString();
                            }
                        }
                        return this.cachedDescription;
                    }
                    return "";
                case ColHdr.Comment:
                    string frame;
                    switch (mstpFrameType)
                    {
                        case MSTPtype.TokenPass:
                            frame = "TP  (0)";
                            break;
                        case MSTPtype.PFM:
                            frame = "PFM (1)";
                            break;
                        case MSTPtype.DER:
                            frame = "DER (5)";
                            break;
                        case MSTPtype.DNER:
                            frame = "DNER (6)";
                            break;
                        case MSTPtype.ReplyPFM:
                            frame = "PFM-Resp (2)";
                            break;
                        case MSTPtype.ReplyPostp:
                            frame = "Rep Post";
                            break;
                        default:
                            frame = "Unk (" + mstpFrameType.ToString() + ")";
                            break;
                    }
                    var comment = string.Format("Frame Type: {0,-8}, Source: {1,-3}, Dest: {2,-3}, Len: {3,5}", frame, this.source, this.dest, this.length);
                    var baseComment = base.FillField(ColHdr.Comment);
                    if (baseComment.Length > 0)
                        comment += ", " + baseComment;
                    if (mstpErr != null)
                        comment += ", " + mstpErr;
                    return comment;
                default:
                    return base.FillField(columnName);
            }
        }

        public override void LogToFile(StreamWriter sw, string header = null)
        {
            var baseLabel = this.tabString + LogToFileCommon();
            if (header != null)
            {
                baseLabel += string.Format("{0}: {1}", header,
                    string.Format("{3} | MSTP {0}, Fr: {2} To: {1}", mstpFrameType, dest, source, timeStampUTCpc));
            }
            else
            {
                baseLabel += string.Format("{3} | MSTP {0}, Fr: {2} To: {1}", mstpFrameType, dest, source, timeStampUTCpc);
            }
            sw.WriteLine(baseLabel);
            if (mstpFrameType == MSTPtype.DER || mstpFrameType == MSTPtype.DNER)
                WriteBACnetPacketDetails(sw, 2, this.bacnetPacket);
            sw.WriteLine("");
        }

        void TokenTransferred(MSTPnode node)
        {
            if (node.tokenReceivedFrom == null)
                return;
            node.tokenReceivedFrom.nodeState = NodeState.Idle;
            node.tokenReceivedFrom.tokenPassTries = 0;
            node.tokenReceivedFrom = null;
        }

        // The following method analyzes what we see on a MS/TP segment to best understand issues of token agreement.
        // The good news is that DER (DataExpectingReply) and it's DNER (DataNotExpectingReply) and the TestResponse,
        // take care of everything we need to get things started up properly.   The rules are are fairly explicit about
        // Test_Request and Test_Response being the very first things that happen.
        //
        // The interesting issue then becomes how we maintain a good state.  Thus from the rules required to work
        // our way into the token-pass ring and to stay there.
        //
        // 4.5.2.1 -- As a node powers up, it enters the IDLE state and when it has the token it enters the USE_TOKEN state.
        // A node knows that it has the token when a Token frame is received or it
        // automatically receives the token. In this state, the node sends one
        // queued frame. After sending a BACnet Data Expecting Reply frame, a
        // node must wait for a reply. Either the receipt of a reply or the
        // expiration of a timer Treply_timeout, puts the node in the DONE
        // WITH TOKEN state.
        // The USE_TOKEN state is entered from the IDLE state when
        // the token is received. By sending a zero-length message, a node
        // can always meet any frame per token (Nmax_info_frames) requirement.

        //
        // Before entering the DONE_WITH_TOKEN state, a node sends very few messages.
        // It may send a BACnet Data Expecting Reply frame and if it has
        // responsibilities for network management, it may send a BACnet Token
        // frame or one of the network management frames. When the node is
        // transitioning to PASS_TOKEN (which is the only option from REPLY or TIMEOUT),
        // it first checks the value of TokenCount and if it is not zero,
        // it assumes that other nodes may need an opportunity to join the
        // token-passing ring, because at least one new node has been discovered. 
        // If RetryCount does not exceed Nretry_token, the node sends a Poll For
        // Master frame directed at its successor, indicating that it should enter
        // the WAIT_FOR_REPLY and then the POLL_FOR_MASTER state. 
        //
        // Only when the node is transitioning to the POLL_FOR_MASTER state does it
        // check to see if the value of SoleMasterFlag is true. If the node is
        // not alone (SoleMasterFlag is False), it sends a BACnet Token
        // frame to its successor, enters the WAIT_FOR_REPLY state, resets
        // RetryCount to zero, waits for a reply, and enters the IDLE state.
        //
        // The PASS_TOKEN state is entered from either the REPLY_TIMEOUT state if the
        // node detects an error during frame transmission or the DONE_WITH_TOKEN
        // state after finishing all responsibilities and tasks associated with the
        // token. The PASS_TOKEN state causes the node to seek a new
        // successor after its current successor has ceased participation as a
        // peer in the token ring.

        // In the POLL_FOR_MASTER state, a node tries to locate a new
        // successor. It shall assume that there is no successor until it finds
        // one. It shall transmit a Poll For Master frame to the node with the
        // address of (TS+1) mod (Nmax_master +1), and it shall wait for a
        // reply after each poll for a period of time Tusage_timeout.
        // If it receives a valid Reply To Poll For Master frame, it shall enter the
        // WAIT_FOR_REPLY state, it shall send a directed BACnet Token frame
        // to its new successor, it shall increment V(send_state) and the
        // successor becomes its new successor. The node shall enter the IDLE
        // state after it sends the directed BACnet Token frame. If the node
        // polls, and after Tusage_timeout, receives no reply, it shall increment
        // V(send_state), repeat its attempt to find a new successor, until it
        // receives a reply, or until it has polled Npoll_slot times. When a
        // node receives a Poll For Master frame, it shall respond by sending a
        // Reply To Poll For Master frame directed at the node from which it
        // received the Poll For Master frame, and shall update V(receive_state)
        // with the SOURCE address of the frame.
        //
        
        public override void Analyze()
        {
            var trunk = MSTPtrunk.EstablishTrunk(portId.ToString() + " " + remoteAgent.ToString());
            var macSource = trunk.EstablishNode(source);
            var macDest = trunk.EstablishNode(dest);
            switch (this.mstpFrameType)
            {
                case MSTPtype.TokenPass:
                    switch (macSource.nodeState)
                    {
                        case NodeState.HasToken:
                        case NodeState.Startup: // During STARTUP we may not see the beginning.  So we have to assume the the Token it passes is valid.  And forgive going from startup to having it.
                            macSource.nodeState = NodeState.PassingToken;
                            macSource.tokenPassTries = 1;
                            macDest.tokenReceivedFrom = macSource;
                            break;
                        case NodeState.PassingToken:
                            if (++macSource.tokenPassTries > 2)
                            {
                                // The Node has already tried to pass the token twice before in sequence and we have seen no reply.  Something is wrong.
                                mstpErr = "Too many token pass attempts";
                                color = Color.Red;
                            }
                            break;
                        case NodeState.ReceivingToken:
                            TokenTransferred(macSource);
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.OwesResponseReceivingToken:
                            // This is okay.   Sometimes a node runs out of time because the destination takes so long to respond -- a dude is in a lot of trouble.
                            TokenTransferred(macSource);
                            macSource.nodeState = NodeState.Idle;
                            break;
                        default:
                            mstpErr = string.Format("Node {0}->{1} trying to send [{2}] when it does not have the token.", source, dest, mstpFrameType);
                            macSource.nodeState = NodeState.PassingToken;
                            macSource.tokenPassTries = 1;
                            macDest.nodeState = NodeState.ReceivingToken;
                            break;
                    }
                    switch (macDest.nodeState)
                    {
                        case NodeState.Startup:
                            // We have a node that is starting up.  We should have seen a previous DER and then a Reply, so no the node is firmly snuggled into the ring. no -- it did not happen.  9/9/15.
                            macDest.nodeState = NodeState.ReceivingToken;
                            break;
                        case NodeState.Idle:
                            macDest.nodeState = NodeState.ReceivingToken;
                            break;
                        case NodeState.HasNotRespondedToPFM: // Node we are passing token to has never responded to a poll for master, it cannot be in the ring.
                            mstpErr = string.Format("Node {0}->{1}trying to send [{2}] when it dest has never responded to PFM", source, dest, mstpFrameType);
                            break;
                        case NodeState.OwesResponse: // Can happen if the node is prompt with a reply
                            macDest.nodeState = NodeState.OwesResponseReceivingToken;
                            break;
                        case NodeState.PassingToken:
                        case NodeState.HasToken:
                            mstpErr = string.Format("Node {0}->{1}trying to send [{2}] - missing state?", source, dest, mstpFrameType);
                            macDest.nodeState = NodeState.ReceivingToken;
                            break;
                        default:
                            mstpErr = string.Format("Node {0}->{1}trying to send [{2}] - missing state?", source, dest, mstpFrameType);
                            break;
                    }
                    break;
                case MSTPtype.PFM:
                    switch (macSource.nodeState)
                    {
                        case NodeState.Startup:
                            // We have a node that is starting up.  We should have seen a previous DER and then a Reply, so no the node is firmly snuggled into the ring - no it did not have the token.
                            macSource.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.Idle:
                            macSource.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.ReceivingToken: // Although happily, the PFM we see may be nothing more than a confirmed observation of that which we already knew.
                            TokenTransferred(macSource);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.HasToken:
                            // It is quite reasonable for a node to have the token.   We might have missed the transmission.
                            break;
                        default:
                            mstpErr = "Node state does not allow PFM";
                            color = Color.Red;
                            break;
                    }
                    switch (macDest.nodeState)
                    {
                        case NodeState.Startup:
                        case NodeState.Idle:
                        case NodeState.HasNotRespondedToPFM:
                            macDest.nodeState = NodeState.HasNotRespondedToPFM;
                            break;
                        default:
                            if (timeStampDelta_ns > 500000000)  // Peers are expected to be prompt with a response. This is only for the target.
                            {
                                foreach (System.Collections.DictionaryEntry d in trunk.nodes)
                                {
                                    var n = d.Value as MSTPnode;
                                    n.tokenPassTries = 0;
                                    n.tokenReceivedFrom = null;
                                    if (n.macAddress != source)
                                    {
                                        if (n.macAddress == dest)
                                            n.nodeState = NodeState.HasNotRespondedToPFM;
                                        else
                                            n.nodeState = NodeState.Idle;
                                    }
                                }
                            }
                            else
                            {
                                // Not a continuation of a 500ms timeout.
                                mstpErr = string.Format("Unexpected station doing PFM - Tno_token has not been exceeded yet = {0}ms", timeStampDelta_ns / 1000000);
                                macDest.nodeState = NodeState.HasNotRespondedToPFM;
                            }
                            break;
                    }
                    break;
                case MSTPtype.ReplyPFM:
                    switch (macSource.nodeState)
                    {
                        case NodeState.Startup:
                        case NodeState.Idle:
                            break;
                        case NodeState.HasNotRespondedToPFM:
                            macSource.nodeState = NodeState.Idle; // Commence membership in the logical ring.
                            break;
                        default:
                            macDest.nodeState = NodeState.Idle;
                            mstpErr = "Unexpected state of target node of PFM - " + macSource.nodeState.ToString();
                            break;
                    }
                    break;
                case MSTPtype.TestReq:
                case MSTPtype.DER:
                    // The DER state machine helps the node to gain it's confidence in the ring.
                    switch (macSource.nodeState)
                    {
                        case NodeState.ReceivingToken:
                            TokenTransferred(macSource);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.OwesResponseReceivingToken:
                            // This is an error condition.  An earlier DER must not have lived it's string.                            
                            mstpErr = "Node trying to send a new DER when earlier request that was postponed is outstanding.";
                            break;
                        case NodeState.HasToken:
                            // It is quite reasonable for a node to have the token.   We might have missed the transmission.
                            break;
                        default:
                            mstpErr = "Node trying to send DER when it does not have the token.";
                            break;
                    }
                    switch (macDest.nodeState)
                    {
                        case NodeState.Startup:
                        case NodeState.Idle:
                        case NodeState.OwesResponse: // They still owe us a reply from before.
                            macDest.nodeState = NodeState.OwesResponse;
                            break;
                        default:
                            mstpErr = "Unexpected state of dest node for DER";
                            break;
                    }
                    break;
                case MSTPtype.ReplyPostp:
                    switch (macSource.nodeState)
                    {
                        case NodeState.Startup:
                            // We expect nodes to be firmly in a good state only if they make a reply after a PFM.  There is an expectation that Replies should be made to a DER.
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.OwesResponse:
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.HasToken:
                            // It is quite reasonable for a node to have the token.   We might have missed the transmission.
                            break;
                        default:
                            mstpErr = string.Format("Node {0}->{1}trying to send [{2}] when it does not have the token.", source, dest, mstpFrameType);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                    }
                    switch (macDest.nodeState)
                    {
                        case NodeState.HasToken:
                            break;
                        case NodeState.Startup:
                            macDest.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.OwesResponseReceivingToken:
                            macDest.nodeState = NodeState.Idle;
                            break;
                        case NodeState.Idle: // Reply should have an active DER from Dest
                            mstpErr = "Unexpected dest node for DNER 1";
                            break;
                        default:
                            mstpErr = "Unexpected dest node for DNER 2";
                            break;
                    }
                    break;
                case MSTPtype.TestResp:
                    switch (macSource.nodeState)
                    {
                        case NodeState.OwesResponse:
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.ReceivingToken:
                        case NodeState.OwesResponseReceivingToken: // owes a reply if we allow reply post-p.
                            TokenTransferred(macSource);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.Startup:
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.HasToken:
                            // It is quite reasonable for a node to have the token.   We might have missed the transmission.
                            break;
                        default:
                            mstpErr = string.Format("Node {0}->{1}trying to send [{2}] when it does not have the token.", source, dest, mstpFrameType);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                    }
                    switch (macDest.nodeState)
                    {
                        case NodeState.HasToken:
                            break;
                        case NodeState.Idle:
                            mstpErr = string.Format("Node {0}->{1} trying to send [{2}] Unexpected TestResp.", source, dest, mstpFrameType);
                            break;
                        default:
                            mstpErr = "Unexpected dest node for DNER 3";
                            break;
                    }
                    break;
                case MSTPtype.DNER: // Data Not Expecting Reply.
                    switch (macSource.nodeState)
                    {
                        case NodeState.OwesResponse:
                            if (macDest.macAddress == 255)
                                mstpErr = string.Format("Node {0}->{1} cannot broadcast [{2}] when this node owes a response to DER.", source, dest, mstpFrameType);
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.ReceivingToken:
                        case NodeState.OwesResponseReceivingToken:
                            TokenTransferred(macSource);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                        case NodeState.Startup:
                            macSource.nodeState = NodeState.Idle;
                            break;
                        case NodeState.HasToken:
                            // It is quite reasonable for a node to have the token.   We might have missed the transmission.
                            break;
                        default:
                            mstpErr = string.Format("Node {0}->{1} trying to send [{2}] when it does not have the token.", source, dest, mstpFrameType);
                            macSource.nodeState = NodeState.HasToken;
                            break;
                    }
                    switch (macDest.nodeState)
                    {
                        case NodeState.HasToken:
                        case NodeState.Idle:
                            break;
                        default:
                            if (macDest.macAddress != 255)
                                mstpErr = "Unexpected dest node for DNER 4";
                            break;
                    }
                    break;
                default:
                    Reports.MessagePanic("m2288 - xxx");
                    break;
            }

            if (dest == 255 && mstpFrameType != MSTPtype.DNER)
                mstpErr = string.Format("Cannot broadcast a {0}", mstpFrameType);

            if (bacnetPacket != null)
            {
                try
                {
                    if (mstpFrameType == MSTPtype.DNER)
                    {
                        if (bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestReadProperty
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestReadPropertyMultiple
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestWriteProperty
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestWritePropertyMultiple
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestAddListElement
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestAtomicReadFile
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestAtomicWriteFile
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestReadRange
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestSubscribeCOVproperty
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestSubscribeCOV
                            || bacnetPacket.bacnetMessage is APDUconfirmedServiceRequestRemoveListElement
                            )
                        {
                            mstpErr = string.Format("DNER MS/TP Frame Type not allowed with a confirmed service message that expects a reply");
                        }
                        if (bacnetPacket.bacnetMessage is NetworkMessageInitRoutingTable)
                        {
                            mstpErr = string.Format("DNER MS/TP Frame Type not allowed with this message type");
                        }
                    }
                    else
                        if (mstpFrameType == MSTPtype.DER)
                    {
                        if (bacnetPacket.bacnetMessage is APDUUnconfirmedService)
                        {
                            mstpErr = string.Format("DER MS/TP Frame Type not allowed with a unconfirmed service message");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Reports.MessagePanic("m2289", ex);
                }
            }
            if (mstpErr != null)
                color = Color.Red;
            base.Analyze();
        }

        public override void SetColor(System.Windows.Forms.ListViewItem lvi)
        {
            base.SetColor(lvi);
            if (this.mstpErr != null)
            {
                lvi.ToolTipText = this.mstpErr;
                lvi.BackColor = Color.PaleVioletRed;
            }
        }

        public override bool isInError
        {
            get { return this.mstpErr != null; }
        }
    }
}
