using System.Net;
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
            var got = new ManualResetEvent(false);
            var rx = new PhysChannelUDP("127.0.0.1", 0, p => { received = p; got.Set(); }, filterEchos: false);
            var tx = new PhysChannelUDP("127.0.0.1", 0, p => { }, filterEchos: false);
            try
            {
                var bbuf = new BuildBufferBase();
                bbuf.AddByte(0x81);
                bbuf.AddUInt16(0x1234);
                tx.OurSendTo(bbuf, new IPEndPoint(IPAddress.Loopback, rx.localIPEP.Port));
                Assert.True(got.WaitOne(5000));
                Assert.Equal(3, received.inbuf.bbuflen);
                Assert.Equal(0x81, received.inbuf.GetByte());
                Assert.Equal(0x1234, received.inbuf.DecodeUInt16());
                Assert.Equal(tx.localIPEP.Port, received.remoteIPEP.Port);
            }
            finally
            {
                rx.ShutDown();
                tx.ShutDown();
            }
        }
    }
}
