/*
 * Plays the antivirus service on port 3552 and checks how the app's avController calls encode
 * requests and parse replies. Each test queues replies in FakeAvService.Replies, makes one or more
 * calls, then takes the recorded requests and checks the parsed results. A request frame is an
 * Int32 length, the ASCII tag "@INI", an entry count, and that many UTF-16 strings, each after its
 * Int32 byte length. Every entry is a key=value string, and a reply comes back in the same counted
 * layout. The fixture is shared by the class, so the constructor drains requests left from earlier
 * tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using wifiProtSL;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>
    /// The antivirus service on 3552 as the test's own listener: it answers each request with the next
    /// reply a test queued and keeps the requests, over the one connection the app keeps open.
    /// </summary>
    public class FakeAvService : IDisposable
    {
        /// <summary>
        /// A fixed loopback port, which the app's antivirus calls connect to.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 3552);
        /// <summary>
        /// Tests enqueue replies before a call, and each request served takes the next one.
        /// </summary>
        public readonly ConcurrentQueue<string[]> Replies = new ConcurrentQueue<string[]>();
        /// <summary>
        /// A blocking collection, so a test's Take waits until the serving thread has recorded the
        /// app's request.
        /// </summary>
        public readonly BlockingCollection<List<string>> Requests = new BlockingCollection<List<string>>();

        public FakeAvService()
        {
            // Lets the port be bound again while an earlier run's socket on it is still closing.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(() =>
            {
                // Stop makes AcceptTcpClient throw SocketException, which ends this loop.
                try { while (true) Serve(listener.AcceptTcpClient()); } catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            // Each connection runs on its own thread and serves requests in a loop, so the app can
            // send many calls over one open connection.
            new Thread(() =>
            {
                using (client)
                {
                    var reader = new BinaryReader(client.GetStream());
                    try
                    {
                        while (true)
                        {
                            // The frame length is read but not checked; every field after it is
                            // read by its own length.
                            reader.ReadInt32();
                            Assert.Equal("@INI", Encoding.ASCII.GetString(reader.ReadBytes(4)));
                            var request = new List<string>();
                            for (int i = reader.ReadInt32(); i > 0; i--)
                                request.Add(Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt32())));
                            Requests.Add(request);
                            string[] reply;
                            // With no reply queued, the fake answers ResultCode=0.
                            byte[] bytes = Reply(Replies.TryDequeue(out reply) ? reply : new[] { "ResultCode=0" });
                            client.GetStream().Write(bytes, 0, bytes.Length);
                        }
                    }
                    catch (EndOfStreamException) { }
                    catch (IOException) { }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Builds a reply in the request's layout, with an inner length where a request has its
        /// tag. For the single entry "ResultCode=0" (24 UTF-16 bytes), the payload is 4+4+4+24 = 36
        /// bytes, the inner length is 32 and the outer length is 40.
        /// </summary>
        static byte[] Reply(string[] entries)
        {
            var body = new MemoryStream();
            var writer = new BinaryWriter(body);
            writer.Write(0);
            writer.Write(entries.Length);
            foreach (string entry in entries)
            {
                byte[] text = Encoding.Unicode.GetBytes(entry);
                writer.Write(text.Length);
                writer.Write(text);
            }
            byte[] payload = body.ToArray();
            // Overwrites the placeholder with the count of payload bytes after it.
            BitConverter.GetBytes(payload.Length - 4).CopyTo(payload, 0);
            var framed = new MemoryStream();
            new BinaryWriter(framed).Write(payload.Length + 4);
            framed.Write(payload, 0, payload.Length);
            return framed.ToArray();
        }

        public void Dispose() { listener.Stop(); }
    }

    /// <summary>The antivirus calls' key=value protocol and the rules of their replies.</summary>
    public class ServiceProtocolTests : IClassFixture<FakeAvService>
    {
        readonly FakeAvService av;

        /// <summary>
        /// xUnit runs this constructor before each test, and draining here means Take returns this
        /// test's own request.
        /// </summary>
        public ServiceProtocolTests(FakeAvService av)
        {
            this.av = av;
            List<string> stale;
            while (av.Requests.TryTake(out stale)) { }
        }

        [Fact]
        public void AvStatusTravelsAsKeyValueEntries()
        {
            // The last value contains a second "=", and it must be kept whole as "C:\a=b".
            av.Replies.Enqueue(new[] { "ResultCode=0", "bOnAccessEnabled=1", "nIgnoredListVersion=7", "sCurrentlyScannedItem=C:\\a=b" });

            avController.UpdateStatus();

            Assert.Equal(new[] { "cmd=av.GetStatus", "module=gui" }, av.Requests.Take());
            avController.status status = avController.Status;
            Assert.True(status.bServiceIsRunning);
            Assert.True(status.bOnAccessEnabled);
            Assert.Equal(7u, status.nIgnoredListVersion);
            Assert.Equal("C:\\a=b", status.sCurrentlyScannedItem);
        }

        [Fact]
        public void IgnoredRecordsAreParsedAndAShortRecordFailsTheRead()
        {
            // Records split into fields on "(*)". The first record gives Id 5, its path, result 3
            // and importance "High". The second has a non-numeric id and date, read as 0 and null.
            // The second reply's record has only four fields, so that read fails and leaves the
            // list empty. The third reply carries only a pending id.
            av.Replies.Enqueue(new[] { "ResultCode=0", "itemCount=2", "item1=5(*)0(*)1(*)/data/a.exe(*)2(*)extra(*)3", "item2=x(*)y(*)1(*)/data/b(*)2(*)(*)z" });
            av.Replies.Enqueue(new[] { "ResultCode=0", "itemCount=1", "item1=7(*)0(*)1(*)/data/c" });
            av.Replies.Enqueue(new[] { "ResultCode=-2147483638", "PendingOperationId=42" });
            // The same ref variables carry the results of every call in this test.
            string strResultCode = ""; int nResultCode = 0; long nPendingId = 0;
            var items = new ObservableCollection<AVThreat>();

            Assert.True(avController.GetIgnoredItems(ref strResultCode, ref nResultCode, ref nPendingId, items));
            Assert.Equal(2, items.Count);
            Assert.Equal(5, items[0].Id);
            Assert.Equal("/data/a.exe", items[0].FullPath);
            Assert.Equal(3, items[0].LastActionResult);
            Assert.Equal("High", items[0].Importance);
            Assert.Equal(0, items[1].Id);
            Assert.Null(items[1].FoundDateTime);
            Assert.Equal("/data/b", items[1].FullPath);

            Assert.False(avController.GetIgnoredItems(ref strResultCode, ref nResultCode, ref nPendingId, items));
            Assert.Empty(items);

            // A pending read: the operation id is no record.
            Assert.True(avController.GetIgnoredItems(ref strResultCode, ref nResultCode, ref nPendingId, items));
            Assert.Empty(items);
            Assert.Equal(42, nPendingId);
        }

        [Fact]
        public void AddingSendsNumberedItemsAndKeepsAPendingId()
        {
            av.Replies.Enqueue(new[] { "ResultCode=-2147483638", "ResultCodeStr=PENDING", "PendingOperationId=42" });
            av.Replies.Enqueue(new[] { "ResultCode=5", "PendingOperationId=43" });
            string strResultCode = ""; int nResultCode = 0; long nPendingId = 0;

            Assert.True(avController.AddIgnoredItem("userAdd", new[] { "/data/a", "/data/b" }, ref strResultCode, ref nResultCode, ref nPendingId));
            // Items are numbered from 1, after an itemCount entry.
            Assert.Equal(new[] { "cmd=av.AddIgnoredItem", "module=gui", "reason=userAdd", "itemCount=2", "item1=/data/a", "item2=/data/b" }, av.Requests.Take());
            Assert.Equal("PENDING", strResultCode);
            Assert.Equal(42, nPendingId);

            Assert.True(avController.RemoveIgnoredItem("userRemove", 9, ref strResultCode, ref nResultCode, ref nPendingId));
            Assert.Equal(new[] { "cmd=av.RemoveIgnoredItem", "module=gui", "reason=userRemove", "itemCount=1", "item1=9" }, av.Requests.Take());
            Assert.Equal(5, nResultCode);
            // The remove's reply carries id 43, yet the test expects the pending id to stay 42.
            Assert.Equal(42, nPendingId);
        }
    }
}
