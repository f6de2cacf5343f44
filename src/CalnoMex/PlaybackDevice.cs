using System;
using System.Threading;
using System.Collections.Generic;

namespace CalnoMex
{
    /// <summary>
    /// Base class for playback devices.
    /// </summary>
    public abstract class PlaybackDevice
    {
        /// <summary>
        /// Occurs when the playback process has been completed.
        /// </summary>
        public event EventHandler PlaybackCompleted;

        /// <summary>
        /// A control property allowing the caller to find out if this object has been started.
        /// </summary>
        public abstract bool IsStarted { get; }

        /// <summary>
        /// True when the device transmits via port 1.
        /// </summary>
        public abstract bool Port1 { get; }

        /// <summary>
        /// True when the device transmits via port 2.
        /// </summary>
        public abstract bool Port2 { get; }

        #region Constants

        /// <summary>
        /// The size of the playback buffer.
        /// </summary>
        protected const int PLAYBACK_BUFFER_SIZE = 2000;

        #endregion

        #region Fields

        /// <summary>
        /// The transmit buffer.
        /// </summary>
        protected List<CaptureCacheNode> transmitBuffer = new List<CaptureCacheNode>(PLAYBACK_BUFFER_SIZE);

        /// <summary>
        /// The fetch buffer.
        /// </summary>
        protected List<CaptureCacheNode> fetchBuffer = new List<CaptureCacheNode>(PLAYBACK_BUFFER_SIZE);

        /// <summary>
        /// The <see cref="CaptureCache"/> associated with this object.
        /// </summary>
        protected CaptureCache cache;

        /// <summary>
        /// A high performance timer.
        /// </summary>
        protected HiPerfTimer timer = new HiPerfTimer();

        /// <summary>
        /// The start position in the cache for playback.
        /// </summary>
        protected int startPosition = -1;

        /// <summary>
        /// The end position in the cache for playback.
        /// </summary>
        protected int endPosition = -1;

        #endregion

        #region Member Variables

        /// <summary>
        /// Only the fetch thread uses this, so it needs no lock. It restarts at startPosition each
        /// time playback starts.
        /// </summary>
        private int readPosition = -1;
        private byte transmitByte1;
        private byte transmitByte2;

        private object positionLock = new object();
        private int currentPosition = -1;

        private bool respectTimestamps = true;

        private bool stop = false;
        private object stopLock = new object();

        private Thread threadFetch;
        private Thread threadTransmit;

        private Thread threadTransmitByte1;
        private Thread threadTransmitByte2;

        /// <summary>
        /// Each port has a pair of events. The transmit thread stores a byte and sets
        /// transmitEvent. The byte thread sends it and sets transmittedEvent, which the transmit
        /// thread waits on before the next node.
        /// </summary>
        private AutoResetEvent transmitEvent1 = new AutoResetEvent(false);
        private AutoResetEvent transmitEvent2 = new AutoResetEvent(false);

        private AutoResetEvent transmittedEvent1 = new AutoResetEvent(false);
        private AutoResetEvent transmittedEvent2 = new AutoResetEvent(false);

        #endregion

        #region Constructors

        /// <summary>
        /// The whole capture is played: start is the first node and end is the last node's index,
        /// so an empty cache gives an end of -1. The cache is locked while it is read because it is
        /// shared with other threads.
        /// </summary>
        public PlaybackDevice(CaptureCache cache)
        {
            this.cache = cache;

            // Initialise playback paramanets.
            startPosition = 0;

            lock (cache)
            {
                endPosition = cache.GetNumberOfNodes() - 1;
            }
        }

