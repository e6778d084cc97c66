/*
 * Runs a digital-line input acquisition from a Windows Forms control, and lets the user configure
 * its channels, timing and trigger. The full constructor stores the task name, device list,
 * channel names and device attributes, and InitForm builds the rest from them: m_ChannelConfig,
 * m_sampParam, the chart series, the LED array, the docked help and tip forms, the embedded
 * channel-list form and the trigger controls. User edits write into m_sampParam and
 * m_ChannelConfig and raise one of the change flags: m_ParamChanged, m_channelChanged, or the
 * trigger control's TrigParamChanged. The Run button starts ReadData on a new thread. ReadData
 * builds or reuses a DAQTask, reads until a stop or a change flag, and hands each block to the UI
 * thread. When its read ends, it clicks Run with a null sender to restart or to finish.
 */
using System;//C#.Net基本类
using System.Collections.Generic;//泛型、链表
using System.Drawing;
using System.Linq;
using System.Windows.Forms;//C#.Net 窗口

using ArtTechnology.ArtDAQ;//ArtDAQ SDK
using System.Threading;//创建线程
using CommonUtility;//项目公共部分的类

namespace DIPanel
{
    public partial class DI_Panel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds only the designer controls. InitForm is not called, so the channel form, the
        /// trigger controls and the help forms stay unset.
        /// </summary>
        public DI_Panel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The channel list is stored by reference. GetChannelNamesList later clears and refills
        /// m_channelNames, so the caller's list changes with it.
        /// </summary>
        public DI_Panel(string taskName, string taskStr, List<string> deviceNames, List<string> channelNames, List<DeviceAttribute> deviceAttributes)
        {
            InitializeComponent();

            m_taskName = taskName;
            m_str = taskStr;
            m_deviceNames = deviceNames;
            m_channelNames = channelNames;
            m_deviceAttribute = deviceAttributes;

            // InitForm reads every field assigned above, so the assignments have to come first.
            InitForm();
        }
        /// <summary>
        /// Needs at least one channel name and one device entry. InitSampleParam reads
        /// m_channelNames[0], and the trigger controls are built for m_deviceNames[m_deviceID].
        /// </summary>
        public void InitForm()
        {
            // Must run before GetChannelNamesList, because it is what fills m_ChannelConfig.
            // GetChannelNamesList then refills the name lists from that config.
            InitSampleParam();
            GetChannelNamesList();
            // Uses the samplePerChan that InitSampleParam parsed from the sample-length box.
            ConfigChart_X();
            // Drops the designer's Series1. After this, series index i matches m_ChannelConfig
            // index i, which DrawLineForm relies on when it writes chart1.Series[i].
            chart1.Series.Clear();
            AddChart_Y_CheckArray(m_channelNames);
            //绑定相关事件
            InfoCtrl = new Control[] { this.sampleMode_comboBox, this.sampClk_comboBox, this.sampEdge_comboBox,this.numericUpDown_timeout };

            // The order of InfoCtrl is significant. ConfigCtrl_TextChanged switches on the
            // sender's index: 0 is mode, 1 is clock source, 2 is edge, 3 is timeout.
            for (int i = 0; i < InfoCtrl.Length; i++)
            {
                // Attached only now, so the combo box changes made in InitSampleParam do not reach
                // ConfigCtrl_TextChanged.
                InfoCtrl[i].TextChanged += ConfigCtrl_TextChanged;
            }

            // Length and rate are committed on LostFocus rather than on every keystroke, so
            // half-typed text is never parsed.
            this.textBox_samplelen.LostFocus += textBox_samplelen_LostFocus;
            this.textBox_samplerate.LostFocus += textBox_samplerate_LostFocus;

            //帮助提示
            this.m_HelpUpFrm = new FormHelp(0);
            // These sizes are captured once and later used to centre the help and tip forms when
            // they float.
            this.m_FrmWidth = this.Width;
            this.m_FrmHeight = this.Height;
            this.m_FrmHelpWidth = this.m_HelpUpFrm.Width;
            this.m_FrmHelpHeight = this.m_HelpUpFrm.Height;
            this.m_HelpUpFrm.ShowUpdate += ChangeHelpFormShowType;
            this.m_HelpUpFrm.ShowPart += HelpFormCollapseType;
            // The help form starts docked in the upper panel of help_splitContainer.
            HelpFormDock();

            this.m_HelpTip = new FormTip();
            this.m_FrmTipWidth = this.m_HelpTip.Width;
            this.m_FrmTipHeight = this.m_HelpTip.Height;
            this.m_HelpTip.ShowUpdate += ChangeTipFormShowType;
            this.m_HelpTip.ShowPart += TipFormCollapseType;
            TipFormDock();

            // ReadData calls this delegate through Invoke, so the error display is updated on the
            // UI thread.
            this.m_ShowErrorDelegate = new ShowError(ShowErrorInfo);
            //通道列表
            m_ChanOperationFrm = new FormChannelOperation();
            this.m_ChanOperationFrm.ShowDetailDelegate += ShowChannelDetail;
            this.m_ChanOperationFrm.AddChannelDelegate += AddChannel_Delegate;
            this.m_ChanOperationFrm.DeleteChannelDelegate += DeleteChannel_Delegate;
            this.m_ChanOperationFrm.ModifyChannelDelegate += ModifyChannel_Delegate;
            this.m_ChanOperationFrm.SelectChannelDelegate += SelectChannel_Delegate;
            this.m_ChanOperationFrm.ReNameChannelDelegate += ReNameChannel_Delegate;
            this.m_ChanOperationFrm.UpDownChannelDelegate += ChangeChannelSequence_Delegate;
            // The form sits inside chanConfi_groupBox, to the left of panel_diline.
            this.m_ChanOperationFrm.Location = new Point(this.chanConfi_groupBox.Location.X + 2, this.chanConfi_groupBox.Location.Y + 12);
            // Windows Forms does not accept a top-level form as a child control, so TopLevel is
            // cleared before Parent is set.
            this.m_ChanOperationFrm.TopLevel = false;
            this.m_ChanOperationFrm.Parent = this.chanConfi_groupBox;
            // The selection starts as the same list object as m_channelNames, until
            // SelectChannel_Delegate replaces it.
            m_channelNameSelected = m_channelNames;
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType,m_channelNames, 0);
            this.m_ChanOperationFrm.Show();

            //显示帮助提示
            HelpFormShowOrNot();

            //刷新
            m_RefreshTrigControls = new RefreshTrigControls(m_deviceNames[m_deviceID]);
            // The trigger controls fill the trigger tab and are built for the task's device.
            tabPage_trig.Controls.Add(m_RefreshTrigControls);
            m_RefreshTrigControls.Location = new Point(0, 0);
            m_RefreshTrigControls.Show();
            m_RefreshTrigControls.RefreshTrigItems(m_deviceAttribute[m_deviceID],2);

