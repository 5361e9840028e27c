/*
 * Process-wide flags and small helpers shared by every library: the one shutdown flag (BaseLib and
 * staticsForBaseLib are two names for it), the debugger break-point switches, hex dumps and list
 * formatting, and the application icon and version that the forms show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using Reporters;

namespace BaseLibrary
{
    /// <summary>
    /// The single store behind the flags that BaseLib and the BACnet library's statics expose as
    /// properties. The fields are volatile so that a flag set on one thread is seen by loops
    /// running on others.
    /// </summary>
    public static class staticsForBaseLib
    {
        public static volatile bool shutDownInitiated;
        public static volatile bool stopWaitingForPackets;
        public static volatile bool stopDiagnosticsAndScans;
    }

    public static class BaseLib
    {
        /// <summary>
        /// Bits are only ever added, by SetBreakPointTrigger; nothing here clears them.
        /// </summary>
        public static BreakType breakPointTrigger = BreakType.NONE;

        public static bool shutDownInitiated
        {
            get { return staticsForBaseLib.shutDownInitiated; }
            set { staticsForBaseLib.shutDownInitiated = value; }
        }

        public static bool stopWaitingForPackets
        {
            get { return staticsForBaseLib.stopWaitingForPackets; }
            set { staticsForBaseLib.stopWaitingForPackets = value; }
        }

        public static bool stopDiagnosticsAndScans
        {
            get { return staticsForBaseLib.stopDiagnosticsAndScans; }
            set { staticsForBaseLib.stopDiagnosticsAndScans = value; }
        }

        public static Icon globalIcon
        {
            get { return staticsForReporters._globalIcon; }
            set { staticsForReporters._globalIcon = value; }
        }

        public static string version
        {
            get { return Reports.version; }
        }

        public static bool CheckBreakPointFlag(BreakType flag)
        {
            // True if any bit of flag is set, so a combined flag such as DECODE | ENCODE (65)
            // matches when either one is on.
            return (breakPointTrigger & flag) != 0;
        }

        public static void SetBreakPointTrigger(BreakType flag)
        {
            breakPointTrigger |= flag;
        }

        /// <summary>
        /// True once shutdown has begun: code that still sends after that point is caught here.
        /// </summary>
        public static bool TripWireTripped()
        {
            // Needs both the WIP bit and the shutdown flag; with WIP off it always returns false.
            return CheckBreakPointFlag(BreakType.WIP) && shutDownInitiated;
        }

        public static string HexDump(byte[] buffer)
        {
            return buffer == null ? string.Empty : HexDump(buffer, 0, buffer.Length);
        }

        public static string HexDump(byte[] buffer, int offset, int len)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte becomes two uppercase hex digits separated by single spaces: 0x81, 0x0A
            // gives "81 0A". The range stops at the end of the buffer even if len reaches past it,
            // and a null buffer is handled only by the one-argument overload.
            for (int i = offset; i < offset + len && i < buffer.Length; i++)
            {
                if (i > offset) sb.Append(' ');
                sb.Append(buffer[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string StringifyList<T>(this IEnumerable<T> list)
        {
            if (list == null) return string.Empty;
            // A null list gives "" and an empty one gives "{}". Null items show as empty text,
            // e.g. {1, , 3}.
            return "{" + string.Join(", ", list.Select(x => x?.ToString())) + "}";
        }
    }

    public static class Extensions
    {
        public static T AsType<T>(this object obj) where T : class
        {
            return obj as T;
        }

        public static string EnumToDescription(this Enum value)
        {
            // Returns the field's Description attribute text, or else the name. A combined flags
            // value prints as "A, B", finds no field of that name, and so falls back to that text.
            var field = value.GetType().GetField(value.ToString());
            if (field == null) return value.ToString();
            var attr = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }
    }
}
