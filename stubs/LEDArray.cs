// Stand-in for the card maker's LED-array control (the namespace the panels import for LEDArray).
// It draws Dimension LEDs, lit or dark from Value, each with its LabText label, sized by ControlWidth
// and ControlHeight and laid out by Direction as the designer sets them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ArtDAQ.GUI
{
    public class LEDArray : Control
    {
        private uint m_dimension = 8;
        private bool[] m_value = new bool[0];
        private string[] m_labText = new string[0];

        public LEDArray()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>Width of one LED cell, in pixels.</summary>
        public int ControlWidth { get; set; } = 20;

        /// <summary>Height of one LED cell with its label, in pixels.</summary>
        public int ControlHeight { get; set; } = 120;

        /// <summary>False lays the LEDs out in a row, true in a column.</summary>
        public bool Direction { get; set; }

        public uint Dimension
        {
            get { return m_dimension; }
            set { m_dimension = value; Invalidate(); }
        }

        public bool[] Value
        {
            get { return m_value; }
            set { m_value = value ?? new bool[0]; Invalidate(); }
        }

        public string[] LabText
        {
            get { return m_labText; }
            set { m_labText = value ?? new string[0]; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int diameter = Math.Max(4, Math.Min(ControlWidth, ControlHeight) - 4);
            using (var textBrush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < m_dimension; i++)
                {
                    // In a row each cell is ControlWidth wide with its label turned upright under
                    // the LED; in a column each cell is ControlWidth tall with its label to the right.
                    Point cell = Direction ? new Point(0, i * (ControlWidth + 4)) : new Point(i * (ControlWidth + 4), 0);
                    var led = new Rectangle(cell.X + 2, cell.Y + 2, diameter, diameter);
                    bool lit = i < m_value.Length && m_value[i];
                    using (var fill = new SolidBrush(lit ? Color.LimeGreen : Color.DarkGreen))
                        g.FillEllipse(fill, led);
                    g.DrawEllipse(Pens.Black, led);
                    if (i >= m_labText.Length) continue;
                    var state = g.Save();
                    if (Direction)
                        g.TranslateTransform(led.Right + 4, cell.Y + 2);
                    else
                    {
                        g.TranslateTransform(cell.X + ControlWidth - 2, led.Bottom + 4);
                        g.RotateTransform(90);
                    }
                    g.DrawString(m_labText[i], Font, textBrush, 0, 0);
                    g.Restore(state);
                }
            }
        }
    }
}
