using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CommonUtility
{
    /// <summary>A dialog that swaps the task's selected channels for free channels of the same kind.</summary>
    public class ModifyChannelToTaskForm : ChannelPickForm
    {
        public delegate void ModifyChannelNames(List<string> oldNames, List<string> newNames);
        public event ModifyChannelNames ModifyChannelNamesDelegate;

        private readonly ListBox old_listBox = new ListBox();
        private List<string> m_oldNames = new List<string>();

        public ModifyChannelToTaskForm(int kind, List<string> deviceNames, List<string> taskChannelNames, List<DeviceAttribute> deviceAttributes)
            : base(kind, deviceNames, taskChannelNames, deviceAttributes)
        {
            Text = "修改物理通道";
            ClientSize = new Size(300, 500);
            old_listBox.SelectionMode = SelectionMode.None;
            old_listBox.Location = new Point(10, 30);
            old_listBox.Size = new Size(280, 90);
            channel_listBox.Location = new Point(10, 150);
            channel_listBox.Size = new Size(280, 300);
            foreach (Button button in Controls.OfType<Button>())
                button.Top = 462;
            // One new channel is picked for each old one.
            channel_listBox.SelectedIndexChanged += (s, e) => ok_button.Enabled = channel_listBox.SelectedItems.Count == m_oldNames.Count;
            Controls.Add(new Label { Text = "待替换的通道:", Location = new Point(10, 10), AutoSize = true });
            Controls.Add(new Label { Text = "替换为:", Location = new Point(10, 130), AutoSize = true });
            Controls.Add(old_listBox);
        }

        public void SetOldChannelName(List<string> oldNames)
        {
            m_oldNames = new List<string>(oldNames);
            old_listBox.Items.Clear();
            old_listBox.Items.AddRange(m_oldNames.ToArray());
            ok_button.Enabled = false;
        }

        /// <summary>Hands on the new names in the task's own form, "Dev1/Port1" or "Dev1/Port0/line5".</summary>
        protected override void PickDone(List<string> pickedNames)
        {
            List<string> newNames = pickedNames.Select(name => name.Remove(name.IndexOf("("), name.IndexOf(")") - name.IndexOf("(") + 1)).ToList();
            Close();
            if (ModifyChannelNamesDelegate != null) ModifyChannelNamesDelegate(m_oldNames, newNames);
        }
    }
}
