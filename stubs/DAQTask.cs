// Stand-in for the data-acquisition card's driver SDK (the namespace the panels import for DAQTask).
// The card cannot be had here, so this simulates one digital-input device: every port has 8 lines,
// and line L of any port reads bit L of a sample counter that starts at 0 on Start() and advances by
// one per sample. Only the members that the panels and CommonUtility call are here.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace ArtTechnology.ArtDAQ
{
    public enum SampleQuantityMode { None = 0, FiniteSamples, ContinuousSamples }
    public enum SampleClockActiveEdge { Rising, Falling }
    public enum WriteRegenMode { AllowRegeneration, DoNotAllowRegeneration }
    public enum DIOLineGrouping { ChannelForAllLines }
    public enum StartTriggerType { None, DigitalEdge }
    public enum DigitalEdgeStartTriggerEdge { Rising, Falling }

    /// <summary>A refusal of the driver; its text holds the error code.</summary>
    public class DAQException : Exception
    {
        public DAQException(int code, string message) : base("错误 " + code + ": " + message) { }
    }

    public class DAQTask
    {
        private enum State { Created, Running, Stopped, Aborted, Cleared }

        // One entry per item of the channel list: the port, and the line or -1 for the whole port.
        private readonly List<int[]> m_entries = new List<int[]>();
        private readonly object m_sync = new object();
        private readonly ManualResetEvent m_abort = new ManualResetEvent(false);
        private State m_state = State.Created;
        private long m_counter;

        public DAQTask(string name)
        {
            DIChannel = new DIChannelCollection(this);
            TaskAction = new TaskAction(this);
            DigitalSingleChannelReader = new DigitalSingleChannelReader(this);
            Timing = new Timing();
            Triggers = new Triggers();
        }

        public DIChannelCollection DIChannel { get; private set; }
        public TaskAction TaskAction { get; private set; }
        public DigitalSingleChannelReader DigitalSingleChannelReader { get; private set; }
        public Timing Timing { get; private set; }
        public Triggers Triggers { get; private set; }

        internal void AddChannels(string lines)
        {
            var parsed = new List<int[]>();
            foreach (string item in (lines ?? "").Split(','))
            {
                Match m = Regex.Match(item.Trim(), @"^\w+/[Pp]ort(\d+)(?:/line(\d+))?$");
                int line = m.Success && m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : -1;
                if (!m.Success || line > 7)
                    throw new DAQException(-88700, "物理通道无效: \"" + item + "\"");
                parsed.Add(new[] { int.Parse(m.Groups[1].Value), line });
            }
            m_entries.AddRange(parsed);
        }

        internal void Start()
        {
            lock (m_sync)
            {
                if (m_state == State.Cleared) throw new DAQException(-88710, "任务已清除");
                if (m_entries.Count == 0) throw new DAQException(-88700, "任务中没有通道");
                m_counter = 0;
                m_abort.Reset();
                m_state = State.Running;
            }
        }

        internal void Stop()
        {
            lock (m_sync)
            {
                if (m_state == State.Cleared) throw new DAQException(-88710, "任务已清除");
                if (m_state == State.Running) m_state = State.Stopped;
            }
        }

        internal void Abort()
        {
            lock (m_sync) if (m_state == State.Running) m_state = State.Aborted;
            m_abort.Set();
        }

        internal void Clear()
        {
            lock (m_sync) m_state = State.Cleared;
            m_abort.Set();
        }

        /// <summary>
        /// Waits as long as the read takes on hardware and hands out the counter value of its first
        /// sample, or -1 when the task is not running or is aborted meanwhile.
        /// </summary>
        internal long Acquire(int samples, double timeout)
        {
            lock (m_sync) if (m_state != State.Running) return -1;
            bool clocked = Timing.SampleQuantityMode != SampleQuantityMode.None;
            double seconds = clocked ? samples / Timing.SampleClockRate : 0.01;
            if (seconds > timeout)
            {
                if (m_abort.WaitOne(TimeSpan.FromSeconds(Math.Max(timeout, 0)))) return -1;
                throw new DAQException(-88709, "读取超时: " + samples + " 个采样需要 " + seconds + " 秒，超过超时时间 " + timeout + " 秒");
            }
            if (m_abort.WaitOne(TimeSpan.FromSeconds(seconds))) return -1;
            lock (m_sync)
            {
                if (m_state != State.Running) return -1;
                long first = m_counter;
                m_counter += samples;
                return first;
            }
        }

        internal int SamplesPerRead
        {
            get { return Timing.SampleQuantityMode == SampleQuantityMode.None ? 1 : Timing.SamplesPerChannel; }
        }

        /// <summary>The port word of one sample: a line at its own bit, ports packed 8 bits each in order.</summary>
        internal uint Word(long sample)
        {
            uint word = 0;
            int portSlot = 0;
            foreach (int[] entry in m_entries)
            {
                if (entry[1] >= 0)
                    word |= (uint)((sample >> entry[1]) & 1) << entry[1];
                else
                    word |= (uint)(sample & 0xFF) << (8 * portSlot++);
            }
            return word;
        }

        /// <summary>One byte per line in channel order; a whole port gives its 8 lines.</summary>
        internal byte[] LineStates(long sample)
        {
            var states = new List<byte>();
            foreach (int[] entry in m_entries)
            {
                if (entry[1] >= 0)
                    states.Add((byte)((sample >> entry[1]) & 1));
                else
                    for (int line = 0; line < 8; line++) states.Add((byte)((sample >> line) & 1));
            }
            return states.ToArray();
        }
    }

    public class DIChannelCollection
    {
        private readonly DAQTask m_task;
        internal DIChannelCollection(DAQTask task) { m_task = task; }

        /// <summary>Adds one channel holding every line or port of the comma-separated list.</summary>
        public void Voltage(string lines, string nameToAssign, DIOLineGrouping grouping)
        {
            m_task.AddChannels(lines);
        }
    }

    public class TaskAction
    {
        private readonly DAQTask m_task;
        internal TaskAction(DAQTask task) { m_task = task; }

        public void Start() { m_task.Start(); }
        public void Stop() { m_task.Stop(); }
        public void Clear() { m_task.Clear(); }
        public void Abort() { m_task.Abort(); }
    }

    public class DigitalSingleChannelReader
    {
        private readonly DAQTask m_task;
        internal DigitalSingleChannelReader(DAQTask task) { m_task = task; }

        public void ReadSingleSamplePortU32(double timeout, ref uint value)
        {
            long sample = m_task.Acquire(1, timeout);
            if (sample >= 0) value = m_task.Word(sample);
        }

        public void ReadMultiSamplePortUInt32(double timeout, ref uint[] data, ref int sampsPerChanRead)
        {
            int samples = m_task.SamplesPerRead;
            if (data == null || data.Length < samples) data = new uint[samples];
            sampsPerChanRead = 0;
            long first = m_task.Acquire(samples, timeout);
            if (first < 0) return;
            for (int i = 0; i < samples; i++) data[i] = m_task.Word(first + i);
            sampsPerChanRead = samples;
        }

        public void ReadSingleSampleMultiLine(double timeout, ref byte[] data)
        {
            long sample = m_task.Acquire(1, timeout);
            if (sample >= 0) data = m_task.LineStates(sample);
        }
    }

    public class Timing
    {
        public string SampleClockSource { get; private set; }
        public double SampleClockRate { get; private set; }
        public SampleClockActiveEdge SampleClockActiveEdge { get; private set; }
        public SampleQuantityMode SampleQuantityMode { get; private set; }
        public int SamplesPerChannel { get; private set; }

        public void ConfigureSampleClock(string source, double rate, SampleClockActiveEdge activeEdge, SampleQuantityMode sampleMode, int samplesPerChannel)
        {
            if (!(rate > 0)) throw new DAQException(-88705, "采样率无效: " + rate + "，必须大于0");
            SampleClockSource = source;
            SampleClockRate = rate;
            SampleClockActiveEdge = activeEdge;
            SampleQuantityMode = sampleMode;
            SamplesPerChannel = samplesPerChannel;
        }
    }

    public class Triggers
    {
        public Triggers() { StartTrigger = new StartTrigger(); }
        public StartTrigger StartTrigger { get; private set; }
    }

    /// <summary>A configured start trigger is taken as arriving at Start(): no external line exists here.</summary>
    public class StartTrigger
    {
        public StartTriggerType Type { get; private set; }
        public string DigitalEdgeSource { get; private set; }
        public DigitalEdgeStartTriggerEdge DigitalEdgeEdge { get; private set; }

        public void ConfigureNone()
        {
            Type = StartTriggerType.None;
            DigitalEdgeSource = "";
        }

        public void ConfigureDigitalEdgeTrigger(string source, DigitalEdgeStartTriggerEdge edge)
        {
            Type = StartTriggerType.DigitalEdge;
            DigitalEdgeSource = source;
            DigitalEdgeEdge = edge;
        }
    }
}
