/*
 * Provides the error payloads that follow a BACnet error PDU. A base class decodes and encodes one
 * BACnetError with no wrapping. Service-specific variants instead put the error inside constructed
 * context tag 0 and add a second field in tag 1. Encode is virtual, so each variant writes its
 * fields in the same order its constructor reads them.
 */
using System;
using System.Reflection;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{

    public abstract class Error
    {
        /// <summary>
        /// Set by the decoding constructor or by a subclass; the parameterless constructor leaves
        /// it null, so it must be assigned before Encode or ToString.
        /// </summary>
        public BACnetError errorType;  // common to all errors

        public Error() { }

        /// <summary>
        /// Decodes the error class and code directly, with no surrounding context tag.
        /// </summary>
        public Error(BuildBuffer bbuf)
        {
            errorType = new BACnetError(bbuf);
        }

        public virtual void Encode(BuildBuffer bbuf)
        {
            errorType.Encode(bbuf);
        }

        public override string ToString()
        {
            return errorType.ToString();
        }
    }
    public class ErrorSimple : Error
    {
        public ErrorSimple(BuildBuffer bbuf) : base(bbuf)
        {
        }
        /// <summary>
        /// Builds an error for sending, without any buffer.
        /// </summary>
        public ErrorSimple(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode)
        {
            errorType = new BACnetError(errorClass, errorCode);
        }
    }

    public class ErrorSubscibeCovPropertyMultiple : Error
    {
        public ErrorSubscibeCovPropertyMultiple(BuildBuffer bbuf) : base(bbuf)
        {
            throw new ExceptionIncompleteImplementation("m0382", MethodBase.GetCurrentMethod(), this);
        }
        public override void Encode(BuildBuffer bbuf)
        {
            throw new ExceptionIncompleteImplementation("m0660", MethodBase.GetCurrentMethod(), this);
        }
    }

    /// <summary>
    /// Change-list error payload: the error inside constructed tag 0, followed by the first failed
    /// element number in context tag 1.
    /// </summary>
    public class ErrorChangeList : Error
    {
        public UInt32 firstFailedElement;


        /// <summary>
        /// Uses the parameterless base constructor because the error sits inside constructed tag 0,
        /// which the base decoder does not read.
        /// </summary>
        public ErrorChangeList(BuildBuffer bbuf)
        {
            bbuf.AssertConstructedContextOpeningTag(0);
            errorType = new BACnetError(bbuf);
            bbuf.AssertConstructedContextClosingTag(0);
            firstFailedElement = bbuf.DecodeContextTagUInt(1);
            // A RESOURCES / NO_SPACE_TO_ADD_LIST_ELEMENT error must name a nonzero first failed
            // element, or a ProtocolException is thrown. A zero with any other class or code is
            // accepted.
            if (errorType.errorClass == MessageTypeApp.ERROR_CLASS.RESOURCES)
            {
                if (errorType.errorCode == MessageTypeApp.ERROR_CODE.NO_SPACE_TO_ADD_LIST_ELEMENT)
                {
                    if (firstFailedElement == 0)
                    {
                        throw new ProtocolException(string.Format("m0312 - First Failed Element cannot be 0 for[{0}]", errorType), bbuf, ProtocolException.ExceptionType.ERROR_CODE);
                    }
                }
            }


        }

        /// <summary>
        /// Writes the fields in the order the constructor reads them, so an encoded payload decodes
        /// back to the same values.
        /// </summary>
        public override void Encode(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag(0);
            errorType.Encode(bbuf);
            bbuf.EncodeContextClosingTag(0);
            bbuf.EncodeContextTag(1, firstFailedElement);
        }
    }


    public class ErrorCreateObject : Error
    {
        public ErrorCreateObject(BuildBuffer bbuf) : base(bbuf)
        {
            throw new ExceptionIncompleteImplementation("m0829", MethodInfo.GetCurrentMethod(), this);
        }
        public override void Encode(BuildBuffer bbuf)
        {
            throw new ExceptionIncompleteImplementation("m0882", MethodInfo.GetCurrentMethod(), this);
        }
    }
    /// <summary>
    /// Write-property-multiple error payload: the error inside constructed tag 0 and a reference to
    /// the first failed write inside constructed tag 1.
    /// </summary>
    public class ErrorWritePropertyMultiple : Error
    {
        BACnetObjectPropertyReference firstFailedWriteAttempt;

        public ErrorWritePropertyMultiple(BuildBuffer bbuf)
        {
            bbuf.AssertConstructedContextOpeningTag(0);
            errorType = new BACnetError(bbuf);
            bbuf.AssertConstructedContextClosingTag(0);
            bbuf.AssertConstructedContextOpeningTag(1);
            // The reference is decoded from the inner content of tag 1 and encoded back with
            // EncodeConstructedData between the same tags.
            firstFailedWriteAttempt = new BACnetObjectPropertyReference(bbuf);
            bbuf.AssertConstructedContextClosingTag(1);
        }

        public override void Encode(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag(0);
            errorType.Encode(bbuf);
            bbuf.EncodeContextClosingTag(0);
            bbuf.EncodeContextOpeningTag(1);
            firstFailedWriteAttempt.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(1);
        }
    }
    public class ErrorConfirmedPrivateTransfer : Error
    {
        public ErrorConfirmedPrivateTransfer(BuildBuffer bbuf) : base(bbuf)
        {
            throw new ExceptionIncompleteImplementation("m1041", MethodInfo.GetCurrentMethod(), this);
        }
        public override void Encode(BuildBuffer bbuf)
        {
            throw new ExceptionIncompleteImplementation("m1064", MethodInfo.GetCurrentMethod(), this);
        }
    }
    public class ErrorVTClose : Error
    {
        public ErrorVTClose(BuildBuffer bbuf) : base(bbuf)
        {
            throw new ExceptionIncompleteImplementation("m1065", MethodInfo.GetCurrentMethod(), this);
        }
        public override void Encode(BuildBuffer bbuf)
        {
            throw new ExceptionIncompleteImplementation("m1067", MethodInfo.GetCurrentMethod(), this);
        }
    }
}
