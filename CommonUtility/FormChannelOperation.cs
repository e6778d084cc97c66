using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CommonUtility
{
    /// <summary>
    /// The task's channel list, placed by the panels as a child at the left of their 通道设置 group
    /// box: one row per channel with its alias, and in the detailed view its physical channel and
    /// device type.
    /// </summary>
    public class FormChannelOperation : Form
    {
        public delegate void ShowDetailOrNot_Delegate(bool bShow);
        public delegate void AddChannel_Delegate();
        public delegate void DeleteChannel_Delegate(List<string> channelNames);
        public delegate void ModifyChannel_Delegate(List<string> channelNames);
        public delegate void SelectChannel_Delegate(List<string> channelNames);
        public delegate void ReNameChannel_Delegate(string newName);
        public delegate void UpDownChannel_Delegate(List<int> sequence);

        public event ShowDetailOrNot_Delegate ShowDetailDelegate;
        public event AddChannel_Delegate AddChannelDelegate;
        public event DeleteChannel_Delegate DeleteChannelDelegate;
        public event ModifyChannel_Delegate ModifyChannelDelegate;
        public event SelectChannel_Delegate SelectChannelDelegate;
        public event ReNameChannel_Delegate ReNameChannelDelegate;
        public event UpDownChannel_Delegate UpDownChannelDelegate;

        private const int NormalWidth = 220;
        private const int DetailWidth = 575;
        private readonly ListView channel_listView = new ListView();
        private bool m_bDetail = false;
        private bool m_updating = false;

        public FormChannelOperation()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Size = new Size(NormalWidth, 285);
            Font = new Font("宋体", 9F);

            channel_listView.View = View.Details;
            channel_listView.FullRowSelect = true;
            channel_listView.MultiSelect = true;
            channel_listView.HideSelection = false;
            channel_listView.Dock = DockStyle.Fill;
            channel_listView.Columns.Add("通道名称", NormalWidth - 24);
            channel_listView.Columns.Add("物理通道", 0);
            channel_listView.Columns.Add("设备类型", 0);
            channel_listView.SelectedIndexChanged += (s, e) => RaiseSelection();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 58 };
            AddButton(buttons, "添加", (s, e) => { if (AddChannelDelegate != null) AddChannelDelegate(); });
            AddButton(buttons, "删除", DeleteButton_Click);
            AddButton(buttons, "修改", (s, e) => { if (ModifyChannelDelegate != null) ModifyChannelDelegate(SelectedNames()); });
            AddButton(buttons, "重命名", RenameButton_Click);
            AddButton(buttons, "上移", (s, e) => MoveSelected(-1));
            AddButton(buttons, "下移", (s, e) => MoveSelected(1));
            AddButton(buttons, "详细", DetailButton_Click);

            Controls.Add(channel_listView);
            Controls.Add(buttons);
        }

        private static void AddButton(FlowLayoutPanel owner, string text, EventHandler click)
        {
            var button = new Button { Text = text, Size = new Size(50, 24), Margin = new Padding(2) };
            button.Click += click;
            owner.Controls.Add(button);
        }

        /// <summary>Lists the rows anew and selects the named ones.</summary>
        public void AddNewChannel(List<string> anotherNames, List<string> channelNames, List<string> devTypes, List<string> selectedNames, int mode)
        {
            m_updating = true;
            channel_listView.Items.Clear();
            for (int i = 0; i < channelNames.Count; i++)
            {
                ListViewItem item = channel_listView.Items.Add(new ListViewItem(new[] { anotherNames[i], channelNames[i], devTypes[i] }));
                item.Selected = selectedNames.Contains(channelNames[i]);
            }
            m_updating = false;
            RaiseSelection();
        }

        /// <summary>Removes the selected rows and hands out their physical names.</summary>
        public void DeleteSelectedChannels(out List<string> channelNames)
        {
            channelNames = SelectedNames();
            m_updating = true;
            foreach (ListViewItem item in channel_listView.SelectedItems.Cast<ListViewItem>().ToList())
                channel_listView.Items.Remove(item);
            m_updating = false;
        }

        private List<string> SelectedNames()
        {
            return channel_listView.SelectedItems.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList();
        }

        private void RaiseSelection()
        {
            // An empty selection is not handed on: the panels read the first selected name. Every
            // change to a non-empty selection is, so the panel holds it whenever a row is selected.
            if (m_updating || channel_listView.SelectedItems.Count == 0 || SelectChannelDelegate == null) return;
            SelectChannelDelegate(SelectedNames());
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            List<string> names;
            DeleteSelectedChannels(out names);
            if (DeleteChannelDelegate != null) DeleteChannelDelegate(names);
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            if (channel_listView.SelectedItems.Count == 0) return;
            using (var box = new Form { Text = "重命名", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(240, 70), MinimizeBox = false, MaximizeBox = false })
            {
                var name = new TextBox { Location = new Point(10, 10), Width = 220, Text = channel_listView.SelectedItems[0].Text };
                var ok = new Button { Text = "确定", Location = new Point(74, 38), DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "取消", Location = new Point(155, 38), DialogResult = DialogResult.Cancel };
                box.Controls.AddRange(new Control[] { name, ok, cancel });
                box.AcceptButton = ok;
                box.CancelButton = cancel;
                if (box.ShowDialog(this) == DialogResult.OK && name.Text.Trim() != "" && ReNameChannelDelegate != null)
                    ReNameChannelDelegate(name.Text.Trim());
            }
        }

        /// <summary>Moves the selected row by one and hands on the old indices in their new order.</summary>
        private void MoveSelected(int step)
        {
            if (channel_listView.SelectedIndices.Count == 0) return;
            int from = channel_listView.SelectedIndices[0];
            int to = from + step;
            if (to < 0 || to >= channel_listView.Items.Count) return;
            List<int> sequence = Enumerable.Range(0, channel_listView.Items.Count).ToList();
            sequence.RemoveAt(from);
            sequence.Insert(to, from);

            m_updating = true;
            ListViewItem item = channel_listView.Items[from];
            channel_listView.Items.RemoveAt(from);
            channel_listView.Items.Insert(to, item);
            item.Selected = true;
            m_updating = false;
            if (UpDownChannelDelegate != null) UpDownChannelDelegate(sequence);
        }

        private void DetailButton_Click(object sender, EventArgs e)
        {
            m_bDetail = !m_bDetail;
            Width = m_bDetail ? DetailWidth : NormalWidth;
            channel_listView.Columns[0].Width = m_bDetail ? 150 : NormalWidth - 24;
            channel_listView.Columns[1].Width = m_bDetail ? 250 : 0;
            channel_listView.Columns[2].Width = m_bDetail ? 145 : 0;
            BringToFront();
            if (ShowDetailDelegate != null) ShowDetailDelegate(m_bDetail);
        }
    }
}
