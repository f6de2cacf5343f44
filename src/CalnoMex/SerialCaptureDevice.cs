/*
 * Captures traffic from up to two serial ports into the capture cache, turning each received byte,
 * line error and signal change into a text token stamped with elapsed milliseconds. SetupPort1 and
 * SetupPort2 must run before Start, since Start only opens ports that setup left non-null. Port 1
 * events go to AddToBuffer1 and port 2 events to AddToBuffer2. The tokens are two-digit hex bytes,
 * "*F" for framing errors, "*P" for parity errors, "*B" for breaks, and "+" or "-" followed by a
 * pin letter. Port1Thread and Port2Thread hold blocking read loops that produce the same byte
 * tokens, and Port1Thread also polls the modem pins.
 */
using System;
using System.IO.Ports;
using System.Threading;


namespace CalnoMex
{
    public class SerialCaptureDevice : CaptureDevice
    {
        protected SerialPort m_Port1; 
        protected SerialPort m_Port2;
        /// <summary>
        /// Last seen pin states, compared on each poll so that only changes are recorded; they
        /// start false, so a line already high at the first poll is logged as "+c", "+r" or "+d".
        /// </summary>
        protected bool m_LastCTS1;
	    protected bool m_LastDSR1;
	    protected bool m_LastDCD1;
        protected HiPerfTimer m_Timer = new HiPerfTimer();
        
        public SerialCaptureDevice(CaptureCache cache) : base(cache)
        {
            // Empty caches keep the timer's default offset. Otherwise the last node's millisecond
            // stamp is divided by 1000, the inverse of GetTimeStamp's scaling, so "12500" becomes
            // 12.5.
            if (m_Cache.GetNumberOfNodes() > 0)
            {
                m_Timer.Offset = (Int32.Parse(m_Cache.GetNode(m_Cache.GetNumberOfNodes() - 1).TimeStamp) / 1000.0);
            }
        }
        protected void Port1Thread()
        {
            int currentTimeStamp;
            int receivedByte;
            while (m_Port1.IsOpen)
            {
                // Spins while no byte is waiting, checking the CTS, DSR and DCD lines and the
                // break state on every pass.
                while (m_Port1.BytesToRead == 0)
                {
                    //
                    // Monitor pin change states
                    //
                    if (m_LastCTS1 != m_Port1.CtsHolding)
                    {
                        m_LastCTS1 = m_Port1.CtsHolding;
                        AddToBuffer1(GetTimeStamp(), GetBoolSymbol(m_LastCTS1, 'c'));
                    }
                    if (m_LastDSR1 != m_Port1.DsrHolding)
                    {
                        m_LastDSR1 = m_Port1.DsrHolding;
                        AddToBuffer1(GetTimeStamp(), GetBoolSymbol(m_LastDSR1, 'r'));
                    }
                    if (m_LastDCD1 != m_Port1.CDHolding)
                    {
                        m_LastDCD1 = m_Port1.CDHolding;
                        AddToBuffer1(GetTimeStamp(), GetBoolSymbol(m_LastDCD1, 'd'));
                    }
                    if (m_Port1.BreakState)
                    {
                        AddToBuffer1(GetTimeStamp(), "*B");
                    }
                    // Breaks are checked twice, through BreakState and through the native port
                    // flags, so one break can add two "*B" entries.
                    NativeMethods.SerialFlags flags = NativeMethods.GetPortFlags(this.m_Port1);
                    if (flags.Break)
                    {
                        AddToBuffer1(GetTimeStamp(), "*B");
                    }
                }
                //
                // Get characters
                //
                try
                {
                    // ReadByte blocks until a byte arrives; any exception is swallowed and the
                    // outer loop keeps going while the port stays open.
                    receivedByte = m_Port1.ReadByte();
                    currentTimeStamp = GetTimeStamp();
                    // Hex is padded to two digits, so 10 becomes "A" and then "0A", and 255
                    // becomes "FF".
                    AddToBuffer1(currentTimeStamp, receivedByte.ToString("X").PadLeft(2, '0'));
                }
                catch (Exception)
                {
                }
            }
        }
        protected void Port2Thread()
        {
            int currentTimeStamp;
            int receivedByte;
            while (m_Port2.IsOpen)
            {
                //
                // Get characters
                //
                try
                {
                    receivedByte = m_Port2.ReadByte();
                    currentTimeStamp = GetTimeStamp();
                    AddToBuffer2(currentTimeStamp, receivedByte.ToString("X").PadLeft(2, '0'));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// With enable false the port field is set to null, so Start, Stop and IsStarted skip this
        /// port. The port is only configured and given handlers here; Start opens it.
        /// </summary>
        public void SetupPort1(bool enable, string port, int baudrate, int dataBits, Parity parity, StopBits stopBits, Handshake handShake, bool rtsEnable, bool dtrEnable)
        {
            if (enable)
            {
                try
                {
                    m_Port1 = new SerialPort(port, baudrate, parity, dataBits, stopBits);
                    m_Port1.Handshake = handShake;
                    m_Port1.Encoding = CaptureCacheNode.DefaultEncoding;
                    m_Port1.RtsEnable = rtsEnable;
                    m_Port1.DtrEnable = dtrEnable;
                    m_Port1.DataReceived += new SerialDataReceivedEventHandler(port1_DataReceived);
                    m_Port1.ErrorReceived += new SerialErrorReceivedEventHandler(port1_ErrorReceived);
                    m_Port1.PinChanged += new SerialPinChangedEventHandler(port1_PinChanged);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    // Rethrows with the failing settings appended to the message and the original
                    // exception kept as the inner exception.
                    throw new ArgumentOutOfRangeException(e.Message + ' ' + enable.ToString() + ' ' + port + ' ' + baudrate.ToString() + ' ' + dataBits.ToString() + ' ' + parity.ToString() + ' ' + stopBits.ToString() + ' ' + handShake.ToString(), e);
                }
            }
            else
            {
                m_Port1 = null;
            }
        }

        /// <summary>
        /// Reads only the bytes counted as available when the handler starts. Each byte gets its
        /// own stamp, taken as it is added, so bytes in one batch can carry slightly different
        /// times.
        /// </summary>
        private void port1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            //
            // Read all available bytes
            //
            byte[] data = new byte[m_Port1.BytesToRead];
            m_Port1.Read(data, 0, data.Length);
            foreach (byte b in data)
            {
                AddToBuffer1(GetTimeStamp(), b.ToString("X").PadLeft(2, '0'));
            }
         }
            
        private void port1_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Only framing and parity errors are recorded; any other SerialError type is ignored.
            if (e.EventType == SerialError.Frame)
            {
                AddToBuffer1(GetTimeStamp(), "*F");
            }
            else if (e.EventType == SerialError.RXParity)
            {
                AddToBuffer1(GetTimeStamp(), "*P");
            }
        }

        private void port1_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            // Only break events are logged; CTS, DSR and other pin changes raised by this event
            // are not recorded.
            if (e.EventType == SerialPinChange.Break)
            {
                AddToBuffer1(GetTimeStamp(), "*B");
            }
        }

