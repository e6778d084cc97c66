/*
 * Checks the help and tip panes and the driver's error window on both panel kinds, each test in
 * its own Harness window. The pane test clicks the pane's own captioned buttons and reads parents,
 * collapse flags and heights in help_splitContainer. The error test makes a run fail by setting a
 * sample rate of 0 in N-sample mode, then opens the error window from the button that the failure
 * shows.
 */
using System.Linq;
using System.Windows.Forms;
using CommonUtility;
using Xunit;

namespace DIPanel.Tests
{
    /// <summary>The help and tip panes beside the panel, and the window of a driver error.</summary>
    public class PaneTests
    {
        [Theory]
        [InlineData("line", "m_HelpUpFrm")]
        [InlineData("line", "m_HelpTip")]
        [InlineData("port", "m_HelpUpFrm")]
        [InlineData("port", "m_HelpTip")]
        public void PanesFloatAndDockBackCollapseAndExpand(string kind, string pane)
        {
            using (var h = new Harness(kind))
            {
                h.Toolbar("help_toolStripButton");
                var split = h.Get<SplitContainer>("help_splitContainer");
                // The help pane sits in the container's first half and the tip pane in its second,
                // and floating, docking and collapsing each act on that half.
                SplitterPanel dock = pane == "m_HelpUpFrm" ? split.Panel1 : split.Panel2;
                Form form = h.Get<Form>(pane);
                Assert.Same(dock, form.Parent);

                // Floating turns the pane into its own top-level window and collapses the half it
                // left.
                Harness.ClickButton(form, "浮动");
                Assert.True(form.TopLevel && form.Visible);
                Assert.Null(form.Parent);
                Assert.True(pane == "m_HelpUpFrm" ? split.Panel1Collapsed : split.Panel2Collapsed);
                Harness.ClickButton(form, "停靠");
                Assert.False(form.TopLevel);
                Assert.Same(dock, form.Parent);

                int height = dock.Height;
                Harness.ClickButton(form, "折叠");
                // A collapsed half keeps a fixed height of 25, whatever its height was before.
                Assert.Equal(25, dock.Height);
                Harness.ClickButton(form, "展开");
                // The panel places the tip's splitter from the container's height, less its width.
                Assert.InRange(dock.Height, height - split.SplitterWidth, height);
            }
        }

        [Theory]
        [InlineData("line")]
        [InlineData("port")]
        public void TheErrorButtonOpensAWindowWithTheDriversText(string kind)
        {
            using (var h = new Harness(kind))
            {
                h.Mode("N采样");
                h.Type("textBox_samplerate", "0");
                h.Run();
                var button = h.Get<Button>("button_displayError");
                // The failure reaches the panel from its reader thread, so the test waits for the
                // button while pumping messages instead of checking it at once.
                Assert.True(Harness.WaitUntil(() => button.Visible));
                Assert.True(h.Get<PictureBox>("pictureBox_error").Visible);
                Assert.Equal("运行", h.RunButton.Text);
                button.PerformClick();
                FormErrorDisplay window = Application.OpenForms.OfType<FormErrorDisplay>().Single();
                // The window shows the driver's error code and its message text together.
                Assert.Contains("-88705", Harness.Find<TextBox>(window).Text);
                Assert.Contains("采样率无效", Harness.Find<TextBox>(window).Text);
                Harness.ClickButton(window, "关闭");
                Assert.Empty(Application.OpenForms.OfType<FormErrorDisplay>());
            }
        }
    }
}
