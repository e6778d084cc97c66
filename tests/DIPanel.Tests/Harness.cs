using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ArtTechnology.ArtDAQ;
using ArtDAQ.GUI;
using CommonUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DIPanel.Tests
{
    /// <summary>
    /// Drives a panel that the example's host code creates, in a shown window on the test thread;
    /// waits pump that thread's messages so the panel's reader thread can call back into it.
    /// </summary>
    public class Harness : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly UserControl Panel;
        public readonly bool IsPort;
        private readonly Form m_window = new Form();

        /// <param name="panel">A panel the test has created and loaded as a host does, or null for the example's.</param>
        public Harness(string kind, UserControl panel = null)
        {
            IsPort = kind == "port";
            Panel = panel ?? (IsPort ? (UserControl)DIPanelDemo.Program.CreatePortPanel() : DIPanelDemo.Program.CreateLinePanel());
            m_window.ClientSize = new System.Drawing.Size(1020, 740);
            m_window.Controls.Add(Panel);
            m_window.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Close();
            WaitUntil(() => !Started, 1500);
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != m_window).ToList()) form.Dispose();
            m_window.Dispose();
        }

        public T Get<T>(string field) { return (T)Panel.GetType().GetField(field, Any).GetValue(Panel); }
        public object Call(string method, params object[] args) { return Panel.GetType().GetMethod(method, Any).Invoke(Panel, args); }
        public Chart Chart { get { return Get<Chart>("chart1"); } }
        public LEDArray Leds { get { return Get<LEDArray>("OneSample_ledArray"); } }
        public DAQTask Task { get { return Get<DAQTask>("daqTask"); } }
        public ToolStripSplitButton RunButton { get { return Get<ToolStripSplitButton>("run_toolStripSplitButton"); } }
        public FormChannelOperation ChannelList { get { return Get<FormChannelOperation>("m_ChanOperationFrm"); } }
        public ListView ChannelRows { get { return Find<ListView>(ChannelList); } }
        public CheckBox InvertBox { get { return Get<CheckBox>(IsPort ? "portReserved_CheckBox" : "lineReserved_CheckBox"); } }
        public SampParam SampleParam { get { return Get<SampParam>("m_sampParam"); } }
        public TriggerParam TrigParam { get { return Get<RefreshTrigControls>("m_RefreshTrigControls").Value; } }
        public bool Sampling { get { return Get<bool>("m_sampling"); } }
        public bool Started { get { return Get<bool>("m_start"); } }

        public void Close() { Call(IsPort ? "DIPortPanel_PanelClosing" : "DIPanel_PanelClosing"); }

        public void Toolbar(string field) { Get<ToolStripItem>(field).PerformClick(); Application.DoEvents(); }

        public void Mode(string text) { Get<ComboBox>("sampleMode_comboBox").SelectedItem = text; }

        /// <summary>Types into a sample text box and leaves it, as a user does.</summary>
        public void Type(string textBox, string text)
        {
            Get<TextBox>(textBox).Text = text;
            Call(textBox + "_LostFocus", null, EventArgs.Empty);
        }

        public void Run() { RunButton.PerformButtonClick(); Application.DoEvents(); }

        /// <summary>Waits until the run is off and its reader has left the task.</summary>
        public bool WaitStopped() { return WaitUntil(() => !Sampling && !Started); }

        /// <summary>Selects the channel list's rows of these physical names, as a user does.</summary>
        public void Select(params string[] names)
        {
            foreach (ListViewItem row in ChannelRows.Items) if (!names.Contains(row.SubItems[1].Text)) row.Selected = false;
            foreach (ListViewItem row in ChannelRows.Items) if (names.Contains(row.SubItems[1].Text)) row.Selected = true;
            Application.DoEvents();
        }

        public void ListButton(string text) { ClickButton(ChannelList, text); }

        public List<string> Aliases() { return ChannelRows.Items.Cast<ListViewItem>().Select(r => r.Text).ToList(); }

        public double[] Trace(int series) { return Chart.Series[series].Points.Select(p => p.YValues[0]).ToArray(); }

        public static bool WaitUntil(Func<bool> condition, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(10);
            }
            return condition();
        }

        public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                var hit = child as T;
                if (hit != null && (match == null || match(hit))) return hit;
                hit = Find(child, match);
                if (hit != null) return hit;
            }
            return null;
        }

        public static void ClickButton(Control parent, string text)
        {
            Find<Button>(parent, b => b.Text == text).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs the action; the modal window it opens (a message box or a dialog) is handed to onModal.</summary>
        public static void WithModal(Action action, Func<Form, bool> match, Action<Form> onModal)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && match(f));
                if (modal == null) return;
                timer.Stop();
                onModal(modal);
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        /// <summary>Runs the action and hands back the text of the message box it shows, closing it.</summary>
        public static string MessageOf(Action action)
        {
            string text = null;
            WithModal(action, f => f.GetType().Name == "MessageBoxForm", box =>
            {
                text = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                box.Close();
            });
            return text;
        }
    }
}
