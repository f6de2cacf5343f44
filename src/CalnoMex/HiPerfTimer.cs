/*
 * Measures elapsed time with the Windows high-resolution performance counter, called through
 * Kernel32. The constructor reads the counter frequency, throwing Win32Exception if that query
 * fails. Start and Stop each store a raw counter reading, and Duration turns their difference into
 * seconds and adds Offset, so call Start and then Stop before reading it.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace CalnoMex
{
    public class HiPerfTimer
    {
        private long startTime;
        private long stopTime;
        private long freq;
        private double offset;

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);
        
        public HiPerfTimer()
        {
            this.startTime = 0;
            this.stopTime = 0;
            this.freq = 0;
            this.offset = 0;

            if (QueryPerformanceFrequency(out freq) == false)
            {
                throw new Win32Exception();
            }
        }

        public long Start()
        {
            QueryPerformanceCounter(out startTime);
            return startTime;
        }

        public long Stop()
        {
            QueryPerformanceCounter(out stopTime);
            return stopTime;
        }

        public double Duration
        {
            get
            {
                // Ticks divided by ticks per second gives seconds, e.g. a 25,000,000-tick
                // difference at 10,000,000 ticks per second is 2.5 s, plus offset.
                return ((double)(stopTime - startTime) / freq) + offset;
            }
        }

        public long Frequency
        {
            get
            {
                // Re-querying overwrites the stored freq that Duration divides by.
                QueryPerformanceFrequency(out freq);
                return freq;
            }
        }

        public double Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }
    }
}
