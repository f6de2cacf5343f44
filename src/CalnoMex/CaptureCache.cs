/*
 * Keeps a capture as fixed 21-byte records in a stream and serves them through an in-memory window
 * of up to 10001 nodes centred on the last index requested. GetNode reloads the window from the
 * stream when the requested index falls outside it. Indexed inserts and all deletes shift the
 * stream's bytes in place and set the window position to -1, so the next GetNode rereads. The node
 * count comes from the stream length once, at construction, and is then adjusted by the insert and
 * delete methods. Filter marks cover only the nodes currently in the window, and Export walks a
 * range through GetNode.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CalnoMex
{
	public class CaptureCache
	{
		/// <summary>
		/// Backing store of the records; node i starts at byte i * BytesPerNode.
		/// </summary>
		private System.IO.Stream m_Stream;
		private int m_NumberOfNodes;

		/// <summary>
		/// Entry 0 of this list is node max(m_NodeLocation - CacheSize, 0), the same start
		/// GetRealIndex uses.
		/// </summary>
		private List<CalnoMex.CaptureCacheNode> m_NodeList = new List<CalnoMex.CaptureCacheNode>();

		public const int CacheSize = 5000;

		/// <summary>
		/// -1 means no valid window, so GetNode reloads; otherwise it is the index the window was
		/// loaded around.
		/// </summary>
		private int m_NodeLocation = -1;

		/// <summary>
		/// Set on every reload and cleared only through the property, so a caller can tell that the
		/// window was rebuilt.
		/// </summary>
		private bool m_ReloadedFromFile;

		private const int BytesPerNode = 21;

		public CaptureCache(System.IO.Stream stream)
		{
			this.m_Stream = stream;
			this.UpdateNumberOfNodes();
		}

		public void Close()
		{
			m_Stream.Close();
		}

		public CaptureCacheNode GetNode(int index)
		{
			// A hit needs the index within 4000 of the centre, a narrower band than the 5000
			// loaded on each side. Example: a window centred on 6000 holds 1000..11000, so index
			// 9500 is list entry 8500.
			if ((m_NodeLocation > -1) && (index >= (m_NodeLocation - 4000)) && (index <= (m_NodeLocation + 4000)))
			{
				int windowStart = m_NodeLocation - CacheSize;
				if (windowStart < 0)
				{
					windowStart = 0;
				}
				return m_NodeList[index - windowStart];
			}
			// On a miss the window is rebuilt around index, and each record in [first, last] is
			// read separately. Example: index 100 with 300 nodes loads 0..299 and returns entry
			// 100.
			m_NodeList.Clear();
			m_NodeLocation = index;
			int first = m_NodeLocation - CacheSize;
			if (first < 0)
			{
				first = 0;
			}
			int last = m_NodeLocation + CacheSize;
			if (last >= GetNumberOfNodes())
			{
				last = GetNumberOfNodes() - 1;
			}
			for (int i = first; i <= last; i++)
			{
				SeekStreamToLocation(i);
				CaptureCacheNode item = new CaptureCacheNode();
				m_NodeList.Add(item);
				item.Load(m_Stream);
			}
			m_ReloadedFromFile = true;
			return m_NodeList[index - first];
		}

		/// <summary>
		/// Opens a gap of count records at index in the stream, writes a new node into each slot
		/// and returns the first of them.
		/// </summary>
		public CaptureCacheNode InsertNodes(int index, int count)
		{
			CaptureCacheNode node;
			CaptureCacheNode firstNode = null;
			m_NodeLocation = -1;
			// Example: index 3 and count 2 move every byte from offset 63 up by 42.
			ReserveSpaceIntoStream(index * BytesPerNode, count * BytesPerNode);
			for (int i = 0; i < count; i++)
			{
				node = new CaptureCacheNode();
				if (i == 0)
				{
					firstNode = node;
				}
				SaveNode(index + i, node);
			}
			m_NumberOfNodes += count;
			return firstNode;
		}

		public CaptureCacheNode InsertNode(int index)
		{
			return InsertNodes(index, 1);
		}

		/// <summary>
		/// Loads the window around the last node, then appends the new nodes to the window list and
		/// the count; this method writes nothing to the stream.
		/// </summary>
		public CaptureCacheNode InsertNodes(int count)
		{
			CaptureCacheNode node;
			CaptureCacheNode firstNode = null;
			if (GetNumberOfNodes() != 0)
			{
				// With the window centred on the last node, the list ends at that node, so the new
				// entries follow it directly.
				GetNode(GetNumberOfNodes() - 1);
			}
			for (int i = 0; i < count; i++)
			{
				node = new CaptureCacheNode();
				if (i == 0)
				{
					firstNode = node;
				}
				m_NodeList.Add(node);
			}
			m_NumberOfNodes += count;
			return firstNode;
		}

		public CaptureCacheNode InsertNode()
		{
			return InsertNodes(1);
		}

		public void DeleteNode(int index)
		{
			DeleteNodes(index, 1);
		}

		/// <summary>
		/// Moves the bytes after the range down, truncates the stream and drops the window, since
		/// the cached nodes no longer match their offsets.
		/// </summary>
		public void DeleteNodes(int index, int count)
		{
			m_NodeLocation = -1;
			RemoveSpaceFromStream(index * BytesPerNode, count * BytesPerNode);
			m_NumberOfNodes -= count;
		}

		private void SeekStreamToLocation(int index)
		{
			// Index equal to the count is the append position; a larger index leaves the stream
			// position where it was.
			if (index <= GetNumberOfNodes())
			{
				m_Stream.Seek(index * BytesPerNode, System.IO.SeekOrigin.Begin);
			}
		}

		/// <summary>
		/// This function will delete part of a stream
		/// </summary>
		/// <param name="position">The beginning of the section to delete. (8 bits when using a FileStream)</param>
		/// <param name="length">The length of the section to delete. (8 bits when using a FileStream)</param>
		private void RemoveSpaceFromStream(int position, int length)
		{
			// Copies the tail after the removed range toward the front in chunks of up to 100000
			// bytes. Each chunk is read ahead of where it is written, so no byte is overwritten
			// before it is read. Example: stream length 1000, position 0, length 42: one pass
			// moves bytes 42..999 to 0..957, then the length becomes 958.
			long processedBytes = 0;
			int bytesToProcess = 0;
			byte[] buffer = new byte[100000];
			while (processedBytes < m_Stream.Length - position - length)
			{
				if ((m_Stream.Length - position - length) > buffer.Length)
				{
					bytesToProcess = buffer.Length;
				}
				else
				{
					bytesToProcess = Convert.ToInt32(m_Stream.Length - position - length);
				}
				m_Stream.Seek(position + length + processedBytes, System.IO.SeekOrigin.Begin);
				// Read may return fewer bytes than asked; the count actually read drives both the
				// write and the progress.
				bytesToProcess = m_Stream.Read(buffer, 0, bytesToProcess);
				m_Stream.Seek(position + processedBytes, System.IO.SeekOrigin.Begin);
				m_Stream.Write(buffer, 0, bytesToProcess);
				processedBytes += bytesToProcess;
			}
			m_Stream.SetLength(m_Stream.Length - length);
			m_Stream.Seek(position, System.IO.SeekOrigin.Begin);
		}

		/// <summary>
		/// This function will enlarge the stream for a given number of bytes, cutting it at the given position.
		/// </summary>
		/// <param name="position">The position where the stream will be cut.</param>
		/// <param name="length">The number of bytes that will reserved in the file.</param>
		private void ReserveSpaceIntoStream(int position, int length)
		{
			// Shifts the tail up by length, last chunk first, so an upward move never overwrites
			// bytes that are still to be read. The write past the old end is what grows the
			// stream. Example: length 100, position 21, length 21: bytes 21..99 move to 42..120,
			// and the old bytes stay in the gap until they are overwritten.
			long processedBytes = (m_Stream.Length - position);
			int bytesToProcess = 0;
			byte[] buffer = new byte[100000];
			while (processedBytes > 0)
			{
				if (processedBytes > buffer.Length)
				{
					bytesToProcess = buffer.Length;
				}
				else
				{
					bytesToProcess = Convert.ToInt32(processedBytes);
				}
				m_Stream.Seek(position + processedBytes - bytesToProcess, System.IO.SeekOrigin.Begin);
				bytesToProcess = m_Stream.Read(buffer, 0, bytesToProcess);
				m_Stream.Seek(position + processedBytes - bytesToProcess + length, System.IO.SeekOrigin.Begin);
				m_Stream.Write(buffer, 0, bytesToProcess);
				processedBytes -= bytesToProcess;
			}
			m_Stream.Seek(position, System.IO.SeekOrigin.Begin);
		}

		/// <summary>
		/// Turns a window list position back into a node index, using GetNode's window start.
		/// Example: centre 6000 and window index 10 give 1010.
		/// </summary>
		protected int GetRealIndex(int windowIndex)
		{
			int windowStart = m_NodeLocation - CacheSize;
			if (windowStart < 0)
			{
				windowStart = 0;
			}
			return (windowStart + windowIndex);
		}

		public int GetNumberOfNodes()
		{
			return m_NumberOfNodes;
		}

		private void UpdateNumberOfNodes()
		{
			// Integer division drops a trailing partial record.
			m_NumberOfNodes = Convert.ToInt32(m_Stream.Length / BytesPerNode);
		}

		public void SaveNode(int index, CaptureCacheNode node)
		{
			// Goes through SeekStreamToLocation, so an index past the count writes at the current
			// stream position.
			SeekStreamToLocation(index);
			node.Save(m_Stream);
			// Flushed at once, so the file on disk holds every saved record.
			m_Stream.Flush();
		}

		public void ResetFilters()
		{
			// Clears marks only on the nodes loaded in the window.
			for (int i = 0; i < m_NodeList.Count; i++)
			{
				m_NodeList[i].MatchFilter1 = null;
				m_NodeList[i].MatchFilter2 = null;
			}
		}

		public void ApplyFilters(List<CalnoMex.SearchFilter> filters)
		{
			this.ResetFilters();
			// Applied from last to first; where ranges overlap, an earlier filter overwrites a
			// later one's marks.
			for (int i = filters.Count - 1; i >= 0; i--)
			{
				this.ApplyFilter(filters[i]);
			}
		}

		public List<int> ApplyFilter(SearchFilter filter)
		{
			List<int> list = new List<int>();
			int start1 = -1;
			int start2 = -1;
			string beginHex = filter.GetBeginHex();
			string endHex = filter.GetEndHex();
			// Each enabled port is scanned independently with its own open range start. A begin
			// match opens a range; with no end pattern the range is just the begin bytes.
			// Otherwise it runs to the first node where the end pattern starts. Returned values
			// are the node indexes of the range starts.
			for (int i = 0; i < m_NodeList.Count; i++)
			{
				if (filter.Port1)
				{
					// A new begin match replaces any range still open on this port.
					if (NextCharactersCorrespond(i, true, beginHex))
					{
						start1 = i;
						if (endHex == "")
						{
							list.Add(GetRealIndex(start1));
							for (int j = start1; j < (start1 + (beginHex.Length / 2)); j++)
							{
								m_NodeList[j].MatchFilter1 = filter;
							}
							start1 = -1;
						}
					}
					else if ((start1 > -1) && NextCharactersCorrespond(i, true, endHex))
					{
						// The range closes on the first node of the end pattern, not on its last.
						list.Add(GetRealIndex(start1));
						for (int j = start1; j <= i; j++)
						{
							m_NodeList[j].MatchFilter1 = filter;
						}
						start1 = -1;
					}
				}
				if (filter.Port2)
				{
					if (NextCharactersCorrespond(i, false, beginHex))
					{
						start2 = i;
						if (endHex == "")
						{
							list.Add(GetRealIndex(start2));
							for (int j = start2; j < (start2 + (beginHex.Length / 2)); j++)
							{
								m_NodeList[j].MatchFilter2 = filter;
							}
							start2 = -1;
						}
					}
					else if ((start2 > -1) && NextCharactersCorrespond(i, false, endHex))
					{
						list.Add(GetRealIndex(start2));
						for (int j = start2; j <= i; j++)
						{
							m_NodeList[j].MatchFilter2 = filter;
						}
						start2 = -1;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Compares the pattern, two hex characters per node, with Hex1 or Hex2 from index onward,
		/// using exact string equality, so case matters. Example: "0D0A" at index 5 needs node 5 to
		/// be "0D" and node 6 to be "0A". Running past the window end gives false, and an empty
		/// pattern matches everywhere.
		/// </summary>
		protected bool NextCharactersCorrespond(int index, bool port1, string pattern)
		{
			bool match = true;
			for (int i = index; i < (index + (pattern.Length / 2)); i++)
			{
				if (i >= m_NodeList.Count)
				{
					match = false;
					break;
				}
				if (port1)
				{
					if (m_NodeList[i].Hex1 != pattern.Substring(((i - index) * 2), 2))
					{
						match = false;
						break;
					}
				}
				else if (m_NodeList[i].Hex2 != pattern.Substring(((i - index) * 2), 2))
				{
					match = false;
					break;
				}
			}
			return match;
		}

		public bool ReloadedFromFile
		{
			get
			{
				return m_ReloadedFromFile;
			}
			set
			{
				m_ReloadedFromFile = value;
			}
		}

		/// <summary>
		/// Walks start..end inclusive. Format 1 writes records, format 2 writes text lines and
		/// format 3 writes raw bytes.
		/// </summary>
		public void Export(System.IO.Stream stream, int start, int end, int ports, int format, bool timestamps, bool hex, bool chars, int bytesPerLine, bool normalizeTimestamps)
		{
			int firstTimestamp = 0;
			int lineBytes = 0;
			string hex1 = "";
			string hex2 = "";
			string chars1 = "";
			string chars2 = "";
			string timestamp = "";
			byte[] bytes;
			int index = start;
			while (index <= end)
			{
				CaptureCacheNode node = GetNode(index);
				// The timestamp is rewritten on a copy, so the cached node keeps its own value.
				CaptureCacheNode copy = new CaptureCacheNode();
				node.CopyTo(copy);
				if (normalizeTimestamps && (index == start))
				{
					// Without normalizing, the baseline stays 0 and the value is only re-padded.
					// Example: 000001500 then 000001750 become 000000000 and 000000250.
					firstTimestamp = int.Parse(node.TimeStamp);
				}
				copy.TimeStamp = (int.Parse(copy.TimeStamp) - firstTimestamp).ToString().PadLeft(9, '0');
				if (format == 1)
				{
					copy.Save(stream);
				}
				else if (format == 2)
				{
					// A new line takes the timestamp of its first node.
					if (lineBytes == 0)
					{
						hex1 = "";
						hex2 = "";
						chars1 = "";
						chars2 = "";
						timestamp = copy.TimeStamp;
					}
					if ((ports == 1) || (ports == 3))
					{
						if (hex)
						{
							hex1 = hex1 + copy.Hex1;
							// Adds a separator space except after a line's last byte or the
							// range's last node.
							if ((lineBytes + 1) < bytesPerLine && index < end)
							{
								hex1 = hex1 + " ";
							}
						}
						if (chars)
						{
							// Control characters and values of 0x7f and above are shown as a dot.
							if ((copy.Char1 <= '\x001f') || (copy.Char1 >= '\x007f'))
							{
								chars1 = chars1 + ".";
							}
							else
							{
								chars1 = chars1 + copy.Char1.ToString();
							}
						}
					}
					if ((ports == 2) || (ports == 3))
					{
						if (hex)
						{
							hex2 = hex2 + copy.Hex2;
							if ((lineBytes + 1) < bytesPerLine && index < end)
							{
								hex2 = hex2 + " ";
							}
						}
						if (chars)
						{
							if ((copy.Char2 <= '\x001f') || (copy.Char2 >= '\x007f'))
							{
								chars2 = chars2 + ".";
							}
							else
							{
								chars2 = chars2 + copy.Char2.ToString();
							}
						}
					}
					lineBytes++;
					// A line is written when it is full, and the last, partial line when the range
					// ends.
					if (lineBytes == bytesPerLine || index == end)
					{
						if (timestamps)
						{
							bytes = CaptureCacheNode.DefaultEncoding.GetBytes(timestamp + " | ");
							stream.Write(bytes, 0, bytes.Length);
						}
						if ((ports == 1) || (ports == 3))
						{
							if (hex)
							{
								bytes = CaptureCacheNode.DefaultEncoding.GetBytes(hex1 + (chars ? " | " : ""));
								stream.Write(bytes, 0, bytes.Length);
							}
							if (chars)
							{
								bytes = CaptureCacheNode.DefaultEncoding.GetBytes(chars1);
								stream.Write(bytes, 0, bytes.Length);
							}
							if (ports == 3)
							{
								bytes = CaptureCacheNode.DefaultEncoding.GetBytes(" | ");
								stream.Write(bytes, 0, bytes.Length);
							}
						}
						if ((ports == 2) || (ports == 3))
						{
							if (hex)
							{
								bytes = CaptureCacheNode.DefaultEncoding.GetBytes(hex2 + (chars ? " | " : ""));
								stream.Write(bytes, 0, bytes.Length);
							}
							if (chars)
							{
								bytes = CaptureCacheNode.DefaultEncoding.GetBytes(chars2);
								stream.Write(bytes, 0, bytes.Length);
							}
						}
						// Lines end with CR LF.
						stream.Write(new byte[] { 13, 10 }, 0, 2);
						lineBytes = 0;
					}
				}
				else if (format == 3)
				{
					// Parses the original node's hex. Ports 1 and 3 write only the port-1 byte,
					// port 2 writes the port-2 byte, and hex that does not parse writes nothing.
					int value = 0;
					if ((ports == 1) || (ports == 3))
					{
						if (int.TryParse(node.Hex1, System.Globalization.NumberStyles.HexNumber, null, out value))
						{
							stream.WriteByte(Convert.ToByte(value));
						}
					}
					else if ((ports == 2) && int.TryParse(node.Hex2, System.Globalization.NumberStyles.HexNumber, null, out value))
					{
						stream.WriteByte(Convert.ToByte(value));
					}
				}
				index++;
			}
		}
	}
}
