/*
 * Checks a panel's setup as a host sees it: what opening shows, what saving writes, what loading
 * brings back and what closing does to a run. Saving is observed through Console.Out, which the
 * save button writes to. The load test builds a panel itself, calls InitFormFromFile with saved
 * channel, sample and trigger parameters, and hands it to the Harness afterwards. The assertions
 * read private fields by name through the Harness, so renaming those fields breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArtTechnology.ArtDAQ;
using CommonUtility;
using Xunit;

namespace DIPanel.Tests
{
    /// <summary>Opening, saving, loading and closing a panel as the example host does.</summary>
    public class PanelTests
    {
        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void OpenShowsChannelsModesClocksLedsAndTriggerPage(string kind)
        {
            using (var h = new Harness(kind))
            {
                // The line panel gives its first channel the task alias DI and its next three
                // channels DI_0 to DI_2, while the port panel opens with one port, DIPort.
                Assert.Equal(h.IsPort ? new[] { "DIPort" } : new[] { "DI", "DI_0", "DI_1", "DI_2" }, h.Aliases());
                Assert.Equal(new[] { "1采样(按要求)", "N采样", "连续采样" }, h.Get<ComboBox>("sampleMode_comboBox").Items.Cast<string>());
                List<string> clocks = h.Get<ComboBox>("sampClk_comboBox").Items.Cast<string>().ToList();
                Assert.Equal(18, clocks.Count);
                // The 18 clocks are 内部 at 0, PFI0 to PFI7 at 1 to 8, PXITrig at 9 and RTSI0 to
                // RTSI7 at 10 to 17, which is 1 + 8 + 1 + 8.
                Assert.Equal(new[] { "内部", "PFI0", "PFI7", "PXITrig", "RTSI0", "RTSI7" }, new[] { clocks[0], clocks[1], clocks[8], clocks[9], clocks[10], clocks[17] });
                // There is one LED per digital line: 8 for the port panel's single port and 4 for
                // the line panel's four line channels.
                Assert.Equal(h.IsPort ? 8 : 4, h.Leds.LabText.Length);
                Assert.Equal(h.IsPort ? "Dev1/Port0/line7" : "Dev1/Port0/line3", h.Leds.LabText.Last());
                Assert.NotNull(Harness.Find<RefreshTrigControls>(h.Get<TabPage>("tabPage_trig")));
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void SaveHandsChannelsSampleAndTriggerSettingsToTheHost(string kind)
        {
            using (var h = new Harness(kind))
            {
                h.Mode("N采样");
                h.Type("textBox_samplerate", "2500");
                var output = new StringWriter();
                TextWriter console = Console.Out;
                // Save writes its text to the console, so the output is captured here, and the
                // finally block restores the old writer even if the click throws.
                Console.SetOut(output);
                try { h.Toolbar("save_toolStripButton"); }
                finally { Console.SetOut(console); }
                string saved = output.ToString();
                // Each saved channel line holds an alias, a physical name and a device type; the
                // line panel's last channel, DI_2, is line3.
                Assert.Contains(h.IsPort ? "通道 DIPort Dev1/Port0 (SIM-DIO32)" : "通道 DI_2 Dev1/Port0/line3 (SIM-DIO32)", saved);
                // Only the mode and the rate were changed, so samples stays at 100 and the
                // internal clock is saved as an empty source.
                Assert.Contains("mode=FiniteSamples rate=2500 samples=100 clock=\"\"", saved);
                Assert.Contains("触发 type=None source=\"/Dev1/PFI0\" edge=Rising", saved);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void LoadBringsBackSavedSettingsAndRunsWithTheSavedClock(string kind)
        {
            // As a host does: a panel created, loaded, then shown; here it is created for the first channel only.
            var sample = new SampParam { sampleMode = SampleQuantityMode.FiniteSamples, sampleRate = 2000, samplePerChan = 40, clkSource = "/Dev1/PFI0", edge = SampleClockActiveEdge.Falling, timeout = 3, regenMode = WriteRegenMode.DoNotAllowRegeneration };
            var trigger = new TriggerParam { trigType = StartTriggerType.DigitalEdge, trigSource = "/Dev1/PFI2", trigEdge = DigitalEdgeStartTriggerEdge.Falling };
            UserControl panel;
            if (kind == "port")
            {
                // Port0 is saved inverted, with every line factor 1, and Port2 is saved plain,
                // with factors 0; the checks below expect each port to keep its own values.
                var ports = new List<DI_PortChannelConfig_Paras>
                {
                    new DI_PortChannelConfig_Paras { portName = "Dev1/Port0", channelAnotherName = "Low", devTypeForChannel = "SIM-DIO32", portReserved = true, lineCount = 8, factors = Enumerable.Repeat(1, 8).ToList() },
                    new DI_PortChannelConfig_Paras { portName = "Dev1/Port2", channelAnotherName = "High", devTypeForChannel = "SIM-DIO32", lineCount = 8, factors = Enumerable.Repeat(0, 8).ToList() },
                };
                // The panel is created with only the first port's name, so the second port can
                // appear only through InitFormFromFile.
                var portPanel = new DIPort_Panel("DIPortTask", "DIPort", DIPanelDemo.Program.DeviceNames(), ports.Take(1).Select(p => p.portName).ToList(), DIPanelDemo.Program.DeviceAttributes());
                portPanel.InitFormFromFile(ports, sample, trigger);
                panel = portPanel;
            }
            else
            {
                // line1 is saved inverted with factor 1. line3 leaves bReserved and factors at
                // their defaults, and the check below expects its factor to read 0.
                var lines = new List<DI_LineChannelConfig_Paras>
                {
                    new DI_LineChannelConfig_Paras { channelName = "Dev1/Port0/line1", channelAnotherName = "Low", devTypeForChannel = "SIM-DIO32", bReserved = true, factors = 1 },
                    new DI_LineChannelConfig_Paras { channelName = "Dev1/Port0/line3", channelAnotherName = "High", devTypeForChannel = "SIM-DIO32" },
                };
                var linePanel = new DI_Panel("DITask", "DI", DIPanelDemo.Program.DeviceNames(), lines.Take(1).Select(l => l.channelName).ToList(), DIPanelDemo.Program.DeviceAttributes());
                linePanel.InitFormFromFile(lines, sample, trigger);
                panel = linePanel;
            }
            using (var h = new Harness(kind, panel))
            {
                Assert.Equal(new[] { "Low", "High" }, h.Aliases());
                // Two ports of 8 lines give the port panel 16 traces, while the line panel has one
                // trace per saved line.
                Assert.Equal(h.IsPort ? 16 : 2, h.Chart.Series.Count);
                // The last LED comes from the second saved entry, so the LEDs follow the loaded
                // list and not the constructor's single name.
                Assert.Equal(h.IsPort ? "Dev1/Port2/line7" : "Dev1/Port0/line3", h.Leds.LabText.Last());
                if (h.IsPort)
                {
                    Assert.Equal("不允许重生成", h.Get<ComboBox>("writeRegen_comboBox").Text);
                    Assert.True(((DIPort_Panel)h.Panel).DIPortChannelConfig[0].portReserved);
                    Assert.False(((DIPort_Panel)h.Panel).DIPortChannelConfig[1].portReserved);
                    Assert.All(((DIPort_Panel)h.Panel).DIPortChannelConfig[1].factors, f => Assert.Equal(0, f));
                }
                else
                {
                    Assert.Equal(new[] { 1, 0 }, ((DI_Panel)h.Panel).DIChannelConfig.Select(c => c.factors));
                }
                Assert.Equal("N采样", h.Get<ComboBox>("sampleMode_comboBox").Text);
                Assert.Equal("2000", h.Get<TextBox>("textBox_samplerate").Text);
                Assert.Equal("40", h.Get<TextBox>("textBox_samplelen").Text);
                // The saved clock /Dev1/PFI0 is shown without its device prefix, and the falling
                // edge is shown as 下降.
                Assert.Equal("PFI0", h.Get<ComboBox>("sampClk_comboBox").Text);
                Assert.Equal("下降", h.Get<ComboBox>("sampEdge_comboBox").Text);
                Assert.Equal(3m, h.Get<NumericUpDown>("numericUpDown_timeout").Value);
                // Assert.Equal here relies on TriggerParam's Equals.
                Assert.Equal(trigger, h.TrigParam);

                h.Run();
                Assert.True(h.WaitStopped());
                // The run takes its clock from the loaded /Dev1/PFI0, and 40 samples per channel
                // fill the last trace with 40 points.
                Assert.Equal("/Dev1/PFI0", h.Task.Timing.SampleClockSource);
                Assert.Equal(40, h.Chart.Series.Last().Points.Count);
            }
        }

        [Fact]
        public void LoadKeepsTheCallersPortListApart()
        {
            using (var h = new Harness("port"))
            {
                var saved = new List<DI_PortChannelConfig_Paras> { new DI_PortChannelConfig_Paras { portName = "Dev1/Port0", channelAnotherName = "P", devTypeForChannel = "SIM-DIO32", lineCount = 8, factors = Enumerable.Repeat(0, 8).ToList() } };
                // The panel's current sample and trigger parameters are passed back, so only the
                // channel list changes.
                h.Call("InitFormFromFile", saved, h.SampleParam, h.TrigParam);
                h.Select("Dev1/Port0");
                h.InvertBox.Checked = !h.InvertBox.Checked;
                Assert.All(((DIPort_Panel)h.Panel).DIPortChannelConfig[0].factors, f => Assert.Equal(h.InvertBox.Checked ? 1 : 0, f));
                // The panel's copy of the port follows the invert box, while the caller's list
                // keeps its factors of 0, so the loaded entries are not the caller's objects.
                Assert.All(saved[0].factors, f => Assert.Equal(0, f));
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void CloseStopsARunAndClearsTheTask(string kind)
        {
            using (var h = new Harness(kind))
            {
                // Closed during a read of one second, the read ends at once and the task is cleared after it.
                h.Mode("连续采样");
                // 100 samples at 100 Hz make the one-second read.
                h.Type("textBox_samplerate", "100");
                h.Run();
                Assert.True(Harness.WaitUntil(() => h.Started));
                h.Close();
                // Closing clears Sampling at once, before any messages are pumped; the reader then
                // has 500 ms to leave, half of the read.
                Assert.False(h.Sampling);
                Assert.True(Harness.WaitUntil(() => !h.Started, 500));
                System.Threading.Thread.Sleep(50);
                // Starting the task throws DAQException once the task is cleared, and the 50 ms
                // pause gives the clearing time to happen after the reader leaves.
                Assert.Throws<DAQException>(() => h.Task.TaskAction.Start());
                // The interrupted read does not show the error button.
                Assert.False(h.Get<Button>("button_displayError").Visible);
            }
        }
    }
}
