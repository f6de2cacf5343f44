using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Reflection;
using System.ComponentModel;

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
            System.Runtime.ConstrainedExecution.CriticalFinalizerObject temp =  (System.Runtime.ConstrainedExecution.CriticalFinalizerObject)port.BaseStream.GetType().GetField("_handle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(port.BaseStream);
            return (((SafeHandle)temp)).DangerousGetHandle().ToInt32();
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

#region Registration File

namespace Evraro.Registration
{
    #region RegistrationLocal Class

    public static class RegistrationLocal
    {
        private static String m_ProductKey;

        private static String GetDataPath()
        {
            // Product data lives under the common documents folder, per company and product name,
            // with a trailing backslash so file names can be appended directly.
            String appData = RegistrationNativeMethods.GetSHFolder(CSIDL.CSIDL_COMMON_DOCUMENTS) + @"\" + Application.CompanyName + @"\" + Application.ProductName + @"\";
            // Called on every path lookup; CreateDirectory does nothing if the folder already
            // exists.
            Directory.CreateDirectory(appData);
            return appData;
        }

        private static void ReadProductKey()
        {
            if (!File.Exists(GetDataPath() + @"ProductKey.ini"))
            {
                // A missing file gives an empty string rather than null, so the getter does not
                // retry the read on every access.
                m_ProductKey = "";
                return;
            }
            StreamReader sr = new StreamReader(GetDataPath() + @"ProductKey.ini");
            m_ProductKey = sr.ReadToEnd();
            sr.Close();
        }

        private static void WriteProductKey()
        {
            StreamWriter sw = new StreamWriter(GetDataPath() + @"ProductKey.ini");
            sw.Write(m_ProductKey);
            sw.Close();
        }

        public static String ProductKey
        {
            get
            {
                // Null means not loaded yet; the file is read once and cached.
                if (m_ProductKey == null) { ReadProductKey(); }
                return m_ProductKey;
            }
            set
            {
                // Setting the key writes it to disk straight away.
                m_ProductKey = value;
                WriteProductKey();
            }
        }

        public static String ProductID
        {
            get
            {
                String vol = RegistrationNativeMethods.GetVolumeSerial("C");
                // Two halves are derived from the volume serial. For a serial of 100: hex1 = 100
                // ("00000064") and hex2 = 2147483547 ("7FFFFF9B").
                int hex1 = Convert.ToInt32((Int64.Parse(vol) % Int32.MaxValue));
                int hex2 = Convert.ToInt32(Int32.MaxValue - ((Int64.Parse(vol) % Int32.MaxValue)));

                String serial = hex1.ToString("X").PadLeft(8, '0') + hex2.ToString("X").PadLeft(8, '0');
                // Dashes are inserted from the right so earlier positions are not shifted:
                // "0000-0064-7FFF-FF9B".
                serial = serial.Insert(12, @"-").Insert(8, @"-").Insert(4, @"-");

                Int64 rawNumb = Registration.GetProductNumber(serial);
                // Rounds the number down to a multiple of the product's Validation value.
                rawNumb -= (rawNumb % (Int64)Registration.GetProduct(Application.ProductName).Validation);
                serial = rawNumb.ToString("X").PadLeft(16, '0');
                serial = serial.Insert(12, @"-").Insert(8, @"-").Insert(4, @"-");

                return serial;
            }
        }

        public static Boolean IsValid()
        {
            // The stored key is compared against the key derived from this machine's ProductID, so
            // a key moved to another machine does not match.
            return (ProductKey == Registration.GetProductKey(Application.ProductName, ProductID));
        }
        public static Boolean IsValid(String productKey)
        {
            return (productKey == Registration.GetProductKey(Application.ProductName, ProductID));
        }

        public static void ShowRegistrationDialog()
        {
            ShowRegistrationDialog("", "");
        }

        public static void ShowRegistrationDialog(String name, String company)
        {
            RegistrationForm rf = new RegistrationForm(name, company);
            rf.ShowDialog();
        }

        public static Dictionary<string, string> CollectData()
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion", false);

            Dictionary<string, string> info = new Dictionary<string, string>();
            // A missing registry value is reported as "<Undefined>".
            info.Add("RegisteredOwner", regKey.GetValue("RegisteredOwner", "<Undefined>").ToString());
            info.Add("RegisteredOrganization", regKey.GetValue("RegisteredOrganization", "<Undefined>").ToString());

            regKey.Close();

            string hostName = System.Net.Dns.GetHostName();
            info.Add("Hostname", hostName);
            try
            {
                foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Add throws on a duplicate key; the catch below then ends the loop and keeps
                    // only the entries gathered so far.
                    info.Add("Network Card " + nic.Name + "/" + nic.Description + " - DNS suffix ", nic.GetIPProperties().DnsSuffix);
                }
            }
            catch (Exception)
            {
            }

            return info;
        }

    }
    #endregion

}
#endregion

