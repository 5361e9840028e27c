/*
 * The exceptions the libraries throw: protocol faults found while decoding, programming faults,
 * methods a subclass must override, user cancels and stops.
 */
using System;
using System.Reflection;

namespace BaseLibrary
{
    /// <summary>
    /// Raised for faults in the program's own logic rather than in received data; source, when set,
    /// holds the object being worked on.
    /// </summary>
    public class ProgrammingException : Exception
    {
        public ProgrammingException()
        {
        }

        public ProgrammingException(string message) : base(message)
        {
        }

        public ProgrammingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>the object (often a buffer) that was being worked on</summary>
        public object source;

        public ProgrammingException(string message, object source) : base(message)
        {
            this.source = source;
        }
    }

    public class ProtocolException : Exception
    {
        /// <summary>
        /// The kind of protocol fault; every constructor that takes no type leaves it at None.
        /// </summary>
        public enum ExceptionType
        {
            None, ApduAbort, BACnetMessage, BVLC, BadMessage_cantDecode, CRITICAL, CorruptedMessage, Corruption,
            CriticalProtocol, ERROR, ERROR_CODE, ExceptionGeneral, FAILURE_OTHER, INCORRECT_RESPONSE, IllegalDataRead,
            Inconsistency, Minor, MissingData, PacketFormatError, Panic, ParsingProblem, Protocol_Bug, ReceiveProtocol,
            Reject, TN_UNEXPECTED, TestNotRun, Unexpected,
        }

        public ExceptionType exceptionType = ExceptionType.None;
        /// <summary>
        /// Null when no invoke ID applies. No constructor sets it or the two cosmetic messages, so
        /// callers assign them after construction.
        /// </summary>
        public int? invokeID;
        public string cosmeticMessage1;
        public string cosmeticMessage2;

        /// <summary>the buffer or message being decoded when the fault was found</summary>
        public object source;

        public ProtocolException()
        {
        }

        public ProtocolException(string message) : base(message)
        {
        }

        public ProtocolException(string message, ExceptionType type) : base(message)
        {
            exceptionType = type;
        }

        /// <summary>
        /// Records the buffer or message being decoded; exceptionType stays None.
        /// </summary>
        public ProtocolException(string message, object source) : base(message)
        {
            this.source = source;
        }

        public ProtocolException(string message, object source, ExceptionType type) : base(message)
        {
            this.source = source;
            exceptionType = type;
        }
    }

    public class ExceptionNeedsAnOverrideMethod : Exception
    {
        /// <summary>
        /// Appends the runtime type name of obj after "needs an override in". A null obj leaves the
        /// name blank rather than throwing.
        /// </summary>
        public ExceptionNeedsAnOverrideMethod(string message, object obj)
            : base(message + " - needs an override in " + obj?.GetType().Name)
        {
        }

        /// <summary>
        /// Names both the type and the method, taken from the MethodBase the caller passes; a null
        /// argument leaves its part blank.
        /// </summary>
        public ExceptionNeedsAnOverrideMethod(string message, MethodBase method, object obj)
            : base(message + " - " + obj?.GetType().Name + " needs an override of " + method?.Name)
        {
        }
    }

    public class ExceptionIncompleteImplementation : Exception
    {
        /// <summary>
        /// The message reads "&lt;message&gt; - Type.Method is not implemented", with blank parts
        /// for null arguments.
        /// </summary>
        public ExceptionIncompleteImplementation(string message, MethodBase method, object obj)
            : base(message + " - " + obj?.GetType().Name + "." + method?.Name + " is not implemented")
        {
        }
    }

    public class ExceptionUserCancel : Exception
    {
        /// <summary>
        /// The message is fixed and the exception carries no data, so a catcher tells a user cancel
        /// from an error by its type alone.
        /// </summary>
        public ExceptionUserCancel() : base("cancelled by the user")
        {
        }
    }

    public class ExceptionStopOnError : Exception
    {
        /// <summary>
        /// The message parameter is optional; without one the text is "stopped on error", and
        /// likewise "port in use" for ExceptionPortInUse.
        /// </summary>
        public ExceptionStopOnError(string message = "stopped on error") : base(message)
        {
        }
    }

    public class ExceptionPortInUse : Exception
    {
        public ExceptionPortInUse(string message = "port in use") : base(message)
        {
        }
    }
}
