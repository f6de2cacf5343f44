/*
 * Runs capture and playback devices against serial ports whose other ends the tests open as plain
 * files. Tests write bytes into a peer for capture and read what playback sends out of one.
 * Capture tests check the records a CaptureCache receives and the file behind it, and playback
 * tests check which bytes reach each peer. Receive handlers are invoked through reflection after a
 * short wait, and each peer read is bounded by a five-second wait.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace CalnoMex.Tests
{
    /// <summary>
    /// Capture and playback on the stand-in serial pairs: the program's ends are /dev/ttyS90 and
    /// /dev/ttyS91, their peers /tmp/comcap-peer90 and /tmp/comcap-peer91.
    /// </summary>
    public class SerialTests
    {
        internal static FileStream Peer(int n)
        {
            // A buffer size of 1 turns off the FileStream's own buffering, so each write reaches
            // the peer at once and reads return what has arrived.
            return new FileStream("/tmp/comcap-peer" + n, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        internal static byte[] ReadPeer(FileStream peer, int count)
        {
            Task<byte[]> read = Task.Run(() =>
            {
                byte[] data = new byte[count];
                // Read can return fewer bytes than asked for, so the loop continues until count
                // bytes are in.
                for (int got = 0; got < count; ) got += peer.Read(data, got, count - got);
                return data;
            });
            // Waiting on the task bounds the test at five seconds instead of blocking on a peer
            // that never receives.
            Assert.True(read.Wait(5000), "the peer did not receive " + count + " bytes");
            return read.Result;
        }

        static SerialCaptureDevice StartCapture(CaptureCache cache)
        {
            SerialCaptureDevice device = new SerialCaptureDevice(cache);
            // Both ports run at 9600 baud, 8 data bits, no parity, one stop bit and no handshake.
            device.SetupPort1(true, "/dev/ttyS90", 9600, 8, Parity.None, StopBits.One, Handshake.None, false, false);
            device.SetupPort2(true, "/dev/ttyS91", 9600, 8, Parity.None, StopBits.One, Handshake.None, false, false);
            device.Start();
            // Bytes left in a port by an earlier run are not part of this test.
            Ui.Get<SerialPort>(device, "m_Port1").DiscardInBuffer();
            Ui.Get<SerialPort>(device, "m_Port2").DiscardInBuffer();
            return device;
        }

        // Mono never raises DataReceived: the test sends to the peer, then calls the handler.
        internal static void Receive(SerialCaptureDevice device, FileStream peer, int port, params byte[] data)
        {
            peer.Write(data, 0, data.Length);
            peer.Flush();
            // The pause gives the bytes time to reach the program's end before the handler reads
            // them.
            Thread.Sleep(100);
            // The handler is found by name, port1_DataReceived or port2_DataReceived, and gets a
            // null sender and null arguments.
            Ui.Call(device, "port" + port + "_DataReceived", null, null);
        }

        [Fact]
        public void CaptureWritesOneRecordPerByteOnItsPortAndContinuesTheTimestamps()
        {
            string file = Ui.CaptureFile("5000 7E 7F");
            using (FileStream peer1 = Peer(90))
            using (FileStream peer2 = Peer(91))
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                CaptureCache cache = new CaptureCache(fs);
                SerialCaptureDevice device = StartCapture(cache);
                // The 20 ms pause keeps port 2's bytes later than port 1's, which the expected
                // record order relies on.
                Receive(device, peer1, 1, 0x01, 0x41);
                Thread.Sleep(20);
                Receive(device, peer2, 2, 0xC8, 0x0D);
                // Capture is repeated until it returns false; the four new bytes then follow the
                // one existing record.
                while (device.Capture()) { }
                device.Stop();

                Assert.Equal(5, cache.GetNumberOfNodes());
                string[] ports = Enumerable.Range(1, 4).Select(i => cache.GetNode(i).Hex1 + "|" + cache.GetNode(i).Hex2).ToArray();
                // Each byte gets its own record with the other port blank, and port 1's pair comes
                // first.
                Assert.Equal(new[] { "01|  ", "41|  ", "  |C8", "  |0D" }, ports);
                int[] stamps = Enumerable.Range(0, 5).Select(i => int.Parse(cache.GetNode(i).TimeStamp)).ToArray();
                // Times never go back, starting from the existing 5000.
                for (int i = 1; i < 5; i++) Assert.True(stamps[i] >= stamps[i - 1], string.Join(",", stamps));

                // A second device on the same cache appends after record 4, with a time not before
                // it.
                SerialCaptureDevice next = StartCapture(cache);
                Receive(next, peer1, 1, 0x55);
                next.Capture();
                next.Capture();
                next.Stop();
                Assert.Equal(6, cache.GetNumberOfNodes());
                Assert.Equal("55", cache.GetNode(5).Hex1);
                Assert.True(int.Parse(cache.GetNode(5).TimeStamp) >= stamps[4]);
            }
            // After the stream is closed, the file holds all six records.
            Assert.Equal(6, Ui.Records(file).Length);
        }

        [Fact]
        public void CaptureRowsFollowTheTimestampsOfBothPortsAndABreakIsItsOwnEvent()
        {
            string file = Ui.CaptureFile();
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                // A port 2 byte well before the port 1 bytes gets its own row ahead of them; one
                // within 5 ms of a port 1 byte shares its row.
                CaptureCache cache = new CaptureCache(fs);
                SerialCaptureDevice device = new SerialCaptureDevice(cache);
                // AddToBuffer1 and AddToBuffer2 take a time and a hex string; calling them
                // directly gives fixed times instead of clock readings.
                Ui.Call(device, "AddToBuffer1", 100, "41");
                Ui.Call(device, "AddToBuffer1", 200, "42");
                Ui.Call(device, "AddToBuffer2", 50, "61");
                Ui.Call(device, "AddToBuffer2", 202, "62");
                Assert.True(device.Capture());
            }
            // The port 2 byte at 50 gets its own earlier row, and 41 at 100 stands alone. 62 at
            // 202 joins 42 at 200 under the time 200, being within 5 ms.
            Assert.Equal(new[] { "000000050 |    | 61", "000000100 | 41 |   ", "000000200 | 42 | 62" }, Ui.Records(file));

            // A flags value holding EV_BREAK reports Break; one holding EV_DSR does not.
            Assert.True(new NativeMethods.SerialFlags(NativeMethods.EV_BREAK).Break);
            Assert.False(new NativeMethods.SerialFlags(NativeMethods.EV_DSR).Break);
        }

        static void Playback(string file, int start, int end, int runs = 1)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                SerialPlaybackDevice device = new SerialPlaybackDevice(new CaptureCache(fs), start, end);
                device.SetupPort1(true, "/dev/ttyS90", 9600, 8, Parity.None, StopBits.One, Handshake.None);
                device.SetupPort2(true, "/dev/ttyS91", 9600, 8, Parity.None, StopBits.One, Handshake.None);
                // Timestamps are ignored, so records go out without waiting between them.
                device.RespectTimestamps = false;
                ManualResetEvent completed = new ManualResetEvent(false);
                device.PlaybackCompleted += (s, e) => completed.Set();
                for (int run = 0; run < runs; run++)
                {
                    // The event is reset before each start, so each run waits for its own
                    // completion.
                    completed.Reset();
                    device.Start();
                    Assert.True(completed.WaitOne(5000), "PlaybackCompleted did not fire");
                    // Once completed, the device reports itself stopped; Stop is still called
                    // before the next Start.
                    Assert.False(device.IsStarted);
                    device.Stop();
                }
            }
        }

        [Fact]
        public void PlaybackSendsEachPortsOwnBytes()
        {
            string file = Ui.CaptureFile("0 41 61", "10 42 __", "20 __ 63", "30 44 64");
            using (FileStream peer1 = Peer(90))
            using (FileStream peer2 = Peer(91))
            {
                // The range 0 to 3 is inclusive, so four records are sent. A blank port column
                // sends nothing, so each peer gets three bytes.
                Playback(file, 0, 3);
                Assert.Equal(new byte[] { 0x41, 0x42, 0x44 }, ReadPeer(peer1, 3));
                Assert.Equal(new byte[] { 0x61, 0x63, 0x64 }, ReadPeer(peer2, 3));

                // A range of one record sends that record, again when the stopped device is
                // started again.
                Playback(file, 3, 3, 2);
                Assert.Equal(new byte[] { 0x44, 0x44 }, ReadPeer(peer1, 2));
                Assert.Equal(new byte[] { 0x64, 0x64 }, ReadPeer(peer2, 2));
            }
        }
    }
}
