using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using wifiProtSL;
using Xunit;

namespace wifiProtSL.Tests
{
    public class ServiceProtocolTests
    {
        static List<string> ReadEntries(BinaryReader reader, int count)
        {
            var entries = new List<string>();
            for (int i = 0; i < count; i++)
                entries.Add(Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt32())));
            return entries;
        }

        static byte[] Reply(params string[] entries)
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
            BitConverter.GetBytes(payload.Length - 4).CopyTo(payload, 0);
            var framed = new MemoryStream();
            new BinaryWriter(framed).Write(payload.Length + 4);
            framed.Write(payload, 0, payload.Length);
            return framed.ToArray();
        }

        [Fact]
        public void AvStatusTravelsAsKeyValueEntries()
        {
            var listener = new TcpListener(IPAddress.Loopback, 3552);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            try
            {
                List<string> request = null;
                Task service = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        var reader = new BinaryReader(client.GetStream());
                        int length = reader.ReadInt32();
                        Assert.Equal("@INI", Encoding.ASCII.GetString(reader.ReadBytes(4)));
                        request = ReadEntries(reader, reader.ReadInt32());
                        byte[] reply = Reply("ResultCode=0", "bOnAccessEnabled=1", "nIgnoredListVersion=7", "sCurrentlyScannedItem=C:\\a=b");
                        client.GetStream().Write(reply, 0, reply.Length);
                        Assert.Equal(length, 8 + 8 + Encoding.Unicode.GetByteCount("cmd=av.GetStatusmodule=gui"));
                    }
                });

                avController.UpdateStatus();
                service.Wait(5000);

                Assert.Equal(new[] { "cmd=av.GetStatus", "module=gui" }, request);
                avController.status status = avController.Status;
                Assert.True(status.bServiceIsRunning);
                Assert.True(status.bOnAccessEnabled);
                Assert.Equal(7u, status.nIgnoredListVersion);
                Assert.Equal("C:\\a=b", status.sCurrentlyScannedItem);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
