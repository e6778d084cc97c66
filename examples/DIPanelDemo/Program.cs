using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonUtility;
using DIPanel;

namespace DIPanelDemo
{
    /// <summary>The host's part: creates a panel for each task, shows it, and saves what it hands back.</summary>
    public static class Program
    {
        /// <summary>The stand-in device: 4 ports of 8 lines, N and continuous samples, internal, PFI, PXITrig and RTSI terminals, 8 PFI lines.</summary>
        public static DeviceAttribute StandInDevice()
        {
            DeviceAttribute attribute = new DeviceAttribute();
            attribute.iDIOPortMax = 4;
            attribute.iDIOLLines = new[] { 8, 8, 8, 8 };
            attribute.nSampleMode = new[] { 0, 0, 0, 3 };
            attribute.nSupportTerm = (1 << 0) | (1 << 5) | (1 << 7) | (1 << 11);
            attribute.iPFINum = 8;
            return attribute;
        }

        public static List<string> DeviceNames() { return new List<string> { "Dev1(SIM-DIO32)", "Dev2(SIM-DIO32)" }; }

        public static List<DeviceAttribute> DeviceAttributes() { return new List<DeviceAttribute> { StandInDevice(), StandInDevice() }; }

        public static DI_Panel CreateLinePanel()
        {
            var channels = new List<string> { "Dev1/Port0/line0", "Dev1/Port0/line1", "Dev1/Port0/line2", "Dev1/Port0/line3" };
            var panel = new DI_Panel("DITask", "DI", DeviceNames(), channels, DeviceAttributes());
            panel.m_SaveParasDelegate += () => Save(panel.DITaskName, panel.DIChannelConfig.Select(c =>
                c.channelAnotherName + " " + c.channelName + " (" + c.devTypeForChannel + ") 取反=" + c.bReserved + " factors=" + c.factors), panel.DISampleParam, panel.DITrigParam);
            return panel;
        }

        public static DIPort_Panel CreatePortPanel()
        {
            var channels = new List<string> { "Dev1/Port0" };
            var panel = new DIPort_Panel("DIPortTask", "DIPort", DeviceNames(), channels, DeviceAttributes());
            panel.m_SaveParasDelegate += () => Save(panel.DIPortTaskName, panel.DIPortChannelConfig.Select(c =>
                c.channelAnotherName + " " + c.portName + " (" + c.devTypeForChannel + ") 取反=" + c.portReserved + " lines=" + c.lineCount + " factors=" + string.Join("", c.factors)), panel.DIPortSampleParam, panel.DIPortTrigParam);
            return panel;
        }

        private static void Save(string taskName, IEnumerable<string> channels, SampParam sample, TriggerParam trigger)
        {
            Console.WriteLine("保存任务 " + taskName);
            foreach (string channel in channels) Console.WriteLine("  通道 " + channel);
            Console.WriteLine("  采样 mode=" + sample.sampleMode + " rate=" + sample.sampleRate + " samples=" + sample.samplePerChan + " clock=\"" + sample.clkSource + "\" edge=" + sample.edge + " timeout=" + sample.timeout + " regen=" + sample.regenMode);
            Console.WriteLine("  触发 type=" + trigger.trigType + " source=\"" + trigger.trigSource + "\" edge=" + trigger.trigEdge);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            DI_Panel linePanel = CreateLinePanel();
            DIPort_Panel portPanel = CreatePortPanel();
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var page in new[] { Tuple.Create("数字线输入", (Control)linePanel), Tuple.Create("数字端口输入", (Control)portPanel) })
            {
                var tab = new TabPage(page.Item1) { AutoScroll = true };
                tab.Controls.Add(page.Item2);
                tabs.TabPages.Add(tab);
            }
            var window = new Form { Text = "DIPanel", ClientSize = new System.Drawing.Size(1030, 760) };
            window.Controls.Add(tabs);
            window.FormClosing += (s, e) =>
            {
                linePanel.DIPanel_PanelClosing();
                portPanel.DIPortPanel_PanelClosing();
            };
            Application.Run(window);
        }
    }
}
