using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using wifiProtSL.Misc;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The service connections' receive path, against a peer of the test's own that sends its reply in pieces.</summary>
    public class ProxyReceiveTests
    {
        /// <summary>The app's own proxies on the peer's port (their constructors take the port).</summary>
        class SvcProxyOnPort : wifiProtSvcProxy { public SvcProxyOnPort(int port) : base(port) { } }
        class AvProxyOnPort : wifiProtAvProxy { public AvProxyOnPort(int port) : base(port) { } }

        /// <summary>Takes one request, answers it with the pieces, a pause after each, then closes; returns its port.</summary>
        static int Peer(params byte[][] pieces)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    client.NoDelay = true;
                    var reader = new BinaryReader(client.GetStream());
                    reader.ReadBytes(reader.ReadInt32());
                    foreach (byte[] piece in pieces)
                    {
                        client.GetStream().Write(piece, 0, piece.Length);
                        Thread.Sleep(1000);
                    }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void ALengthSplitOverReceivesIsJoinedWithTheRest()
        {
            var proxy = new SvcProxyOnPort(Peer(new byte[] { 14, 0 }, new byte[] { 0, 0, 1, 2, 3 }, new byte[] { 4, 5, 6, 7, 8, 9, 10 }));
            byte[] reply;

            Assert.True(proxy.Execute("GetInstallFolder", out reply));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, reply);
        }

        [Fact]
        public void AReplyCutShortOrMissingFailsTheCall()
        {
            byte[] reply;
            Assert.False(new SvcProxyOnPort(Peer(new byte[] { 14, 0, 0, 0, 1, 2, 3 })).Execute("GetInstallFolder", out reply));
            Assert.Null(reply);

            Assert.False(new AvProxyOnPort(Peer()).Execute("av.GetStatus", new Dictionary<string, string>()));
        }
    }
}
