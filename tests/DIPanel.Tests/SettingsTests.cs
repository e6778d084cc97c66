/*
 * Sets the sample settings and the start trigger through the panel's controls, runs, and reads
 * them back from the task the run used. Text is entered through the Harness's Type, which calls
 * the box's LostFocus handler, because that is where the panel takes typed text in; combo boxes
 * take effect on selection. The trigger tests find the trigger page's three combo boxes by their
 * order.
 */
using System.Linq;
using System.Windows.Forms;
using ArtTechnology.ArtDAQ;
using CommonUtility;
using Xunit;

namespace DIPanel.Tests
{
    /// <summary>The 配置, 高级定时 and 触发 tabs reach the task of the next run.</summary>
    public class SettingsTests
    {
        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void SampleSettingsReachTheNextRun(string kind)
        {
            using (var h = new Harness(kind))
            {
                h.Mode("N采样");
                h.Type("textBox_samplerate", "5000");
                h.Type("textBox_samplelen", "30");
                // The clock is chosen without a device name, and the task receives it as
                // /Dev1/PFI1.
                h.Get<ComboBox>("sampClk_comboBox").SelectedItem = "PFI1";
                // Index 1 of the edge box is the falling edge.
                h.Get<ComboBox>("sampEdge_comboBox").SelectedIndex = 1;
                h.Get<NumericUpDown>("numericUpDown_timeout").Value = 5;
                // Only the port panel has a regeneration box, and the line panel's SampParam keeps
                // AllowRegeneration.
                if (h.IsPort) h.Get<ComboBox>("writeRegen_comboBox").SelectedIndex = 1;
                h.Run();
                Assert.True(h.WaitStopped());
                Timing timing = h.Task.Timing;
                Assert.Equal("/Dev1/PFI1", timing.SampleClockSource);
                Assert.Equal(5000, timing.SampleClockRate);
                Assert.Equal(30, timing.SamplesPerChannel);
                Assert.Equal(SampleClockActiveEdge.Falling, timing.SampleClockActiveEdge);
                Assert.Equal(SampleQuantityMode.FiniteSamples, timing.SampleQuantityMode);
                // The timeout and the regeneration mode are read from the panel's SampParam, not
                // from the task.
                Assert.Equal(5, h.SampleParam.timeout);
                Assert.Equal(h.IsPort ? WriteRegenMode.DoNotAllowRegeneration : WriteRegenMode.AllowRegeneration, h.SampleParam.regenMode);
                Assert.Equal(30, h.Chart.Series[0].Points.Count);

                // Text that is no number puts the last value back.
                h.Type("textBox_samplelen", "");
                // An empty length and a non-numeric rate both put the last accepted text back and
                // leave SampParam unchanged.
                h.Type("textBox_samplerate", "abc");
                Assert.Equal("30", h.Get<TextBox>("textBox_samplelen").Text);
                Assert.Equal("5000", h.Get<TextBox>("textBox_samplerate").Text);
                Assert.Equal(30, h.SampleParam.samplePerChan);
                Assert.Equal(5000, h.SampleParam.sampleRate);

                h.Get<ComboBox>("sampClk_comboBox").SelectedItem = "内部";
                h.Mode("连续采样");
                h.Run();
                // The task keeps FiniteSamples until the new run sets its mode, so the wait checks
                // the mode as well as the points.
                Assert.True(Harness.WaitUntil(() => h.Chart.Series[0].Points.Count > 0 && h.Task.Timing.SampleQuantityMode == SampleQuantityMode.ContinuousSamples));
                // The internal clock reaches the task as an empty source.
                Assert.Equal("", h.Task.Timing.SampleClockSource);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void TheStartTriggerChosenOnTheTriggerPageReachesTheTask(string kind)
        {
            using (var h = new Harness(kind))
            {
                // The combo boxes are taken in control order: trigger type, source, then edge.
                ComboBox[] boxes = Harness.Find<RefreshTrigControls>(h.Get<TabPage>("tabPage_trig")).Controls[0].Controls.OfType<ComboBox>().ToArray();
                Assert.Equal(new[] { "无触发", "数字边沿" }, boxes[0].Items.Cast<string>());
                // There are seventeen trigger sources in all, PFI0 among them.
                Assert.Equal(8 + 8 + 1, boxes[1].Items.Count);
                boxes[0].SelectedItem = "数字边沿";
                boxes[1].SelectedItem = "PFI0";
                boxes[2].SelectedItem = "下降";
                h.Mode("N采样");
                h.Run();
                Assert.True(h.WaitStopped());
                StartTrigger trigger = h.Task.Triggers.StartTrigger;
                Assert.Equal(StartTriggerType.DigitalEdge, trigger.Type);
                // The chosen PFI0 gains the device prefix on its way to the task.
                Assert.Equal("/Dev1/PFI0", trigger.DigitalEdgeSource);
                Assert.Equal(DigitalEdgeStartTriggerEdge.Falling, trigger.DigitalEdgeEdge);

                boxes[0].SelectedItem = "无触发";
                h.Run();
                Assert.True(h.WaitStopped());
                // On the next run, the same panel takes the trigger back off.
                Assert.Equal(StartTriggerType.None, h.Task.Triggers.StartTrigger.Type);
            }
        }

        [Fact]
        public void ATriggerChangedWhileRunningRestartsTheTaskWithIt()
        {
            using (var h = new Harness("line"))
            {
                h.Mode("连续采样");
                h.Run();
                Assert.True(Harness.WaitUntil(() => h.Chart.Series[0].Points.Count > 0));
                // The first task is kept to show that a trigger change builds a new task while the
                // run goes on, unlike a stop in RunTests, which keeps the same one.
                DAQTask first = h.Task;
                ComboBox[] boxes = Harness.Find<RefreshTrigControls>(h.Get<TabPage>("tabPage_trig")).Controls[0].Controls.OfType<ComboBox>().ToArray();
                boxes[0].SelectedItem = "数字边沿";
                Assert.True(Harness.WaitUntil(() => h.Task != first && h.Task.Triggers.StartTrigger.Type == StartTriggerType.DigitalEdge));
                Assert.True(h.Sampling);
            }
        }
    }
}
