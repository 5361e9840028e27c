/*
 * Turns serial-bus state machine snapshots into comment rows. Each class reads fixed byte offsets
 * of the raw frame into a master state, a receive state and three frame flags. The second class
 * also reads a port, an event count and a silence timer, plus the remote timestamp and agent. The
 * Description attributes on the enums supply the short names shown in the Comment column, and the
 * second class writes the same formatted text to the log.
 */
using System;
using System.ComponentModel;
using System.IO;
using BACnetLibrary;
using BaseLibrary;

namespace Network {
    public class PacketRecordMSTPstateMachine : PacketRecordComment {
        protected enum MSTP_MASTER_STATE {
            [Description("Init")] MSTP_MASTER_STATE_INITIALIZE = 0x00,
            [Description("Idle")] MSTP_MASTER_STATE_IDLE = 0x01,
            [Description("Use token")] MSTP_MASTER_STATE_USE_TOKEN = 0x02,
            [Description("Wait for Reply")] MSTP_MASTER_STATE_WAIT_FOR_REPLY = 0x03,
            [Description("Done with token")] MSTP_MASTER_STATE_DONE_WITH_TOKEN = 0x04,
            [Description("Pass token")] MSTP_MASTER_STATE_PASS_TOKEN = 0x05,
            [Description("No token")] MSTP_MASTER_STATE_NO_TOKEN = 0x06,
            [Description("Poll for master")] MSTP_MASTER_STATE_POLL_FOR_MASTER = 0x07,
            [Description("Answer data request")] MSTP_MASTER_STATE_ANSWER_DATA_REQUEST = 0x08,
        }

        protected enum MSTP_RECEIVE_STATE {
            [Description("Idle")] MSTP_RECEIVE_STATE_IDLE = 0x00,
            [Description("Preamble")] MSTP_RECEIVE_STATE_PREAMBLE = 0x01,
            [Description("Header")] MSTP_RECEIVE_STATE_HEADER = 0x02,
            [Description("Data")] MSTP_RECEIVE_STATE_DATA = 0x03,
            [Description("Skip data")] MSTP_RECEIVE_STATE_SKIP_DATA = 0x04
        }

        protected MSTP_MASTER_STATE mState;
        protected MSTP_RECEIVE_STATE rState;
        protected bool validFrame;
        protected bool validFrameNotForUs;
        protected bool invalidFrame;

        public PacketRecordMSTPstateMachine() { } // Empty constructor for subclasses

        /// <summary>
        /// Reads five consecutive bytes from offset 23: master state, receive state, then three
        /// flags where any nonzero byte counts as true. Example: bytes 01 00 01 00 00 give Idle,
        /// Idle, Valid true, VNFU false and Inv false.
        /// </summary>
        public PacketRecordMSTPstateMachine(BuildBufferBase inbuf) {
            int offset = 23;
            mState = (MSTP_MASTER_STATE) inbuf.buildbuf[offset++];
            rState = (MSTP_RECEIVE_STATE) inbuf.buildbuf[offset++];
            validFrame = inbuf.buildbuf[offset++] != 0;
            validFrameNotForUs = inbuf.buildbuf[offset++] != 0;
            invalidFrame = inbuf.buildbuf[offset++] != 0;
        }


        public override string FillField(string columnName) {
            if (columnName == "Comment")
                return String.Format("M:{0} R:{1}, Valid:{2}, VNFU:{3}, Inv:{4}",
                    BACnetEnums.EnumToDescription(mState),
                    BACnetEnums.EnumToDescription(rState),
                    validFrame, validFrameNotForUs, invalidFrame);
            return base.FillField(columnName);
        }
    }


    public class PacketRecordMSTPstateMachine2 : PacketRecordMSTPstateMachine {
        private int portID;
        private int eventcount;
        private int silenceTimer;

        /// <summary>
        /// A port byte at offset 22 comes first, so the states and flags sit at offsets 23 to 27
        /// and the event count at 28.
        /// </summary>
        public PacketRecordMSTPstateMachine2(BuildBufferBase inbuf) {
            timeStampRemote = new Timestamp(inbuf);
            remoteAgent = new myIPEndPoint(inbuf);

            int offset = DataOffset;
            portID = inbuf.buildbuf[offset++];
            mState = (MSTP_MASTER_STATE) inbuf.buildbuf[offset++];
            rState = (MSTP_RECEIVE_STATE) inbuf.buildbuf[offset++];
            validFrame = inbuf.buildbuf[offset++] != 0;
            validFrameNotForUs = inbuf.buildbuf[offset++] != 0;
            invalidFrame = inbuf.buildbuf[offset++] != 0;
            eventcount = inbuf.buildbuf[offset++];
            // offset is 29 here, so the 16-bit silence timer is decoded from bytes 29 and 30
            // through the buffer's own pointer.
            inbuf.ptr = offset;
            silenceTimer = inbuf.DecodeUInt16();
            // The values after here will *not* be put into the comment.
            byte crcLowInt = inbuf.buildbuf[offset++];
            byte crcHigh = inbuf.buildbuf[offset++];
        }


        /// <summary>
        /// Shared by the Comment column and the log line so both show the same text; the port byte
        /// is not part of it.
        /// </summary>
        private string FormattedComment() {
            return String.Format("M:{0} R:{1}, Valid:{2}, VNFU:{3}, Inv:{4}, Ev:{5}, Silence{6}",
                BACnetEnums.EnumToDescription(mState),
                BACnetEnums.EnumToDescription(rState),
                validFrame, validFrameNotForUs, invalidFrame, eventcount, silenceTimer);
        }


        public override string FillField(string columnName) {
            switch (columnName) {
                case "Comment":
                    return FormattedComment();
            }

            return base.FillField(columnName);
        }

        public override void LogToFile(StreamWriter sw, string header = null) {
            if (header != null)
                sw.WriteLine(LogToFileCommon() + string.Format("{0}: {1}", header, FormattedComment()));
            else
                sw.WriteLine(LogToFileCommon() + FormattedComment());
            sw.WriteLine("");
        }
    }
}
