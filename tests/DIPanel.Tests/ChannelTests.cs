/*
 * These tests drive both panels, the line panel and the port panel, through Harness: they press
 * toolbar buttons by control name and list buttons by caption, fill in the add, modify and rename
 * dialogs, and read the panels' fields by name. After each change they check that the channel list
 * rows, the aliases, the chart series and the LED labels still agree in count, order and names. In
 * the dialogs, channel names carry the device type in parentheses. In the list, chart and LEDs
 * they appear without it, so picks and assertions use both forms.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonUtility;
using Xunit;

namespace DIPanel.Tests
{
    /// <summary>The channel list and its add and modify dialogs, in both panels.</summary>
    public class ChannelTests
    {
        /// <summary>
        /// The pick list is recognised only by its MultiExtended selection mode, so a second such
        /// ListBox in a dialog would make this lookup ambiguous.
        /// </summary>
        private static ListBox PickList(Form dialog)
        {
            return Harness.Find<ListBox>(dialog, l => l.SelectionMode == SelectionMode.MultiExtended);
        }

        /// <summary>
        /// Names must match the list items exactly, device type included. Confirming with 确定
        /// applies the selection to the panel.
        /// </summary>
        private static void Pick(Form dialog, params string[] names)
        {
            ListBox list = PickList(dialog);
            foreach (string name in names) list.SelectedItems.Add(name);
            Harness.ClickButton(dialog, "确定");
        }

        [Fact]
        public void AddFromTheToolbarListsFreeLinesJoinsThePicksAndRefusesTwoDevices()
        {
            using (var h = new Harness("line"))
            {
                h.Toolbar("addChan_toolStripButton");
                AddChannelToTaskForm dialog = h.Get<AddChannelToTaskForm>("m_AddPhysicalFrm");
                List<string> offered = PickList(dialog).Items.Cast<string>().ToList();
                // Only the task's card is offered.
                Assert.Equal(4 * 8 - 4, offered.Count);
                Assert.Equal("Dev1(SIM-DIO32)/Port0/line4", offered[0]);
                Assert.DoesNotContain(offered, n => n.StartsWith("Dev2"));
                dialog.Close();

                // This calls the add step directly with lines of two cards, which the panel
                // refuses with a message, so the list keeps its 4 rows.
                string message = Harness.MessageOf(() => h.Call("AddNewChannelNamesToList", new List<string> { "Dev1(SIM-DIO32)/Port0/line5", "Dev2(SIM-DIO32)/Port0/line0" }));
                Assert.Equal("不支持多板卡任务创建", message);
                Assert.Equal(4, h.Aliases().Count);

                h.Toolbar("addChan_toolStripButton");
                Pick(h.Get<AddChannelToTaskForm>("m_AddPhysicalFrm"), "Dev1(SIM-DIO32)/Port0/line5");
                // The added line becomes the fifth row with alias DI_3 and gets a fifth trace. Its
                // LED label drops the device type.
                Assert.Equal(new[] { "DI", "DI_0", "DI_1", "DI_2", "DI_3" }, h.Aliases());
                Assert.Equal(5, h.Chart.Series.Count);
                Assert.Equal("Dev1/Port0/line5", h.Leds.LabText.Last());
                Assert.Equal(5u, h.Leds.Dimension);
            }
        }

        [Fact]
        public void AddFromTheListOffersTheTasksDeviceFreePortsAndJoinsThePick()
        {
            using (var h = new Harness("port"))
            {
                h.ListButton("添加");
                AddChannelToTaskForm dialog = h.Get<AddChannelToTaskForm>("m_AddPhysicalFrm");
                // The port task starts with Port0, so only ports 1 to 3 of the same card are
                // offered.
                Assert.Equal(new[] { "Dev1(SIM-DIO32)/Port1", "Dev1(SIM-DIO32)/Port2", "Dev1(SIM-DIO32)/Port3" }, PickList(dialog).Items.Cast<string>());
                Pick(dialog, "Dev1(SIM-DIO32)/Port2");
                Assert.Equal(new[] { "DIPort", "DIPort_0" }, h.Aliases());
                // 16 series = 2 ports × 8 lines: a port gives one trace per line, and the last LED
                // label is the new port's line7.
                Assert.Equal(16, h.Chart.Series.Count);
                Assert.Equal("Dev1/Port2/line7", h.Leds.LabText.Last());

                // The toolbar shows the same dialog again, without the port just added.
                h.Toolbar("addChan_toolStripButton");
                // The panel keeps the dialog in this field and shows the same instance again
                // rather than a new one.
                Assert.Same(dialog, h.Get<AddChannelToTaskForm>("m_AddPhysicalFrm"));
                Assert.DoesNotContain("Dev1(SIM-DIO32)/Port2", PickList(dialog).Items.Cast<string>());
            }

            // Once every port is deleted, ports of another card take that card's line counts and clock terminals.
            var devices = DIPanelDemo.Program.DeviceAttributes();
            // devices[1] is the second card. Setting its entry at index 1 to 4 makes that card's
            // Port1 four lines wide, which the assertions below check.
            devices[1].iDIOLLines[1] = 4;
            // The panel is built here with Dev1/Port0 as its only channel, so deleting it leaves
            // an empty task that may take a port of another card.
            using (var h = new Harness("port", new DIPort_Panel("DIPortTask", "DIPort", DIPanelDemo.Program.DeviceNames(), new List<string> { "Dev1/Port0" }, devices)))
            {
                h.Select("Dev1/Port0");
                h.ListButton("删除");
                h.ListButton("添加");
                Pick(h.Get<AddChannelToTaskForm>("m_AddPhysicalFrm"), "Dev2(SIM-DIO32)/Port1");
                DI_PortChannelConfig_Paras port = ((DIPort_Panel)h.Panel).DIPortChannelConfig.Single();
                Assert.Equal(4, port.lineCount);
                Assert.Equal(4, port.factors.Count);
                Assert.Equal(4, h.Chart.Series.Count);
                h.Get<ComboBox>("sampClk_comboBox").SelectedItem = "PFI1";
                // After the switch, the clock terminal is prefixed with the new card's name rather
                // than Dev1.
                Assert.Equal("/Dev2/PFI1", h.SampleParam.clkSource);
            }
        }

        [Theory]
        [InlineData("line", "Dev1/Port0/line1", "Dev1/Port0/line2")]
        [InlineData("port", "Dev1/Port1", "Dev1/Port2")]
        public void DeleteFromTheToolbarAndFromTheList(string kind, string first, string second)
        {
            using (var h = new Harness(kind))
            {
                if (h.IsPort) h.Call("AddNewChannelNamesToList", new List<string> { "Dev1(SIM-DIO32)/Port1", "Dev1(SIM-DIO32)/Port2" });
                int rows = h.Aliases().Count;
                h.Select(first);
                h.Toolbar("deleteChan_toolStripButton");
                h.Select(second);
                h.ListButton("删除");
                List<string> names = h.ChannelRows.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text).ToList();
                Assert.Equal(rows - 2, names.Count);
                Assert.DoesNotContain(first, names);
                Assert.DoesNotContain(second, names);
                Assert.DoesNotContain(h.Leds.LabText, l => l.StartsWith(first) || l.StartsWith(second));
                Assert.DoesNotContain(h.Chart.Series, s => s.Name.StartsWith(first) || s.Name.StartsWith(second));
                // What remains is 2 lines, so 2 traces, or 1 port, so 8 traces.
                Assert.Equal(h.IsPort ? 8 : 2, h.Chart.Series.Count);
            }
        }

        [Theory]
        [InlineData("line", "Dev1/Port0/line1", "Dev1/Port1/line5")]
        [InlineData("port", "Dev1/Port0", "Dev1/Port3")]
        public void ModifySwapsTheSelectedChannelAndSaysSoWhenNoneIsSelected(string kind, string old, string replacement)
        {
            using (var h = new Harness(kind))
            {
                // Select with no names clears the selection, so the modify step called with an
                // empty list has nothing to change.
                h.Select();
                Assert.Equal("无可调整通道", Harness.MessageOf(() => h.Call("ModifyChannel_Delegate", new List<string>())));

                h.Select(old);
                h.ListButton("修改");
                ModifyChannelToTaskForm dialog = h.Get<ModifyChannelToTaskForm>("m_ModifyChanFrm");
                // The dialog does not offer the channel being replaced. Its items are compared
                // after the device type is stripped.
                Assert.DoesNotContain(PickList(dialog).Items.Cast<string>(), n => n.Replace("(SIM-DIO32)", "") == old);
                Pick(dialog, replacement.Replace("Dev1", "Dev1(SIM-DIO32)"));
                List<string> names = h.ChannelRows.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text).ToList();
                Assert.Contains(replacement, names);
                Assert.DoesNotContain(old, names);
                Assert.Contains(h.Chart.Series, s => s.Name.StartsWith(replacement));
            }
        }

        [Theory]
        [InlineData("line", "Dev1/Port0/line", "DI")]
        [InlineData("port", "Dev1/Port", "DIPort")]
        public void RenameOneSeveralAndRefuseANameInUse(string kind, string prefix, string alias)
        {
            using (var h = new Harness(kind))
            {
                if (h.IsPort) h.Call("AddNewChannelNamesToList", new List<string> { "Dev1(SIM-DIO32)/Port1", "Dev1(SIM-DIO32)/Port2", "Dev1(SIM-DIO32)/Port3" });
                h.Select(prefix + "1");
                Rename(h, "A_4");
                // Only the selected row takes the new name, and the other aliases keep their
                // numbers.
                Assert.Equal(new[] { alias, "A_4", alias + "_1", alias + "_2" }, h.Aliases());

                h.Select(prefix + "0");
                // An alias already in use is refused with a message, and row 0 keeps its old
                // alias.
                Assert.Equal("通道名称已存在。任务中不允许使用重复名称。", Harness.MessageOf(() => Rename(h, alias + "_2")));
                Assert.Equal(alias, h.Aliases()[0]);

                // A name of another channel with a suffix that is no number is left out of the count.
                h.Select(prefix + "3");
                Rename(h, "A_x");
                // Renaming rows 0 and 2 together to "A" numbers them from one past the highest
                // numeric A_ suffix held by the other rows. A_4 gives A_5 and A_6, and A_x does
                // not count.
                h.Select(prefix + "0", prefix + "2");
                Rename(h, "A");
                Assert.Equal(new[] { "A_5", "A_4", "A_6", "A_x" }, h.Aliases());
            }
        }

        /// <summary>Types the name into the list's rename box and confirms it.</summary>
        private static void Rename(Harness h, string name)
        {
            // The rename box is modal, so its handling is passed to WithModal, which picks it out
            // by the title 重命名 once the list button opens it.
            Harness.WithModal(() => h.ListButton("重命名"), f => f.Text == "重命名", box =>
            {
                Harness.Find<TextBox>(box).Text = name;
                Harness.ClickButton(box, "确定");
            });
            // Pending window messages are processed before the caller asserts on the list.
            Application.DoEvents();
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void ReorderMovesChartTracesAndLeds(string kind)
        {
            using (var h = new Harness(kind))
            {
                if (h.IsPort) h.Call("AddNewChannelNamesToList", new List<string> { "Dev1(SIM-DIO32)/Port1" });
                string first = h.IsPort ? "Dev1/Port0" : "Dev1/Port0/line0";
                h.Select(first);
                h.ListButton("下移");
                string firstTrace = h.IsPort ? "Dev1/Port1/line0" : "Dev1/Port0/line1";
                // After the first channel moves down, the second channel's traces lead the chart
                // and the LEDs. In the port task the first trace is therefore Port1's line0.
                Assert.Equal(firstTrace, h.Chart.Series[0].Name);
                Assert.Equal(firstTrace, h.Leds.LabText[0]);
                Assert.Equal(first, h.ChannelRows.Items[1].SubItems[1].Text);
                h.ListButton("上移");
                // Moving the channel back up restores the order. A port's first trace is its
                // line0, so the port task expects Dev1/Port0/line0 rather than the port name.
                Assert.Equal(h.IsPort ? "Dev1/Port0/line0" : first, h.Chart.Series[0].Name);
                Assert.Equal(first, h.ChannelRows.Items[0].SubItems[1].Text);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void DetailsWidenTheListAndHideTheSettingsBesideIt(string kind)
        {
            using (var h = new Harness(kind))
            {
                Panel settings = h.Get<Panel>(h.IsPort ? "panel_diport" : "panel_diline");
                int width = h.ChannelList.Width;
                h.ListButton("详细");
                // 详细 widens the list by more than 300 pixels and hides the settings panel. A
                // second press restores the exact old width and shows the panel again.
                Assert.True(h.ChannelList.Width > width + 300);
                Assert.False(settings.Visible);
                h.ListButton("详细");
                Assert.Equal(width, h.ChannelList.Width);
                Assert.True(settings.Visible);
            }
        }
    }
}
