/*
 * Exception types for BACnet protocol failures: a silent one with no data, and write and read
 * failures that carry the object, property and response involved.
 */
using System;

namespace BACnetLibrary
{
    public class SilentProtocolException : Exception
    {
        public SilentProtocolException() : base()
        {
        }
    }

    public class ExceptionFailedToWrite : Exception
    {
        public BACnetObject bacnetObject;
        public PROPERTY_ID pid;
        public BACnetProperty property;
        public RespType response;

        /// <summary>
        /// Only stores its arguments; no message is passed to the base Exception, so Message holds
        /// the default text.
        /// </summary>
        public ExceptionFailedToWrite(BACnetObject bacnetObject, PROPERTY_ID pid, BACnetProperty prop, RespType response)
        {
            this.bacnetObject = bacnetObject;
            this.pid = pid;
            this.property = prop;
            this.response = response;
        }
    }

    public class ExceptionFailedToRead : Exception
    {
        public BACnetObject bacnetObject;
        public PROPERTY_ID pid;
        public RespType response;
        public string tpde;

        /// <summary>
        /// response may be omitted and is then null, which string.Format in ToString renders as an
        /// empty field.
        /// </summary>
        public ExceptionFailedToRead(string tpde, BACnetObject bacnetObject, PROPERTY_ID pid, RespType response = null)
        {
            this.tpde = tpde;
            this.bacnetObject = bacnetObject;
            this.pid = pid;
            this.response = response;
        }

        public override string ToString()
        {
            return string.Format("{0} - Failed to read [{1}:{2}], response is [{3}]", tpde, bacnetObject, BACnetEnums.EnumToDescription(pid), response);
        }
    }
}
