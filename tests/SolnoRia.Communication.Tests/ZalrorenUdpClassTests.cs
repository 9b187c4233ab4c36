/*
 * Checks that ZalrorenUdpClass sends datagrams only between Init and ShutDown, with a UdpClient
 * bound to a loopback ephemeral port as the receiving end.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SolnoRia.Communication;
using Xunit;

namespace SolnoRia.Communication.Tests
{
    public class ZalrorenUdpClassTests
    {
        [Fact]
        public void SendsADatagramOnlyBetweenInitAndShutDown()
        {
            var name = "Test" + Guid.NewGuid().ToString("N");
            using (var camera = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // The five-second ReceiveTimeout makes Receive throw instead of blocking forever
                // when nothing arrives.
                camera.Client.ReceiveTimeout = 5000;
                var port = ((IPEndPoint)camera.Client.LocalEndPoint).Port;
                // The host string carries surrounding spaces, yet the datagram below must still
                // reach 127.0.0.1.
                var udp = new ZalrorenUdpClass(" 127.0.0.1 ", port) { LogFileName = name };
                try
                {
                    // Before Init, SendSync must send nothing and return 0.
                    Assert.Equal(0, udp.SendSync(new byte[] { 1, 2 }, 2));

                    udp.Init();
                    // A count of 3 with a four-byte array: SendSync returns 3 and the datagram
                    // holds only the first three bytes.
                    Assert.Equal(3, udp.SendSync(new byte[] { 0x81, 0x09, 0xFF, 0 }, 3));
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.Equal(new byte[] { 0x81, 0x09, 0xFF }, camera.Receive(ref from));

                    udp.ShutDown();
                    Assert.Equal(0, udp.SendSync(new byte[] { 1 }));
                }
                finally
                {
                    // ShutDown runs a second time here after the explicit call in the try, so it
                    // must tolerate being called twice.
                    udp.ShutDown();
                    foreach (var f in ZalrorenTcpClassTests.FindLogs(name)) File.Delete(f);
                }
            }
        }
    }
}