            //采样时钟和触发的配置类
            m_ConfigTrigAndClock = new ConfigTrigAndClock();

        }
        /// <summary>
        /// Restores a saved task. It uses m_ChanOperationFrm and m_RefreshTrigControls, so it needs
        /// the full constructor to have run. m_deviceID and m_ChannelNamesIndex are left as the
        /// constructor set them, so later added channels continue alias numbering from that count.
        /// </summary>
        public void InitFormFromFile(List<DI_LineChannelConfig_Paras> paras, SampParam samplePara,TriggerParam trigPara)
        {
            m_ChannelConfig = m_ListDeepCopy.Clone<DI_LineChannelConfig_Paras>(paras);
            GetChannelNamesList();
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType, m_channelNames, 0);
            chart1.Series.Clear();
            AddChart_Y_CheckArray(m_channelNames);
            // m_sampParam is replaced before the controls are set. The change events those
            // controls raise then write matching values back into it.
            m_sampParam = samplePara;
            m_RefreshTrigControls.Value = trigPara;

            //配置采样模式
            switch(m_sampParam.sampleMode)
            {
                // Setting the item raises TextChanged, so GetSampleModeValue sets sampleMode again
                // and switches between chart and LED array.
                case SampleQuantityMode.FiniteSamples:
                    sampleMode_comboBox.SelectedItem = "N采样";
                    break;
                case SampleQuantityMode.ContinuousSamples:
                    sampleMode_comboBox.SelectedItem = "连续采样";
                    break;
                default:
                    sampleMode_comboBox.SelectedIndex = 0;
                    break;
            }
            //配置采样率和采样点数
            this.textBox_samplelen.Text = m_sampParam.samplePerChan.ToString();
            // Setting Text raises no LostFocus, so these values are not parsed again. m_sampParam
            // already holds them.
            this.textBox_samplerate.Text = m_sampParam.sampleRate.ToString();

            //配置采样时钟
            if (m_sampParam.clkSource == "")
                sampClk_comboBox.SelectedIndex = 0;
            else
                sampClk_comboBox.Text = m_sampParam.clkSource.Substring(m_sampParam.clkSource.LastIndexOf("/") + 1);

            //配置采样时钟触发边沿
            if (m_sampParam.edge == SampleClockActiveEdge.Rising)
                sampEdge_comboBox.SelectedIndex = 0;
            else
                sampEdge_comboBox.SelectedIndex = 1;

            //配置其他时序设置
            this.numericUpDown_timeout.Value = Convert.ToDecimal( m_sampParam.timeout);

            //刷新触发控件
            m_RefreshTrigControls.InitTrigControls();
        }
        //通道名处理
        private void GetChannelNamesList()
        {
            // Rebuilds the three parallel lists from m_ChannelConfig, so index i in each matches
            // config entry i. Callers run it after every config change, before passing the lists
            // to the channel form or the chart.
            m_channelAnotherNames.Clear();
            m_channelNames.Clear();
            m_DevType.Clear();
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                m_channelAnotherNames.Add(m_ChannelConfig[i].channelAnotherName);
                m_channelNames.Add(m_ChannelConfig[i].channelName);
                m_DevType.Add(m_ChannelConfig[i].devTypeForChannel);
            }
        }
        private void DeleteChannels(List<string> channelNames)
        {
            // Set first, so a running reader loop ends and ReadData builds a new task without the
            // deleted lines.
            m_channelChanged = true;
            for (int i = 0; i < channelNames.Count; i++)
            {
                // The loop walks backwards, so removing entry j does not skip the entry that moves
                // into its place.
                for (int j = m_ChannelConfig.Count - 1; j >= 0; j--)
                {
                    if (m_ChannelConfig[j].channelName == channelNames[i])
                    {
                        m_ChannelConfig.Remove(m_ChannelConfig[j]);
                        m_channelNames.Remove(channelNames[i]);
                    }
                }
            }
            // Chart series are removed by name, and then the name lists are rebuilt from the
            // shortened config.
            DeleteChart_Y_CheckArray(channelNames);
            GetChannelNamesList();
            // With no channels left, the alias counter restarts. With m_str "DI", the next added
            // channel is named "DI", then "DI_0".
            if (m_ChannelConfig.Count == 0)
                m_ChannelNamesIndex = 0;
        }
        //采样相关参数
        private void InitSampleParam()
        {
            // Finds the task's device by comparing the first channel's text before "/" with each
            // entry's text before "(". For example, "Dev1/port0/line0" matches "Dev1(ABC)". The
            // last match wins, and no match leaves index 0. A channel without "/" or an entry
            // without "(" makes Substring throw.
            for (int i = 0; i < m_deviceNames.Count; i++)
            {
                if (m_channelNames[0].Substring(0, m_channelNames[0].IndexOf("/")) == m_deviceNames[i].Substring(0, m_deviceNames[i].IndexOf("(")))
                {
                    m_deviceID = i;
                }
            }

            for (int i = 0; i < m_channelNames.Count; i++)
            {
                m_currentChanInfo.channelName = m_channelNames[i];
                m_currentChanInfo.bReserved = false;
                m_currentChanInfo.factors = 0;//添加通道时设定默认为取低电平时0

                // With three channels and m_str "DI", the aliases are "DI", "DI_0", "DI_1", and
                // m_ChannelNamesIndex ends at 3.
                if (i == 0)
                {
                    m_currentChanInfo.channelAnotherName = m_str;
                    m_ChannelNamesIndex++;
                }
                else
                {
                    m_currentChanInfo.channelAnotherName = m_str + "_" + (i-1).ToString();//添加第一通道
                    m_ChannelNamesIndex++;
                }

                // The device type is the text between the parentheses of the device entry, so
                // "Dev1(ABC)" gives "ABC".
                m_currentChanInfo.devTypeForChannel = m_deviceNames[m_deviceID].Substring(m_deviceNames[m_deviceID].IndexOf("(") + 1, m_deviceNames[m_deviceID].IndexOf(")") - m_deviceNames[m_deviceID].IndexOf("(") - 1);
               
                m_ChannelConfig.Add(m_currentChanInfo);
            }

            // The single-sample item is always offered. N and continuous sampling are added only
            // when bit 0 or bit 1 of nSampleMode[3] is set. A value of 2 adds only continuous
            // sampling.
            this.sampleMode_comboBox.Items.Clear();
            this.sampleMode_comboBox.Items.Add("1采样(按要求)");

            string[] itemSample = { "N采样", "连续采样"};
            for (int i = 0; i < itemSample.Length; i++)
            {
                if(((m_deviceAttribute[m_deviceID].nSampleMode[3]) & (1<<i))==(1<<i))//设备支持该采样模式
                {
                        sampleMode_comboBox.Items.Add(itemSample[i]);
                }
            }

            // Event handlers are not attached yet, so sampleMode is set by hand next rather than
            // through ConfigCtrl_TextChanged.
            this.sampleMode_comboBox.SelectedIndex = 0;
            //采样模式:1采样
            m_sampParam.sampleMode = SampleQuantityMode.None;
            //采样频率、采样点数:最大采样率、最小采样点数
            m_sampParam.sampleRate = Convert.ToDouble(this.textBox_samplerate.Text);
            // Convert throws on text that is not a number. Here it reads the designer defaults,
            // 10000 and 100.
            m_sampParam.samplePerChan = Convert.ToInt32(this.textBox_samplelen.Text);
            //采样时钟源、采样时钟触发边沿:内部、上升
            RefreshClockSource();
            // Throws if RefreshClockSource added no item. The designer-attached
            // SelectedIndexChanged runs here and sets m_channelChanged, and the next line
            // overrides the clkSource it writes.
            this.sampClk_comboBox.SelectedIndex = 0;
            m_sampParam.clkSource = "";
            m_sampParam.edge = SampleClockActiveEdge.Rising;
            //其他定时设置：超时时间
            m_sampParam.timeout = 10;
        }
        /// <summary>
        /// Offers each clock-source group only when its bit in nSupportTerm is set. Items are
        /// appended without clearing, so a second call adds them again.
        /// </summary>
        private void RefreshClockSource()
        {
            string[] clkSourceItems ={"内部", "PFI", "PXITrig", "RTSI" };
            // Bit positions in nSupportTerm for internal, PFI, PXITrig and RTSI. With bits 0 and 5
            // set and iPFINum 2, the list is internal, PFI0, PFI1.
            int[] termBits = { 0, 5, 7, 11 };
            int i;

            for (i = 0; i < clkSourceItems.Length; i++)
            {
                if (((m_deviceAttribute[m_deviceID].nSupportTerm) & (1 << termBits[i])) == (1 << termBits[i]))//设备支持
                {
                    switch (i)
                    {
                        case 0:
                            this.sampClk_comboBox.Items.Add(clkSourceItems[i]);
                            break;
                        case 1:
                            // PFI entries are numbered from 0 up to the device's iPFINum minus
                            // one.
                            for (int j = 0; j < m_deviceAttribute[m_deviceID].iPFINum; j++)
                            {
                                this.sampClk_comboBox.Items.Add(clkSourceItems[i] + j.ToString());
                            }
                            break;
                        case 2:
                            this.sampClk_comboBox.Items.Add(clkSourceItems[i]);
                            break;
                        case 3:
                            // RTSI always adds eight entries, RTSI0 to RTSI7, whatever the device
                            // attributes say.
                            for (int j =0; j<8;j++)
                            {
                                this.sampClk_comboBox.Items.Add(clkSourceItems[i] + j.ToString());
                            }
                          
                            break;
                    }
                }
            }
        }
        private void textBox_samplelen_LostFocus(object sender, EventArgs e)
        {
            int samplePerChan;
            // Text that is no whole number puts the last value back.
            if (!int.TryParse(this.textBox_samplelen.Text, out samplePerChan))
            {
                this.textBox_samplelen.Text = m_sampParam.samplePerChan.ToString();
                return;
            }
            // A valid value sets m_ParamChanged, so a running loop ends and restarts with the new
            // length. Zero and negative numbers are accepted as they stand.
            m_ParamChanged = true;
            m_sampParam.samplePerChan = samplePerChan;
            // Rescales the X axis. Entering 30 shows 0 to 30, and entering 200 shows 0 to 49.
            ConfigChart_X();
        }
        private void textBox_samplerate_LostFocus(object sender, EventArgs e)
        {
            double sampleRate;
            // Text that is no number puts the last value back.
            if (!double.TryParse(this.textBox_samplerate.Text, out sampleRate))
            {
                this.textBox_samplerate.Text = m_sampParam.sampleRate.ToString();
                return;
            }
            // A rate change alone keeps the existing task. ReadData applies the new rate through
            // ConfigTimeandTrig when it restarts.
            m_ParamChanged = true;
            m_sampParam.sampleRate = sampleRate;
        }
        //配置采样参数
        private void ConfigCtrl_TextChanged(object sender, EventArgs e)
        {
            //获得采样模式、时钟源、采样时钟触发边沿、超时时间
            for (int i = 0; i < InfoCtrl.Length; i++)
            {
                // Finds which InfoCtrl entry raised the event, and its index picks the parameter
                // to update.
                if (sender.Equals(InfoCtrl[i]))
                {
                    switch (i)
                    {
                        case 0:
                            // While sampling, a mode change is treated as a channel change, so
                            // ReadData builds a new task instead of reconfiguring the running one.
                            if (m_sampling)
                            {
                                m_channelChanged = true;
                            }
                            ConfigSampModeRelatedCtrlStatus(this.sampleMode_comboBox.Text);
                            GetSampleModeValue();
                            break;
                        case 1:
                            // The clock source path takes the form "/DeviceName/Source", with the
                            // device name being the text before "(" in the entry; the internal
                            // clock is an empty source, as in SelectedIndexChanged.
                            m_sampParam.clkSource = this.sampClk_comboBox.Text == "内部" ? "" : "/" + m_deviceNames[m_deviceID].Substring(0, m_deviceNames[m_deviceID].IndexOf("(")) + "/" + this.sampClk_comboBox.Text;
                            break;
                        case 2:
                            // Index 0 is the rising item. Any other index, including -1 for free
                            // text, gives falling.
                            m_sampParam.edge = sampEdge_comboBox.SelectedIndex == 0 ? SampleClockActiveEdge.Rising : SampleClockActiveEdge.Falling;
                            break;
                        case 3:
                            // Reads the displayed text. numericUpDown_timeout_ValueChanged writes
                            // the same field from Value.
                            m_sampParam.timeout = Convert.ToDouble(this.numericUpDown_timeout.Text);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Timing controls are enabled only for N and continuous sampling. Single sample and any
        /// other text disable them, because ReadData skips timing setup for that mode.
        /// </summary>
        private void ConfigSampModeRelatedCtrlStatus(string itemText)
        {
            switch (itemText)
            {
                case "N采样":
                case "连续采样":
                    this.sampClk_comboBox.Enabled = true;
                    this.sampEdge_comboBox.Enabled = true;
                    this.textBox_samplelen.Enabled = true;
                    this.textBox_samplerate.Enabled = true;
                    break;
                default:
                    this.sampClk_comboBox.Enabled = false;
                    this.sampEdge_comboBox.Enabled = false;
                    this.textBox_samplelen.Enabled = false;
                    this.textBox_samplerate.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// Maps the mode text to sampleMode and picks the display. The chart is shown for N and
        /// continuous sampling, and the LED array for single samples.
        /// </summary>
        private void GetSampleModeValue()
        {
            switch (this.sampleMode_comboBox.Text)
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
        /// Limits the X axis to the first 50 samples, with a tick every 5. For 100 samples it shows
        /// 0 to 49; for 20 samples, 0 to 20.
        /// </summary>
        private void ConfigChart_X()
        {
            chart1.ChartAreas[0].AxisX.Minimum = 0;
            chart1.ChartAreas[0].AxisX.Interval = 5;
            if (m_sampParam.samplePerChan > 50)
            {
                chart1.ChartAreas[0].AxisX.Maximum = 49;
            }
            else
            {
                chart1.ChartAreas[0].AxisX.Maximum = m_sampParam.samplePerChan;
            }
        }
        //刷新图表
        private void RefreshYRange()
        {
            // DrawLineForm shifts channel i up by 3*i, so each 0/1 trace sits in its own lane.
            // With 2 series the axis runs from -1 to 5, with lanes at 0–1 and 3–4.
            chart1.ChartAreas[0].AxisY.Maximum = -1 + chart1.Series.Count * 3;
            chart1.ChartAreas[0].AxisY.Minimum = -1;
            chart1.ChartAreas[0].AxisY.Interval = 3;
        }
        /// <summary>
        /// Appends a step series per name and sizes the LED array to the series count. The LED
        /// labels come from the full m_channelNames, so callers refresh that list first.
        /// </summary>
        private void AddChart_Y_CheckArray(List<string> addNames)
        {
            int length = 0;
            for (int i = 0; i < addNames.Count; i++)
            {
                chart1.Series.Add(addNames[i]);
                length = chart1.Series.Count;
                chart1.Series[length - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
                chart1.Series[length - 1].BorderWidth = 2;

            }
            RefreshYRange();
            this.OneSample_ledArray.Dimension = Convert.ToUInt32(chart1.Series.Count);
            this.OneSample_ledArray.LabText = m_channelNames.ToArray();
        }
        /// <summary>
        /// Removes the first series with each name. The LED count comes from m_channelNames, which
        /// DeleteChannels has already shortened.
        /// </summary>
        private void DeleteChart_Y_CheckArray(List<string> deleteNames)
        {
            for (int i = 0; i < deleteNames.Count; i++)
            {
                for (int j = 0; j < chart1.Series.Count; j++)
                {
                    if (chart1.Series[j].Name == deleteNames[i])
                    {
                        chart1.Series.RemoveAt(j);
                        break;
                    }
                }

            }
            RefreshYRange();
            this.OneSample_ledArray.Dimension = Convert.ToUInt32(m_channelNames.Count);
            this.OneSample_ledArray.LabText = m_channelNames.ToArray();

        }
        /// <summary>
        /// Rebuilds every series in the given order after a reorder or rename, so series index i
        /// again matches config entry i. The count is unchanged, so the Y range is not refreshed.
        /// </summary>
        private void ModifyChart_Y_CheckArray(List<string> newNames)
        {
            chart1.Series.Clear();
            for (int i = 0; i < newNames.Count; i++)
            {
                chart1.Series.Add(newNames[i]);
                chart1.Series[i].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            }
            this.OneSample_ledArray.LabText = newNames.ToArray();
        }
        //帮助提示
        private void HelpFormShowOrNot()
        {
            // m_bShowHelp starts false, so the help column starts collapsed until the help button
            // toggles it.
            splitContainer1.Panel2Collapsed = !m_bShowHelp;
        }
        private void HelpFormFloat()
        {
            // The docked panel collapses before the form leaves it, so no empty pane is left
            // behind.
            this.help_splitContainer.Panel1Collapsed = true;
            this.help_splitContainer.Panel1.Controls.Remove(this.m_HelpUpFrm);

            this.m_HelpUpFrm.FormBorderStyle = FormBorderStyle.Sizable;
            this.m_HelpUpFrm.Dock = DockStyle.None;
            // Centres on this control's Location from the sizes taken in InitForm. A 1010x730
            // control at (0,0) with a 300x400 help form gives (355,165).
            this.m_HelpUpFrm.Location = new Point(this.Location.X + this.m_FrmWidth / 2 - this.m_FrmHelpWidth / 2, this.Location.Y + this.m_FrmHeight / 2 - this.m_FrmHelpHeight / 2);
            this.m_HelpUpFrm.TopLevel = true;
            this.m_HelpUpFrm.Show();

        }
        private void HelpFormDock()
        {
            // TopLevel is cleared before the form is added to the panel, because a top-level form
            // cannot be a child control.
            this.m_HelpUpFrm.TopLevel = false;
            this.m_HelpUpFrm.FormBorderStyle = FormBorderStyle.None;
            this.help_splitContainer.Panel1Collapsed = false;
            this.help_splitContainer.Panel1.Controls.Add(this.m_HelpUpFrm);
            this.m_HelpUpFrm.Dock = DockStyle.Fill;
            this.m_HelpUpFrm.Show();
        }
        private void TipFormFloat()
        {
            this.help_splitContainer.Panel2Collapsed = true;
            this.help_splitContainer.Panel2.Controls.Remove(this.m_HelpTip);

            this.m_HelpTip.FormBorderStyle = FormBorderStyle.Sizable;
            this.m_HelpTip.Dock = DockStyle.None;
            this.m_HelpTip.Location = new Point(this.Location.X + this.m_FrmWidth / 2 - this.m_FrmTipWidth / 2, this.Location.Y + this.m_FrmHeight / 2 - this.m_FrmTipHeight / 2);
            this.m_HelpTip.TopLevel = true;
            this.m_HelpTip.Show();

        }
        private void TipFormDock()
        {
            this.m_HelpTip.TopLevel = false;
            this.m_HelpTip.FormBorderStyle = FormBorderStyle.None;
            this.help_splitContainer.Panel2Collapsed = false;
            this.help_splitContainer.Panel2.Controls.Add(this.m_HelpTip);
            this.m_HelpTip.Dock = DockStyle.Fill;
            this.m_HelpTip.Show();
        }
        public void ChangeHelpFormShowType(bool bFloat)
        {
            // Hidden first, then shown again in the new mode by Float or Dock.
            this.m_HelpUpFrm.Hide();
            if (bFloat)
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
            this.m_HelpTip.Hide();
            if (bFloat)
            {
                TipFormFloat();
            }
            else
            {
                TipFormDock();
            }
        }
        public void HelpFormCollapseType(int height)
        {
            // The requested height becomes the size of the upper, help pane.
            this.help_splitContainer.SplitterDistance= height;
        }
        public void TipFormCollapseType(int height)
        {
            // The tip pane is the lower pane, so its height is taken from the bottom. With a
            // 704-pixel container and a 200-pixel tip, the splitter sits at 504.
            this.help_splitContainer.SplitterDistance = this.help_splitContainer.Height - height;
        }
        public void ShowChannelDetail(bool bFlag)
        {
            //由 帮助窗体 来向当前窗体传递状态信息
            if (bFlag)
            {
                // While the channel list shows details, the line-setting panel and its title are
                // hidden.
                this.title_label.Visible = false;
                this.panel_diline.Visible = false;
            }
            else
            {
                this.title_label.Visible = true;
                this.panel_diline.Visible = true;
            }
        }
        //加减操作
        public void AddChannel_Delegate()
        {
            List<string> devNames;
            List<DeviceAttribute> devAttribute;
            // Once channels exist, the add form offers only the task's device, so one task never
            // mixes cards.
            GetProDeviceNameList(out devNames,out devAttribute);//显示任务框内设备
            this.m_AddPhysicalFrm = new AddChannelToTaskForm(3,devNames,m_channelNames, devAttribute);
            // A new form is built on each call, and its result comes back through
            // AddNewChannelNamesToList.
            this.m_AddPhysicalFrm.AddNewChanNamesDelegate += AddNewChannelNamesToList;
            this.m_AddPhysicalFrm.ChannelType=3;
            this.m_AddPhysicalFrm.UpdateControl();
            this.m_AddPhysicalFrm.Show();
        }
        public void DeleteChannel_Delegate(List<string> channelNames)
        {
            if (null == channelNames)
            {
                return;
            }
            else
            {
                DeleteChannels(channelNames);
                // Keeps m_channelID inside the list. With three channels and ID 2, deleting one
                // gives ID 1. Deleting every channel from ID 0 gives -1.
                if (m_ChannelConfig.Count < m_channelID + 1)
                {
                    m_channelID--;
                }
            }
        }
        public void ModifyChannel_Delegate(List<string> oldChannelNames)
        {
            if (oldChannelNames.Count == 0)
            {
                MessageBox.Show("无可调整通道");
            }
            else
            {
                List<string> devNames;
                List<DeviceAttribute> devAttribute;
                GetProDeviceNameList(out devNames,out devAttribute);
                // The edited names come back through ModifyChannelNamesToList.
                m_ModifyChanFrm = new ModifyChannelToTaskForm(3,devNames,m_channelNames,devAttribute);
                this.m_ModifyChanFrm.ModifyChannelNamesDelegate += ModifyChannelNamesToList;
                this.m_ModifyChanFrm.SetOldChannelName(oldChannelNames);
                this.m_ModifyChanFrm.UpdateControl();
                this.m_ModifyChanFrm.Show();
            }
        }
        public void SelectChannel_Delegate(List<string> channelNames)
        {
            // The whole selection is kept for the line-inversion checkbox and for renames.
            m_channelNameSelected = channelNames;

            //假如选择的是一个通道，刷新当前页，如果多个通道被选择则不刷新设置页
            if (channelNames.Count == 1)
            {
                for (int i = 0; i < m_ChannelConfig.Count; i++)
                {
                    if (m_ChannelConfig[i].channelName == channelNames[0])
                    {
                        m_channelID = i;
                        // A change in Checked raises CheckedChanged. That handler writes the value
                        // back to the selected channels and sets m_ParamChanged.
                        lineReserved_CheckBox.Checked = m_ChannelConfig[i].bReserved;
                        break;
                    }
                }
            }

        }
        private void ReNameChannel_Delegate(string newName)
        {
            GetChannelNamesList();
            // The same list object as m_channelAnotherNames, so the removals below edit the field.
            // GetChannelNamesList at the end rebuilds it.
            List<string> channelAnotherNames = m_channelAnotherNames;
            List<int> selectChannelNum = new List<int>();

            if (m_channelNameSelected.Count > 0)
            {
                //移去原通道别名
                string checkChannelName;
                for (int i = 0; i < m_channelNameSelected.Count; i++)
                {
                    checkChannelName = m_channelNameSelected[i];
                    for (int j = 0; j < m_ChannelConfig.Count; j++)
                    {
                        if (m_ChannelConfig[j].channelName == checkChannelName)
                        {
                            // The selected channels' own aliases are taken out first. Renaming a
                            // channel to its current name is therefore not a duplicate.
                            channelAnotherNames.Remove(m_ChannelConfig[j].channelAnotherName);
                            selectChannelNum.Add(j);
                            break;
                        }
                    }

                }
                // A single channel takes the name as given, unless another channel already uses
                // it.
                if (m_channelNameSelected.Count == 1)
                {
                    if (channelAnotherNames.Contains(newName))
                    {
                        MessageBox.Show("通道名称已存在。任务中不允许使用重复名称。");
                    }
                    else
                    {
                        DI_LineChannelConfig_Paras tempInfo = m_ChannelConfig[selectChannelNum[0]];
                        tempInfo.channelAnotherName = newName;
                        m_ChannelConfig[selectChannelNum[0]] = tempInfo;
                    }
                }
                else
                {
                    int numLast = -1;

                    // Finds the highest numeric suffix among other aliases of the form newName_N.
                    // Text after the underscore that holds another "_" or is not a number is
                    // ignored.
                    foreach (string channelAnotherName in channelAnotherNames)
                    {
                        checkChannelName = channelAnotherName;
                        int suffix;
                        if (checkChannelName.Contains(newName + "_") && !checkChannelName.Substring((newName + "_").Length).Contains("_"))
                        {
                            if (int.TryParse(checkChannelName.Substring((newName + "_").Length), out suffix) && suffix > numLast)
                            {
                                numLast = suffix;
                            }
                        }
                    }

                    for (int i = 0; i < selectChannelNum.Count; i++)
                    {
                        DI_LineChannelConfig_Paras tempInfo = m_ChannelConfig[selectChannelNum[i]];
                        // The selected channels are numbered on from that suffix. With "A_0" and
                        // "A_2" elsewhere, two channels renamed "A" become "A_3" and "A_4". With
                        // none, they become "A_0" and "A_1".
                        tempInfo.channelAnotherName = newName + "_" + (numLast + 1 + i).ToString();
                        m_ChannelConfig[selectChannelNum[i]] = tempInfo;
                    }
                }

            }
            GetChannelNamesList();
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames,m_DevType, m_channelNameSelected, 0);
        }
        /// <summary>
        /// num lists old indices in their new order, so [2,0,1] moves the old third channel to the
        /// front. A repeated index duplicates a channel, and a missing one drops it.
        /// </summary>
        private void ChangeChannelSequence_Delegate(List<int> num)
        {
            //备份一份类型数据
            List<DI_LineChannelConfig_Paras> tempPara = new List<DI_LineChannelConfig_Paras>();
            // The copy is needed because m_ChannelConfig is cleared before it is refilled from
            // these entries.
            foreach (DI_LineChannelConfig_Paras piece in m_ChannelConfig)
            {
                tempPara.Add(piece);
            }
            //根据顺序交换
            m_ChannelConfig.Clear();
            foreach (int channelSequence in num)
            {
                m_ChannelConfig.Add(tempPara[channelSequence]);
            }
            GetChannelNamesList();
            ModifyChart_Y_CheckArray(m_channelNames);

            // The task's channel string follows config order, so a new order needs a new task.
            m_channelChanged = true;
        }
        /// <summary>
        /// Returns true, after a message, when the names span more than one device. Mode 0 takes
        /// the device as the text before "(", and any other mode the text before "/". Only the
        /// given names are compared with each other.
        /// </summary>
        private bool IsAddNewDevice(int mode,List<string> newNames)
        {
            //是否添加不同设备上的通道
            bool bNew = false;

            List<string> newDeviceName = new List<string>();
            if (mode == 0)
            {
                foreach (string name in newNames)
                {
                    if (!newDeviceName.Contains(name.Substring(0, name.IndexOf("("))))
                    {
                        newDeviceName.Add(name.Substring(0, name.IndexOf("(")));
                    }
                }
            }
            else
            {
                foreach (string name in newNames)
                {
                    if (!newDeviceName.Contains(name.Substring(0, name.IndexOf("/"))))
                    {
                        newDeviceName.Add(name.Substring(0, name.IndexOf("/")));
                    }
                }
            }

            if (newDeviceName.Count > 1)
            {
                MessageBox.Show("不支持多板卡任务创建");
                bNew = true;
            }
            return bNew;
        }
        /// <summary>
        /// Takes names of the form "Dev1(ABC)/port0/line3". Each becomes channel "Dev1/port0/line3"
        /// with device type "ABC", no inversion, and the next alias.
        /// </summary>
        public void AddNewChannelNamesToList(List<string> newNames)
        {
            //将新添加的通道名称保存到列表中
            List<string> addChannelNames = new List<string>();
            List<string> addChannelAnotherNames = new List<string>();

            if (IsAddNewDevice(0,newNames))
            {
                return;
            }
            // The task's device is the one of the added channels, which changes only once every
            // channel was deleted and channels of another card are added.
            for (int i = 0; i < m_deviceNames.Count && newNames.Count > 0; i++)
            {
                if (newNames[0].Substring(0, newNames[0].IndexOf("(")) == m_deviceNames[i].Substring(0, m_deviceNames[i].IndexOf("(")))
                {
                    m_deviceID = i;
                }
            }

            DI_LineChannelConfig_Paras tempInfo;
            foreach (string name in newNames)
            {
                tempInfo = new DI_LineChannelConfig_Paras();
                tempInfo.channelName = name.Substring(0, name.IndexOf("(")) + name.Substring(name.IndexOf(")") + 1, name.Length - name.IndexOf(")") - 1);
                // Continues the alias numbering. With m_str "DI" and m_ChannelNamesIndex 2, the
                // next channel is "DI_1" and the counter becomes 3.
                if (m_ChannelNamesIndex == 0)
                {
                    tempInfo.channelAnotherName = m_str;
                    m_ChannelNamesIndex++;
                }
                else
                {
                    tempInfo.channelAnotherName = m_str + "_" + (m_ChannelNamesIndex - 1).ToString();
                    m_ChannelNamesIndex++;
                }
                addChannelNames.Add(tempInfo.channelName);

                //通道所属的设备类型
                tempInfo.devTypeForChannel = name.Substring(name.IndexOf("(") + 1, name.IndexOf(")") - name.IndexOf("(") - 1);

                tempInfo.bReserved = false;
                tempInfo.factors = 0;

                m_ChannelConfig.Add(tempInfo);
            }

            GetChannelNamesList();
            // Only the new names go to the channel form and the chart. AddChart_Y_CheckArray
            // appends them after the existing series.
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames,m_DevType, addChannelNames, 0);
            AddChart_Y_CheckArray(addChannelNames);
            // Set even when nothing was added, so a running task is always rebuilt.
            m_channelChanged = true;
        }
        public void ModifyChannelNamesToList(List<string> oldNames, List<string> newNames)
        {
            if (oldNames != null && null != newNames)
            {
                // Old and new names pair by position, so lists of different lengths change nothing
                // and return before the refresh below.
                if (oldNames.Count != newNames.Count)
                {
                    return;
                }
                List<int> indexList = new List<int>();

                for (int i = 0; i < oldNames.Count; i++)
                {
                    for (int j = 0; j < m_ChannelConfig.Count; j++)
                    {
                        if (oldNames[i] == m_ChannelConfig[j].channelName)
                        {
                            indexList.Add(j);
                            break;
                        }
                    }
                }
                if (indexList != null)
                {
                    for (int j = 0; j < indexList.Count; j++)
                    {
                        DI_LineChannelConfig_Paras tempInfo = m_ChannelConfig[indexList[j]];
                        // Only the physical line changes. Alias, device type and inversion stay
                        // with the entry.
                        tempInfo.channelName = newNames[j];
                        m_ChannelConfig[indexList[j]] = tempInfo;
                    }
                }
            }
            // Runs even when either list is null, which refreshes the lists, chart and channel
            // form without a rename.
            GetChannelNamesList();
            ModifyChart_Y_CheckArray(m_channelNames);
            m_ChanOperationFrm.AddNewChannel(m_channelAnotherNames, m_channelNames, m_DevType,newNames, 0);

            m_channelChanged = true;
        }
        //任务操作
        private void help_toolStripButton_Click(object sender, EventArgs e)
        {
            //帮助提示
            m_bShowHelp = !m_bShowHelp;
            // Shows or hides the help column each time the button is pressed.
            HelpFormShowOrNot();
        }
        /// <summary>
        /// Handles both the user's click and the reader thread's null-sender call, made through
        /// Invoke or BeginInvoke. The UI updates here therefore always run on the UI thread.
        /// </summary>
        private void run_toolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier error on every click, including the reader thread's restart
                // calls.
                ResetMessageInfo();//主动清除错误信息
                // The reader thread clicks with no sender once its read has ended; if the user
                // has stopped the run meanwhile, there is nothing left to do.
                if (sender == null && !m_sampling)
                {
                    return;
                }
                // Only the reader thread's click, made after a pending change ended its loop,
                // keeps the run going: the flag is cleared and a new reader thread is started. A
                // user's click always toggles between run and stop.
                if (sender == null && m_sampling && (m_ParamChanged || m_channelChanged || m_RefreshTrigControls.TrigParamChanged))
                {
                    ///
                    //(1)采集期间更改采集参数
                    //(2)采集期间更改通道
                    //(3)采集期间更改触发参数
                    ///
                    m_ParamChanged = false;
                }
                else
                {
                    // Here the button toggles between run and stop; the other branch keeps
                    // sampling on so the task restarts with the new settings.
                    m_sampling = !m_sampling;
                    // Clears changes made before a user start, so they do not end the new run at
                    // once. ReadData clears m_channelChanged when it builds the task.
                    m_ParamChanged = false;
                    m_RefreshTrigControls.TrigParamChanged = false;
                }

                if (m_sampling)
                {
                    this.run_toolStripSplitButton.Image = new Bitmap(DIPanel.Properties.Resources.stop);
                    this.run_toolStripSplitButton.Text = "停止";
                    //使能运行选项中的中止选项
                    this.abort_ToolStripMenuItem.Enabled = true;
                    // Each start or restart reads on a new thread.
                    Thread readWaveFormThread = new Thread(this.ReadData);
                    readWaveFormThread.Start();
                }
                else
                {
                    // Tells the reader thread to clear the task once its loop ends. It also makes
                    // the next run build a fresh task.
                    m_release = true;
                    this.run_toolStripSplitButton.Image = new Bitmap(DIPanel.Properties.Resources.run);
                    this.run_toolStripSplitButton.Text = "运行";
                    //禁用运行选项中的中止选项
                    this.abort_ToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                // A failure here resets the button to Run and shows the error.
                ShowErrorInfo(exp.ToString());
                m_sampling = false;
                this.run_toolStripSplitButton.Image = new Bitmap(DIPanel.Properties.Resources.run);
                this.run_toolStripSplitButton.Text = "运行";
            }

        }
        //运行按钮被错误复位
        private void ResetButtonStatus(ToolStripSplitButton button)
        {
            // Called on the UI thread from ReadData's failure path and from Abort. Clearing
            // m_sampling ends any reader loop, and m_release makes the next run build a new task.
            button.Image = new Bitmap(DIPanel.Properties.Resources.run);
            button.Text = "运行";

            m_release = true;
            if (m_sampling)
            {
                m_sampling = false;
            }
        }
        //重置控件显示信息
        private void ResetMessageInfo()
        {
            // Hides the error icon and details button and empties the stored message.
            this.pictureBox_error.Visible = false;
            this.button_displayError.Visible = false;

            m_errorMessage = string.Empty;
        }
        //读取数据
        private void ReadData()
        {
            // Runs on the worker thread. It prepares the task, applies timing, starts, reads by
            // mode, stops, and then hands control back to the UI thread through the run button
            // handler.
            try
            {
                // Builds a new task on the first run and after every user stop, because m_release
                // is set then. Any previous task is cleared first.
                if ((null == daqTask) || m_release)
                {
                    m_release = false;
                    if (null != daqTask)
                    {
                        daqTask.TaskAction.Clear();
                    }
                    m_channelChanged = false;
                    m_ParamChanged = false;

                    string[] names = new string[m_ChannelConfig.Count];
                    for (int i = 0; i < m_ChannelConfig.Count; i++)
                    {
                        names[i] = m_ChannelConfig[i].channelName;
                    }
                    // The channel string joins config names in order, for example
                    // "Dev1/port0/line0,Dev1/port0/line1". DrawLineForm then picks each line's bit
                    // from the sample words by its line number.
                    daqTask = new DAQTask(m_taskName);
 
                    daqTask.DIChannel.Voltage(string.Join(",", names), "",DIOLineGrouping.ChannelForAllLines);
                }
                else
                {
                    //发生下列情况重新创建任务
                    //（1）通道改变
                    //（2）触发方式改变
                    if (m_channelChanged || m_RefreshTrigControls.TrigParamChanged)
                    {

                        // Both flags are cleared before rebuilding, so a change made during the
                        // rebuild still counts next time.
                        m_RefreshTrigControls.TrigParamChanged = false;
                        m_channelChanged = false;
                        string[] names = new string[m_ChannelConfig.Count];
                        for (int i = 0; i < m_ChannelConfig.Count; i++)
                        {
                            names[i] = m_ChannelConfig[i].channelName;
                        }
                        daqTask.TaskAction.Clear();
                        daqTask = new DAQTask(m_taskName);
                        daqTask.DIChannel.Voltage(string.Join(",", names), "", DIOLineGrouping.ChannelForAllLines);
                    }
                }

                // None is the on-demand single sample, which reads lines directly with no timing or
                // trigger setup.
                if (m_sampParam.sampleMode == SampleQuantityMode.None)
                {
                    //1采样不需要配置时序和触发
                }
                else
                {
                    // Timing and trigger are applied on every start and restart, so a
                    // parameter-only change reaches the reused task here.
                    m_ConfigTrigAndClock.ConfigTimeandTrig(daqTask,m_sampParam, m_RefreshTrigControls.Value);
                }

                //启动任务
                daqTask.TaskAction.Start();
                // Closing and Abort check this flag to know whether the task has been started and
                // can be aborted.
                m_start = true;
                int num = 0;
                uint[] data = null;
                byte[] value = null;
                switch (m_sampParam.sampleMode)
                {
                    // An N-sample read runs once. The synchronous click then finds m_sampling set
                    // with no pending change, toggles it off and sets m_release, so the task is
                    // stopped and cleared below with no second click.
                    case SampleQuantityMode.FiniteSamples:
                        //进行N采样
                        daqTask.DigitalSingleChannelReader.ReadMultiSamplePortUInt32(m_sampParam.timeout,
                            ref data, ref num);
                        //采集到的数据传给波形图进行波形绘制
                        chart1.BeginInvoke(new Action<uint[]>(DrawLineForm), new object[] {data});
                        //一次采集结束后，如果没有直接停止任务，点击停止任务会报错
                        tool_toolStrip.Invoke(new Action<object, EventArgs>(this.run_toolStripSplitButton_ButtonClick), new object[] { null, EventArgs.Empty });
                        break;
                    case SampleQuantityMode.ContinuousSamples:
                        // Continuous reads go on until a stop or any change flag. Each block is
                        // drawn on the UI thread without waiting.
                        while (m_sampling && !m_ParamChanged && !m_channelChanged && !m_RefreshTrigControls.TrigParamChanged)
                        {                          
                            //进行连续采样
                            daqTask.DigitalSingleChannelReader.ReadMultiSamplePortUInt32(m_sampParam.timeout,
                                ref data, ref num);
                            //采集到的数据传给波形图进行波形绘制
                            chart1.BeginInvoke(new Action<uint[]>(DrawLineForm), new object[] { data });
                        }
                        break;
                    default:
                        // A single-sample read returns one byte per line, which goes to the LED
                        // array on the UI thread.
                        while (m_sampling && !m_ParamChanged && !m_channelChanged && !m_RefreshTrigControls.TrigParamChanged)
                        {
                            //进行1采样
                            daqTask.DigitalSingleChannelReader.ReadSingleSampleMultiLine(m_sampParam.timeout,
                                ref value);
                            //采集到的数据传给数码灯显示
                            OneSample_ledArray.BeginInvoke(new Action<byte[]>(OneSampleDisplay), new object[] { value });
                        }
                        break;
                }
                //停止任务
                daqTask.TaskAction.Stop();
                // After the task stops, the closing and abort paths see that it no longer needs
                // Abort.
                m_start = false;
                if (m_release)
                {
                    //此处每次停止任务都调用clear，主要是为了停止按钮那里不能点击停止的时候把停止按钮给禁用
                    daqTask.TaskAction.Clear();
                }
                // A loop that ended with m_sampling still set ended for a change. The null-sender
                // click then keeps sampling and starts a new reader. BeginInvoke lets this thread
                // finish without waiting.
                if (m_sampling)
                {
                    //一次采集结束后，如果没有直接停止任务，点击停止任务会报错
                    tool_toolStrip.BeginInvoke(new Action<object, EventArgs>(this.run_toolStripSplitButton_ButtonClick), new object[] { null, EventArgs.Empty });
                }
            }
            catch (Exception exp)
            {
                // Resets the button and state first, so the next run builds a new task.
                tool_toolStrip.Invoke(new Action<ToolStripSplitButton>(ResetButtonStatus), new object[] { run_toolStripSplitButton });
                if (!exp.ToString().Contains("-88709"))//请求超时错误
                {
                    this.Invoke(this.m_ShowErrorDelegate, new object[] { exp.ToString() });
                }
                // The task is null when creating the first one failed.
                if (null != daqTask)
                {
                    // The task is stopped and cleared after a failure, so no started task is left
                    // behind.
                    daqTask.TaskAction.Stop();
                    daqTask.TaskAction.Clear();
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. For each channel it takes the line number after "line" and tests
        /// that bit in each sample word. For example, "Dev1/port0/line3" tests bit 3, so word 10
        /// gives 1. Inversion turns it into 0, and channel index 2 lifts it to 6.
        /// </summary>
        private void DrawLineForm(uint[] data)
        {
            // The sample count can change while a read runs, so no more than the read's data is
            // drawn.
            int samples = Math.Min(data.Length, m_sampParam.samplePerChan);
            int[] val = new int[samples];
            double[] time = new double[samples];
            for (int j = 0; j < samples; j++)
                time[j] = j;
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                int num = m_ChannelConfig[i].channelName.IndexOf("line");
                int channelNum = Convert.ToInt32(m_ChannelConfig[i].channelName.Substring(num + 4));
                for (int j = 0; j < samples; j++)
                {
                    val[j] = ((data[j] & (1u << channelNum)) == (1u << channelNum) ? 1 : 0);
                    //判断线取反
                    if (m_ChannelConfig[i].factors == 1)
                    {
                        // Only this channel's own bit is inverted; the sample word stays as read.
                        val[j] = 1 - val[j];
                    }
                    val[j] += i * 3;
                }
                // DataBindXY replaces the series' points on each call, so only the latest block is
                // shown.
                chart1.Series[i].Points.DataBindXY(time, val);
            }
        }
        /// <summary>
        /// Bytes are taken in channel order. A non-zero byte lights the LED, and inversion (factors
        /// 1) lights it on zero instead.
        /// </summary>
        private void OneSampleDisplay(byte[] value)
        {
            //显示读取到的数据
            bool[] lineStates = new bool[value.Length];
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                if (m_ChannelConfig[i].factors == 0)
                {
                    lineStates[i] = value[i] != 0;
                }
                else
                {
                    lineStates[i] = value[i] == 0;
                }

                OneSample_ledArray.Value = lineStates;
            }
        }
        //添加通道和删除通道
        private void addChan_toolStripButton_Click(object sender, EventArgs e)
        {
            //添加通道：与通道列表的添加相同，只显示任务所用的设备
            AddChannel_Delegate();
        }
        /// <summary>
        /// Removes whatever the channel form reports as selected, through the same DeleteChannels
        /// path as the list form's delete.
        /// </summary>
        private void deleteChan_toolStripButton_Click(object sender, EventArgs e)
        {
            //获得删除通道名
            List<string> deleteChannelName;
            this.m_ChanOperationFrm.DeleteSelectedChannels(out deleteChannelName);
            DeleteChannels(deleteChannelName);
        }
        //线取反

        private void lineReserved_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Sets m_ParamChanged, so a running loop ends and restarts. The drawing code reads
            // factors, so the inversion takes effect from the next drawn block.
            m_ParamChanged = true;
            int channelID;
            foreach (string selectedName in m_channelNameSelected)
            {
                for (channelID = 0; channelID < m_ChannelConfig.Count; channelID++)
                {
                    if (m_ChannelConfig[channelID].channelName == selectedName)
                    {
                        m_channelID = channelID;
                        break;
                    }
                }
                m_currentChanInfo = m_ChannelConfig[m_channelID];
                // Remove and Insert at the same index keep the channel order unchanged.
                m_ChannelConfig.RemoveAt(m_channelID);
                m_currentChanInfo.bReserved = this.lineReserved_CheckBox.Checked;
                if (lineReserved_CheckBox.Checked)
                {
                    m_currentChanInfo.factors = 1;
                }
                else
                {
                    m_currentChanInfo.factors = 0;
                }
                m_ChannelConfig.Insert(m_channelID, m_currentChanInfo);

            }
        }
        //控制chart图例
        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            // The legend shows only while the mouse is over the chart.
            EnableChartLegends(true);
        }
        private void chart1_MouseLeave(object sender, EventArgs e)
        {
            EnableChartLegends(false);
        }
        /// <summary>
        /// Every pass sets the same first legend. With no channels, the loop does not run and the
        /// legend keeps its state.
        /// </summary>
        private void EnableChartLegends(bool status)
        {
            for (int i = 0; i < m_ChannelConfig.Count; i++)
            {
                chart1.Legends[0].Enabled = status;
            }
        }
      

        private void sampClk_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A clock-source change counts as a channel change, so a running task is rebuilt
            // rather than reconfigured.
            m_channelChanged = true;
            if (sampClk_comboBox.Text == "内部")
            {
                m_sampParam.clkSource = "";
            }
            else
            {
                m_sampParam.clkSource = "/" + m_deviceNames[m_deviceID].Substring(0, m_deviceNames[m_deviceID].IndexOf("(")) + "/" + this.sampClk_comboBox.Text;
            }
        }
        //错误详情弹窗
        private void button_displayError_Click(object sender, EventArgs e)
        {
            // Centres the details window over panel1 in screen coordinates.
            Point p0 = new Point(panel1.Left, panel1.Top);
            Point p = this.PointToScreen(p0);

            FormErrorDisplay frm = new FormErrorDisplay(m_errorMessage);
            frm.Location = new Point(p.X + (panel1.Width - frm.Width) / 2, p.Y + (panel1.Height - frm.Height) / 2);
            frm.Show();
        }
        //错误情况显示
        private void ShowErrorInfo(string errorInfo)
        {
            // The message is kept for the details button. ReadData reaches this method through
            // Invoke, so it runs on the UI thread.
            this.pictureBox_error.Visible = true;
            this.button_displayError.Visible = true;

            m_errorMessage = errorInfo;
        }

        //保存任务
        public delegate void SaveParasEventHandler();
        /// <summary>
        /// Raised by the Save button. With no handler attached, Save does nothing.
        /// </summary>
        public event SaveParasEventHandler m_SaveParasDelegate;
        private void save_toolStripButton_Click(object sender, EventArgs e)
        {
            if (m_SaveParasDelegate != null)
            {
                m_SaveParasDelegate();
            }
        }

        //事件响应函数
        public void DIPanel_PanelClosing()
        {
            // Idle with a task left over, the task is only cleared.
            if (m_sampling)
            {
                // Stopping through the button handler sets m_release, so the reader thread stops
                // and clears the task itself once it leaves its loop; an abort ends a read that is
                // still waiting.
                run_toolStripSplitButton_ButtonClick(this.run_toolStripSplitButton, null);
                if (m_start)
                {
                    daqTask.TaskAction.Abort();
                }
            }
            else if (null != daqTask)
            {
                daqTask.TaskAction.Clear();
            }
        }

        //超时时间
        private void numericUpDown_timeout_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the timeout in seconds in m_sampParam. ReadData passes it to every read.
            m_sampParam.timeout = Convert.ToDouble(this.numericUpDown_timeout.Value);
        }

        //中止任务
        private void abort_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Abort is used only on a started task. The button is reset either way, which ends the
            // reader loop and forces a new task next time.
            if (m_start)
            {
                daqTask.TaskAction.Abort();
                m_start = false;
            }
            ResetButtonStatus(this.run_toolStripSplitButton);
        }

        //获得任务所用的设备及其属性
        private void GetProDeviceNameList(out List<string> newDeviceList, out List<DeviceAttribute> attribute)
        {
            // Lists the devices the add and modify forms may offer. With no channels it returns
            // the panel's own device and attribute lists. Otherwise it returns only the first
            // channel's device, or entry 0 when none matches.
            newDeviceList = new List<string>();
            attribute = new List<DeviceAttribute>();
            if (m_channelNames.Count == 0)
            {
                newDeviceList = m_deviceNames;
                attribute = m_deviceAttribute;
            }
            else
            {
                int deviceIndex = 0;
                for (int i = 0; i < m_deviceNames.Count; i++)
                {
                    if (m_deviceNames[i].Substring(0, m_deviceNames[i].IndexOf("(")) == m_channelNames[0].Substring(0, m_channelNames[0].IndexOf("/")))
                    {
                        deviceIndex = i;
                        break;
                    }
                }
                newDeviceList.Add(m_deviceNames[deviceIndex]);
                attribute.Add(m_deviceAttribute[deviceIndex]);
            }
        }

        //传输参数给外部
        public string DITaskName
        {
            // Read from m_taskName when ReadData builds a DAQTask.
            set
            {
                this.m_taskName = value;
            }
            get
            {
                return this.m_taskName;
            }
        }
        /// <summary>
        /// The base name for channel aliases, as in "DI" and "DI_0".
        /// </summary>
        public string DITaskType
        {
            set
            {
                this.m_str = value;
            }
            get
            {
                return this.m_str;
            }
        }
        /// <summary>
        /// The setter turns the array into a new list. Entries are read as "Name(Type)" throughout.
        /// </summary>
        public string[] DIDeviceNames
        {
            set
            {
                this.m_deviceNames =value.ToList();
            }
            get
            {
                return this.m_deviceNames.ToArray();
            }
        }
        /// <summary>
        /// Replaces only the name list. The next GetChannelNamesList rebuilds it from
        /// m_ChannelConfig.
        /// </summary>
        public string[] DIChannelNames
        {
            set
            {
                this.m_channelNames = value.ToList();
            }
            get
            {
                return this.m_channelNames.ToArray();
            }
        }
        /// <summary>
        /// Indexed by the same m_deviceID as the device names.
        /// </summary>
        public DeviceAttribute[] DIDeviceAttributes
        {
            set
            {
                this.m_deviceAttribute = value.ToList();
            }
            get
            {
                return this.m_deviceAttribute.ToArray();
            }
        }
        /// <summary>
        /// Entries are in task channel order, with aliases, types and inversion.
        /// </summary>
        public DI_LineChannelConfig_Paras[] DIChannelConfig
        {
            get
            {
                return m_ChannelConfig.ToArray();
            }
        }
        /// <summary>
        /// Holds mode, rate, length, clock source, edge and timeout as the controls last committed
        /// them.
        /// </summary>
        public SampParam DISampleParam
        {
            get
            {
                return m_sampParam;
            }
        }
        /// <summary>
        /// Trigger settings come straight from the trigger controls.
        /// </summary>
        public TriggerParam DITrigParam
        {
            get
            {
                return m_RefreshTrigControls.Value;
            }
        }

        //防止出现闪烁
        protected override CreateParams CreateParams
        {
            // Setting WS_EX_COMPOSITED paints the window and its children double-buffered.
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED  

                if (this.IsXpOr2003)
                {
                    cp.ExStyle |= 0x00080000;   // WS_EX_LAYERED
                }

                return cp;
            }
        }
        /// <summary>
        /// True for Windows NT version 5 with a minor version other than 0, that is 5.1 and 5.2.
        /// </summary>
        private bool IsXpOr2003
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                Version vs = os.Version;

                if (os.Platform == PlatformID.Win32NT)
                {
                    if (vs.Major == 5 && vs.Minor != 0)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        //帮助提示控件
        private bool m_bShowHelp = false;
        private bool m_bShowTip = false;
        //创建任务
        private DAQTask daqTask = null;

        //配置时钟和触发的类
        private ConfigTrigAndClock m_ConfigTrigAndClock;

        //通道成员
        public string m_taskName = string.Empty;//任务名
        /// <summary>
        /// The alias base. The first channel gets it bare, and the others get an underscore suffix.
        /// </summary>
        public string m_str = string.Empty;//任务通用名
        /// <summary>
        /// Counts aliases handed out. Channel number k above zero is named m_str_(k-1). Deleting
        /// every channel resets it to 0.
        /// </summary>
        private int m_ChannelNamesIndex = 0;//来追加以前通道命名列表
        //任务相关：仪器名，通道名，通道替换名，设备属性
        public List<string> m_deviceNames = new List<string> { };////设备型号和序列号
        /// <summary>
        /// Parallel to m_channelNames and rebuilt by GetChannelNamesList.
        /// </summary>
        private List<string> m_channelAnotherNames = new List<string> { };//通道名称别名
        /// <summary>
        /// Physical line names such as "Dev1/port0/line0", in config order.
        /// </summary>
        private List<string> m_channelNames = new List<string> { };//通道名称
        private List<string> m_channelNameSelected = new List<string>();//被选择的通道
        /// <summary>
        /// Device type per channel, taken from the parentheses of the device entry.
        /// </summary>
        private List<string> m_DevType = new List<string>();//添加通道时的类型
        public List<DeviceAttribute> m_deviceAttribute = new List<DeviceAttribute>();//设备属性--包含型号、采样率、采样模式等属性
        /// <summary>
        /// Index into m_deviceNames and m_deviceAttribute for the task's one device. It is found
        /// from the first channel or from newly added channels.
        /// </summary>
        private int m_deviceID = 0;//如果有多个设备，选择相应的设备驱动
        /// <summary>
        /// Index of the channel whose inversion the checkbox last edited or loaded.
        /// </summary>
        private int m_channelID = 0;//获得选择的id（添加，重命名）
        //状态参数
        private bool m_release = false;//是否释放任务。只有在自动释放任务时候释放任务

        /// <summary>
        /// Set by the reader thread while the task is started. Abort and closing read it.
        /// </summary>
        private bool m_start = false;//是否已有任务运行 
        /// <summary>
        /// Set and cleared on the UI thread. The reader loops read it to know when to stop.
        /// </summary>
        private bool m_sampling = false;//读取数据线程是否启动

        /// <summary>
        /// Set by channel, mode and clock-source changes. It ends the reader loop, and ReadData
        /// then builds a new task.
        /// </summary>
        private bool m_channelChanged = false;
        /// <summary>
        /// Set by length, rate and inversion changes. It ends the reader loop, which restarts on
        /// the same task with timing applied again.
        /// </summary>
        private bool m_ParamChanged = false;//配置参数改变时，需要自动中止任务并重新开始（停止按钮不用启用）

        //通道参数
        private DI_LineChannelConfig_Paras m_currentChanInfo=new DI_LineChannelConfig_Paras();//为通道链表增加一个节点
        /// <summary>
        /// The order here is the task channel order and the chart series order.
        /// </summary>
        public List<DI_LineChannelConfig_Paras> m_ChannelConfig = new List<DI_LineChannelConfig_Paras>();//链表存放所有通道信息
        //采样参数
        public SampParam m_sampParam = new SampParam();

        //帮助提示窗体
        private FormHelp m_HelpUpFrm;
        //帮助提示控件 
        private FormTip m_HelpTip;

        //显示出错信息
        private delegate void ShowError(string errorInfo);
        /// <summary>
        /// Lets ReadData show errors on the UI thread through Invoke.
        /// </summary>
        private ShowError m_ShowErrorDelegate;
        /// <summary>
        /// Filled by ShowErrorInfo, emptied by ResetMessageInfo, and shown by the details button.
        /// </summary>
        private string m_errorMessage = string.Empty;

        //添加通道窗体
        private AddChannelToTaskForm m_AddPhysicalFrm = null;
        //修改通道窗体
        private ModifyChannelToTaskForm m_ModifyChanFrm = null;

        //设置物理通道窗体
        private FormChannelOperation m_ChanOperationFrm;

        //窗体宽高
        private int m_FrmWidth;
        /// <summary>
        /// Control size at InitForm, used to centre floating forms.
        /// </summary>
        private int m_FrmHeight;
        /// <summary>
        /// Help form size at InitForm, used when it floats.
        /// </summary>
        private int m_FrmHelpWidth;
        private int m_FrmHelpHeight;
        /// <summary>
        /// Tip form size at InitForm, used when it floats.
        /// </summary>
        private int m_FrmTipWidth;
        private int m_FrmTipHeight;

        //刷新触发控件
        public RefreshTrigControls m_RefreshTrigControls;

        //链表深度复制
        private ListDeepCopy m_ListDeepCopy = new ListDeepCopy();

        //多模式显示控件
        private Control[] InfoCtrl;
    }
}
