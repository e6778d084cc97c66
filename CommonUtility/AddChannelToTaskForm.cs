using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CommonUtility
{
    /// <summary>
    /// A dialog that lists the devices' channels not yet in the task, lines (kind 3) or ports
    /// (kind 4 and 6), as "Dev1(Type)/Port0/line0" or "Dev1(Type)/Port0", for the user to pick.
    /// </summary>
    public class ChannelPickForm : Form
    {
        protected readonly ListBox channel_listBox = new ListBox();
        protected readonly Button ok_button = new Button();
        private readonly List<string> m_deviceNames;
        private readonly List<string> m_taskChannelNames;//任务的通道列表，与面板共用
        private readonly List<DeviceAttribute> m_deviceAttributes;

        public ChannelPickForm(int kind, List<string> deviceNames, List<string> taskChannelNames, List<DeviceAttribute> deviceAttributes)
        {
            ChannelType = kind;
            m_deviceNames = deviceNames;
            m_taskChannelNames = taskChannelNames;
            m_deviceAttributes = deviceAttributes;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 400);
            Font = new Font("宋体", 9F);
            channel_listBox.SelectionMode = SelectionMode.MultiExtended;
            channel_listBox.Location = new Point(10, 30);
            channel_listBox.Size = new Size(280, 320);
            ok_button.Text = "确定";
            ok_button.Location = new Point(130, 362);
            var cancel = new Button { Text = "取消", Location = new Point(215, 362) };
            ok_button.Click += (s, e) => PickDone(channel_listBox.SelectedItems.Cast<string>().ToList());
            cancel.Click += (s, e) => Close();
            CancelButton = cancel;
            Controls.AddRange(new Control[] { channel_listBox, ok_button, cancel });
        }

        /// <summary>3 lists lines; any other kind lists ports.</summary>
        public int ChannelType { get; set; }

        /// <summary>Lists the free channels of the kind anew.</summary>
        public void UpdateControl()
        {
            channel_listBox.Items.Clear();
            for (int d = 0; d < m_deviceNames.Count; d++)
            {
                string device = m_deviceNames[d];
                string bareDevice = device.Substring(0, device.IndexOf("("));
                for (int port = 0; port < m_deviceAttributes[d].iDIOPortMax; port++)
                {
                    int lines = ChannelType == 3 ? m_deviceAttributes[d].iDIOLLines[port] : 1;
                    for (int line = 0; line < lines; line++)
                    {
                        string channel = "/Port" + port + (ChannelType == 3 ? "/line" + line : "");
                        if (!m_taskChannelNames.Contains(bareDevice + channel))
                            channel_listBox.Items.Add(device + channel);
                    }
                }
            }
        }

        protected virtual void PickDone(List<string> pickedNames) { }
    }

    public class AddChannelToTaskForm : ChannelPickForm
    {
        public delegate void AddNewChannelNames(List<string> newNames);
        public event AddNewChannelNames AddNewChanNamesDelegate;

        public AddChannelToTaskForm(int kind, List<string> deviceNames, List<string> taskChannelNames, List<DeviceAttribute> deviceAttributes)
            : base(kind, deviceNames, taskChannelNames, deviceAttributes)
        {
            Text = "添加通道";
            Controls.Add(new Label { Text = "选择要添加的物理通道:", Location = new Point(10, 10), AutoSize = true });
        }

        protected override void PickDone(List<string> pickedNames)
        {
            Hide();
            if (AddNewChanNamesDelegate != null) AddNewChanNamesDelegate(pickedNames);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The port panel shows the same dialog again, so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