        /// <summary>
        /// The end position is inclusive, so the node at end is sent too.
        /// </summary>
        public PlaybackDevice(CaptureCache cache, int start, int end)
        {
            this.cache = cache;

            // Initialise playback paramanets.
            this.startPosition = start;
            this.endPosition = end;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The cache "cursor" allowing the caller to determine how far into the capture 
        /// the playback is.
        /// </summary>
        public int Position
        {
            get
            {
                int position;
                // The lock is needed because the transmit thread increments the position while
                // other threads, such as the UI, read it.
                lock (positionLock)
                {
                    position = this.currentPosition;
                }
                return position;
            }
            protected set
            {
                lock (positionLock)
                {
                    this.currentPosition = value;
                }
            }
        }

        public int StartPosition 
        {
            get
            {
                return startPosition;
            }
            set
            {
                // IsStarted follows whether a device is open. Changing the range or timing mode
                // mid-run would race the worker threads, which read these fields without locks.
                if (this.IsStarted == true)
                {
                    throw new InvalidOperationException("The start position cannot me modified while playback is running.");
                }

                startPosition = value;
            }
        }

        public int EndPosition
        {
            get
            {
                return endPosition;
            }
            set
            {
                if (this.IsStarted == true)
                {
                    throw new InvalidOperationException("The end position cannot me modified while playback is running.");
                }

                endPosition = value;
            }
        }

        /// <summary>
        /// If this property is true the timestamps recorded during capture are used
        /// to determine when the data should be written.
        /// </summary>
        public bool RespectTimestamps
        {
            get
            {
                return respectTimestamps;
            }
            set
            {
                if (this.IsStarted == true)
                {
                    throw new InvalidOperationException("The respect timestamps option cannot me modified while playback is running.");
                }

                respectTimestamps = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opening the device comes first, so a failure to open throws here before any thread
        /// starts. The timer starts just before the threads, which makes the capture timestamps
        /// offsets from this moment. The byte threads start before the transmit thread so they are
        /// already waiting when the first byte is signalled.
        /// </summary>
        public void Start()
        {
            // Connect to device.
            OpenDevice();

            // Initialise "current" cache position.
            Position = startPosition;

            // Start performance counters.
            timer.Start();

            // Begin transmitting.
            if (Port1)
            {
                // The boolean argument tells TransmitByteThread which port and which event pair it
                // serves.
                threadTransmitByte1 = new Thread(new ParameterizedThreadStart(TransmitByteThread));
                threadTransmitByte1.Start(true);
            }
            if (Port2)
            {
                threadTransmitByte2 = new Thread(new ParameterizedThreadStart(TransmitByteThread));
                threadTransmitByte2.Start(false);
            }
            threadFetch = new Thread(new ThreadStart(FetchThread));
            threadFetch.Start();
            threadTransmit = new Thread(new ThreadStart(TransmitThread));
            threadTransmit.Start();
        }

        /// <summary>
        /// Sets the <see cref="stop"/> flag forcing the operation to complete and close 
        /// any handles to the device. If transmitting has already been started then the
        /// method will block until playback is complete.
        /// </summary>
        public void Stop()
        {
            lock (stopLock)
            {
                stop = true;
            }
            // If playback never started, no thread will close the device, so it is closed here.
            // Otherwise the transmit thread closes it while this call blocks on Join.
            if (threadTransmit != null)
            {
                threadTransmit.Join();
            }
            else
            {
                CloseDevice();
            }
            // No thread is left to reset the flag when playback had ended or never started, so
            // it is reset here and the device can be started again.
            lock (stopLock)
            {
                stop = false;
            }
        }

        /// <summary>
        /// The target method for the Transmit thread.
        /// </summary>
        private void TransmitThread()
        {
            // The elapsed playback time in milliseconds.
            Int32 count = 0;

            // Used for time-stamp comparisons. 
            Int32 timeStampAsInt = -1;

            // Used to convert hex string values from cache into byte values.
            Int32 outValue = -1;

            // Indicate if the conversion to integer was possible for each port.
            bool success = false;
            bool success2 = false;

            // Used to indicate if the thread is to stop.
            bool stopThis;

            // Loop until finished
            while (true)
            {
                // The stop flag is copied under the lock so the joins below are not done while
                // holding stopLock. The byte and fetch threads need that lock to see the flag and
                // exit.
                stopThis = false;
                lock (stopLock)
                {
                    if (stop == true)
                    {
                        stopThis = true;
                    }
                }
                if (stopThis == true)
                {
                    if (Port1)
                    {
                        threadTransmitByte1.Join();
                    }
                    if (Port2)
                    {
                        threadTransmitByte2.Join();
                    }
                    // All workers must finish before stop is reset. A thread that has not yet seen
                    // the flag would otherwise keep running. Resetting it to false lets the same
                    // object be started again.
                    threadFetch.Join();

                    lock (stopLock)
                    {
                        stop = false;
                    }
                    break;
                }

                // On the first pass this buffer is empty, so the loop falls through and the buffer
                // is filled from the fetch buffer further down.
                foreach (CaptureCacheNode node in transmitBuffer)
                {
                    if (respectTimestamps == true)
                    {
                        timer.Stop();

                        // Duration is in seconds, so it is scaled to milliseconds. For example,
                        // 1.2345 s becomes 1235 ms. The timer must be stopped first, because
                        // Duration reads the last stop reading.
                        count = Convert.ToInt32(timer.Duration * 1000.0);

                        // The timestamp must be a decimal count of milliseconds since playback
                        // began. Int32.Parse throws on any other text.
                        timeStampAsInt = Int32.Parse(node.TimeStamp);

                        while (count < timeStampAsInt)
                        {
                            timer.Stop();
                            count = Convert.ToInt32(timer.Duration * 1000.0);

                            // If there is still too long to wait then yield the thread
                            if (timeStampAsInt - count > 20)
                            {
                                Thread.Sleep(1);
                            }

                            lock (stopLock)
                            {
                                if (stop == true)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    lock (stopLock)
                    {
                        if (stop == true)
                        {
                            break;
                        }
                    }

                    if (Port1)
                    {
                        // The node's value is parsed as hexadecimal. If it does not parse, nothing
                        // is sent on that port for this node and no acknowledgement is awaited.
                        // Convert.ToByte throws for values above 0xFF.
                        success = Int32.TryParse(node.Hex1, System.Globalization.NumberStyles.HexNumber, null, out outValue);
                        if (success == true)
                        {
                            transmitByte1 = Convert.ToByte(outValue);
                            transmitEvent1.Set();
                        }
                    }
                    if (Port2)
                    {
                        success2 = Int32.TryParse(node.Hex2, System.Globalization.NumberStyles.HexNumber, null, out outValue);
                        if (success2 == true)
                        {
                            transmitByte2 = Convert.ToByte(outValue);
                            transmitEvent2.Set();
                        }
                    }

                    // Both ports are signalled before either is awaited, so the two byte threads
                    // send at the same time.
                    if (Port1)
                    {
                        if (success == true)
                        {
                            transmittedEvent1.WaitOne();
                        }
                    }
                    if (Port2)
                    {
                        if (success2 == true)
                        {
                            transmittedEvent2.WaitOne();
                        }
                    }

                    // Update the current location in the cache.
                    Position++;
                }

                // Position advances once per node sent, so it passes the inclusive end index once
                // the last node has been sent.
                transmitBuffer.Clear();

                // If the transmit buffer hit the end then just abort now.
                if (Position > endPosition)
                {
                    lock (stopLock)
                    {
                        stop = true;
                    }
                    continue;
                }

                // The fetched nodes are moved under the fetch buffer's lock and the buffer is
                // emptied, so the fetch thread can refill it while this batch is sent.
                lock (fetchBuffer)
                {
                    foreach (CaptureCacheNode item in fetchBuffer)
                    {
                        transmitBuffer.Add(item);
                    }
                    fetchBuffer.Clear();
                }
            }
            CloseDevice();

            // If the transmit completed de to the playback buffer exceeding the end of the capture
            // then fire the event.
            if (Position > endPosition)
            {
                OnPlaybackCompleted(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The target method for the Fetch thread.
        /// </summary>
        private void FetchThread()
        {
            // Check to see if the fetch buffer is full.
            int count = 0;

            // As with the transmit thread method read from the starting position.
            readPosition = startPosition;

            while (true)
            {
                // If the fetch buffer has reach the end position then abort now
                // and let the transmit thread finish.
                if (readPosition > endPosition)
                {
                    break;
                }

                // If the thread is to stop then break.
                lock (stopLock)
                {
                    if (stop == true)
                    {
                        break;
                    }
                }

                lock (fetchBuffer)
                {
                    count = fetchBuffer.Count;
                }

                // When the buffer holds PLAYBACK_BUFFER_SIZE nodes, the thread waits for the
                // transmit thread to drain it instead of growing it.
                if (count == PLAYBACK_BUFFER_SIZE)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // The locks are always taken in the order fetch buffer, then cache.
                lock (fetchBuffer)
                {
                    lock (cache)
                    {
                        fetchBuffer.Add(cache.GetNode(readPosition));
                    }
                }

                readPosition++;
            }
        }

        /// <summary>
        /// Used to transmit the byte to the specified port via a
        /// different thread.
        /// </summary>
        /// <param name="data">A boolean value that is true when the 
        /// device is to transmit via port1.</param>
        private void TransmitByteThread(object data)
        {
            bool port1 = (bool)data;

            if (port1 == true)
            {
                while (true)
                {
                    // Transmit actual byte by notifying the waiting event.
                    if (transmitEvent1.WaitOne(50, false))
                    {
                        TransmitByte(port1, transmitByte1);
                        transmittedEvent1.Set();
                    }
                    else
                    {
                        // If thread-stop requested then abort.
                        lock (stopLock)
                        {
                            if (stop == true)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                while (true)
                {
                    // Transmit actual byte by notifying the waiting event.
                    if (transmitEvent2.WaitOne(50, false))
                    {
                        TransmitByte(port1, transmitByte2);
                        transmittedEvent2.Set();
                    }
                    else
                    {
                        // If thread-stop requested then abort.
                        lock (stopLock)
                        {
                            if (stop == true)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        protected abstract void OpenDevice();
        protected abstract void CloseDevice();
        protected abstract void TransmitByte(bool port1, byte b);

        /// <summary>
        /// Handlers run on the thread that raises the event, which for playback completion is the
        /// transmit thread.
        /// </summary>
        protected void OnPlaybackCompleted(EventArgs e)
        {
            if (PlaybackCompleted != null)
            {
                PlaybackCompleted(this, e);
            }
        }

        #endregion
    }
}
