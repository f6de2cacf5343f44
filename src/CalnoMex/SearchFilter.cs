/*
 * Holds one search range (begin and end values), the ports it applies to and a highlight color,
 * and saves or loads them as five "Key=value" lines. Begin and end are hex, or text after a
 * leading quote that ForceHex turns into hex. Load must read the lines in the same order Save
 * writes them.
 */
using System;
using System.Drawing;
using System.IO;

namespace CalnoMex
{
	public class SearchFilter
	{
		bool m_Port1;
		bool m_Port2;

		string m_Begin = "";
		string m_End = "";

		Color m_Color = Color.Yellow;

		public SearchFilter()
		{
		}

		public SearchFilter(string begin, string end, bool port1, bool port2, Color color)
		{
			m_Begin = begin;
			m_End = end;

			m_Port1 = port1;
			m_Port2 = port2;

			m_Color = color;
		}

		public string Begin { get { return m_Begin; } set { m_Begin = value; } }
		public string End { get { return m_End; } set { m_End = value; } }

		public bool Port1 { get { return m_Port1; } set { m_Port1 = value; } }
		public bool Port2 { get { return m_Port2; } set { m_Port2 = value; } }

		public Color Color { get { return m_Color; } set { m_Color = value; } }

		public string GetBeginHex()
		{
			return ForceHex(m_Begin);
		}

		public string GetEndHex()
		{
			return ForceHex(m_End);
		}

		public static string ForceHex(string s)
		{
			if (s.StartsWith("'"))
			{
				// Convert the typed text after the quote to hex.

				byte[] bsearch = new byte[s.Length - 1];
				string hsearch = "";

				CaptureCacheNode.DefaultEncoding.GetBytes(s, 1, s.Length - 1, bsearch, 0);

				// Each byte becomes two uppercase hex digits, so byte 10 gives "0A" after padding.
				foreach (byte b in bsearch)
					hsearch += b.ToString("X").PadLeft(2, '0');

				return hsearch;
			}

			// Input without the leading quote is returned unchanged.
			return s;
		}

		public void Save(StreamWriter writer)
		{
			writer.WriteLine("Begin=" + m_Begin);
			writer.WriteLine("End=" + m_End);

			writer.WriteLine("Port1=" + m_Port1.ToString());
			writer.WriteLine("Port2=" + m_Port2.ToString());

			writer.WriteLine("Color=" + System.Drawing.ColorTranslator.ToHtml(m_Color));
		}

		public void Load(StreamReader reader)
		{
			// Each Substring skips its key prefix as written by Save: 6 characters for "Begin=",
			// "Port1=", "Port2=" and "Color=", and 4 for "End=".
			m_Begin = reader.ReadLine().Substring(6);
			m_End = reader.ReadLine().Substring(4);

			m_Port1 = bool.Parse(reader.ReadLine().Substring(6));
			m_Port2 = bool.Parse(reader.ReadLine().Substring(6));
			
			m_Color = System.Drawing.ColorTranslator.FromHtml(reader.ReadLine().Substring(6));
		}
	}
}
