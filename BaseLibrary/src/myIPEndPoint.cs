/*
 * An IPv4 endpoint that encodes and decodes itself as the six bytes BACnet/IP uses (four address
 * bytes, then the port high byte first), compares by value and prints in the forms the logs use.
 */
using System;
using System.Net;

namespace BaseLibrary
{
    public class myIPEndPoint : IPEndPoint, IComparable<myIPEndPoint>
    {
        public myIPEndPoint() : base(IPAddress.Any, 0)
        {
        }

        public myIPEndPoint(IPAddress address, int port) : base(address, port)
        {
        }

        public myIPEndPoint(IPEndPoint ipep) : base(ipep.Address, ipep.Port)
        {
        }

        /// <summary>"a.b.c.d:port"</summary>
        public myIPEndPoint(string addressAndPort) : base(IPAddress.Any, 0)
        {
            string[] parts = addressAndPort.Split(':');
            Address = IPAddress.Parse(parts[0]);
            Port = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        }

        /// <summary>
        /// Consumes six bytes from the buffer and reads them as Decode does.
        /// </summary>
        public myIPEndPoint(BuildBufferBase bbuf) : base(IPAddress.Any, 0)
        {
            Decode(bbuf.ExtractByteArr(6));
        }

        public void Decode(byte[] sixBytes)
        {
            byte[] addr = new byte[4];
            Buffer.BlockCopy(sixBytes, 0, addr, 0, 4);
            Address = new IPAddress(addr);
            // The port is high byte first: bytes 0xBA, 0xC0 give 0xBAC0 = 47808.
            Port = (sixBytes[4] << 8) + sixBytes[5];
        }

        public void Encode(BuildBufferBase bbuf)
        {
            // Writes the four address bytes, then the port through AddUInt16, matching the
            // six-byte layout Decode reads.
            bbuf.AddBytes(Address.GetAddressBytes(), 4);
            bbuf.AddUInt16(Port);
        }

        public int CompareTo(myIPEndPoint other)
        {
            if (other == null) return 1;
            int c = string.CompareOrdinal(Address.ToString(), other.Address.ToString());
            return c != 0 ? c : Port.CompareTo(other.Port);
        }

        public string ToStringTabFormat()
        {
            return Address + "\t" + Port;
        }

        /// <summary>
        /// Matches any IPEndPoint with an equal address and port, not only a myIPEndPoint.
        /// </summary>
        public override bool Equals(object obj)
        {
            IPEndPoint other = obj as IPEndPoint;
            return other != null && Address.Equals(other.Address) && Port == other.Port;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
