namespace DIPanel
{
    partial class DI_Panel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DI_Panel));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.di_splitContainer = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.OneSample_ledArray = new ArtDAQ.GUI.LEDArray();
            this.imageList_diline = new System.Windows.Forms.ImageList(this.components);
            this.help_splitContainer = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_displayError = new System.Windows.Forms.Button();
            this.pictureBox_error = new System.Windows.Forms.PictureBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.DILine_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_config = new System.Windows.Forms.TabPage();
            this.sample_groupBox = new System.Windows.Forms.GroupBox();
            this.textBox_samplerate = new System.Windows.Forms.TextBox();
            this.textBox_samplelen = new System.Windows.Forms.TextBox();
            this.sampleMode_comboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chanConfi_groupBox = new System.Windows.Forms.GroupBox();
            this.panel_diline = new System.Windows.Forms.Panel();
            this.tabControl_set = new System.Windows.Forms.TabControl();
            this.config_tabPage = new System.Windows.Forms.TabPage();
            this.lineReserved_CheckBox = new System.Windows.Forms.CheckBox();
            this.title_label = new System.Windows.Forms.Label();
            this.tabPage_trig = new System.Windows.Forms.TabPage();
            this.tabPage_clock = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_timeout = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.SampMode_groupBox = new System.Windows.Forms.GroupBox();
            this.sampClk_comboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sampEdge_comboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.help_splitContainer)).BeginInit();
            this.help_splitContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_error)).BeginInit();
            this.DILine_tabControl.SuspendLayout();
            this.tabPage_config.SuspendLayout();
            this.sample_groupBox.SuspendLayout();
            this.chanConfi_groupBox.SuspendLayout();
            this.panel_diline.SuspendLayout();
            this.tabControl_set.SuspendLayout();
            this.config_tabPage.SuspendLayout();
            this.tabPage_clock.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timeout)).BeginInit();
            this.SampMode_groupBox.SuspendLayout();
            this.tool_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.di_splitContainer);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.help_splitContainer);
            this.splitContainer1.Size = new System.Drawing.Size(1010, 704);
            this.splitContainer1.SplitterDistance = 793;
            this.splitContainer1.TabIndex = 4;
            // 
            // di_splitContainer
            // 
            this.di_splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.di_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.di_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.di_splitContainer.Name = "di_splitContainer";
            this.di_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // di_splitContainer.Panel1
            // 
            this.di_splitContainer.Panel1.Controls.Add(this.chart1);
            this.di_splitContainer.Panel1.Controls.Add(this.OneSample_ledArray);
            // 
            // di_splitContainer.Panel2
            // 
            this.di_splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.di_splitContainer.Panel2.Controls.Add(this.panel1);
            this.di_splitContainer.Size = new System.Drawing.Size(793, 704);
            this.di_splitContainer.SplitterDistance = 172;
            this.di_splitContainer.SplitterWidth = 2;
            this.di_splitContainer.TabIndex = 0;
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
            this.chart1.Location = new System.Drawing.Point(52, 18);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            series1.LabelForeColor = System.Drawing.Color.Silver;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(696, 144);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.Visible = false;
            this.chart1.MouseEnter += new System.EventHandler(this.chart1_MouseEnter);
            this.chart1.MouseLeave += new System.EventHandler(this.chart1_MouseLeave);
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
            this.OneSample_ledArray.Location = new System.Drawing.Point(287, 28);
            this.OneSample_ledArray.Name = "OneSample_ledArray";
            this.OneSample_ledArray.Size = new System.Drawing.Size(211, 145);
            this.OneSample_ledArray.TabIndex = 1;
            this.OneSample_ledArray.Value = new bool[] {
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false};
            // 
            // imageList_diline
            // 
            this.imageList_diline.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_diline.ImageStream")));
            this.imageList_diline.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_diline.Images.SetKeyName(0, "set.bmp");
            // 
            // help_splitContainer
            // 
            this.help_splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.help_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.help_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.help_splitContainer.Name = "help_splitContainer";
            this.help_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.help_splitContainer.Size = new System.Drawing.Size(213, 704);
            this.help_splitContainer.SplitterDistance = 187;
            this.help_splitContainer.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.BackgroundImage = global::DIPanel.Properties.Resources.panelback;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.button_displayError);
            this.panel1.Controls.Add(this.pictureBox_error);
            this.panel1.Controls.Add(this.groupBox12);
            this.panel1.Controls.Add(this.DILine_tabControl);
            this.panel1.Location = new System.Drawing.Point(82, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(635, 504);
            this.panel1.TabIndex = 0;
            // 
            // button_displayError
            // 
            this.button_displayError.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_displayError.Location = new System.Drawing.Point(61, 450);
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
            this.pictureBox_error.BackgroundImage = global::DIPanel.Properties.Resources.error;
            this.pictureBox_error.ErrorImage = null;
            this.pictureBox_error.InitialImage = null;
            this.pictureBox_error.Location = new System.Drawing.Point(22, 450);
            this.pictureBox_error.Name = "pictureBox_error";
            this.pictureBox_error.Size = new System.Drawing.Size(31, 30);
            this.pictureBox_error.TabIndex = 10;
            this.pictureBox_error.TabStop = false;
            this.pictureBox_error.Visible = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox12.Location = new System.Drawing.Point(3, 439);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(620, 5);
            this.groupBox12.TabIndex = 6;
            this.groupBox12.TabStop = false;
            // 
            // DILine_tabControl
            // 
            this.DILine_tabControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.DILine_tabControl.Controls.Add(this.tabPage_config);
            this.DILine_tabControl.Controls.Add(this.tabPage_trig);
            this.DILine_tabControl.Controls.Add(this.tabPage_clock);
            this.DILine_tabControl.Location = new System.Drawing.Point(6, 8);
            this.DILine_tabControl.Name = "DILine_tabControl";
            this.DILine_tabControl.SelectedIndex = 0;
            this.DILine_tabControl.Size = new System.Drawing.Size(613, 427);
            this.DILine_tabControl.TabIndex = 1;
            // 
            // tabPage_config
            // 
            this.tabPage_config.Controls.Add(this.sample_groupBox);
            this.tabPage_config.Controls.Add(this.chanConfi_groupBox);
            this.tabPage_config.Location = new System.Drawing.Point(4, 22);
            this.tabPage_config.Name = "tabPage_config";
            this.tabPage_config.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_config.Size = new System.Drawing.Size(605, 401);
            this.tabPage_config.TabIndex = 0;
            this.tabPage_config.Text = "配置";
            this.tabPage_config.UseVisualStyleBackColor = true;
            // 
            // sample_groupBox
            // 
            this.sample_groupBox.Controls.Add(this.textBox_samplerate);
            this.sample_groupBox.Controls.Add(this.textBox_samplelen);
            this.sample_groupBox.Controls.Add(this.sampleMode_comboBox);
            this.sample_groupBox.Controls.Add(this.label6);
            this.sample_groupBox.Controls.Add(this.label7);
            this.sample_groupBox.Controls.Add(this.label8);
            this.sample_groupBox.Font = new System.Drawing.Font("宋体", 9F);
            this.sample_groupBox.ForeColor = System.Drawing.SystemColors.Highlight;
            this.sample_groupBox.Location = new System.Drawing.Point(11, 320);
            this.sample_groupBox.Name = "sample_groupBox";
            this.sample_groupBox.Size = new System.Drawing.Size(583, 76);
            this.sample_groupBox.TabIndex = 1;
            this.sample_groupBox.TabStop = false;
            this.sample_groupBox.Text = "定时设置";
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
            // chanConfi_groupBox
            // 
            this.chanConfi_groupBox.Controls.Add(this.panel_diline);
            this.chanConfi_groupBox.Font = new System.Drawing.Font("宋体", 9F);
            this.chanConfi_groupBox.ForeColor = System.Drawing.SystemColors.Highlight;
            this.chanConfi_groupBox.Location = new System.Drawing.Point(10, 6);
            this.chanConfi_groupBox.Name = "chanConfi_groupBox";
            this.chanConfi_groupBox.Size = new System.Drawing.Size(583, 308);
            this.chanConfi_groupBox.TabIndex = 0;
            this.chanConfi_groupBox.TabStop = false;
            this.chanConfi_groupBox.Text = "通道设置";
            // 
            // panel_diline
            // 
            this.panel_diline.Controls.Add(this.tabControl_set);
            this.panel_diline.Controls.Add(this.title_label);
            this.panel_diline.Location = new System.Drawing.Point(235, 16);
            this.panel_diline.Name = "panel_diline";
            this.panel_diline.Size = new System.Drawing.Size(330, 285);
            this.panel_diline.TabIndex = 2;
            // 
            // tabControl_set
            // 
            this.tabControl_set.Controls.Add(this.config_tabPage);
            this.tabControl_set.ImageList = this.imageList_diline;
            this.tabControl_set.Location = new System.Drawing.Point(6, 21);
            this.tabControl_set.Name = "tabControl_set";
            this.tabControl_set.SelectedIndex = 0;
            this.tabControl_set.Size = new System.Drawing.Size(321, 262);
            this.tabControl_set.TabIndex = 2;
            // 
            // config_tabPage
            // 
            this.config_tabPage.Controls.Add(this.lineReserved_CheckBox);
            this.config_tabPage.ImageIndex = 0;
            this.config_tabPage.Location = new System.Drawing.Point(4, 23);
            this.config_tabPage.Name = "config_tabPage";
            this.config_tabPage.Padding = new System.Windows.Forms.Padding(3);
            this.config_tabPage.Size = new System.Drawing.Size(313, 235);
            this.config_tabPage.TabIndex = 0;
            this.config_tabPage.Text = "设置";
            this.config_tabPage.UseVisualStyleBackColor = true;
            // 
            // lineReserved_CheckBox
            // 
            this.lineReserved_CheckBox.AutoSize = true;
            this.lineReserved_CheckBox.Font = new System.Drawing.Font("宋体", 9F);
            this.lineReserved_CheckBox.ForeColor = System.Drawing.Color.Black;
            this.lineReserved_CheckBox.Location = new System.Drawing.Point(58, 92);
            this.lineReserved_CheckBox.Name = "lineReserved_CheckBox";
            this.lineReserved_CheckBox.Size = new System.Drawing.Size(60, 16);
            this.lineReserved_CheckBox.TabIndex = 0;
            this.lineReserved_CheckBox.Text = "线取反";
            this.lineReserved_CheckBox.UseVisualStyleBackColor = true;
            this.lineReserved_CheckBox.CheckedChanged += new System.EventHandler(this.lineReserved_CheckBox_CheckedChanged);
            // 
            // title_label
            // 
            this.title_label.AutoSize = true;
            this.title_label.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.title_label.ForeColor = System.Drawing.Color.Black;
            this.title_label.Location = new System.Drawing.Point(3, 4);
            this.title_label.Name = "title_label";
            this.title_label.Size = new System.Drawing.Size(105, 14);
            this.title_label.TabIndex = 0;
            this.title_label.Text = "数字线输入设置";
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDown_timeout);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 9F);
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
            this.SampMode_groupBox.Font = new System.Drawing.Font("宋体", 9F);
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
            this.tool_toolStrip.TabIndex = 1;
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
            this.abort_ToolStripMenuItem.Enabled = false;
            this.abort_ToolStripMenuItem.Image = global::DIPanel.Properties.Resources.interrupt_Enable;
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
            // DI_Panel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tool_toolStrip);
            this.MinimumSize = new System.Drawing.Size(1010, 730);
            this.Name = "DI_Panel";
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
            ((System.ComponentModel.ISupportInitialize)(this.help_splitContainer)).EndInit();
            this.help_splitContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_error)).EndInit();
            this.DILine_tabControl.ResumeLayout(false);
            this.tabPage_config.ResumeLayout(false);
            this.sample_groupBox.ResumeLayout(false);
            this.sample_groupBox.PerformLayout();
            this.chanConfi_groupBox.ResumeLayout(false);
            this.panel_diline.ResumeLayout(false);
            this.panel_diline.PerformLayout();
            this.tabControl_set.ResumeLayout(false);
            this.config_tabPage.ResumeLayout(false);
            this.config_tabPage.PerformLayout();
            this.tabPage_clock.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timeout)).EndInit();
            this.SampMode_groupBox.ResumeLayout(false);
            this.SampMode_groupBox.PerformLayout();
            this.tool_toolStrip.ResumeLayout(false);
            this.tool_toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tool_toolStrip;
        private System.Windows.Forms.ToolStripButton save_toolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton addChan_toolStripButton;
        private System.Windows.Forms.ToolStripButton deleteChan_toolStripButton;
        private System.Windows.Forms.ToolStripButton help_toolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer di_splitContainer;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private ArtDAQ.GUI.LEDArray OneSample_ledArray;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl DILine_tabControl;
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
        private System.Windows.Forms.Panel panel_diline;
        private System.Windows.Forms.TabControl tabControl_set;
        private System.Windows.Forms.TabPage config_tabPage;
        private System.Windows.Forms.CheckBox lineReserved_CheckBox;
        private System.Windows.Forms.ImageList imageList_diline;
        private System.Windows.Forms.NumericUpDown numericUpDown_timeout;
        private System.Windows.Forms.ToolStripSplitButton run_toolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem abort_ToolStripMenuItem;


    }
}
