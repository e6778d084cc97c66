/*
 * Configures and runs a digital port input task inside a Windows Forms user control. The list
 * m_ChannelConfig holds one entry per port. Adding, changing and deleting ports are each followed
 * by GetChannelNamesList, which rebuilds the name lists that line up with it by index, and by
 * ConfigChart_Y_CheckArray, which rebuilds the chart series and LED labels. Timing controls write
 * into m_sampParam, and the trigger page is a RefreshTrigControls control created in InitForm. The
 * run button starts a ReadData worker thread that builds a DAQTask, reads one sample, N samples or
 * a continuous stream, and draws on the UI thread through Invoke; the worker and the UI share the
 * flags m_sampling, m_release, m_start, m_ParamChanged and m_channelChanged. The constructor with
 * arguments, or InitForm after the default one, must run before InitFormFromFile, the channel
 * delegates or a run.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ArtTechnology.ArtDAQ;
using ArtDAQ.GUI;
using CommonUtility;

namespace DIPanel
{
    /// <summary>
    /// The host passes task, device and channel data in through the constructor or the properties,
    /// and reads the edited configuration back through DIPortChannelConfig, DIPortSampleParam and
    /// DIPortTrigParam.
    /// </summary>
    public class DIPort_Panel : UserControl
    {
        private System.Windows.Forms.ToolStrip tool_toolStrip;
        private System.Windows.Forms.ToolStripButton save_toolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton addChan_toolStripButton;
        private System.Windows.Forms.ToolStripButton deleteChan_toolStripButton;
        private System.Windows.Forms.ToolStripButton help_toolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer di_splitContainer;
        /// <summary>
        /// Shows one LED per configured line and is visible in the single-sample mode;
        /// ConfigChart_Y_CheckArray resets its size and labels whenever the port list changes.
        /// </summary>
        private ArtDAQ.GUI.LEDArray OneSample_ledArray;
        /// <summary>
        /// Draws one step-line series per configured line in the N-sample and continuous modes; it
        /// is hidden in the single-sample mode.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl diPort_tabControl;
        private System.Windows.Forms.TabPage tabPage_config;
        private System.Windows.Forms.GroupBox sample_groupBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_samplerate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_samplelen;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox sampleMode_comboBox;
        private System.Windows.Forms.GroupBox chanConfi_groupBox;
        private System.Windows.Forms.Label title_label;
        private System.Windows.Forms.TabPage tabPage_trig;
        private System.Windows.Forms.TabPage tabPage_clock;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox writeRegen_comboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox SampMode_groupBox;
        private System.Windows.Forms.ComboBox sampClk_comboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox sampEdge_comboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer help_splitContainer;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button button_displayError;
        private System.Windows.Forms.PictureBox pictureBox_error;
        private System.Windows.Forms.Panel panel_diport;
        private System.Windows.Forms.TabControl tabControl_set;
        private System.Windows.Forms.TabPage config_tabPage;
        private System.Windows.Forms.CheckBox portReserved_CheckBox;
        private System.Windows.Forms.ImageList imageList_diport;
        private System.Windows.Forms.NumericUpDown numericUpDown_timeout;
        private System.Windows.Forms.ToolStripSplitButton run_toolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem abort_ToolStripMenuItem;

        /// <summary>
        /// The help form is a child of help_splitContainer.Panel1 when docked, and a separate
        /// top-level window when floated.
        /// </summary>
        private FormHelp m_HelpUpFrm;
        private FormTip m_HelpTip;
        private AddChannelToTaskForm m_AddPhysicalFrm;
        private ModifyChannelToTaskForm m_ModifyChanFrm;
        private FormChannelOperation m_ChanOperationFrm;
        /// <summary>
        /// Captured once in InitForm and used only to centre the floating help and tip windows, so
        /// later resizing of the panel does not move them.
        /// </summary>
        private int m_FrmWidth;
        private int m_FrmHeight;
        private int m_FrmHelpWidth;
        private int m_FrmHelpHeight;
        private int m_FrmTipWidth;
        private int m_FrmTipHeight;
        /// <summary>
        /// Created in InitForm for the task's device; the worker reads its Value for triggering and
        /// its TrigParamChanged flag to decide whether to rebuild the task.
        /// </summary>
        public RefreshTrigControls m_RefreshTrigControls;
        /// <summary>
        /// Task type text; it is also the base of the port aliases, for example "DI", then "DI_0"
        /// and "DI_1" when m_str is "DI".
        /// </summary>
        public string m_str;
        /// <summary>
        /// The position of each control in this array is the case number used by
        /// ConfigCtrl_TextChanged, so reordering it changes which field each control writes.
        /// </summary>
        private Control[] InfoCtrl;
        private ShowError m_ShowErrorDelegate;

        private System.ComponentModel.IContainer components = null;
        private bool m_bShowHelp = false;
        private bool m_bShowTip = false;
        /// <summary>
        /// Applies m_sampParam and the trigger settings to the task before it starts, for every
        /// mode except the single-sample one.
        /// </summary>
        private ConfigTrigAndClock m_ConfigTrigAndClock = new ConfigTrigAndClock();
        /// <summary>
        /// Created and replaced by the worker thread, but also aborted or cleared from the UI
        /// thread by the abort item and by DIPortPanel_PanelClosing.
        /// </summary>
        private DAQTask daqTask = null;
        public string m_taskName = string.Empty;
        /// <summary>
        /// Counts the aliases handed out. Zero means the next port gets the bare m_str, and the
        /// value n gives m_str + "_" + (n − 1). DeleteChannels resets it to zero once the list is
        /// empty.
        /// </summary>
        private int m_ChannelNamesIndex = 0;
        public List<string> m_deviceNames = new List<string>();
        /// <summary>
        /// m_channelAnotherNames, m_channelNames and m_DevType are rebuilt together by
        /// GetChannelNamesList, so index i in each refers to m_ChannelConfig[i].
        /// </summary>
        private List<string> m_channelAnotherNames = new List<string>();
        private List<string> m_channelNames = new List<string>();
        private List<string> m_modifyNames = new List<string>();
        /// <summary>
        /// Port names currently selected in the channel operation form. InitForm sets this to the
        /// same list object as m_channelNames, so until SelectChannel_Delegate replaces it, it
        /// follows every rebuild of that list.
        /// </summary>
        private List<string> m_channelNamesSelected = new List<string>();
        private List<string> m_DevType = new List<string>();
        public List<DeviceAttribute> m_deviceAttribute = new List<DeviceAttribute>();
        /// <summary>
        /// Index into m_deviceNames and m_deviceAttribute of the task's device; port line counts,
        /// clock sources and sample modes are all read from that entry.
        /// </summary>
        private int m_deviceID = 0;
        /// <summary>
        /// Index in m_ChannelConfig of the selected port, used by the inversion checkbox.
        /// </summary>
        private int m_channelID = 0;
        /// <summary>
        /// True between the worker's TaskAction.Start and TaskAction.Stop; the abort item and
        /// DIPortPanel_PanelClosing call Abort only while it is set.
        /// </summary>
        private bool m_start = false;
        /// <summary>
        /// When true, the next ReadData clears the old task and creates a new one, and a worker
        /// that leaves its loop clears its task.
        /// </summary>
        private bool m_release = false;
        /// <summary>
        /// Run state: true from the run click until a stop. The worker's loops check it before each
        /// read.
        /// </summary>
        private bool m_sampling = false;
        /// <summary>
        /// Set when channels, sample mode or clock source change during a run; it ends the worker's
        /// loop and makes the next ReadData rebuild the task.
        /// </summary>
        private bool m_channelChanged = false;
        /// <summary>
        /// Set by edits to sample count, sample rate or inversion; it ends the worker's loop, and
        /// the run handler resets it.
        /// </summary>
        private bool m_ParamChanged = false;
        /// <summary>
        /// Scratch entry shared by InitSampleParam and the inversion handler; fields it does not
        /// overwrite keep the values of the previous use.
        /// </summary>
        private DI_PortChannelConfig_Paras m_currentPortInfo = default(DI_PortChannelConfig_Paras);
        /// <summary>
        /// The master list of port settings; the order of its entries is the order of the ports in
        /// the task and on the chart.
        /// </summary>
        public List<DI_PortChannelConfig_Paras> m_ChannelConfig = new List<DI_PortChannelConfig_Paras>();
        /// <summary>
        /// Timing settings written by the timing controls and read by ReadData when a run starts.
        /// </summary>
        public SampParam m_sampParam = default(SampParam);
        /// <summary>
        /// Full text of the last error; ShowErrorInfo fills it and the error-details button shows
        /// it.
        /// </summary>
        private string m_errorMessage = string.Empty;
        private ListDeepCopy m_ListDeepCopy = new ListDeepCopy();

        public delegate void SaveParasEventHandler();
        /// <summary>
        /// Raised by the save button; the panel itself does nothing more to save.
        /// </summary>
        public event SaveParasEventHandler m_SaveParasDelegate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The chart's designer series are cleared in InitForm, and
        /// InitSampleParam replaces the sample-mode entries. The TextChanged and LostFocus handlers
        /// of the timing controls are attached in InitForm, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DIPort_Panel));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.di_splitContainer = new System.Windows.Forms.SplitContainer();
            this.OneSample_ledArray = new ArtDAQ.GUI.LEDArray();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_displayError = new System.Windows.Forms.Button();
            this.pictureBox_error = new System.Windows.Forms.PictureBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.diPort_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_config = new System.Windows.Forms.TabPage();
            this.chanConfi_groupBox = new System.Windows.Forms.GroupBox();
            this.panel_diport = new System.Windows.Forms.Panel();
            this.tabControl_set = new System.Windows.Forms.TabControl();
            this.config_tabPage = new System.Windows.Forms.TabPage();
            this.portReserved_CheckBox = new System.Windows.Forms.CheckBox();
            this.imageList_diport = new System.Windows.Forms.ImageList(this.components);
            this.title_label = new System.Windows.Forms.Label();
            this.sample_groupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_samplerate = new System.Windows.Forms.TextBox();
            this.textBox_samplelen = new System.Windows.Forms.TextBox();
            this.sampleMode_comboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage_trig = new System.Windows.Forms.TabPage();
            this.tabPage_clock = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.writeRegen_comboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_timeout = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.SampMode_groupBox = new System.Windows.Forms.GroupBox();
            this.sampClk_comboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sampEdge_comboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.help_splitContainer = new System.Windows.Forms.SplitContainer();
            this.tool_toolStrip = new System.Windows.Forms.ToolStrip();
            this.save_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.run_toolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.abort_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addChan_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteChan_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.help_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.di_splitContainer)).BeginInit();
            this.di_splitContainer.Panel1.SuspendLayout();
            this.di_splitContainer.Panel2.SuspendLayout();
            this.di_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_error)).BeginInit();
            this.diPort_tabControl.SuspendLayout();
            this.tabPage_config.SuspendLayout();
            this.chanConfi_groupBox.SuspendLayout();
            this.panel_diport.SuspendLayout();
            this.tabControl_set.SuspendLayout();
            this.config_tabPage.SuspendLayout();
            this.sample_groupBox.SuspendLayout();
            this.tabPage_clock.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timeout)).BeginInit();
            this.SampMode_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.help_splitContainer)).BeginInit();
            this.help_splitContainer.SuspendLayout();
            this.tool_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.di_splitContainer);
            this.splitContainer1.Panel2.Controls.Add(this.help_splitContainer);
            this.splitContainer1.Size = new System.Drawing.Size(1010, 704);
            this.splitContainer1.SplitterDistance = 793;
            this.splitContainer1.TabIndex = 5;
            // 
            // di_splitContainer
            // 
            this.di_splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.di_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.di_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.di_splitContainer.Name = "di_splitContainer";
            this.di_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.di_splitContainer.Panel1.Controls.Add(this.OneSample_ledArray);
            this.di_splitContainer.Panel1.Controls.Add(this.chart1);
            this.di_splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.di_splitContainer.Panel2.Controls.Add(this.panel1);
            this.di_splitContainer.Size = new System.Drawing.Size(793, 704);
            this.di_splitContainer.SplitterDistance = 172;
            this.di_splitContainer.SplitterWidth = 2;
            this.di_splitContainer.TabIndex = 0;
            // 
            // OneSample_ledArray
            // 
            this.OneSample_ledArray.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.OneSample_ledArray.ControlHeight = 120;
            this.OneSample_ledArray.ControlWidth = 20;
            this.OneSample_ledArray.Dimension = ((uint)(8u));
            this.OneSample_ledArray.Direction = false;
            this.OneSample_ledArray.Font = new System.Drawing.Font("宋体", 9F);
            this.OneSample_ledArray.LabText = new string[] {
                "Dev1/Port0/line0",
                "Dev1/Port0/line1",
                "Dev1/Port0/line2",
                "Dev1/Port0/line3",
                "Dev1/Port0/line4",
                "Dev1/Port0/line5",
                "Dev1/Port0/line6",
                "Dev1/Port0/line7"};
            this.OneSample_ledArray.Location = new System.Drawing.Point(287, 15);
            this.OneSample_ledArray.Name = "OneSample_ledArray";
            this.OneSample_ledArray.Size = new System.Drawing.Size(211, 145);
            this.OneSample_ledArray.TabIndex = 2;
            this.OneSample_ledArray.Value = new bool[8];
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.AxisX.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MinorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MinorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.BorderColor = System.Drawing.Color.DarkGray;
            chartArea1.CursorX.LineWidth = 2;
            chartArea1.CursorY.LineWidth = 2;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(57, 13);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            series1.LabelForeColor = System.Drawing.Color.Silver;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(696, 136);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.Visible = false;
            this.chart1.MouseEnter += new System.EventHandler(this.chart1_MouseEnter);
            this.chart1.MouseLeave += new System.EventHandler(this.chart1_MouseLeave);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.BackgroundImage = global::DIPanel.Properties.Resources.panelback;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.button_displayError);
            this.panel1.Controls.Add(this.pictureBox_error);
            this.panel1.Controls.Add(this.groupBox12);
            this.panel1.Controls.Add(this.diPort_tabControl);
            this.panel1.Location = new System.Drawing.Point(82, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(635, 504);
            this.panel1.TabIndex = 0;
            // 
            // button_displayError
            // 
            this.button_displayError.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_displayError.Location = new System.Drawing.Point(54, 450);
            this.button_displayError.Name = "button_displayError";
            this.button_displayError.Size = new System.Drawing.Size(100, 30);
            this.button_displayError.TabIndex = 11;
            this.button_displayError.Text = "显示错误详情";
            this.button_displayError.UseVisualStyleBackColor = true;
            this.button_displayError.Visible = false;
            this.button_displayError.Click += new System.EventHandler(this.button_displayError_Click);
            // 
            // pictureBox_error
            // 
            this.pictureBox_error.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_error.BackgroundImage = global::DIPanel.Properties.Resources.error1;
            this.pictureBox_error.ErrorImage = null;
            this.pictureBox_error.InitialImage = null;
            this.pictureBox_error.Location = new System.Drawing.Point(15, 450);
            this.pictureBox_error.Name = "pictureBox_error";
            this.pictureBox_error.Size = new System.Drawing.Size(31, 30);
            this.pictureBox_error.TabIndex = 10;
            this.pictureBox_error.TabStop = false;
            this.pictureBox_error.Visible = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox12.Location = new System.Drawing.Point(2, 439);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(620, 5);
            this.groupBox12.TabIndex = 6;
            this.groupBox12.TabStop = false;
            // 
            // diPort_tabControl
            // 
            this.diPort_tabControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.diPort_tabControl.Controls.Add(this.tabPage_config);
            this.diPort_tabControl.Controls.Add(this.tabPage_trig);
            this.diPort_tabControl.Controls.Add(this.tabPage_clock);
            this.diPort_tabControl.Location = new System.Drawing.Point(6, 8);
            this.diPort_tabControl.Name = "diPort_tabControl";
            this.diPort_tabControl.SelectedIndex = 0;
            this.diPort_tabControl.Size = new System.Drawing.Size(613, 427);
            this.diPort_tabControl.TabIndex = 1;
            // 
            // tabPage_config
            // 
            this.tabPage_config.Controls.Add(this.chanConfi_groupBox);
            this.tabPage_config.Controls.Add(this.sample_groupBox);
            this.tabPage_config.Location = new System.Drawing.Point(4, 22);
            this.tabPage_config.Name = "tabPage_config";
            this.tabPage_config.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_config.Size = new System.Drawing.Size(605, 401);
            this.tabPage_config.TabIndex = 0;
            this.tabPage_config.Text = "配置";
            this.tabPage_config.UseVisualStyleBackColor = true;
            // 
            // chanConfi_groupBox
            // 
            this.chanConfi_groupBox.Controls.Add(this.panel_diport);
            this.chanConfi_groupBox.Font = new System.Drawing.Font("宋体", 9F);
            this.chanConfi_groupBox.ForeColor = System.Drawing.SystemColors.Highlight;
            this.chanConfi_groupBox.Location = new System.Drawing.Point(10, 6);
            this.chanConfi_groupBox.Name = "chanConfi_groupBox";
            this.chanConfi_groupBox.Size = new System.Drawing.Size(583, 308);
            this.chanConfi_groupBox.TabIndex = 0;
            this.chanConfi_groupBox.TabStop = false;
            this.chanConfi_groupBox.Text = "通道设置";
            // 
            // panel_diport
            // 
            this.panel_diport.Controls.Add(this.tabControl_set);
            this.panel_diport.Controls.Add(this.title_label);
            this.panel_diport.Location = new System.Drawing.Point(235, 16);
            this.panel_diport.Name = "panel_diport";
            this.panel_diport.Size = new System.Drawing.Size(330, 285);
            this.panel_diport.TabIndex = 2;
            // 
            // tabControl_set
            // 
            this.tabControl_set.Controls.Add(this.config_tabPage);
            this.tabControl_set.ImageList = this.imageList_diport;
            this.tabControl_set.Location = new System.Drawing.Point(6, 21);
            this.tabControl_set.Name = "tabControl_set";
            this.tabControl_set.SelectedIndex = 0;
            this.tabControl_set.Size = new System.Drawing.Size(321, 262);
            this.tabControl_set.TabIndex = 2;
            // 
            // config_tabPage
            // 
            this.config_tabPage.Controls.Add(this.portReserved_CheckBox);
            this.config_tabPage.ImageIndex = 0;
            this.config_tabPage.Location = new System.Drawing.Point(4, 23);
            this.config_tabPage.Name = "config_tabPage";
            this.config_tabPage.Padding = new System.Windows.Forms.Padding(3);
            this.config_tabPage.Size = new System.Drawing.Size(313, 235);
            this.config_tabPage.TabIndex = 0;
            this.config_tabPage.Text = "设置";
            this.config_tabPage.UseVisualStyleBackColor = true;
            // 
            // portReserved_CheckBox
            // 
            this.portReserved_CheckBox.AutoSize = true;
            this.portReserved_CheckBox.Font = new System.Drawing.Font("宋体", 9F);
            this.portReserved_CheckBox.ForeColor = System.Drawing.Color.Black;
            this.portReserved_CheckBox.Location = new System.Drawing.Point(58, 92);
            this.portReserved_CheckBox.Name = "portReserved_CheckBox";
            this.portReserved_CheckBox.Size = new System.Drawing.Size(132, 16);
            this.portReserved_CheckBox.TabIndex = 0;
            this.portReserved_CheckBox.Text = "端口内所有的线取反";
            this.portReserved_CheckBox.UseVisualStyleBackColor = true;
            this.portReserved_CheckBox.CheckedChanged += new System.EventHandler(this.portReserved_CheckBox_CheckedChanged);
            // 
            // imageList_diport
            // 
            this.imageList_diport.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_diport.ImageStream")));
            this.imageList_diport.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_diport.Images.SetKeyName(0, "set.bmp");
            // 
            // title_label
            // 
            this.title_label.AutoSize = true;
            this.title_label.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.title_label.ForeColor = System.Drawing.Color.Black;
            this.title_label.Location = new System.Drawing.Point(3, 4);
            this.title_label.Name = "title_label";
            this.title_label.Size = new System.Drawing.Size(119, 14);
            this.title_label.TabIndex = 0;
            this.title_label.Text = "数字端口输入设置";
            // 
            // sample_groupBox
            // 
            this.sample_groupBox.Controls.Add(this.label8);
            this.sample_groupBox.Controls.Add(this.textBox_samplerate);
            this.sample_groupBox.Controls.Add(this.textBox_samplelen);
            this.sample_groupBox.Controls.Add(this.sampleMode_comboBox);
            this.sample_groupBox.Controls.Add(this.label6);
            this.sample_groupBox.Controls.Add(this.label7);
            this.sample_groupBox.ForeColor = System.Drawing.SystemColors.Highlight;
            this.sample_groupBox.Location = new System.Drawing.Point(11, 320);
            this.sample_groupBox.Name = "sample_groupBox";
            this.sample_groupBox.Size = new System.Drawing.Size(583, 76);
            this.sample_groupBox.TabIndex = 1;
            this.sample_groupBox.TabStop = false;
            this.sample_groupBox.Text = "定时设置";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F);
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(400, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "采样率(Hz)";
            // 
            // textBox_samplerate
            // 
            this.textBox_samplerate.Location = new System.Drawing.Point(399, 40);
            this.textBox_samplerate.Name = "textBox_samplerate";
            this.textBox_samplerate.Size = new System.Drawing.Size(145, 21);
            this.textBox_samplerate.TabIndex = 4;
            this.textBox_samplerate.Text = "10000";
            this.textBox_samplerate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox_samplelen
            // 
            this.textBox_samplelen.Location = new System.Drawing.Point(239, 41);
            this.textBox_samplelen.Name = "textBox_samplelen";
            this.textBox_samplelen.Size = new System.Drawing.Size(145, 21);
            this.textBox_samplelen.TabIndex = 2;
            this.textBox_samplelen.Text = "100";
            this.textBox_samplelen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // sampleMode_comboBox
            // 
            this.sampleMode_comboBox.FormattingEnabled = true;
            this.sampleMode_comboBox.Items.AddRange(new object[] {
            "1采样(按要求)",
            "N采样",
            "连续采样"});
            this.sampleMode_comboBox.Location = new System.Drawing.Point(14, 41);
            this.sampleMode_comboBox.Name = "sampleMode_comboBox";
            this.sampleMode_comboBox.Size = new System.Drawing.Size(210, 20);
            this.sampleMode_comboBox.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(16, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "采集模式";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F);
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(240, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "待读取采样";
            // 
            // tabPage_trig
            // 
            this.tabPage_trig.Location = new System.Drawing.Point(4, 22);
            this.tabPage_trig.Name = "tabPage_trig";
            this.tabPage_trig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_trig.Size = new System.Drawing.Size(605, 401);
            this.tabPage_trig.TabIndex = 1;
            this.tabPage_trig.Text = "触发";
            this.tabPage_trig.UseVisualStyleBackColor = true;
            // 
            // tabPage_clock
            // 
            this.tabPage_clock.Controls.Add(this.groupBox2);
            this.tabPage_clock.Controls.Add(this.groupBox1);
            this.tabPage_clock.Controls.Add(this.SampMode_groupBox);
            this.tabPage_clock.Location = new System.Drawing.Point(4, 22);
            this.tabPage_clock.Name = "tabPage_clock";
            this.tabPage_clock.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_clock.Size = new System.Drawing.Size(605, 401);
            this.tabPage_clock.TabIndex = 2;
            this.tabPage_clock.Text = "高级定时";
            this.tabPage_clock.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.writeRegen_comboBox);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 9F);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox2.Location = new System.Drawing.Point(18, 223);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(574, 72);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "重生成设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(128, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "重生成模式";
            // 
            // writeRegen_comboBox
            // 
            this.writeRegen_comboBox.FormattingEnabled = true;
            this.writeRegen_comboBox.Items.AddRange(new object[] {
            "允许重生成",
            "不允许重生成"});
            this.writeRegen_comboBox.Location = new System.Drawing.Point(15, 29);
            this.writeRegen_comboBox.Name = "writeRegen_comboBox";
            this.writeRegen_comboBox.Size = new System.Drawing.Size(110, 20);
            this.writeRegen_comboBox.TabIndex = 2;
            this.writeRegen_comboBox.Text = "上升";
            this.writeRegen_comboBox.SelectedIndexChanged += new System.EventHandler(this.writeRegen_comboBox_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDown_timeout);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(15, 138);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(574, 73);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "其他定时设置";
            // 
            // numericUpDown_timeout
            // 
            this.numericUpDown_timeout.Location = new System.Drawing.Point(16, 31);
            this.numericUpDown_timeout.Name = "numericUpDown_timeout";
            this.numericUpDown_timeout.Size = new System.Drawing.Size(104, 21);
            this.numericUpDown_timeout.TabIndex = 2;
            this.numericUpDown_timeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_timeout.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_timeout.ValueChanged += new System.EventHandler(this.numericUpDown_timeout_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("宋体", 9F);
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(124, 36);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 12);
            this.label21.TabIndex = 1;
            this.label21.Text = "超时时间s";
            // 
            // SampMode_groupBox
            // 
            this.SampMode_groupBox.Controls.Add(this.sampClk_comboBox);
            this.SampMode_groupBox.Controls.Add(this.label5);
            this.SampMode_groupBox.Controls.Add(this.sampEdge_comboBox);
            this.SampMode_groupBox.Controls.Add(this.label4);
            this.SampMode_groupBox.ForeColor = System.Drawing.SystemColors.Highlight;
            this.SampMode_groupBox.Location = new System.Drawing.Point(14, 11);
            this.SampMode_groupBox.Name = "SampMode_groupBox";
            this.SampMode_groupBox.Size = new System.Drawing.Size(574, 117);
            this.SampMode_groupBox.TabIndex = 3;
            this.SampMode_groupBox.TabStop = false;
            this.SampMode_groupBox.Text = "采样时钟设置";
            // 
            // sampClk_comboBox
            // 
            this.sampClk_comboBox.FormattingEnabled = true;
            this.sampClk_comboBox.Location = new System.Drawing.Point(14, 21);
            this.sampClk_comboBox.Name = "sampClk_comboBox";
            this.sampClk_comboBox.Size = new System.Drawing.Size(111, 20);
            this.sampClk_comboBox.TabIndex = 4;
            this.sampClk_comboBox.SelectedIndexChanged += new System.EventHandler(this.sampClk_comboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(374, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "有效边沿";
            // 
            // sampEdge_comboBox
            // 
            this.sampEdge_comboBox.FormattingEnabled = true;
            this.sampEdge_comboBox.Items.AddRange(new object[] {
            "上升",
            "下降"});
            this.sampEdge_comboBox.Location = new System.Drawing.Point(270, 22);
            this.sampEdge_comboBox.Name = "sampEdge_comboBox";
            this.sampEdge_comboBox.Size = new System.Drawing.Size(98, 20);
            this.sampEdge_comboBox.TabIndex = 2;
            this.sampEdge_comboBox.Text = "上升";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(127, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "采样时钟源";
            // 
            // help_splitContainer
            // 
            this.help_splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.help_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.help_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.help_splitContainer.Name = "help_splitContainer";
            this.help_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.help_splitContainer.Size = new System.Drawing.Size(213, 704);
            this.help_splitContainer.SplitterDistance = 164;
            this.help_splitContainer.TabIndex = 0;
            // 
            // tool_toolStrip
            // 
            this.tool_toolStrip.AutoSize = false;
            this.tool_toolStrip.BackgroundImage = global::DIPanel.Properties.Resources.toolback;
            this.tool_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tool_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.save_toolStripButton,
            this.toolStripSeparator1,
            this.run_toolStripSplitButton,
            this.addChan_toolStripButton,
            this.deleteChan_toolStripButton,
            this.help_toolStripButton,
            this.toolStripSeparator2});
            this.tool_toolStrip.Location = new System.Drawing.Point(0, 0);
            this.tool_toolStrip.Name = "tool_toolStrip";
            this.tool_toolStrip.Size = new System.Drawing.Size(1010, 26);
            this.tool_toolStrip.TabIndex = 2;
            this.tool_toolStrip.Text = "tool_toolStrip";
            // 
            // save_toolStripButton
            // 
            this.save_toolStripButton.Image = global::DIPanel.Properties.Resources.save;
            this.save_toolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.save_toolStripButton.Name = "save_toolStripButton";
            this.save_toolStripButton.Size = new System.Drawing.Size(52, 23);
            this.save_toolStripButton.Text = "保存";
            this.save_toolStripButton.ToolTipText = "保存任务的所有改动";
            this.save_toolStripButton.Click += new System.EventHandler(this.save_toolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // run_toolStripSplitButton
            // 
            this.run_toolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abort_ToolStripMenuItem});
            this.run_toolStripSplitButton.Image = global::DIPanel.Properties.Resources.run;
            this.run_toolStripSplitButton.ImageTransparentColor = System.Drawing.Color.White;
            this.run_toolStripSplitButton.Name = "run_toolStripSplitButton";
            this.run_toolStripSplitButton.Size = new System.Drawing.Size(64, 23);
            this.run_toolStripSplitButton.Text = "运行";
            this.run_toolStripSplitButton.ButtonClick += new System.EventHandler(this.run_toolStripSplitButton_ButtonClick);
            // 
            // abort_ToolStripMenuItem
            // 
            this.abort_ToolStripMenuItem.Image = global::DIPanel.Properties.Resources.interrupt_Enable1;
            this.abort_ToolStripMenuItem.Name = "abort_ToolStripMenuItem";
            this.abort_ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.abort_ToolStripMenuItem.Text = "中止";
            this.abort_ToolStripMenuItem.Click += new System.EventHandler(this.abort_ToolStripMenuItem_Click);
            // 
            // addChan_toolStripButton
            // 
            this.addChan_toolStripButton.Image = global::DIPanel.Properties.Resources.addchan;
            this.addChan_toolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.addChan_toolStripButton.Name = "addChan_toolStripButton";
            this.addChan_toolStripButton.Size = new System.Drawing.Size(76, 23);
            this.addChan_toolStripButton.Text = "添加通道";
            this.addChan_toolStripButton.Click += new System.EventHandler(this.addChan_toolStripButton_Click);
            // 
            // deleteChan_toolStripButton
            // 
            this.deleteChan_toolStripButton.Image = global::DIPanel.Properties.Resources.deletechan;
            this.deleteChan_toolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.deleteChan_toolStripButton.Name = "deleteChan_toolStripButton";
            this.deleteChan_toolStripButton.Size = new System.Drawing.Size(76, 23);
            this.deleteChan_toolStripButton.Text = "删除通道";
            this.deleteChan_toolStripButton.Click += new System.EventHandler(this.deleteChan_toolStripButton_Click);
            // 
            // help_toolStripButton
            // 
            this.help_toolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.help_toolStripButton.Image = global::DIPanel.Properties.Resources.help;
            this.help_toolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.help_toolStripButton.Name = "help_toolStripButton";
            this.help_toolStripButton.Size = new System.Drawing.Size(76, 23);
            this.help_toolStripButton.Text = "显示帮助";
            this.help_toolStripButton.Visible = false;
            this.help_toolStripButton.Click += new System.EventHandler(this.help_toolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // DIPort_Panel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tool_toolStrip);
            this.Name = "DIPort_Panel";
            this.Size = new System.Drawing.Size(1010, 730);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.di_splitContainer.Panel1.ResumeLayout(false);
            this.di_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.di_splitContainer)).EndInit();
            this.di_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_error)).EndInit();
            this.diPort_tabControl.ResumeLayout(false);
            this.tabPage_config.ResumeLayout(false);
            this.chanConfi_groupBox.ResumeLayout(false);
            this.panel_diport.ResumeLayout(false);
            this.panel_diport.PerformLayout();
            this.tabControl_set.ResumeLayout(false);
            this.config_tabPage.ResumeLayout(false);
            this.config_tabPage.PerformLayout();
            this.sample_groupBox.ResumeLayout(false);
            this.sample_groupBox.PerformLayout();
            this.tabPage_clock.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timeout)).EndInit();
            this.SampMode_groupBox.ResumeLayout(false);
            this.SampMode_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.help_splitContainer)).EndInit();
            this.help_splitContainer.ResumeLayout(false);
            this.tool_toolStrip.ResumeLayout(false);
            this.tool_toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        public string DIPortTaskName
        {
            get { return m_taskName; }
            set { m_taskName = value; }
        }
        public string DIPortTaskType
        {
            get { return m_str; }
            set { m_str = value; }
        }
        /// <summary>
        /// The setter stores a new list copied from the array; a null array makes ToList throw
        /// ArgumentNullException.
        /// </summary>
        public string[] DIPortDeviceNames
        {
            get { return m_deviceNames.ToArray(); }
            set { m_deviceNames = value.ToList(); }
        }
        public string[] DIPortChannelNames
        {
            get { return m_channelNames.ToArray(); }
            set { m_channelNames = value.ToList(); }
        }
        public DeviceAttribute[] DIPortDeviceAttributes
        {
            get { return m_deviceAttribute.ToArray(); }
            set { m_deviceAttribute = value.ToList(); }
        }
        /// <summary>
        /// Returns a new array, but the entries inside it are the same elements that
        /// m_ChannelConfig holds.
        /// </summary>
        public DI_PortChannelConfig_Paras[] DIPortChannelConfig
        {
            get { return m_ChannelConfig.ToArray(); }
        }
        public SampParam DIPortSampleParam
        {
            get { return m_sampParam; }
        }
        /// <summary>
        /// m_RefreshTrigControls is null until InitForm has run, so reading this earlier throws.
        /// </summary>
        public TriggerParam DIPortTrigParam
        {
            get { return m_RefreshTrigControls.Value; }
        }

        /// <summary>
        /// Adds extended window-style bits to every window created for the control, and one more
        /// bit only when IsXpOr2003 is true.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                if (IsXpOr2003)
                {
                    cp.ExStyle |= 0x00080000;
                }
                return cp;
            }
        }
        /// <summary>
        /// True only on the NT platform with major version 5 and a minor version other than 0.
        /// </summary>
        private bool IsXpOr2003
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                Version vs = os.Version;
                if (os.Platform == PlatformID.Win32NT)
                {
                    if ((vs.Major == 5) && (vs.Minor != 0))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds only the controls; InitForm has not run, so the trigger control, the dialogs and
        /// the channel list are not set up.
        /// </summary>
        public DIPort_Panel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 参数构造函数
        /// </summary>
        /// <param name="taskName">任务名</param>
        /// <param name="taskStr">任务类型</param>
        /// <param name="deviceNames">设备列表</param>
        /// <param name="channelNames">通道列表</param>
        /// <param name="deviceAttributes"> 设备属性</param>
        public DIPort_Panel(string taskName, string taskStr, List<string> deviceNames, List<string> channelNames, List<DeviceAttribute> deviceAttributes)
        {
            // Controls must exist before InitForm, which fills and reads them.
            InitializeComponent();
            m_taskName = taskName;
            m_str = taskStr;
            // The lists are stored by reference, not copied, so GetChannelNamesList later clears
            // and refills the caller's channel list.
            m_deviceNames = deviceNames;
            m_channelNames = channelNames;
            m_deviceAttribute = deviceAttributes;
            // Requires at least one channel name and a matching device entry, since
            // InitSampleParam reads m_channelNames[0] and m_deviceAttribute[m_deviceID].
            InitForm();
        }

        /// <summary>
        /// 初始化对话框
        /// </summary>
        public void InitForm()
        {
            // Must come first: it finds m_deviceID and builds m_ChannelConfig from the passed
            // names, and every later step reads these.
            InitSampleParam();

            // Rebuilds the name lists from m_ChannelConfig, so from here on they hold the ports
            // that have settings.
            GetChannelNamesList();

            // The X axis depends on samplePerChan, which InitSampleParam has just read from the
            // text box.
            ConfigChart_X();
            chart1.Series.Clear();
            ConfigChart_Y_CheckArray();

            InfoCtrl = new Control[]{
               sampleMode_comboBox,
               sampClk_comboBox,
               sampEdge_comboBox,
               numericUpDown_timeout
            };
            // Handlers are attached only after InitSampleParam has set up the combo boxes, so its
            // selections do not run ConfigCtrl_TextChanged.
            for (var i = 0; i < InfoCtrl.Length; i++)
            {
                InfoCtrl[i].TextChanged += new EventHandler(ConfigCtrl_TextChanged);
            }
            // The number boxes are applied only when focus leaves them, so partly typed text is
            // not parsed.
            textBox_samplelen.LostFocus +=new EventHandler(textBox_samplelen_LostFocus);
            textBox_samplerate.LostFocus +=new EventHandler(textBox_samplerate_LostFocus);

            //帮助界面初始化设置
            m_HelpUpFrm = new FormHelp(0);
            // Sizes are taken before docking, when the help form still has its own size.
            m_FrmWidth = this.Width;
            m_FrmHeight = this.Height;
            m_FrmHelpWidth = m_HelpUpFrm.Width;
            m_FrmHelpHeight = m_HelpUpFrm.Height;
            // The help form raises these to ask to float or dock, and to set how much of the split
            // it takes.
            m_HelpUpFrm.ShowUpdate += new FormHelp.ShowTypeUpdate(ChangeHelpFormShowType);
            m_HelpUpFrm.ShowPart += new FormHelp.FormHidePart(HelpFormCollapseType);
            
            //显示Help窗口
            HelpFormDock();

            m_HelpTip = new FormTip();
            m_FrmTipWidth = m_HelpTip.Width;
            m_FrmTipHeight = m_HelpTip.Height;
            m_HelpTip.ShowUpdate += new FormTip.ShowTypeUpdate(ChangeTipFormShowType);
            m_HelpTip.ShowPart += new FormTip.FormHidePart(TipFormCollapseType);

            //显示Tip窗口
            TipFormDock();

            //代理调用
            m_ShowErrorDelegate = new ShowError(ShowErrorInfo);

            // The channel operation form reports add, modify, delete, select, rename and reorder
            // requests back to the delegate methods of this panel.
            m_ChanOperationFrm = new FormChannelOperation();
            m_ChanOperationFrm.ShowDetailDelegate += new FormChannelOperation.ShowDetailOrNot_Delegate(ShowChannelDetail);
            m_ChanOperationFrm.AddChannelDelegate += new FormChannelOperation.AddChannel_Delegate(AddChannel_Delegate);
            m_ChanOperationFrm.ModifyChannelDelegate += new FormChannelOperation.ModifyChannel_Delegate(ModifyChannel_Delegate);
            m_ChanOperationFrm.DeleteChannelDelegate += new FormChannelOperation.DeleteChannel_Delegate(DeleteChannel_Delegate);
            m_ChanOperationFrm.SelectChannelDelegate += new FormChannelOperation.SelectChannel_Delegate(SelectChannel_Delegate);
            m_ChanOperationFrm.ReNameChannelDelegate += new FormChannelOperation.ReNameChannel_Delegate(ReNameChannel_Delegate);
            m_ChanOperationFrm.UpDownChannelDelegate += new FormChannelOperation.UpDownChannel_Delegate(ChangeChannelSequence_Delegate);
            // TopLevel must be false before setting Parent, because a top-level form cannot be
            // added to another control.
            m_ChanOperationFrm.Location = new Point(chanConfi_groupBox.Location.X + 2, chanConfi_groupBox.Location.Y + 12);
            m_ChanOperationFrm.TopLevel = false;
            m_ChanOperationFrm.Parent = chanConfi_groupBox;
            // Makes the selection the same list object as all channel names, so every port starts
            // out selected.
            m_channelNamesSelected = m_channelNames;
            // Fills the form with the alias, port name and device type of every port; the three
            // lists line up by index.
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType, m_channelNamesSelected, 0);
            m_ChanOperationFrm.Show();

            // m_bShowHelp starts false and the help button is hidden, so the help area stays
            // collapsed.
            HelpFormShowOrNot();

            //---------------“触发”部分---------------//
            m_RefreshTrigControls = new RefreshTrigControls(m_deviceNames[m_deviceID]);
            // The trigger control fills the trigger tab, which has no other controls.
            tabPage_trig.Controls.Add(m_RefreshTrigControls);
            m_RefreshTrigControls.Location = new Point(0, 0);
            m_RefreshTrigControls.Show();
            m_RefreshTrigControls.RefreshTrigItems(m_deviceAttribute[m_deviceID], 3);
            //---------------------------------------------------//
            // Only the task's device is offered, as the list's add offers it, so a task stays on one
            // card.
            List<string> devNames;
            List<DeviceAttribute> devAttribute;
            GetProDeviceNameList(out devNames, out devAttribute);
            //-------------配置“添加”通道对话框-------------//
            m_AddPhysicalFrm = new AddChannelToTaskForm(4, devNames, m_channelNames, devAttribute);
            // This dialog stays in use for the toolbar's add button; AddChannel_Delegate builds a
            // new one each time.
            m_AddPhysicalFrm.AddNewChanNamesDelegate += new AddChannelToTaskForm.AddNewChannelNames(AddNewChannelNamesToList);
            //-------------配置“修改”通道对话框-------------//
            m_ModifyChanFrm = new ModifyChannelToTaskForm(4, devNames, m_channelNames, devAttribute);
            // Kept until ModifyChannel_Delegate replaces it with a new dialog for each edit.
            m_ModifyChanFrm.ModifyChannelNamesDelegate += new ModifyChannelToTaskForm.ModifyChannelNames(ModifyChannelNamesToList);
        }
        /// <summary>
        /// Loads saved settings into a panel that InitForm has already set up. Setting the controls
        /// fires their change handlers, which write the same values back into m_sampParam, so
        /// m_sampParam is assigned before the controls.
        /// </summary>
        public void InitFormFromFile(List<DI_PortChannelConfig_Paras> paras, SampParam samplePara, TriggerParam trigPara)
        {
            // The list is deep-copied, so edits in the panel do not change the caller's list.
            m_ChannelConfig = m_ListDeepCopy.Clone<DI_PortChannelConfig_Paras>(paras);
            GetChannelNamesList();
            // The selection passed here is m_channelNames itself, so every loaded port shows as
            // selected.
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType, m_channelNames, 0);
            ConfigChart_Y_CheckArray();
            m_sampParam = samplePara;
            // Trigger values are set before InitTrigControls, which is called last to update the
            // trigger page from them.
            m_RefreshTrigControls.Value = trigPara;
            // Selects the saved mode by its text, since the entries depend on the modes the device
            // offers.
            switch (m_sampParam.sampleMode)
            {
                case SampleQuantityMode.FiniteSamples: sampleMode_comboBox.SelectedItem = "N采样";
                    break;
                case SampleQuantityMode.ContinuousSamples: sampleMode_comboBox.SelectedItem = "连续采样";
                    break;
                default: sampleMode_comboBox.SelectedIndex = 0;
                    break;
            }
            // Setting Text does not fire LostFocus, so these lines only show values that
            // m_sampParam already holds.
            textBox_samplelen.Text = m_sampParam.samplePerChan.ToString();
            textBox_samplerate.Text = m_sampParam.sampleRate.ToString();
            // An empty source selects the first entry of the list RefreshClockSource built.
            if (m_sampParam.clkSource == "")
            {
                sampClk_comboBox.SelectedIndex = 0;
            }
            else
            {
                // Only the terminal name is shown; for example "/Dev1/PFI0" becomes "PFI0", and
                // the clock handlers rebuild the full path from it.
                sampClk_comboBox.Text = m_sampParam.clkSource.Substring(m_sampParam.clkSource.LastIndexOf("/") + 1);
            }
            // Every edge other than Rising shows as the second entry.
            if (m_sampParam.edge == SampleClockActiveEdge.Rising) sampEdge_comboBox.SelectedIndex = 0;
            else sampEdge_comboBox.SelectedIndex = 1;
            // This fires ValueChanged, which writes the same timeout back into m_sampParam.
            numericUpDown_timeout.Value = Convert.ToDecimal(m_sampParam.timeout);
            if (m_sampParam.regenMode == WriteRegenMode.AllowRegeneration)
            {
                writeRegen_comboBox.SelectedIndex = 0;
            }
            else
            {
                writeRegen_comboBox.SelectedIndex = 1;
            }

            m_RefreshTrigControls.InitTrigControls();
        }
        /// <summary>
        /// 根据channelConfig对象列表分解出channelNames列表以及channelAlternateNames列表
        /// </summary>
        private void GetChannelNamesList()
        {
            // Clears and refills the three lists in m_ChannelConfig's order, so an empty
            // configuration leaves them empty.
            m_channelAnotherNames.Clear();
            m_channelNames.Clear();
            m_DevType.Clear();
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                m_channelAnotherNames.Add(m_ChannelConfig[i].channelAnotherName);
                m_channelNames.Add(m_ChannelConfig[i].portName);
                m_DevType.Add(m_ChannelConfig[i].devTypeForChannel);
            }

        }
        /// <summary>
        /// 删除指定通道信息
        /// </summary>
        /// <param name="channelNames"></param>
        private void DeleteChannels(List<string> channelNames)
        {
            // During a run, this makes the worker's loop end and the next read rebuild the task
            // without the deleted ports.
            if (m_sampling)
            {
                m_channelChanged = true;
            }
            for (int i = 0; i < channelNames.Count; i++)
            {
                // Searches from the end and stops at the first match, so each listed name removes
                // one entry, and names not in the list remove nothing.
                for (int j = m_ChannelConfig.Count - 1; j >= 0; j--)
                {
                    if (m_ChannelConfig[j].portName == channelNames[i])
                    {
                        m_ChannelConfig.Remove(m_ChannelConfig[j]);
                        break;
                    }
                }
            }
            GetChannelNamesList();
            ConfigChart_Y_CheckArray();
            // Once the list is empty, alias numbering starts again at the bare m_str.
            if (m_ChannelConfig.Count == 0) m_ChannelNamesIndex = 0;
        }
        /// <summary>
        /// 初始化采样参数
        /// </summary>
        private void InitSampleParam()
        {
            // Matches the device part of the first channel name with the part of each device name
            // before "("; for example "Dev1/Port0" matches "Dev1(T)". With no match, m_deviceID
            // stays 0.
            for (var i = 0; i < m_deviceNames.Count; i++)
            {
                if (m_channelNames[0].Substring(0, m_channelNames[0].IndexOf("/")) == m_deviceNames[i].Substring(0, m_deviceNames[i].IndexOf("(")))
                {
                    m_deviceID = i;
                }
            }
            for (int i = 0; i < m_channelNames.Count; i++)
            {
                var value = new List<int>();
                // m_currentPortInfo is reused for every port, so lineCount keeps the previous
                // port's count if no PortN name below matches.
                m_currentPortInfo.portName = m_channelNames[i];
                // Aliases follow m_ChannelNamesIndex: with m_str "DI", three ports get "DI",
                // "DI_0" and "DI_1".
                if (m_ChannelNamesIndex == 0)//m_ChannelNamesIndex等于0是新建任务时默认的情况
                {
                    m_currentPortInfo.channelAnotherName = m_str;
                    m_ChannelNamesIndex++;
                }
                else
                {
                    m_currentPortInfo.channelAnotherName = m_str + "_" + (m_ChannelNamesIndex - 1).ToString();
                    m_ChannelNamesIndex++;
                }
                // The device type is the text between the parentheses of the matching device name,
                // for example "T" from "Dev1(T)".
                foreach (string str in m_deviceNames)
                {
                    if (m_channelNames[i].Substring(0, m_channelNames[i].IndexOf("/")) == str.Substring(0, str.IndexOf("(")))
                    {
                        m_currentPortInfo.devTypeForChannel = str.Substring(str.IndexOf("(") + 1, str.IndexOf(")") - str.IndexOf("(") - 1);
                    }
                }
                // The port number comes from the "PortN" text after "/", and the count for that
                // number comes from iDIOLLines; for example "Dev1/Port1" takes iDIOLLines[1].
                for (int j = 0; j < m_deviceAttribute[m_deviceID].iDIOPortMax; j++)
                {
                    var portname = m_channelNames[i].Substring(m_channelNames[i].IndexOf("/") + 1);
                    if (portname == ("Port" + j.ToString()))
                    {
                        m_currentPortInfo.lineCount = m_deviceAttribute[m_deviceID].iDIOLLines[j];
                        break;
                    }
                }
                // Each line starts with factor 0, that is, not inverted.
                for (int j = 0; j < m_currentPortInfo.lineCount; j++)
                {
                    value.Add(0);
                }
                m_currentPortInfo.factors = value;
                m_ChannelConfig.Add(m_currentPortInfo);
            }
            // The single-sample entry is always offered; the other two depend on the device's
            // supported modes.
            sampleMode_comboBox.Items.Clear();
            sampleMode_comboBox.Items.Add("1采样(按要求)");
            string[] sampMode = new string[] { "N采样", "连续采样" };
            for (var i = 0; i < sampMode.Length; i++)
            {
                // Bit 0 of nSampleMode[3] enables "N采样" and bit 1 enables "连续采样"; for example a
                // value of 2 offers only continuous sampling after the single-sample entry.
                if ((m_deviceAttribute[m_deviceID].nSampleMode[3] & (1 << i)) == (1 << i))
                {
                    sampleMode_comboBox.Items.Add(sampMode[i]);
                }
            }
            // The single-sample mode is selected, so the LED array is shown and the chart is
            // hidden.
            sampleMode_comboBox.SelectedIndex = 0;

            OneSample_ledArray.Visible = true;
            chart1.Visible = false;

            //初始化采样控制参数
            m_sampParam.sampleMode = SampleQuantityMode.None;
            // Reads the designer's defaults of 10000 Hz and 100 samples; non-numeric text there
            // would throw from Convert.
            m_sampParam.sampleRate = Convert.ToDouble(textBox_samplerate.Text);
            m_sampParam.samplePerChan = Convert.ToInt32(textBox_samplelen.Text);
            // Items are appended without clearing the list, so this runs once, on a combo box that
            // starts empty.
            RefreshClockSource();
            sampClk_comboBox.SelectedIndex = 0;
            // Selecting index 0 above fires sampClk_comboBox_SelectedIndexChanged, which may
            // already have set a path; this line sets the empty internal source again.
            m_sampParam.clkSource = "";//此处需要注意：时钟源可缺省，使用内部时钟源时，时钟源为空
            m_sampParam.timeout = 10.0;
            m_sampParam.edge = SampleClockActiveEdge.Rising;
            m_sampParam.regenMode = WriteRegenMode.AllowRegeneration;
        }
        /// <summary>
        /// 检查采样时钟源地可用性
        /// </summary>
        private void RefreshClockSource()
        {
            // These are the bit positions in nSupportTerm that enable the clock-source groups 内部,
            // PFI, PXITrig and RTSI, in the order of the cases below.
            int[] termBits = new int[] { 0, 5, 7, 11 };//采样时钟源的索引
            // Each set bit adds its group in turn, so the order in the combo box follows termBits.
            for (int i = 0; i < termBits.Length; i++)
            {
                if ((m_deviceAttribute[m_deviceID].nSupportTerm & 1 << termBits[i]) == (1 << termBits[i]))
                {
                    switch (i)
                    {
                        case 0: sampClk_comboBox.Items.Add("内部"); break;
                        case 1:
                            {
                                // One PFI entry per terminal the device reports; a count of 0 adds
                                // none.
                                for (int j = 0; j < m_deviceAttribute[m_deviceID].iPFINum; j++)
                                {
                                    sampClk_comboBox.Items.Add("PFI" + j.ToString());
                                }
                                break;
                            }
                        case 2: sampClk_comboBox.Items.Add("PXITrig"); break;
                        case 3:
                            {
                                // The RTSI group always adds RTSI0 to RTSI7.
                                for (int j = 0; j < 8; j++)
                                {
                                    sampClk_comboBox.Items.Add("RTSI" + j.ToString());
                                }
                                break;
                            }
                        default: break;
                    }
                }
            }
        }
        /// <summary>
        /// Applies the sample count when the box loses focus.
        /// </summary>
        private void textBox_samplelen_LostFocus(object sender, EventArgs e)
        {
            int samplePerChan;
            // Text that is no whole number puts the last value back.
            if (!int.TryParse(textBox_samplelen.Text, out samplePerChan))
            {
                textBox_samplelen.Text = m_sampParam.samplePerChan.ToString();
                return;
            }
            // Marks the change so that a running loop ends and the run handler takes over.
            m_ParamChanged = true;
            m_sampParam.samplePerChan = samplePerChan;
            // The X range depends on the sample count, so it is refreshed at once.
            ConfigChart_X();
        }
        /// <summary>
        /// Applies the sample rate; it takes effect at the next run, when ConfigTimeandTrig applies
        /// the timing settings.
        /// </summary>
        private void textBox_samplerate_LostFocus(object sender, EventArgs e)
        {
            double sampleRate;
            // Text that is no number puts the last value back.
            if (!double.TryParse(textBox_samplerate.Text, out sampleRate))
            {
                textBox_samplerate.Text = m_sampParam.sampleRate.ToString();
                return;
            }
            m_ParamChanged = true;
            m_sampParam.sampleRate = sampleRate;
        }
        /// <summary>
        /// Finds which control raised the event by its place in InfoCtrl and updates the matching
        /// field of m_sampParam.
        /// </summary>
        private void ConfigCtrl_TextChanged(object sender, EventArgs e)
        {
            for (var i = 0; i < InfoCtrl.Length; i++)
            {
                if (sender.Equals(InfoCtrl[i]))
                {
                    switch (i)
                    {
                        case 0:
                            // A mode change during a run ends the worker's loop, and the next read
                            // rebuilds the task.
                            if (m_sampling)
                            {
                                m_channelChanged = true;
                            }
                            // Enables or disables the controls that matter only to clocked modes.
                            ConfigSampModeRelatedCtrlStatus(sampleMode_comboBox.Text);//每当采样模式改变时都要调用该方法
                            GetSampleModeValue(); break;
                        // Non-internal sources are stored as "/Device/Terminal", for example
                        // "/Dev1/PFI0", and "内部" as "", as SelectedIndexChanged stores them.
                        case 1: m_sampParam.clkSource = sampClk_comboBox.Text == "内部" ? "" : "/" + m_deviceNames[m_deviceID].Substring(0, m_deviceNames[m_deviceID].IndexOf("(")) + "/" + sampClk_comboBox.Text; break;
                        // Index 0 is rising; every other index, -1 included, is falling.
                        case 2: m_sampParam.edge = sampEdge_comboBox.SelectedIndex == 0 ? SampleClockActiveEdge.Rising : SampleClockActiveEdge.Falling; break;
                        case 3: m_sampParam.timeout = Convert.ToDouble(numericUpDown_timeout.Text); break;
                        default: break;
                    }
                }
            }
        }
        /// <summary>
        /// 根据采样模式状态设置相关参数状态
        /// </summary>
        private void ConfigSampModeRelatedCtrlStatus(string itemText)
        {
            // Only the two clocked modes enable clock, edge, count, regeneration and rate; every
            // other text, single-sample included, disables them and shows the LEDs.
            switch (itemText)
            {
                case "N采样":
                case "连续采样":
                    sampClk_comboBox.Enabled = true;
                    sampEdge_comboBox.Enabled = true;
                    textBox_samplelen.Enabled = true;
                    writeRegen_comboBox.Enabled = true;
                    textBox_samplerate.Enabled = true;
                    chart1.Visible = true;
                    OneSample_ledArray.Visible = false;
                    break;
                default:
                    sampClk_comboBox.Enabled = false;
                    sampEdge_comboBox.Enabled = false;
                    textBox_samplelen.Enabled = false;
                    writeRegen_comboBox.Enabled = false;
                    textBox_samplerate.Enabled = false;
                    chart1.Visible = false;
                    OneSample_ledArray.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// Maps the mode text to the SampleQuantityMode that ReadData switches on; unknown text
        /// counts as single-sample.
        /// </summary>
        private void GetSampleModeValue()
        {
            switch (sampleMode_comboBox.Text)
            {
                case "N采样":
                    m_sampParam.sampleMode = SampleQuantityMode.FiniteSamples;
                    chart1.Visible = true;
                    OneSample_ledArray.Visible = false;
                    break;
                case "连续采样":
                    m_sampParam.sampleMode = SampleQuantityMode.ContinuousSamples;
                    chart1.Visible = true;
                    OneSample_ledArray.Visible = false;
                    break;
                default:
                    m_sampParam.sampleMode = SampleQuantityMode.None;
                    chart1.Visible = false;
                    OneSample_ledArray.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// The X range is 0 to samplePerChan for counts up to 50, and 0 to 49 above that; for
        /// example 30 gives 0–30 and 100 gives 0–49. Ticks fall every 5 samples.
        /// </summary>
        private void ConfigChart_X()
        {
            chart1.ChartAreas[0].AxisX.Minimum = 0.0;
            chart1.ChartAreas[0].AxisX.Interval = 5.0;
            if (m_sampParam.samplePerChan > 50)
            {
                chart1.ChartAreas[0].AxisX.Maximum = 49.0;
            }
            else
            {
                chart1.ChartAreas[0].AxisX.Maximum = m_sampParam.samplePerChan;
            }
        }
        /// <summary>
        /// Gives each line its own band of 3 units on the Y axis. For example, 2 ports of 8 lines
        /// make 16 lines, so the axis runs from -1 to 47, and lines named "Dev1/Port0/line0" to
        /// "Dev1/Port1/line7".
        /// </summary>
        private void ConfigChart_Y_CheckArray()
        {
            var totalLineCount = 0;
            var portLinesList = new List<string>();
            for (var i = 0; i < m_ChannelConfig.Count; i++)
            {
                totalLineCount += m_ChannelConfig[i].lineCount;
                for (int j = 0; j < m_ChannelConfig[i].lineCount; j++)
                {
                    portLinesList.Add(m_ChannelConfig[i].portName + "/line" + j.ToString());
                }
            }
            // DataCalculate draws line j at 3j or 3j + 1, so the range -1 to 3n − 1 leaves one
            // unit of space around each trace.
            chart1.ChartAreas[0].AxisY.Maximum = -1 + totalLineCount * 3;
            chart1.ChartAreas[0].AxisY.Minimum = -1.0;
            chart1.ChartAreas[0].AxisY.Interval = 3.0;

            chart1.Series.Clear();
            for (var i = 0; i < totalLineCount; i++)
            {
                // Series are created in line order, which is the order DrawLineForm uses when it
                // binds data to Series[i].
                chart1.Series.Add(portLinesList[i]);
                chart1.Series[i].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
                chart1.Series[i].BorderWidth = 2;
            }
            chart1.Legends[0].Enabled = false;

            // With no ports, the LED array is set to zero LEDs.
            OneSample_ledArray.Dimension = Convert.ToUInt32(totalLineCount);
            OneSample_ledArray.LabText = portLinesList.ToArray();
        }
        /// <summary>
        /// The help side panel is visible only while m_bShowHelp is true.
        /// </summary>
        private void HelpFormShowOrNot()
        {
            this.splitContainer1.Panel2Collapsed = !m_bShowHelp;
        }
        /// <summary>
        /// Floats the help form as a sizable top-level window and collapses its docking area.
        /// </summary>
        private void HelpFormFloat()
        {
            //设置为顶级窗体
            help_splitContainer.Panel1Collapsed = true;
            help_splitContainer.Panel1.Controls.Remove(m_HelpUpFrm);
            m_HelpUpFrm.FormBorderStyle = FormBorderStyle.Sizable;
            m_HelpUpFrm.Dock = DockStyle.None;
            // Centres the form on the panel with sizes taken in InitForm. For example, a 1010×730
            // panel and a 300×400 form give an offset of (355, 165) from the panel's location.
            m_HelpUpFrm.Location = new Point(this.Location.X + m_FrmWidth / 2 - m_FrmHelpWidth / 2,
                                             this.Location.Y + m_FrmHeight / 2 - m_FrmHelpHeight / 2);
            m_HelpUpFrm.TopLevel = true;
            m_HelpUpFrm.Show();
        }
        /// <summary>
        /// The form must stop being top-level before it can be added to the split panel.
        /// </summary>
        private void HelpFormDock()
        {
            //设置为停泊窗体
            m_HelpUpFrm.TopLevel = false;
            m_HelpUpFrm.FormBorderStyle = FormBorderStyle.None;
            help_splitContainer.Panel1Collapsed = false;
            help_splitContainer.Panel1.Controls.Add(m_HelpUpFrm);
            m_HelpUpFrm.Dock = DockStyle.Fill;
            m_HelpUpFrm.Show();
        }
        /// <summary>
        /// Same steps as HelpFormFloat, for the tip form in the lower half of the split.
        /// </summary>
        private void TipFormFloat()
        {
            //设置为顶级窗体
            help_splitContainer.Panel2Collapsed = true;
            help_splitContainer.Panel2.Controls.Remove(m_HelpTip);
            m_HelpTip.FormBorderStyle = FormBorderStyle.Sizable;
            m_HelpTip.Dock = DockStyle.None;
            m_HelpTip.Location = new Point(this.Location.X + m_FrmWidth / 2 - m_FrmTipWidth / 2,
                                             this.Location.Y + m_FrmHeight / 2 - m_FrmTipHeight / 2);
            m_HelpTip.TopLevel = true;
            m_HelpTip.Show();
        }
        /// <summary>
        /// Same steps as HelpFormDock, for the lower half of the split.
        /// </summary>
        private void TipFormDock()
        {
            //设置为停泊窗体
            m_HelpTip.TopLevel = false;
            m_HelpTip.FormBorderStyle = FormBorderStyle.None;
            help_splitContainer.Panel2Collapsed = false;
            help_splitContainer.Panel2.Controls.Add(m_HelpTip);
            m_HelpTip.Dock = DockStyle.Fill;
            m_HelpTip.Show();
        }
        /// <summary>
        /// The form is hidden first, so it does not show while its border and parent change.
        /// </summary>
        public void ChangeHelpFormShowType(bool bFloat)
        {
            m_HelpUpFrm.Hide();
            //根据浮动状态进行设置并显示
            if (bFloat == true)
            {
                HelpFormFloat();
            }
            else
            {
                HelpFormDock();
            }
        }
        public void ChangeTipFormShowType(bool bFloat)
        {
            m_HelpTip.Hide();
            //根据浮动状态进行设置并显示
            if (bFloat == true)
            {
                TipFormFloat();
            }
            else
            {
                TipFormDock();
            }
        }
        /// <summary>
        /// The help form sets how tall the upper half is.
        /// </summary>
        public void HelpFormCollapseType(int height)//设置Help窗口显示
        {
            help_splitContainer.SplitterDistance = height;
        }
        /// <summary>
        /// The height counts from the bottom; for example a 704-pixel split and a 200-pixel tip put
        /// the splitter at 504.
        /// </summary>
        public void TipFormCollapseType(int height)//设置Tip窗口显示
        {
            help_splitContainer.SplitterDistance = help_splitContainer.Height - height;
        }
        /// <summary>
        /// 返回ChanOperation form是否显示通道详细设置
        /// </summary>
        /// <param name="bFlag"></param>
        public void ShowChannelDetail(bool bFlag)
        {

            // The port settings panel is hidden while the operation form shows its own channel
            // details.
            if (bFlag == true)
            {
                title_label.Visible = false;
                panel_diport.Visible = false;
            }
            else
            {
                title_label.Visible = true;
                panel_diport.Visible = true;
            }
        }
        /// <summary>
        /// m_ChanOperationFrm Add按钮委托事件
        /// </summary>
        public void AddChannel_Delegate()
        {
            // Builds a new add dialog for each request, limited by GetProDeviceNameList to the
            // task's device once ports exist.
            List<string> pNames;
            List<DeviceAttribute> attribute;
            GetProDeviceNameList(out pNames, out attribute);

            m_AddPhysicalFrm = new AddChannelToTaskForm(4, pNames, m_channelNames, attribute);
            m_AddPhysicalFrm.AddNewChanNamesDelegate += new AddChannelToTaskForm.AddNewChannelNames(AddNewChannelNamesToList);
            m_AddPhysicalFrm.ChannelType = 6;
            m_AddPhysicalFrm.UpdateControl();
            m_AddPhysicalFrm.Show();
        }
        /// <summary>
        /// m_ChanOperationFrm Delete按钮委托事件
        /// </summary>
        /// <param name="channelNames"></param>
        public void DeleteChannel_Delegate(List<string> channelNames)
        {

            // A null list means nothing to delete.
            if (channelNames == null) return;

            DeleteChannels(channelNames);
            // Moves the selection back by one when it now points past the end; for example, with 3
            // ports and index 2, deleting one leaves index 1.
            if (m_ChannelConfig.Count < m_channelID + 1)
            {
                m_channelID -= 1;
            }
        }
        /// <summary>
        /// m_ChanOperationFrm Modify按钮委托事件
        /// </summary>
        /// <param name="oldChannelNames"></param>
        public void ModifyChannel_Delegate(List<string> oldChannelNames)
        {
            // With an empty list there is nothing to change, so no dialog opens.
            if (oldChannelNames.Count == 0)
            {
                MessageBox.Show("无可调整通道");

                return;
            }

            List<string> pNames;
            List<DeviceAttribute> attribute;
            GetProDeviceNameList(out pNames, out attribute);

            // A new dialog is built each time, so it sees the current port list; the earlier one
            // is no longer used.
            m_ModifyChanFrm = new ModifyChannelToTaskForm(4, pNames, m_channelNames, attribute);
            m_ModifyChanFrm.ModifyChannelNamesDelegate += new ModifyChannelToTaskForm.ModifyChannelNames(ModifyChannelNamesToList);

            m_ModifyChanFrm.SetOldChannelName(oldChannelNames);
            m_ModifyChanFrm.UpdateControl();
            m_ModifyChanFrm.Show();
        }
        /// <summary>
        /// m_ChanOperationFrm选择通道委托事件，此方法只为在DI_Port任务中显示
        /// </summary>
        /// <param name="channelName"></param>
        public void SelectChannel_Delegate(List<string> channelName)
        {
            // Needs at least one name. If no port matches the first name, m_channelID keeps its
            // last value.
            m_channelNamesSelected = channelName;
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                if (m_ChannelConfig[i].portName == channelName[0])
                {
                    m_channelID = i;
                    break;
                }
            }
            // Shows the inversion state only when one port is selected, so that a selection of
            // several ports does not spread the first one's state to the rest.
            if (channelName.Count == 1)
                portReserved_CheckBox.Checked = m_ChannelConfig[m_channelID].portReserved;
        }
        /// <summary>
        /// ChanOperationForm窗口委托，用来重命名通道
        /// </summary>
        /// <param name="newName">新名称</param>
        private void ReNameChannel_Delegate(string newName)
        {
            // Rebuilds m_channelAnotherNames. channelAnotherNames is that same list, so removing the
            // selected names from it leaves only the names the new name must not collide with.
            GetChannelNamesList();
            // Removing from this list removes from m_channelAnotherNames too; the next
            // GetChannelNamesList rebuilds it.
            List<string> channelAnotherNames = m_channelAnotherNames;
            var indexList = new List<int>();
            if (m_channelNamesSelected.Count > 0)
            {
                foreach (var item in m_channelNamesSelected)
                {
                    for (int j = 0; j < m_ChannelConfig.Count; j++)
                    {
                        if (m_ChannelConfig[j].portName == item)
                        {
                            channelAnotherNames.Remove(m_ChannelConfig[j].channelAnotherName);
                            indexList.Add(j);
                            break;
                        }
                    }
                }
                // A single port takes the new name as it is, unless another port already uses it.
                if (m_channelNamesSelected.Count == 1)
                {
                    if (channelAnotherNames.Contains(newName))
                    {
                        MessageBox.Show("通道名称已存在。任务中不允许使用重复名称。");
                        return;
                    }
                    DI_PortChannelConfig_Paras configInfo = m_ChannelConfig[indexList[0]];
                    configInfo.channelAnotherName = newName;
                    m_ChannelConfig[indexList[0]] = configInfo;
                }
                else
                {
                    // Several ports get numbered names after the highest existing number. For
                    // example, with "A_0" and "A_2" among the other names, renaming two ports to
                    // "A" gives "A_3" and "A_4"; with none, "A_0" and "A_1".
                    int num = -1;
                    foreach (var s in channelAnotherNames)
                    {
                        if (s.Contains(newName + "_"))//只在名称为m_strName_*时，选择比较数字大小
                        {
                            // Only numeric suffixes with no further "_" are compared.
                            int suffix;
                            if (!s.Substring((newName + "_").Length).Contains("_"))
                            {
                                if (int.TryParse(s.Substring((newName + "_").Length), out suffix) && suffix > num)
                                {
                                    num = suffix;
                                }
                            }
                        }
                    }

                    // indexList follows the order of the selection, so the first selected port
                    // gets the lowest number.
                    for (var i = 0; i < indexList.Count; i++)
                    {
                        DI_PortChannelConfig_Paras configInfo = m_ChannelConfig[indexList[i]];
                        configInfo.channelAnotherName = newName + "_" + (num + 1 + i).ToString();
                        m_ChannelConfig[indexList[i]] = configInfo;
                    }
                }
            }
            // Refreshes the operation form with the new aliases and keeps the same selection.
            GetChannelNamesList();
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType, m_channelNamesSelected
                , 0);
        }
        /// <summary>
        /// ChanOperationForm窗口委托，用来调整通道顺序
        /// </summary>
        /// <param name="num">存着的是m_ChannelConfig中的ID值</param>
        private void ChangeChannelSequence_Delegate(List<int> num)
        {
            // Copies the old order before the list is cleared, so the indices in num still refer
            // to it.
            var newList = new List<DI_PortChannelConfig_Paras>();

            foreach (var item in m_ChannelConfig)
            {
                newList.Add(item);
            }
            m_ChannelConfig.Clear();

            // num holds old indices in the new order; for example [2, 0, 1] moves the third port
            // to the front. The new list holds only the entries that num names.
            foreach (var i in num)
            {
                m_ChannelConfig.Add(newList[i]);
            }

            // Series and LED labels follow the new line order; the name lists are not rebuilt
            // here.
            ConfigChart_Y_CheckArray();
            if (m_sampling)
            {
                m_channelChanged = true;
            }
        }
        private bool IsAddNewDevice(int mode, List<string> newNames)
        {
            // Returns true and shows a message when the names cover more than one device. Mode 0
            // reads the device from the text before "(", as in "Dev1(T)/Port0"; any other mode
            // reads it from the text before "/".
            var bNew = false;
            var deviceNameList = new List<string>();
            foreach (string name in newNames)
            {
                if (mode == 0)
                {
                    if (!deviceNameList.Contains(name.Substring(0, name.IndexOf("("))))
                    {
                        deviceNameList.Add(name.Substring(0, name.IndexOf("(")));
                    }
                }
                else
                {
                    if (!deviceNameList.Contains(name.Substring(0, name.IndexOf("/"))))
                    {
                        deviceNameList.Add(name.Substring(0, name.IndexOf("/")));
                    }
                }
            }
            // One distinct device, or an empty list, is accepted.
            if (deviceNameList.Count > 1)
            {
                MessageBox.Show("不支持多板卡任务创建");
                bNew = true;
            }
            return bNew;
        }
        /// <summary>
        /// 此委托用于数字端口定时读取。
        /// </summary>
        /// <param name="newNames"></param>
        public void AddNewChannelNamesToList(List<string> newNames)
        {
            // During a run, this makes the worker rebuild the task with the added ports.
            if (m_sampling)
            {
                m_channelChanged = true;
            }
            var newPhysicalChannelNames = new List<string>();
            var newDevTypeNames = new List<string>();
            // Names from more than one device add nothing.
            if (IsAddNewDevice(0, newNames) == true)
            {
                return;
            }
            // The task's device is the one of the added ports, which changes only once every port
            // was deleted and ports of another card are added.
            for (var i = 0; i < m_deviceNames.Count && newNames.Count > 0; i++)
            {
                if (newNames[0].Substring(0, newNames[0].IndexOf("(")) == m_deviceNames[i].Substring(0, m_deviceNames[i].IndexOf("(")))
                {
                    m_deviceID = i;
                }
            }
            foreach (string name in newNames)
            {
                DI_PortChannelConfig_Paras configInfo = new DI_PortChannelConfig_Paras();
                // Removes the parenthesised type from the name; for example "Dev1(T)/Port2"
                // becomes "Dev1/Port2", and the type read below is "T".
                configInfo.portName = name.Substring(0, name.IndexOf("(")) + name.Substring(name.IndexOf(")") + 1, name.Length - name.IndexOf(")") - 1);
                // Same alias rule as InitSampleParam, continuing from the current count.
                if (m_ChannelNamesIndex == 0)//m_ChannelNamesIndex等于0是新建任务时默认的情况
                {
                    configInfo.channelAnotherName = m_str;
                    m_ChannelNamesIndex++;
                }
                else
                {
                    configInfo.channelAnotherName = m_str + "_" + (m_ChannelNamesIndex - 1).ToString();
                    m_ChannelNamesIndex++;
                }
                newPhysicalChannelNames.Add(configInfo.portName);
                configInfo.devTypeForChannel = name.Substring(name.IndexOf("(") + 1, name.IndexOf(")") - name.IndexOf("(") - 1);
                configInfo.portReserved = false;
                // A port with no matching PortN number keeps lineCount 0, so it gets no factors,
                // series or LEDs.
                for (int j = 0; j < m_deviceAttribute[m_deviceID].iDIOPortMax; j++)
                {
                    var portName = configInfo.portName.Substring(configInfo.portName.IndexOf("/") + 1);
                    if (portName == ("Port" + j.ToString()))
                    {
                        configInfo.lineCount = m_deviceAttribute[m_deviceID].iDIOLLines[j];
                        break;
                    }
                }
                configInfo.factors = new List<int>();
                for (int j = 0; j < configInfo.lineCount; j++)
                {
                    configInfo.factors.Add(0);
                }
                // New ports are appended, so they come after the existing ones in the task and on
                // the chart.
                m_ChannelConfig.Add(configInfo);
            }
            GetChannelNamesList();
            // Only the new ports are passed as the selection.
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType,
                                                 newPhysicalChannelNames, 6);
            ConfigChart_Y_CheckArray();
        }
        /// <summary>
        /// 此委托用于数字端口定时读取。
        /// </summary>
        /// <param name="oldNames"></param>
        /// <param name="newNames"></param>
        public void ModifyChannelNamesToList(List<string> oldNames, List<string> newNames)
        {
            // Replaces port names in place, pairing oldNames[i] with newNames[i]; the run is
            // flagged first, before any check.
            if (m_sampling)
            {
                m_channelChanged = true;
            }
            if (oldNames != null && newNames != null)
            {
                // Lists of different lengths change nothing.
                if (oldNames.Count != newNames.Count)
                {
                    return;
                }
                var index = new List<int>();
                for (var i = 0; i < oldNames.Count; i++)
                {
                    for (var j = 0; j < m_ChannelConfig.Count; j++)
                    {
                        if (oldNames[i] == m_ChannelConfig[j].portName)
                        {
                            index.Add(j);
                            break;
                        }
                    }
                }
                if (index != null)
                {
                    for (var i = 0; i < index.Count; i++)
                    {
                        // Only portName changes; alias, device type, line count and factors stay
                        // as they were.
                        DI_PortChannelConfig_Paras configInfo = m_ChannelConfig[index[i]];
                        configInfo.portName = newNames[i];
                        m_ChannelConfig[index[i]] = configInfo;
                    }
                }
            }
            // The name lists and the chart are rebuilt even when no entry changed.
            GetChannelNamesList();
            ConfigChart_Y_CheckArray();
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType,
                                                 newNames, 0);
        }
        private void help_toolStripButton_Click(object sender, EventArgs e)
        {
            // Toggles the help side panel on each click.
            m_bShowHelp = !m_bShowHelp;
            HelpFormShowOrNot();
        }
        private void portReserved_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the checkbox to every selected port, and ends a running loop so the next
            // read uses the new factors.
            m_ParamChanged = true;

            foreach (var item in m_channelNamesSelected)
            {
                for (var i = 0; i < m_ChannelConfig.Count; i++)
                {
                    if (m_ChannelConfig[i].portName == item)
                    {
                        m_channelID = i;
                        break;
                    }
                }
                // The entry is taken out, changed, and put back at the same index, so the port
                // order stays the same.
                m_currentPortInfo = m_ChannelConfig[m_channelID];
                m_ChannelConfig.RemoveAt(m_channelID);
                m_currentPortInfo.portReserved = portReserved_CheckBox.Checked;
                m_currentPortInfo.factors.Clear();
                for (var i = 0; i < m_currentPortInfo.lineCount; i++)
                {
                    if (portReserved_CheckBox.Checked)
                    {
                        m_currentPortInfo.factors.Add(1);
                    }
                    else
                    {
                        m_currentPortInfo.factors.Add(0);
                    }
                }
                // For example, checking it for an 8-line port stores eight 1 factors and
                // portReserved true; unchecking stores eight 0s.
                m_ChannelConfig.Insert(m_channelID, m_currentPortInfo);
            }

        }
        private void run_toolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Each click hides the error shown by the previous run.
                ResetMessageInfo();
                // The worker clicks with no sender once its read has ended. If the user has
                // stopped the run meanwhile, there is nothing left to do.
                if (sender == null && !m_sampling)
                {
                    return;
                }
                // When the worker clicks after a setting change ended its loop, m_sampling stays
                // true, so the branch below starts a fresh read thread. That thread rebuilds the
                // task if channel or trigger flags are still set. In every other case, a user's
                // click included, the click just toggles between running and stopped.
                if (sender == null && m_sampling && (m_ParamChanged || m_channelChanged || m_RefreshTrigControls.TrigParamChanged))//正运行时需要手动操作一次运行以停止后，才执行下一次界面检查的操作，，3项参数都要检查,同时要检查触发参数改变的状况
                {
                    m_ParamChanged = false;//复位参数错误检查
                }
                else//非运行时需要先进行界面检查。
                {
                    // A user's click while stopped starts a run, and a user's click while running
                    // stops it.
                    m_sampling = !m_sampling;
                    m_ParamChanged = false;//复位参数错误检查
                    m_RefreshTrigControls.TrigParamChanged = false;
                }
                if (m_sampling)//运行/停止
                {
                    run_toolStripSplitButton.Image = new System.Drawing.Bitmap(Properties.Resources.stop);
                    run_toolStripSplitButton.Text = "停止";
                    // Reading runs on its own thread; it reaches the controls only through Invoke.
                    Thread readDataThread = new Thread(new ThreadStart(ReadData));
                    readDataThread.Start();
                }
                else
                {
                    // The worker sees m_sampling false, leaves its loop, and clears the task
                    // because of this flag.
                    m_release = true;
                    run_toolStripSplitButton.Image = new System.Drawing.Bitmap(Properties.Resources.run);
                    run_toolStripSplitButton.Text = "运行";
                }
            }
            catch (Exception exc)
            {
                // On failure the button returns to its idle state and the run state is cleared.
                ShowErrorInfo(exc.ToString());
                ResetButtonStatus(run_toolStripSplitButton);
            }
        }

        /// <summary>
        /// 重置Button显示状态
        /// </summary>
        /// <param name="button"></param>
        private void ResetButtonStatus(ToolStripSplitButton button)
        {
            // Puts the button back to idle. m_release makes the next run build a new task, and
            // clearing m_sampling ends the worker's loops.
            button.Image = new System.Drawing.Bitmap(Properties.Resources.run);
            button.Text = "运行";
            m_release = true;
            if (m_sampling)
            {
                m_sampling = false;
            }
        }
        /// <summary>
        /// 复位错误提示信息
        /// </summary>
        private void ResetMessageInfo()
        {
            // Hides the error icon and button and forgets the last message.
            pictureBox_error.Visible = false;
            button_displayError.Visible = false;
            m_errorMessage = string.Empty;
        }
        /// <summary>
        /// 定时读取
        /// </summary>
        private void ReadData()
        {
            try
            {
                // Ports are joined in list order, for example "Dev1/Port0,Dev1/Port1", so the read
                // value holds their lines in that order.
                var linesItems = new string[m_ChannelConfig.Count];
                for (int i = 0; i < m_ChannelConfig.Count; i++)
                {
                    linesItems[i] = m_ChannelConfig[i].portName;
                }
                // A new task is needed at the first run and after a stop, an abort or an error,
                // all of which set m_release.
                if (daqTask == null || m_release)
                {
                    //播放、停止和释放任务后都会使daqTask为null
                    m_release = false;
                    if (daqTask != null)
                    {
                        daqTask.TaskAction.Clear();
                    }
                    // The task is created with the task name; the comma-joined ports make one
                    // channel with all their lines.
                    daqTask = new DAQTask(m_taskName);
                    //Voltage中的第一个参数表示选择的通道，之后再添加新通道时用逗号在第一个参数中依次写入
                    daqTask.DIChannel.Voltage(string.Join(",", linesItems), "", DIOLineGrouping.ChannelForAllLines);
                }
                else
                {
                    // A run the UI restarted after a change rebuilds the task only for channel or
                    // trigger changes; sample count, rate and inversion changes keep the same
                    // task.
                    if (m_channelChanged || m_RefreshTrigControls.TrigParamChanged)
                    {
                        m_RefreshTrigControls.TrigParamChanged = false;
                        m_channelChanged = false;
                        daqTask.TaskAction.Clear();     //因为通道变化引起的重新刷新任务，其之前已释放
                        daqTask = new DAQTask(m_taskName);
                        daqTask.DIChannel.Voltage(string.Join(",", linesItems), "", DIOLineGrouping.ChannelForAllLines);
                    }
                }
                // The single-sample mode reads without timing or triggers.
                if (m_sampParam.sampleMode != SampleQuantityMode.None)
                {
                    m_ConfigTrigAndClock.ConfigTimeandTrig(daqTask, m_sampParam, m_RefreshTrigControls.Value);
                }
                // Sized for one read of samplePerChan samples; the single-sample mode uses only
                // the first element.
                uint[] readData = new uint[m_sampParam.samplePerChan];
                int sampPerChanRead = 0;

                // m_start is set just after Start, so an abort can only reach a task that has
                // started.
                daqTask.TaskAction.Start();
                m_start = true;
                switch (m_sampParam.sampleMode)
                {
                    case SampleQuantityMode.None:
                        {
                            // Reads and shows one value at a time until the run stops or a setting
                            // changes.
                            while (m_sampling && m_ParamChanged == false && m_channelChanged == false && m_RefreshTrigControls.TrigParamChanged == false)
                            {
                                daqTask.DigitalSingleChannelReader.ReadSingleSamplePortU32(m_sampParam.timeout, ref readData[0]);
                                // Invoke waits for the UI thread, so reads and LED updates take
                                // turns.
                                OneSample_ledArray.Invoke(new Action<uint>(OneSampleDisplay), readData[0]);
                            }
                            break;
                        }
                    case SampleQuantityMode.FiniteSamples:
                        {
                            // One read of samplePerChan samples, then the run ends by itself.
                            daqTask.DigitalSingleChannelReader.ReadMultiSamplePortUInt32(m_sampParam.timeout, ref readData, ref sampPerChanRead);
                            chart1.Invoke(new Action<uint[]>(DrawLineForm), readData);
                            // A click with no sender while m_sampling is true toggles the run off
                            // and sets m_release, so the lines below skip their own click and
                            // clear the task.
                            tool_toolStrip.Invoke(new Action<object, EventArgs>(this.run_toolStripSplitButton_ButtonClick), null, EventArgs.Empty);
                            break;
                        }
                    default:
                        {
                            // Reads blocks and draws them until the run stops or a setting
                            // changes.
                            while (m_sampling && m_ParamChanged == false && m_channelChanged == false && m_RefreshTrigControls.TrigParamChanged == false)
                            {
                                daqTask.DigitalSingleChannelReader.ReadMultiSamplePortUInt32(m_sampParam.timeout, ref readData, ref sampPerChanRead);
                                chart1.Invoke(new Action<uint[]>(DrawLineForm), readData);
                            }
                            break;
                        }
                }
                // Stops the task; it is cleared only if m_release asks for a new one next time.
                daqTask.TaskAction.Stop();
                m_start = false;
                // After a user's stop, the task is released here.
                if (m_release)
                {
                    daqTask.TaskAction.Clear();
                }
                // Reaching here with m_sampling still true means a setting change ended the loop;
                // the click then starts a new read that applies it.
                if (m_sampling)//运行状态下，进行1采样模式时，会自动停止
                {
                    tool_toolStrip.Invoke(new Action<object, EventArgs>(this.run_toolStripSplitButton_ButtonClick), null, EventArgs.Empty);
                }
            }
            catch (Exception err)
            {
                // The button state is reset on the UI thread, which also sets m_release for the
                // next run.
                tool_toolStrip.Invoke(new Action<ToolStripSplitButton>(ResetButtonStatus), run_toolStripSplitButton);
                // Errors whose text contains "-88709" reset the run but are not shown.
                if (!(err.ToString().Contains("-88709")))
                {
                    this.Invoke(m_ShowErrorDelegate, err.ToString());
                }
                // The task is null when creating the first one failed.
                if (daqTask != null)
                {
                    daqTask.TaskAction.Stop();
                    daqTask.TaskAction.Clear();
                }
            }
        }
        private void OneSampleDisplay(uint value)
        {
            // Uses only the line states; the trace values are not needed for LEDs.
            bool[] lineStates;
            int[] traceValues;
            // Splits the packed port value into one state per configured line.
            DataCalculate(value, out lineStates, out traceValues);
            OneSample_ledArray.Value = lineStates;
        }
        private void DataCalculate(uint value, out bool[] lineStates, out int[] traceValues)
        {
            var states = new List<bool>();
            var traces = new List<int>();
            int tempLineCount = 0;
            for (var i = 0; i < m_ChannelConfig.Count; i++)
            {
                // j keeps counting from the lines of earlier ports, so the shifts reach the right
                // bits of the joined value.
                for (var j = tempLineCount; j < tempLineCount + m_ChannelConfig[i].lineCount; j++)
                {
                    if (m_ChannelConfig[i].portReserved)
                    {
                        states.Add((value & (1u << j)) != (1u << j));
                        // An inverted port reports a set bit as false and draws it at the low
                        // level 3j.
                        traces.Add(((value & (1u << j)) == (1u << j) ? 0 : 1) + j * 3);
                    }
                    else
                    {
                        states.Add((value & (1u << j)) == (1u << j));
                        traces.Add(((value & (1u << j)) == (1u << j) ? 1 : 0) + j * 3);
                    }
                }
                tempLineCount += m_ChannelConfig[i].lineCount;
            }
            lineStates = states.ToArray();
            traceValues = traces.ToArray();
        }
        /// <summary>
        /// 每读完m_sampParam.sampPerChanRead数后，调用一次此方法显示
        /// </summary>
        /// <param name="data"></param>
        private void DrawLineForm(uint[] data)
        {
            // X values are the sample indices 0..samplePerChan−1. The sample count can change
            // while a read runs, so no more than the read's data is drawn.
            var samples = Math.Min(data.Length, m_sampParam.samplePerChan);
            // Drawing uses at most the number of samples in the buffer.
            var xAxis = new int[samples];
            var sampleTraces = new List<int[]>();
            var lineTrace = new List<int>();
            var lineCount = 0;
            for (var i = 0; i < samples; i++)
            {
                xAxis[i] = i;
                bool[] lineStates;
                int[] traceValues;
                DataCalculate(data[i], out lineStates, out traceValues);
                sampleTraces.Add(traceValues);
                lineCount = traceValues.Length;
            }

            // Turns the per-sample trace arrays into one array per line; with no samples,
            // lineCount stays 0 and nothing is bound.
            for (var i = 0; i < lineCount; i++)
            {
                lineTrace.Clear();
                for (var j = 0; j < samples; j++)
                {
                    lineTrace.Add(sampleTraces[j][i]);
                }
                // Series[i] must exist for every line, which ConfigChart_Y_CheckArray ensures by
                // creating one series per line.
                chart1.Series[i].Points.DataBindXY(xAxis, lineTrace.ToArray());
            }
        }
        /// <summary>
        /// 添加通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addChan_toolStripButton_Click(object sender, EventArgs e)
        {
            // Reuses the dialog built in InitForm, with channel type 4; the operation form's add
            // button builds a new one with type 6.
            m_AddPhysicalFrm.ChannelType = 4;
            m_AddPhysicalFrm.UpdateControl();
            m_AddPhysicalFrm.Show();
        }
        /// <summary>
        /// 删除通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteChan_toolStripButton_Click(object sender, EventArgs e)
        {
            List<string> name;
            // The operation form removes the selected ports from its own list and returns their
            // names, which are then removed from the settings.
            m_ChanOperationFrm.DeleteSelectedChannels(out name);
            //根据通道名称删除通道配置信息
            DeleteChannels(name);
        }

        private void sampClk_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A clock source change during a run makes the worker rebuild the task.
            if (m_sampling)
            {
                m_channelChanged = true;
            }
            if (sampClk_comboBox.Text == "内部")
            {
                m_sampParam.clkSource = "";
            }
            else
            {
                m_sampParam.clkSource = "/" + m_deviceNames[m_deviceID].Substring(0, m_deviceNames[m_deviceID].IndexOf("(")) + "/" + sampClk_comboBox.Text;
            }
        }

        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            // The legend is shown only while the mouse is over the chart.
            EnableChartLegends(true);
        }

        private void chart1_MouseLeave(object sender, EventArgs e)
        {
            EnableChartLegends(false);
        }
        private void EnableChartLegends(bool status)
        {
            // The same legend is set once for each configured line; with no lines it is not
            // changed.
            int lineCount = 0;
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                lineCount += m_ChannelConfig[i].lineCount;
            }
            for (int i = 0; i < lineCount; i++)
            {
                chart1.Legends[0].Enabled = status;
            }
        }

        private void button_displayError_Click(object sender, EventArgs e)
        {
            // Centres the error form over panel1 in screen coordinates; for example a 635-pixel
            // panel and a 400-pixel form give an offset of 117.
            var ptLoc = new Point(panel1.Left, panel1.Top);
            Point ptLocScreen = this.PointToScreen(ptLoc);
            FormErrorDisplay errorDisplay = new FormErrorDisplay(m_errorMessage);
            errorDisplay.Location = new Point(ptLocScreen.X + (panel1.Width - errorDisplay.Width) / 2,
                                              ptLocScreen.Y + (panel1.Height - errorDisplay.Height) / 2);
            errorDisplay.Show();
        }
        /// <summary>
        /// Used with this.Invoke so that the worker thread shows errors on the UI thread.
        /// </summary>
        private delegate void ShowError(string errorInfo);
        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="errorInfo"></param>
        private void ShowErrorInfo(string errorInfo)
        {
            // Only shows the icon and button; the text is shown when the button is clicked.
            pictureBox_error.Visible = true;
            button_displayError.Visible = true;
            m_errorMessage = errorInfo;
        }

        private void save_toolStripButton_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if (m_SaveParasDelegate != null)
            {
                m_SaveParasDelegate();
            }
        }
        /// <summary>
        /// 当关闭数字输入通道面板时相关资源的释放
        /// </summary>
        public void DIPortPanel_PanelClosing()
        {
            // A running panel is stopped through the run handler, which sets m_release, so the
            // worker stops and clears the task itself once it leaves its loop. An abort ends a
            // read that is still waiting.
            if (m_sampling)//运行状态下，关闭通道面板时，需要停止运行
            {
                run_toolStripSplitButton_ButtonClick(run_toolStripSplitButton, null);
                if (m_start)
                {
                    // Abort ends a read that is still waiting, so the worker can leave its loop.
                    daqTask.TaskAction.Abort();
                }
            }
            else if (daqTask != null)
            {
                // When stopped, a task left from an earlier run is released here.
                daqTask.TaskAction.Clear();
            }
        }
        private void writeRegen_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 disallows regeneration; every other index, -1 included, allows it.
            m_sampParam.regenMode = writeRegen_comboBox.SelectedIndex == 1 ? WriteRegenMode.DoNotAllowRegeneration : WriteRegenMode.AllowRegeneration;
        }
        private void numericUpDown_timeout_ValueChanged(object sender, EventArgs e)
        {
            // Reads the numeric Value; ConfigCtrl_TextChanged also writes the timeout from the
            // control's text.
            m_sampParam.timeout = Convert.ToDouble(numericUpDown_timeout.Value);
        }
        private void abort_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_start)//只有当任务确定创建并开始之后，才执行停止任务操作
            {
                daqTask.TaskAction.Abort();    //Abort方法中处理了内部时钟源和外部时钟源两种情况
                m_start = false;
            }
            // Resets the button in any case, and sets m_release so the next run builds a new task.
            ResetButtonStatus(run_toolStripSplitButton);
        }
        /// <summary>
        /// 获得需要显示的设备列表
        /// </summary>
        /// <param name="newDeviceList"></param>
        private void GetProDeviceNameList(out List<string> newDeviceList, out List<DeviceAttribute> attribute)
        {
            newDeviceList = new List<string>();
            attribute = new List<DeviceAttribute>();
            // With no ports yet, the whole device list is returned as the same list objects;
            // otherwise only the device of the first port, so a task stays on one card.
            if (m_channelNames.Count == 0)
            {
                newDeviceList = m_deviceNames;
                attribute = m_deviceAttribute;
            }
            else
            {
                var index = 0;
                // If no device matches, index stays 0 and the first device is returned.
                for (var i = 0; i < m_deviceNames.Count; i++)
                {
                    if (m_deviceNames[i].Substring(0, m_deviceNames[i].IndexOf("(")) == m_channelNames[0].Substring(0, m_channelNames[0].IndexOf("/")))
                    {
                        index = i;
                        break;
                    }
                }
                newDeviceList.Add(m_deviceNames[index]);
                attribute.Add(m_deviceAttribute[index]);
            }
        }
    }
}
