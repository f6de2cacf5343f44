using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalnoMex
{
	public abstract class CaptureDevice
	{
		// Multiple COM port capture class
		// Features: things like Specify COM port, Start, Stop, and events back to
		// the application that indicate what's been read when.

		protected const int CAPTURE_BUFFER_SIZE = 2000;
		protected int m_LastTimeStamp;
		protected int m_LastCount1;
		protected int m_LastCount2;
		protected CaptureCache m_Cache;

		public CaptureDevice(CaptureCache cache)
		{
			m_Cache = cache;
		}

		public abstract void Start();

		public abstract void Stop();

		public abstract bool IsStarted { get; }

		protected List<CaptureCacheNode> m_Buffer = new List<CaptureCacheNode>(CAPTURE_BUFFER_SIZE);
		protected List<KeyValuePair<int,string>> m_Buffer1 = new List<KeyValuePair<int,string>>(CAPTURE_BUFFER_SIZE);
		protected List<KeyValuePair<int,string>> m_Buffer2 = new List<KeyValuePair<int,string>>(CAPTURE_BUFFER_SIZE);

		protected int m_TimeThreshold = 5; // In milliseconds

		protected void AddToBuffer1(int timeStamp, string hex)
		{
			lock (m_Buffer1)
			{
				m_Buffer1.Add(new KeyValuePair<int, string>(timeStamp, hex));
			}
		}

		protected void AddToBuffer2(int timeStamp, string hex)
		{
			lock (m_Buffer2)
			{
				m_Buffer2.Add(new KeyValuePair<int, string>(timeStamp, hex));
			}
		}

		protected List<CaptureCacheNode> ClearBuffers()
		{
			int count1;
			int count2;
			List<CaptureCacheNode> newNodes = new List<CaptureCacheNode>();

			// Get the current size of the buffers.

			lock (m_Buffer1)
			{
				lock (m_Buffer2)
				{
					count1 = m_Buffer1.Count;
					count2 = m_Buffer2.Count;
				}
			}

			// Figure out which buffer had a smaller size.

			int count = Math.Min(count1, count2);

			// Both buffers hold data, so the first count entries of each are merged by timestamp;
			// otherwise only the non-empty side is flushed, as single-port rows.
			if (count == 0)
			{
				// At least one of the buffers is empty.

				if (count1 != count2)
				{
					// The other buffer holds data without a counterpart.

					if (count1 == m_LastCount1 && count2 == m_LastCount2)
					{
						// One of the handlers got data before the other and since
						// there is no corresponding packet from the other port
						// move it to the main buffer now.

						if (count == count1)
							newNodes = CopyAndTrim(false, count2);
						else if (count == count2)
							newNodes = CopyAndTrim(true, count1);
					}
					else
					{
						// Move only what was already there at the last check.

						if (count == count1)
							newNodes = CopyAndTrim(false, m_LastCount2);
						else if (count == count2)
							newNodes = CopyAndTrim(true, m_LastCount1);
					}
				}
			}
			else
			{
				// Only the first count entries of each buffer are merged; the rest of the longer
				// buffer stays for the next call.
				newNodes = CopyAndTrim(count);
			}

			// These counts let the next call tell whether the unmatched side is still growing.
			lock (m_Buffer1)
			{
				lock (m_Buffer2)
				{
					m_LastCount1 = m_Buffer1.Count;
					m_LastCount2 = m_Buffer2.Count;
				}
			}

			return newNodes;
		}

		List<CaptureCacheNode> CopyAndTrim(bool buffer1, int count)
		{
			List<CaptureCacheNode> newNodes = new List<CaptureCacheNode>(CAPTURE_BUFFER_SIZE);

			if (buffer1)
			{
				lock (m_Buffer1)
				{
					for (int i = 0; i < count; ++i)
					{
						// The timestamp is zero-padded to nine digits, so 1234 becomes 000001234.
						newNodes.Add(new CaptureCacheNode(m_Buffer1[i].Key.ToString().PadLeft(9, '0'), m_Buffer1[i].Value, "  "));
					}

					m_Buffer1.RemoveRange(0, count);
				}
			}
			else
			{
				lock (m_Buffer2)
				{
					for (int i = 0; i < count; ++i)
					{
						newNodes.Add(new CaptureCacheNode(m_Buffer2[i].Key.ToString().PadLeft(9, '0'), "  ", m_Buffer2[i].Value));
					}

					m_Buffer2.RemoveRange(0, count);
				}
			}

			return newNodes;
		}

		List<CaptureCacheNode> CopyAndTrim(int count)
		{
			List<CaptureCacheNode> newNodes = new List<CaptureCacheNode>(CAPTURE_BUFFER_SIZE);

			lock (m_Buffer1)
			{
				for (int i = 0; i < count; ++i)
				{
					newNodes.Add(new CaptureCacheNode(m_Buffer1[i].Key.ToString().PadLeft(9, '0'), m_Buffer1[i].Value, "  "));
				}

				// Taking m_Buffer1 before m_Buffer2 here and in ClearBuffers keeps two threads
				// from deadlocking on the pair.
				lock (m_Buffer2) // Buffer locks must always be in this order!!!
				{
					// Rows inserted for port 2 bytes so far, so the row of m_Buffer1[j] is
					// newNodes[j + inserted].
					int inserted = 0;

					for (int i = 0; i < count; ++i)
					{
						bool placed = false;

						for (int j = 0; j < count; ++j)
						{
							KeyValuePair<int, string> b2 = m_Buffer2[i];

							// A port 2 byte is paired onto the first port 1 row stamped less than
							// m_TimeThreshold ms from it that has no Hex2 yet; with a threshold
							// of 5, stamps 100 and 103 share a row.
							if (Math.Abs(b2.Key - m_Buffer1[j].Key) < m_TimeThreshold)
							{
								// Assuming the character was received by port2 after that of port1 is read
								if (newNodes[j + inserted].Hex2 == "  ")
								{
									newNodes[j + inserted].Hex2 = m_Buffer2[i].Value;
									placed = true;
									break;
								}
							}
							else
							{
								// Assuming the character was received by port2 before that of port1 is read

								// Otherwise the port 2 byte gets its own row ahead of the later
								// port 1 row, keeping rows in time order.
								if (b2.Key < m_Buffer1[j].Key)
								{
									// Inserting shifts the later port 1 rows of newNodes by one.
									newNodes.Insert(j + inserted++, new CaptureCacheNode(m_Buffer2[i].Key.ToString().PadLeft(9, '0'), "  ", m_Buffer2[i].Value));
									placed = true;
									break;
								}
							}
						}

						// No row matched, so the byte is appended as a port 2 only row.
						if (!placed)
							newNodes.Add(new CaptureCacheNode(m_Buffer2[i].Key.ToString().PadLeft(9, '0'), "  ", m_Buffer2[i].Value));
					}

					m_Buffer1.RemoveRange(0, count);
					m_Buffer2.RemoveRange(0, count);
				}
			}

			return newNodes;
		}

		public bool Capture()
		{
			// Gets the buffered data and clears the buffer

			List<CaptureCacheNode> newNodes = ClearBuffers();

			// Insert the new nodes into the cache

			CaptureCacheNode n = null;
			int nodeIndex = 0;

			if (newNodes.Count > 0)
			{
				lock (m_Cache)
				{
					foreach (CaptureCacheNode node in newNodes)
					{
						// The index is read before InsertNode so SaveNode writes the row just
						// added.
						nodeIndex = m_Cache.GetNumberOfNodes();
						n = m_Cache.InsertNode();
						node.CopyTo(n);

						// Null hex columns are stored as two spaces, the same blank that unmatched
						// rows use.
						if (n.Hex1 == null)
							n.Hex1 = "  ";

						if (n.Hex2 == null)
							n.Hex2 = "  ";

						m_Cache.SaveNode(nodeIndex, n);
					}
				}

				// Indicate the cache/file updated

				return true;
			}

			// Indicate nothing happened

			return false;
		}
	}
}
