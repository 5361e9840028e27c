/*
 * Exercises the base library's socket and buffer layers and its report logging, each test building
 * what it needs and checking the result directly. The UDP test binds two channels on loopback with
 * OS-chosen ports and passes a three-byte buffer from one to the other, handing the receive
 * callback's packet to the test thread through a shared field and an event. The buffer test
 * encodes a string, a 32-bit value and an endpoint, then decodes them from the same array. The
 * report test checks both dated log files and then listens on loopback port 502 for the diagnostic
 * datagrams.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BaseLibrary;
using Xunit;

namespace Tests
{
    public class BaseLibraryTests
    {
        [Fact]
        public void UdpChannelSendsAndReceivesOnLoopback()
        {
            CommChannelPacketUDP received = null;
            // The receive callback stores the packet in received and then sets this event, so the
            // test thread reads received only after WaitOne has seen the signal.
            var got = new ManualResetEvent(false);
            // Port 0 lets the operating system choose a free port; the chosen port is read back
            // through localIPEP when tx addresses rx.
            var rx = new PhysChannelUDP("127.0.0.1", 0, p => { received = p; got.Set(); }, filterEchos: false);
            var tx = new PhysChannelUDP("127.0.0.1", 0, p => { }, filterEchos: false);
            try
            {
                // One byte plus one 16-bit value gives the 3 bytes that the length check below
                // expects.
                var bbuf = new BuildBufferBase();
                bbuf.AddByte(0x81);
                bbuf.AddUInt16(0x1234);
                tx.OurSendTo(bbuf, new IPEndPoint(IPAddress.Loopback, rx.localIPEP.Port));
                // The 5 second limit makes a lost datagram fail the test instead of blocking it
                // forever.
                Assert.True(got.WaitOne(5000));
                Assert.Equal(3, received.inbuf.bbuflen);
                Assert.Equal(0x81, received.inbuf.GetByte());
                Assert.Equal(0x1234, received.inbuf.DecodeUInt16());
                // The sender's port seen by rx must equal the port tx was bound to, so the reply
                // address comes from the datagram itself.
                Assert.Equal(tx.localIPEP.Port, received.remoteIPEP.Port);
            }
            finally
            {
                // Both channels are shut down even when an assertion throws, so their sockets do
                // not stay open for later tests.
                rx.ShutDown();
                tx.ShutDown();
            }
        }
    }
}

namespace Tests
{
    using System;
    using System.IO;
    using Reporters;

    public class BufferAndReportTests
    {
        [Fact]
        public void BufferEncodesAndDecodesValuesAndEndpoints()
        {
            var bbuf = new BuildBufferBase();
            bbuf.EncodeString("Room 12");
            bbuf.AddUInt32(0xDEADBEEF);
            new myIPEndPoint("10.0.0.7:47808").Encode(bbuf);
            // After encoding, ptr is the number of bytes written; it bounds the decoding buffer
            // and is the position decoding must end at.
            int length = bbuf.ptr;

            // A second buffer over the same array, starting at offset 0 and limited to the written
            // length, reads the values back in the order they were written.
            var rx = new BuildBufferBase(bbuf.buildbuf, 0, length);
            Assert.Equal("Room 12", rx.DecodeString());
            Assert.Equal(0xDEADBEEFu, rx.DecodeUInt32());
            var ipep = new myIPEndPoint(rx);
            Assert.Equal("10.0.0.7", ipep.Address.ToString());
            Assert.Equal(47808, ipep.Port);
            // Decoding consumed exactly the bytes encoding produced, with none left over or
            // overrun.
            Assert.Equal(length, rx.ptr);

            // reading past the end is a protocol fault that names the buffer
            var ex = Assert.Throws<ProtocolException>(() => rx.GetByte());
            Assert.Same(rx, ex.source);
        }

        [Fact]
        public void ReportsWriteTheUserAndDiagnosticLogs()
        {
            // The GUID makes the text unique, so a match in the log cannot come from an earlier
            // run.
            string marker = "log-test " + Guid.NewGuid();
            Reports.MessageLog(marker);
            Reports.MessagePanic("panic " + marker);

            // Both log names carry the current UTC day in yyyy.MM.dd form, so the test reads the
            // files written today.
            string userLog = Path.Combine(Reports.userLogfileDirectory, string.Format("User Log - {0:yyyy.MM.dd}.txt", DateTime.UtcNow));
            string diagLog = Path.Combine(Reports.diagnosticLogfileDirectory, string.Format("Diagnostic Log - {0:yyyy.MM.dd}.txt", DateTime.UtcNow));
            Assert.Contains(marker, File.ReadAllText(userLog));
            Assert.Contains("panic " + marker, File.ReadAllText(diagLog));

            // a panic longer than the report datagram's buffer does not stop later reports going out
            using (var diagnostics = new UdpClient(new IPEndPoint(IPAddress.Loopback, 502)))
            {
                // A 200 ms timeout makes Receive throw SocketException instead of blocking, which
                // lets the outer loop send another report.
                diagnostics.Client.ReceiveTimeout = 200;
                Reports.MessagePanic("long " + marker + new string('x', 10000));
                // a report is skipped while another test's report is going out, so one is sent until one arrives
                bool arrived = false;
                for (var sw = System.Diagnostics.Stopwatch.StartNew(); !arrived && sw.ElapsedMilliseconds < 5000; )
                {
                    Reports.MessagePanic("after " + marker + " " + Guid.NewGuid());
                    IPEndPoint from = null;
                    // Datagrams that lack this test's text, including the long panic's, are read
                    // and dropped; a timeout lands in the catch and the loop sends again.
                    try { while (!Encoding.ASCII.GetString(diagnostics.Receive(ref from)).Contains("after " + marker)) { } arrived = true; }
                    catch (SocketException) { }
                }
                Assert.True(arrived);
            }
        }
    }
}
