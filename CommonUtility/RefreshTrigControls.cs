using System;
using System.Drawing;
using System.Windows.Forms;
using ArtTechnology.ArtDAQ;

namespace CommonUtility
{
    /// <summary>The trigger page that the panels put on their 触发 tab: the task's start trigger.</summary>
    public class RefreshTrigControls : UserControl
    {
        private readonly ComboBox trigType_comboBox = new ComboBox();
        private readonly ComboBox trigSource_comboBox = new ComboBox();
        private readonly ComboBox trigEdge_comboBox = new ComboBox();
        private readonly string m_terminalPrefix;//"/Dev1/"
        private TriggerParam m_value;
        private bool m_updating = false;

        public RefreshTrigControls(string deviceName)
        {
            int end = deviceName.IndexOf("(");
            m_terminalPrefix = "/" + (end < 0 ? deviceName : deviceName.Substring(0, end)) + "/";

            var group = new GroupBox { Text = "开始触发", Location = new Point(14, 11), Size = new Size(574, 117), Font = new Font("宋体", 9F) };
            string[] labels = { "触发类型", "触发源", "边沿" };
            ComboBox[] boxes = { trigType_comboBox, trigSource_comboBox, trigEdge_comboBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                boxes[i].Location = new Point(14 + i * 185, 45);
                boxes[i].Size = new Size(140, 20);
                boxes[i].SelectedIndexChanged += Control_SelectedIndexChanged;
                group.Controls.Add(new Label { Text = labels[i], Location = new Point(14 + i * 185, 24), AutoSize = true });
                group.Controls.Add(boxes[i]);
            }
            Controls.Add(group);
            Size = new Size(600, 140);
        }

        /// <summary>Fills the trigger kinds, the sources the device offers and the edges.</summary>
        public void RefreshTrigItems(DeviceAttribute attribute, int taskKind)
        {
            m_updating = true;
            trigType_comboBox.Items.Clear();
            trigType_comboBox.Items.AddRange(new object[] { "无触发", "数字边沿" });
            trigSource_comboBox.Items.Clear();
            if ((attribute.nSupportTerm & (1 << 5)) != 0)
                for (int i = 0; i < attribute.iPFINum; i++) trigSource_comboBox.Items.Add("PFI" + i);
            if ((attribute.nSupportTerm & (1 << 11)) != 0)
                for (int i = 0; i < 8; i++) trigSource_comboBox.Items.Add("RTSI" + i);
            if ((attribute.nSupportTerm & (1 << 7)) != 0)
                trigSource_comboBox.Items.Add("PXITrig");
            trigEdge_comboBox.Items.Clear();
            trigEdge_comboBox.Items.AddRange(new object[] { "上升", "下降" });
            foreach (ComboBox box in new[] { trigType_comboBox, trigSource_comboBox, trigEdge_comboBox })
                box.SelectedIndex = box.Items.Count > 0 ? 0 : -1;
            m_updating = false;
            EnableTrigControls();
        }

        /// <summary>Get: the trigger the controls show. Set: kept until InitTrigControls shows it.</summary>
        public TriggerParam Value
        {
            get
            {
                TriggerParam value = new TriggerParam();
                value.trigType = trigType_comboBox.SelectedIndex == 1 ? StartTriggerType.DigitalEdge : StartTriggerType.None;
                value.trigSource = trigSource_comboBox.SelectedIndex < 0 ? "" : m_terminalPrefix + trigSource_comboBox.Text;
                value.trigEdge = trigEdge_comboBox.SelectedIndex == 1 ? DigitalEdgeStartTriggerEdge.Falling : DigitalEdgeStartTriggerEdge.Rising;
                return value;
            }
            set { m_value = value; }
        }

        /// <summary>Turns true on any user change on the page.</summary>
        public bool TrigParamChanged { get; set; }

        /// <summary>Shows the kept Value in the controls.</summary>
        public void InitTrigControls()
        {
            m_updating = true;
            trigType_comboBox.SelectedIndex = m_value.trigType == StartTriggerType.DigitalEdge ? 1 : 0;
            string source = m_value.trigSource ?? "";
            int index = trigSource_comboBox.Items.IndexOf(source.Substring(source.LastIndexOf('/') + 1));
            if (index >= 0) trigSource_comboBox.SelectedIndex = index;
            trigEdge_comboBox.SelectedIndex = m_value.trigEdge == DigitalEdgeStartTriggerEdge.Falling ? 1 : 0;
            m_updating = false;
            EnableTrigControls();
        }

        private void EnableTrigControls()
        {
            trigSource_comboBox.Enabled = trigEdge_comboBox.Enabled = trigType_comboBox.SelectedIndex == 1;
        }

        private void Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_updating) return;
            TrigParamChanged = true;
            EnableTrigControls();
        }
    }
}
