/*
 * Decodes a serial-bus state transition frame into the state machine that moved, its old and new
 * states, and the transition number, and shows them in the Packet column. These records are
 * recorded only when the shared showStateTransitions switch is on.
 */
using System;
using BACnetLibrary;
using BaseLibrary;

namespace Network {
    public class PacketRecordMSTPtransition : PacketRecord {
        private enum MasterStates {
            INITIALIZE = 0,
            IDLE,
            USE_TOKEN,
            WAIT_FOR_REPLY,
            DONE_WITH_TOKEN,
            PASS_TOKEN,
            NO_TOKEN,
            POLL_FOR_MASTER,
            ANSWER_DATA_REQUEST
        }

        private enum ReceiveStates {
            IDLE = 0,
            PREAMBLE,
            HEADER,
            DATA,
            SKIP_DATA
        }

        /// <summary>
        /// The values are the ASCII codes of the frame's marker byte, and the enum name is what
        /// appears in the Packet text.
        /// </summary>
        public enum SMtype : byte {
            Master = 0x4D, // 'M'
            Slave = 0x53, // 'S'
        }


        public SMtype stateMachine;
        internal byte oldState;
        internal byte newState;
        internal byte transition;


        public static bool showStateTransitions = false;

        public PacketRecordMSTPtransition(BuildBufferBase inbuf) {
            timeStampRemote = new Timestamp(inbuf);
            remoteAgent = new myIPEndPoint(inbuf);

            // The marker, old state, new state and transition number are single bytes at offsets
            // 22 to 25.
            stateMachine = (SMtype) inbuf.buildbuf[22];
            oldState = inbuf.buildbuf[23];
            newState = inbuf.buildbuf[24];
            transition = inbuf.buildbuf[25];

        }


        public override string FillField(string columnName) {
            //Column: Agent MAC DADR  SADR  TxRx Port Packet Comment
            // the screen fields need to be brief, since this is a debugging feature

            var oldStateStr = stateMachine == SMtype.Slave
                ? BACnetEnums.EnumToDescription((ReceiveStates) oldState)
                : BACnetEnums.EnumToDescription((MasterStates) oldState);
            var newStateStr = stateMachine == SMtype.Slave
                ? BACnetEnums.EnumToDescription((ReceiveStates) newState)
                : BACnetEnums.EnumToDescription((MasterStates) newState);

            if (columnName == "Packet")
                return String.Format("{0} Transition {1}, From: {2}, To: {3}",
                    stateMachine, transition, oldStateStr, newStateStr);
            return base.FillField(columnName);
        }

        // Should this packet be recorded or not due to the label? Irrelevant for logfiles.
        public override bool shouldWeRecord {
            get {
                // The flag is static, so one switch applies to every transition record. It is
                // false by default, so no transitions are recorded until it is turned on.
                if (showStateTransitions) return true;
                return false;
            }
        }
    }
}
