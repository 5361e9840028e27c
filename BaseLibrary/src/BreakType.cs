/*
 * Debugger break-point switches, as bit flags that BaseLib.breakPointTrigger combines and
 * CheckBreakPointFlag tests.
 */
using System;

namespace BaseLibrary
{
	[Flags]
	public enum BreakType
	{
		NONE = 0,
		DECODE = 1,
		DECODE_NPDU = 2,
		DECODE_APDU = 4,
		WAITFORPACKET = 8,
		WIP = 16,
		DURATION_TESTS = 32,
		ENCODE = 64,
		DECODE_COMPLEX_ACK = 128,
		DECODE_PROPERTY = 256,
		ENCODE_APDU = 512,
		BREAK_ON_RETURN = 1024,
        DECODE_WPM = 2048,
        UPDATE_TREEVIEW = 4096,
        /// <summary>
        /// An alias with the same bit as UPDATE_TREEVIEW, so either name tests 4096.
        /// </summary>
        TreeViewBreak = UPDATE_TREEVIEW,
        FinishOperation8 = 8192,
        VALUE_CORRUPTION = 16384,
        BadPropertyType = 32768,
        ReadMultipleArray = 65536,
        MessageTypeAPP = 131072,
        ServiceComplexAck = 262144,
	}

}// namespace
