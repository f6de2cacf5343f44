/*
 * Plays captured data out through up to two serial ports. SetupPort1 and SetupPort2 create or
 * clear each port before playback. The base class checks Port1 and Port2 to decide which per-port
 * transmit threads to start. It then calls OpenDevice at start, TransmitByte for each byte and
 * CloseDevice at the end, so ports should be configured before Start.
 */
using System.IO.Ports;

namespace CalnoMex
{
    public class SerialPlaybackDevice : PlaybackDevice
    {
        protected SerialPort port1;
        protected SerialPort port2;

        public SerialPlaybackDevice(CaptureCache cache)
            : base(cache)
        {
        }

        public SerialPlaybackDevice(CaptureCache cache, int start, int end)
            : base(cache, start, end)
        {
        }

        public override bool IsStarted
        {
            get
            {
                // True while either configured port is open; the base class uses this to reject
                // changes to positions and timing options during playback.
                return ((port1 != null) && (port1.IsOpen == true)) || ((port2 != null) && (port2.IsOpen == true));
            }
        }

        public override bool Port1
        {
            get
            {
                // A port counts as enabled whenever its SerialPort object exists, open or not.
                return !(port1 == null);
            }
        }

        public override bool Port2
        {
            get
            {
                return !(port2 == null);
            }
        }

        protected override void OpenDevice()
        {
            if (port1 != null)
            {
                port1.Open();
            }
            if (port2 != null)
            {
                port2.Open();
            }
        }

        protected override void CloseDevice()
        {
            if (port1 != null)
            {
                port1.Close();
            }
            if (port2 != null)
            {
                port2.Close();
            }
        }

        /// <summary>
        /// The parameter port1 shadows the field, hence this.port1; true writes the single byte to
        /// the first port, false to the second.
        /// </summary>
        protected override void TransmitByte(bool port1, byte b)
        {
            if (port1 == true)
            {
                this.port1.Write(new byte[] { b }, 0, 1);
            }
            else
            {
                this.port2.Write(new byte[] { b }, 0, 1);
            }
        }

        public void SetupPort1(bool enable, string port, int baudrate, int dataBits, Parity parity, StopBits stopBits, Handshake handShake)
        {
            if (enable == true)
            {
                // SerialPort's constructor takes parity before dataBits, unlike this method's
                // parameter order.
                this.port1 = new SerialPort(port, baudrate, parity, dataBits, stopBits);
                this.port1.Handshake = handShake;
                this.port1.Encoding = CaptureCacheNode.DefaultEncoding;
            }
            else
            {
                this.port1 = null;
            }
        }

        public void SetupPort2(bool enable, string port, int baudrate, int dataBits, Parity parity, StopBits stopBits, Handshake handShake)
        {
            if (enable == true)
            {
                this.port2 = new SerialPort(port, baudrate, parity, dataBits, stopBits);
                this.port2.Handshake = handShake;
                this.port2.Encoding = CaptureCacheNode.DefaultEncoding;
            }
            else
            {
                this.port2 = null;
            }
        }
    }
}
