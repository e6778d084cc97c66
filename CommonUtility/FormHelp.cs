using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonUtility
{
    /// <summary>
    /// A text pane under a title strip with two buttons: float/dock, which raises ShowUpdate, and
    /// collapse/expand, which raises ShowPart with the strip's height or the full height. The
    /// panels dock it in their right-hand split container and float it as a window.
    /// </summary>
    public class DockPaneForm : Form
    {
        public delegate void ShowTypeUpdate(bool bFloat);
        public delegate void FormHidePart(int height);
        public event ShowTypeUpdate ShowUpdate;
        public event FormHidePart ShowPart;

        private readonly Panel title_panel = new Panel();
        private readonly TextBox text_textBox = new TextBox();
        private readonly Button float_button = new Button();
        private readonly Button collapse_button = new Button();
        private bool m_bFloat = false;
        private bool m_bCollapsed = false;
        private int m_fullHeight;

        public DockPaneForm(string title, string text)
        {
            Text = title;
            ShowInTaskbar = false;
            Size = new Size(213, 300);
            Font = new Font("宋体", 9F);

            title_panel.Dock = DockStyle.Top;
            title_panel.Height = 25;
            title_panel.BackColor = SystemColors.ActiveCaption;
            title_panel.Controls.Add(new Label { Text = title, Location = new Point(4, 6), AutoSize = true });
            float_button.Text = "浮动";
            collapse_button.Text = "折叠";
            foreach (Button button in new[] { float_button, collapse_button })
            {
                button.Size = new Size(40, 20);
                button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                title_panel.Controls.Add(button);
            }
            float_button.Location = new Point(title_panel.Width - 86, 2);
            collapse_button.Location = new Point(title_panel.Width - 44, 2);
            float_button.Click += FloatButton_Click;
            collapse_button.Click += CollapseButton_Click;

            text_textBox.Multiline = true;
            text_textBox.ReadOnly = true;
            text_textBox.ScrollBars = ScrollBars.Vertical;
            text_textBox.Dock = DockStyle.Fill;
            text_textBox.Text = text;
            Controls.Add(text_textBox);
            Controls.Add(title_panel);
        }

        private void FloatButton_Click(object sender, EventArgs e)
        {
            m_bFloat = !m_bFloat;
            float_button.Text = m_bFloat ? "停靠" : "浮动";
            if (ShowUpdate != null) ShowUpdate(m_bFloat);
        }

        private void CollapseButton_Click(object sender, EventArgs e)
        {
            // Docked, the full height is that of the pane the form fills.
            if (!m_bCollapsed) m_fullHeight = Parent != null ? Parent.Height : Height;
            m_bCollapsed = !m_bCollapsed;
            collapse_button.Text = m_bCollapsed ? "展开" : "折叠";
            text_textBox.Visible = !m_bCollapsed;
            if (ShowPart != null) ShowPart(m_bCollapsed ? title_panel.Height : m_fullHeight);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the floating window docks the pane back instead of destroying it.
            if (m_bFloat && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                FloatButton_Click(this, EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Help on the panel's settings; topic 0 is the only one the panels use.</summary>
    public class FormHelp : DockPaneForm
    {
        private static readonly string[] Topics =
        {
            "通道设置：左侧列表为任务中的通道，可添加、删除、修改物理通道、重命名和调整顺序；选中通道后可设置取反。\r\n\r\n" +
            "定时设置：采集模式为1采样(按要求)时每次读取一个采样并以指示灯显示；N采样读取待读取采样数后停止；连续采样持续读取直到停止。采样率以Hz为单位。\r\n\r\n" +
            "高级定时：选择采样时钟源、有效边沿和超时时间。\r\n\r\n" +
            "触发：选择开始触发的类型、触发源和边沿。"
        };

        public FormHelp(int topic) : base("帮助", Topics[topic]) { }
    }

    /// <summary>A tip for the panel.</summary>
    public class FormTip : DockPaneForm
    {
        public FormTip() : base("提示", "运行期间修改采样参数、通道或触发设置时，任务会以新的设置重新开始。\r\n\r\n将鼠标移到波形图上可显示图例。") { }
    }
}
