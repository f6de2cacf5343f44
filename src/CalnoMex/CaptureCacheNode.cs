using System;
using System.IO;
using System.Text;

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
}