namespace CalnoMex
{

    #region Nodes for Capture Cache File

    public class CaptureCacheNode
    {
        /// <summary>
        /// Code page 1252 maps each byte to exactly one character, so one hex byte round-trips to
        /// one char.
        /// </summary>
        public static Encoding DefaultEncoding = Encoding.GetEncoding(1252);
        public static int TimeStampDelta = 10;

        SearchFilter m_MatchFilter1;
        SearchFilter m_MatchFilter2;

        String m_TimeStamp = "000000000";
        String m_Hex1 = "  ";
        String m_Hex2 = "  ";

        public CaptureCacheNode()
        {
        }

        public CaptureCacheNode(String timeStamp, String hex1, String hex2)
        {
            m_TimeStamp = timeStamp;
            m_Hex1 = hex1;
            m_Hex2 = hex2;

        }

        public String TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }

        public String Hex1
        {
            get { return m_Hex1; }
            set { m_Hex1 = value; }
        }

        public String Hex2
        {
            get { return m_Hex2; }
            set { m_Hex2 = value; }
        }

        public char Char1
        {
            get
            {
                int hexAsInt;
                // A value that is not hex, such as the blank default, reads back as a space.
                if (int.TryParse(m_Hex1, System.Globalization.NumberStyles.HexNumber, null, out hexAsInt))
                {
                    byte[] hexAsByte = new byte[1];
                    hexAsByte[0] = System.Convert.ToByte(hexAsInt);
                    return DefaultEncoding.GetString(hexAsByte)[0];
                }
                else { return ' '; }
            }
            // Only the first encoded byte is kept and stored as two uppercase hex digits.
            set { m_Hex1 = System.Convert.ToInt32(DefaultEncoding.GetBytes(value.ToString())[0]).ToString("X").PadLeft(2, '0'); }
        }

        public char Char2
        {
            get
            {
                int hexAsInt;
                if (int.TryParse(m_Hex2, System.Globalization.NumberStyles.HexNumber, null, out hexAsInt))
                {
                    byte[] hexAsByte = new byte[1];
                    hexAsByte[0] = System.Convert.ToByte(hexAsInt);
                    return DefaultEncoding.GetString(hexAsByte)[0];
                }
                else { return ' '; }
            }
            set { m_Hex2 = System.Convert.ToInt32(DefaultEncoding.GetBytes(value.ToString())[0]).ToString("X").PadLeft(2, '0'); }
        }

        public void Load(Stream s)
        {
            // A record is a fixed 21 bytes: 9 timestamp chars, " | ", 2 hex chars, " | ", 2 hex
            // chars, then CRLF (9+3+2+3+2+2).
            byte[] buf = new byte[21];
            // A record past the end of the stream, added but not written yet, stays blank.
            if (s.Read(buf, 0, 21) < 21) return;
            // Only the first 19 bytes are decoded, leaving out the trailing CRLF; Hex1 starts at
            // offset 12 and Hex2 at offset 17.
            String result = DefaultEncoding.GetString(buf, 0, 19);
            m_TimeStamp = result.Substring(0, 9);
            m_Hex1 = result.Substring(12, 2);
            m_Hex2 = result.Substring(17, 2);
        }

        public void Save(Stream s)
        {
            // The count of 21 assumes a 9-character timestamp and 2-character hex fields; any
            // other lengths change the encoded size and break the fixed record layout.
            s.Write(DefaultEncoding.GetBytes(m_TimeStamp + " | " + m_Hex1 + " | " + m_Hex2 + "\r\n"), 0, 21);
        }

        public void CopyTo(CaptureCacheNode node)
        {
            node.TimeStamp = m_TimeStamp;
            node.Hex1 = m_Hex1;
            node.Hex2 = m_Hex2;
        }

        public SearchFilter MatchFilter1
        {
            get { return m_MatchFilter1; }
            set { m_MatchFilter1 = value; }
        }
        public SearchFilter MatchFilter2
        {
            get { return m_MatchFilter2; }
            set { m_MatchFilter2 = value; }
        }
    }
    #endregion Nodes for Capture Cache File

    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The registration dialog is shown at most once, and the capture form opens whatever
            // its outcome.
            if (!Evraro.Registration.RegistrationLocal.IsValid())
            {
                Evraro.Registration.RegistrationLocal.ShowRegistrationDialog();
            }
            CaptureForm.Launch();
        }
    }
}
