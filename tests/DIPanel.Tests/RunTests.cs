/*
 * Runs each sampling mode on the simulated device and checks the LEDs, the chart traces, the run
 * button's caption and the panel's m_sampling and m_start flags. Expected traces are computed from
 * the sample index j, and each trace is raised by 3 × its index so every line sits in its own
 * band. Stop, abort and setting changes are timed against reads made long by slow rates. WaitUntil
 * pumps messages so that the reader thread's calls into the panel can run while the test waits.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DIPanel.Tests
{
    /// <summary>Runs on the simulated device, where line L reads bit L of a sample counter.</summary>
    public class RunTests
    {
        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void OnDemandLightsTheLedsFromTheCounterUntilStopped(string kind)
        {
            using (var h = new Harness(kind))
            {
                // No mode is chosen, so the run uses the mode the panel opens with, and the same
                // button both starts and stops it.
                h.Run();
                var seen = new HashSet<string>();
                // Each pump records the LEDs' pattern. Add comes first, so every new pattern is
                // kept, and the wait ends once four different patterns have been seen.
                Assert.True(Harness.WaitUntil(() => seen.Add(string.Join(",", h.Leds.Value)) && seen.Count >= 4));
                // The joined text starts with the first LED, so that LED must have been seen both
                // lit and dark.
                Assert.True(seen.Any(v => v.StartsWith("True")) && seen.Any(v => v.StartsWith("False")));
                Assert.Equal("停止", h.RunButton.Text);
                h.Run();
                // Stopping is confirmed by m_start going false, which means the reader has left
                // the task.
                Assert.True(Harness.WaitUntil(() => !h.Started));
                Assert.Equal("运行", h.RunButton.Text);
                Assert.False(h.Sampling);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void NSamplesDrawsOneStepTracePerLineAndStopsByItself(string kind)
        {
            using (var h = new Harness(kind))
            {
                h.Mode("N采样");
                h.Run();
                Assert.True(h.WaitStopped());
                Assert.Equal("运行", h.RunButton.Text);
                // The series count equals the channel's lines: 8 for the port panel and 4 for the
                // line panel.
                Assert.Equal(h.IsPort ? 8 : 4, h.Chart.Series.Count);
                for (int line = 0; line < h.Chart.Series.Count; line++)
                    Assert.Equal(Enumerable.Range(0, 100).Select(j => (double)(((j >> line) & 1) + 3 * line)), h.Trace(line));
                // It stays stopped: no second run starts behind the first.
                System.Threading.Thread.Sleep(200);
                // The sleep and the pump give any late callback from the finished read a chance to
                // start another run before Sampling is checked.
                Application.DoEvents();
                Assert.False(h.Sampling);

                // Stopped during a read of two seconds, the end of that read does not start it again.
                h.Type("textBox_samplerate", "10");
                // 20 samples at 10 Hz make the two-second read that the stop lands in.
                h.Type("textBox_samplelen", "20");
                h.Run();
                Assert.True(Harness.WaitUntil(() => h.Started));
                // The task object is kept so the test can show that the end of the interrupted
                // read does not build a new one.
                var task = h.Task;
                h.Run();
                // 3000 ms covers the rest of the two-second read.
                Assert.True(Harness.WaitUntil(() => !h.Started, 3000));
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();
                Assert.Same(task, h.Task);
                Assert.False(h.Sampling);
                Assert.Equal("运行", h.RunButton.Text);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void ContinuousRefreshesUntilStoppedAndAbortEndsAtOnce(string kind)
        {
            using (var h = new Harness(kind))
            {
                h.Mode("连续采样");
                h.Type("textBox_samplerate", "1000");
                h.Run();
                // At 1000 Hz, a read of 100 samples takes 0.1 s, and the chart holds that read's
                // 100 points.
                Assert.True(Harness.WaitUntil(() => h.Chart.Series[0].Points.Count == 100));
                object firstPoint = h.Chart.Series[0].Points[0];
                // The points are compared by reference, so a new first point object means a later
                // read has replaced the trace.
                Assert.True(Harness.WaitUntil(() => h.Chart.Series[0].Points.FirstOrDefault() != firstPoint));
                h.Run();
                Assert.True(Harness.WaitUntil(() => !h.Started));
                Assert.Equal("运行", h.RunButton.Text);

                // At 10 Hz one read of 100 samples takes ten seconds; abort must not wait for it.
                h.Type("textBox_samplerate", "10");
                h.Type("textBox_samplelen", "100");
                h.Run();
                Assert.True(Harness.WaitUntil(() => h.Started));
                // Abort clears Sampling and resets the button before any pumping, and the reader
                // has one second to leave, a tenth of the read.
                h.Toolbar("abort_ToolStripMenuItem");
                Assert.False(h.Sampling);
                Assert.Equal("运行", h.RunButton.Text);
                Assert.True(Harness.WaitUntil(() => !h.Started, 1000));
                // Ending a read this way does not show the error button.
                Assert.False(h.Get<Button>("button_displayError").Visible);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void ASettingChangedWhileRunningRestartsTheRunWithIt(string kind)
        {
            using (var h = new Harness(kind))
            {
                h.Mode("连续采样");
                h.Run();
                Assert.True(Harness.WaitUntil(() => h.Chart.Series[0].Points.Count == 100));
                h.Type("textBox_samplelen", "20");
                // During a continuous run, the new length reaches both the running task and the
                // chart without a stop click, and the run stays on.
                Assert.True(Harness.WaitUntil(() => h.Task.Timing.SamplesPerChannel == 20 && h.Chart.Series[0].Points.Count == 20));
                Assert.True(h.Sampling);
                Assert.Equal("停止", h.RunButton.Text);

                // A stop clicked after a change, while a read of two seconds still runs, stops the run.
                h.Type("textBox_samplerate", "10");
                // Waits for the restart that the rate change causes: rate 10 on the task and the
                // reader back in it, so the next read is 20 samples at 10 Hz, two seconds.
                Assert.True(Harness.WaitUntil(() => h.Task.Timing.SampleClockRate == 10 && h.Started));
                // The length change and the stop click come together while that read runs, and the
                // checks below expect the stop to win over the restart the change asks for.
                h.Type("textBox_samplelen", "30");
                h.Run();
                Assert.False(h.Sampling);
                Assert.Equal("运行", h.RunButton.Text);
                // The read ends and messages are pumped again, yet Sampling stays off, so no
                // restart ran.
                Assert.True(Harness.WaitUntil(() => !h.Started, 3000));
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();
                Assert.False(h.Sampling);
            }
        }

        [Fact]
        public void InvertedLinesDrawTheirOwnBitInvertedAndTheOthersTheirOwnBit()
        {
            using (var h = new Harness("line"))
            {
                h.Select("Dev1/Port0/line1");
                h.InvertBox.Checked = true;
                h.Select("Dev1/Port0/line3");
                h.InvertBox.Checked = true;
                h.Select("Dev1/Port0/line0");
                Assert.False(h.InvertBox.Checked);
                h.Mode("N采样");
                h.Run();
                Assert.True(h.WaitStopped());
                for (int line = 0; line < 4; line++)
                {
                    int inverted = line % 2;
                    Assert.Equal(Enumerable.Range(0, 100).Select(j => (double)((((j >> line) & 1) ^ inverted) + 3 * line)), h.Trace(line));
                }
            }
        }

        [Fact]
        public void InvertingOneSelectedPortLeavesTheOtherAsItWas()
        {
            using (var h = new Harness("port"))
            {
                // Adds three more ports through a private method. Their names carry the device
                // type in brackets, while Select matches the rows' second column, Dev1/PortN.
                h.Call("AddNewChannelNamesToList", new List<string> { "Dev1(SIM-DIO32)/Port1", "Dev1(SIM-DIO32)/Port2", "Dev1(SIM-DIO32)/Port3" });
                h.Select("Dev1/Port1");
                h.InvertBox.Checked = true;
                h.Select("Dev1/Port0");
                Assert.False(h.InvertBox.Checked);
                h.Mode("N采样");
                // 200 samples let bit 7 of the index change, which the trace 31 check needs, since
                // that bit first turns on at sample 128.
                h.Type("textBox_samplelen", "200");
                h.Run();
                Assert.True(h.WaitStopped());
                // Four ports of 8 lines give 32 traces, with trace 8 × P + L for port P and line
                // L.
                Assert.Equal(32, h.Chart.Series.Count);
                // Port0 plain on traces 0-7; Port1 inverted on traces 8-15, its line L at bit 8+L.
                Assert.Equal(Enumerable.Range(0, 200).Select(j => (double)(((j >> 2) & 1) + 3 * 2)), h.Trace(2));
                Assert.Equal(Enumerable.Range(0, 200).Select(j => (double)((((j >> 2) & 1) ^ 1) + 3 * 10)), h.Trace(10));
                // Port3's line 7 is the word's bit 31.
                Assert.Equal(Enumerable.Range(0, 200).Select(j => (double)(((j >> 7) & 1) + 3 * 31)), h.Trace(31));
                // Only the port that was selected when the box was checked is marked reserved.
                Assert.Equal(new[] { false, true, false, false }, ((DIPort_Panel)h.Panel).DIPortChannelConfig.Select(c => c.portReserved));
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void TheLegendShowsWhileTheMouseIsOverTheChart(string kind)
        {
            using (var h = new Harness(kind))
            {
                // OnMouseEnter and OnMouseLeave are invoked through reflection to raise the
                // chart's mouse events without a real pointer.
                typeof(Control).GetMethod("OnMouseEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(h.Chart, new object[] { System.EventArgs.Empty });
                Assert.True(h.Chart.Legends[0].Enabled);
                typeof(Control).GetMethod("OnMouseLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(h.Chart, new object[] { System.EventArgs.Empty });
                Assert.False(h.Chart.Legends[0].Enabled);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void ATimeoutErrorOnlyResetsTheRunButton(string kind)
        {
            using (var h = new Harness(kind))
            {
                // A timeout of 0 makes the first read time out.
                h.Get<NumericUpDown>("numericUpDown_timeout").Value = 0;
                h.Run();
                Assert.True(Harness.WaitUntil(() => !h.Sampling));
                Assert.Equal("运行", h.RunButton.Text);
                Assert.False(h.Get<Button>("button_displayError").Visible);
                // Unlike the driver error in PaneTests, a timeout leaves m_errorMessage empty and
                // also keeps the error button hidden.
                Assert.Equal("", h.Get<string>("m_errorMessage"));
            }
        }
    }
}
