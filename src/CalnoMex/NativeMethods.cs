using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Reflection;

namespace CalnoMex
{
    #region Win32 Definitions

    public class NativeMethods
    {
        // Serial Port Win32 API functions

        public const UInt32 CE_BREAK = 0x0010;
        public const UInt32 EV_RXCHAR = 0x0001;
        public const UInt32 EV_RXFLAG = 0x0002;
        public const UInt32 EV_TXEMPTY = 0x0004;
        public const UInt32 EV_CTS = 0x0008;
        public const UInt32 EV_DSR = 0x0010;
        public const UInt32 EV_RLSD = 0x0020;
        public const UInt32 EV_BREAK = 0x0040;
        public const UInt32 EV_ERR = 0x0080;
        public const UInt32 EV_RING = 0x0100;
        public const UInt32 EV_PERR = 0x0200;
        public const UInt32 EV_RX80FULL = 0x0400;
        public const UInt32 EV_EVENT1 = 0x0800;
        public const UInt32 EV_EVENT2 = 0x1000;

        public struct SerialFlags
        {
            UInt32 evtMask;
            public SerialFlags(UInt32 mask)
            {
                evtMask = mask;
            }

            public Boolean Break
            {
                // The mask holds the port's events, so a break is its EV_BREAK bit.
                get { return ((evtMask & EV_BREAK) != 0); }
            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetCommMask(int hFile, ref UInt32 dwEvtMask);

        private static int GetManagedPortHandle(SerialPort port)
        {
            // Reaches the stream's private OS handle by reflection; the handle is then truncated
            // to a 32-bit int.
            return ((SafeHandle)port.BaseStream.GetType().GetField("_handle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(port.BaseStream)).DangerousGetHandle().ToInt32();
        }

        public static SerialFlags GetPortFlags(SerialPort port)
        {
            UInt32 mask = 0;
            // Reads private fields of the framework's serial stream through reflection, so this
            // depends on those internal field names existing and throws if they are absent.
            Object eventRunner = port.BaseStream.GetType().GetField("eventRunner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(port.BaseStream);
            // The stored value is an int, so it is unboxed as int before widening to UInt32.
            mask = Convert.ToUInt32((int)eventRunner.GetType().GetField("eventsOccurred", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(eventRunner));
            return new SerialFlags(mask);
        }
    }

    #endregion Win32 Definitions

}
