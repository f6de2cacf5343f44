/*
 * Keeps the product key in a ProductKey.ini file under the common documents folder, builds a
 * product ID from the serial that GetVolumeSerial returns for "C", and checks a stored or given
 * key against the key Registration.GetProductKey computes for that ID. ProductKey reads the file
 * once, lazily, and writes it on every set, so later checks do not read the disk again. The
 * product ID is recomputed on each use. CollectData gathers the registered owner and organisation,
 * the host name and network DNS suffixes into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

#region Registration File

namespace Evraro.Registration
{
    #region RegistrationLocal Class

    public static class RegistrationLocal
    {
        /// <summary>
        /// Null until the first get or set; a missing file leaves it "", so later gets do not look
        /// for the file again.
        /// </summary>
        private static String m_ProductKey;

        private static String GetDataPath()
        {
            // The folder is created on every call so the file can be opened in it; an existing
            // folder is left as it is.
            String appData = RegistrationNativeMethods.GetSHFolder(CSIDL.CSIDL_COMMON_DOCUMENTS) + @"\" + Application.CompanyName + @"\" + Application.ProductName + @"\";
            Directory.CreateDirectory(appData);
            return appData;
        }

        private static void ReadProductKey()
        {
            if (!File.Exists(GetDataPath() + @"ProductKey.ini"))
            {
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
                if (m_ProductKey == null) { ReadProductKey(); }
                return m_ProductKey;
            }
            set
            {
                m_ProductKey = value;
                WriteProductKey();
            }
        }

        public static String ProductID
        {
            get
            {
                String vol = RegistrationNativeMethods.GetVolumeSerial("C");
                // Worked example for a serial of "100": hex1 = 100 = 0x64 and hex2 = 2147483647 -
                // 100 = 0x7FFFFF9B, which gives "0000-0064-7FFF-FF9B" below. hex1 stays below
                // Int32.MaxValue and hex2 is at least 1, so each fits in eight hex digits.
                int hex1 = Convert.ToInt32((Int64.Parse(vol) % Int32.MaxValue));
                int hex2 = Convert.ToInt32(Int32.MaxValue - ((Int64.Parse(vol) % Int32.MaxValue)));

                String serial = hex1.ToString("X").PadLeft(8, '0') + hex2.ToString("X").PadLeft(8, '0');
                // Dashes go in from the right, so positions 8 and 4 still point into the undashed
                // digits.
                serial = serial.Insert(12, @"-").Insert(8, @"-").Insert(4, @"-");

                Int64 rawNumb = Registration.GetProductNumber(serial);
                // Rounds down to a multiple of the product's Validation value: with 16,
                // 0x000000647FFFFF9B loses its 0xB and prints as "0000-0064-7FFF-FF90".
                rawNumb -= (rawNumb % (Int64)Registration.GetProduct(Application.ProductName).Validation);
                serial = rawNumb.ToString("X").PadLeft(16, '0');
                serial = serial.Insert(12, @"-").Insert(8, @"-").Insert(4, @"-");

                return serial;
            }
        }

        public static Boolean IsValid()
        {
            // The expected key is recomputed from the product name and a freshly derived ProductID
            // on each call.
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
            // Missing values read as "<Undefined>".
            info.Add("RegisteredOwner", regKey.GetValue("RegisteredOwner", "<Undefined>").ToString());
            info.Add("RegisteredOrganization", regKey.GetValue("RegisteredOrganization", "<Undefined>").ToString());

            regKey.Close();

            string hostName = System.Net.Dns.GetHostName();
            info.Add("Hostname", hostName);
            try
            {
                foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Keys include the card's name and description. An exception here, such as Add
                    // on a repeated key, ends the loop but keeps the entries already added.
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
