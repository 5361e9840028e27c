/*
 * Defines the failure responses a request can get back: reject, error, abort and timeout, plus a
 * write-property-multiple error. Each reads its reason or codes again from the stored packet's
 * APDU on every access. The check methods compare those values with the ones the caller expects.
 * The errMsg overloads also return text that shows both the expected and the received values for
 * reporting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;

namespace BACnetLibrary
{
    public class RespTypeRejectPDU : RespTypeError
    {
        public APDURejectPDU.REJECT_REASON _rejectReason
        {
            get
            {
                APDURejectPDU rejectPDU = bacnetInPacket.messageAPDU as APDURejectPDU;
                if (rejectPDU == null)
                    throw new ProgrammingException("m1415", null);
                return rejectPDU.pduRejectReason;
            }
        }

        public RespTypeRejectPDU(BACnetInPacket pkt) : base(pkt)
        {

        }

        public override bool CheckRejectReason(APDURejectPDU.REJECT_REASON reason)
        {
            // Returns only whether the reason matches; the overload below performs the same test
            // and also builds a message.
            if (this._rejectReason == reason)
                return true;
            else
                return false;
        }

        public override string ToString()
        {
            return string.Format("Reject_Reason {0}", this._rejectReason);
        }
        public override bool CheckRejectReason(APDURejectPDU.REJECT_REASON rejectReason, out string errMsg)
        {
            if (!this._rejectReason.Equals(rejectReason))
            {
                // Both reasons are shown through their descriptions. "Expected: Reject_Reason
                // [...]" comes first, then a newline, then "Received: Reject_Reason [...]".
                errMsg = "Expected: Reject_Reason [" + BACnetEnums.EnumToDescription(rejectReason) + "]  "
                    + Environment.NewLine + "Received: Reject_Reason [" + BACnetEnums.EnumToDescription(this._rejectReason) + "]";
                return false;
            }
            else
            {
                // On a match errMsg is set to "All OK", so the out value is never left empty.
                errMsg = "All OK";
                return true;
            }
        }

    }

    public class RespTypeErrorPDU : RespTypeError
    {
        public MessageTypeApp.ERROR_CLASS errorClass
        {
            get
            {
                // Uses as without a null check, so an APDU that is not an error PDU makes this
                // throw NullReferenceException; errorCode below behaves the same way.
                return (bacnetInPacket.messageAPDU as APDUConfirmedServiceErrorPDU).error.errorType.errorClass;
            }
        }

        public MessageTypeApp.ERROR_CODE errorCode
        {
            get
            {
                return (bacnetInPacket.messageAPDU as APDUConfirmedServiceErrorPDU).error.errorType.errorCode;
            }
        }

        public RespTypeErrorPDU(BACnetInPacket pkt) : base(pkt)
        {

        }

        public Error error
        {
            get
            {
                // Unlike errorClass and errorCode, this returns null when the APDU is not an error
                // PDU.
                return (bacnetInPacket.messageAPDU as APDUConfirmedServiceErrorPDU)?.error;
            }
        }

        public override string ToString()
        {
            return string.Format("Error Class={0}, Error Code={1}", BACnetEnums.EnumToDescription(errorClass), BACnetEnums.EnumToDescription(errorCode));
        }
        public override bool IsErrorPDUthatEquals(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode)
        {
            // Delegates to Equals, so both the class and the code must match.
            return Equals(errorClass, errorCode);
        }

        public bool Equals(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode)
        {
            // Both values must match; a difference in either the class or the code gives false.
            if (this.errorClass != errorClass || !this.errorCode.Equals(errorCode))
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Performs the same test as Equals above.
        /// </summary>
        public override bool CheckErrorPDU(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode)
        {
            if (this.errorClass != errorClass || !this.errorCode.Equals(errorCode))
            {
                return false;
            }
            else
                return true;
        }
        public override bool CheckErrorPDU(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode, out string errMsg)
        {
            if (this.errorClass != errorClass || !this.errorCode.Equals(errorCode))
            {
                // The message lists the expected class and code, then on a new line the received
                // ones, each by its enum description.
                errMsg = "Expected: Error Class [" + BACnetEnums.EnumToDescription(errorClass) + "], Error Code [" + BACnetEnums.EnumToDescription(errorCode) + "]  "
                    +Environment.NewLine + "Received: Error Class [" + BACnetEnums.EnumToDescription(this.errorClass) + "], Error Code [" + BACnetEnums.EnumToDescription(this.errorCode) + "]";
                return false;
            }
            else
            {
                errMsg = "All OK";
                return true;
            }
        }
    }

    public class RespTypeTimeout : RespTypeError
    {
        public override string ToString()
        {
            return "Timeout";
        }

        public RespTypeTimeout() : base()
        {

        }
    }

    public class RespTypeAbortPDU : RespTypeError
    {
        public MessageTypeApp.ABORT_REASON abortReason
        {
            get
            {
                // As with the reject reason, an APDU of the wrong type throws
                // ProgrammingException.
                APDUAbort abortPDU = bacnetInPacket.messageAPDU as APDUAbort;
                if (abortPDU == null)
                    throw new ProgrammingException("m1416", null);
                return abortPDU.abortReason;
            }
        }

        public RespTypeAbortPDU(BACnetInPacket pkt) : base(pkt)
        {

        }

        public override string ToString()
        {
            return string.Format("Abort Reason {0}", abortReason);
        }

        public override bool CheckAbortReason(List<MessageTypeApp.ABORT_REASON> acceptableAbortReasons)
        {
            // True when the received reason is any entry in the caller's list; an empty list gives
            // false.
            return acceptableAbortReasons.Contains(abortReason);
        }

    }

    public class RespTypeWritePropertyMultipleError : RespTypeError
    {
        public RespTypeWritePropertyMultipleError( BACnetInPacket pkt):base(pkt)
        {
        }
    }
}