        /// <summary>
        /// Same as SetupPort1 but for the second port, whose events go to AddToBuffer2.
        /// </summary>
        public void SetupPort2(bool enable, string port, int baudrate, int dataBits, Parity parity, StopBits stopBits, Handshake handShake, bool rtsEnable, bool dtrEnable)
        {
            if (enable)
            {
                try
                {
                    m_Port2 = new SerialPort(port, baudrate, parity, dataBits, stopBits);
                    m_Port2.Handshake = handShake;
                    m_Port2.Encoding = CaptureCacheNode.DefaultEncoding;
                    m_Port2.RtsEnable = rtsEnable;
                    m_Port2.DtrEnable = dtrEnable;
                    m_Port2.DataReceived += new SerialDataReceivedEventHandler(port2_DataReceived);
                    m_Port2.ErrorReceived += new SerialErrorReceivedEventHandler(port2_ErrorReceived);
                    m_Port2.PinChanged += new SerialPinChangedEventHandler(port2_PinChanged);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw new ArgumentOutOfRangeException(e.Message + " " + enable.ToString() + " " + port + " " + baudrate.ToString() + " " + dataBits.ToString() + " " + parity.ToString() + " " + stopBits.ToString() + " " + handShake.ToString(), e);
                }
            }
            else
            {
                m_Port2 = null;
            }
        }

        private void port2_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            //
            // Read all available bytes
            //
            byte[] data = new byte[m_Port2.BytesToRead];
            m_Port2.Read(data, 0, data.Length);
            foreach (byte b in data)
            {
                AddToBuffer2(GetTimeStamp(), b.ToString("X").PadLeft(2, '0'));
            }
        }

        /// <summary>
        /// Same error mapping as port 1: "*F" for framing and "*P" for parity, written to the
        /// second buffer.
        /// </summary>
        private void port2_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            if (e.EventType == SerialError.Frame)
            {
                AddToBuffer2(GetTimeStamp(), "*F");
            }
            else if (e.EventType == SerialError.RXParity)
            {
                AddToBuffer2(GetTimeStamp(), "*P");
            }
        }

        private void port2_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (e.EventType == SerialPinChange.Break)
            {
                AddToBuffer2(GetTimeStamp(), "*B");
            }
        }

        /// <summary>
        /// Ports are opened before the timer starts, so a port that fails to open throws before
        /// timing begins.
        /// </summary>
        public override void Start()
        {
            if (m_Port1 != null)
            {
                m_Port1.Open();
                Thread port1Thread = new Thread(new ThreadStart(Port1Thread));
            }
            if (m_Port2 != null)
            {
                m_Port2.Open();
                Thread port2Thread = new Thread(new ThreadStart(Port2Thread));
            }
            m_Timer.Start();
        }
        
        /// <summary>
        /// Only closes the ports; the timer is not touched here.
        /// </summary>
        public override void Stop()
        {
            if (m_Port1 != null)
            {
                m_Port1.Close();
            }
            if (m_Port2 != null)
            {
                m_Port2.Close();
            }
        }

        public override bool IsStarted
        {
            get
            {
                // True when at least one configured port is open, so a single enabled port is
                // enough.
                return ((m_Port1 != null && m_Port1.IsOpen) || (m_Port2 != null && m_Port2.IsOpen));
            }
        }

        /// <summary>
        /// Calls Stop on the timer on every call, then turns Duration in seconds into whole
        /// milliseconds. Math.Round uses round-half-to-even, so a Duration of 1.2345 gives 1234.5
        /// and then 1234.
        /// </summary>
        public int GetTimeStamp()
        {
            m_Timer.Stop();
            return Convert.ToInt32(Math.Round(m_Timer.Duration * 1000));
        }

        public string GetBoolSymbol(bool value, char symbol)
        {
            // For example, value true with 'c' gives "+c", and false with 'd' gives "-d".
            return (value? "+": "-") + symbol;
        }
    }
}
