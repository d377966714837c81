// Stand-in for the board vendor's strip-chart plotter: draws its channels against time. Channel 0 is the value on the
// Y range; further channels (interrupt states 0/1) are drawn as steps along the bottom. Samples may come from any thread;
// a timer repaints.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace BSTUserControlLib
{
    public class BAPEPlotter : UserControl
    {
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.Firebrick, Color.SeaGreen, Color.DarkOrange };

        /// <summary>
        /// Mode items (the owner adds them; hidden until shown).
        /// </summary>
        public readonly ParentBarItem Plottermode = new ParentBarItem { Text = "Mode", Visible = false };

        /// <summary>
        /// Interrupt channel items (the owner adds them; hidden while empty).
        /// </summary>
        public readonly ParentBarItem interruptDropDownItem = new ParentBarItem { Text = "Interrupts", Visible = false };

        /// <summary>
        /// The Reset item; the owner handles its Click (and calls Reset_Click).
        /// </summary>
        public readonly BarItem Reset = new BarItem { Text = "Reset" };

        private readonly ParentBarItem _units = new ParentBarItem { Text = "Units" };
        private readonly ParentBarItem _axes = new ParentBarItem { Text = "Axes" };
        private readonly BarItem _zoom = new BarItem { Text = "Zoom" };
        private readonly BarItem _color = new BarItem { Text = "Color" };
        private readonly ToolStrip _bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, ShowItemToolTips = true };
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly List<double> _times = new List<double>();
        private readonly List<double[]> _values = new List<double[]>();
        private readonly Color[] _colors = (Color[])Palette.Clone();
        private readonly bool[] _shown = Enumerable.Repeat(true, Palette.Length).ToArray();
        private List<string> _names = new List<string>();
        private string _axisName = "";
        private string _unit = "";
        private Color _userColor;
        private double _xStart = DateTime.Now.ToOADate();
        private double _xSpan = 5 / 86400.0;
        private double _yMin;
        private double _ySpan = 100;
        private double _yStep = 1;
        private double _resetSamples = 100000;
        private bool _timeFormat;
        private volatile bool _dirty;

        public BAPEPlotter()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            interruptDropDownItem.MenuItem.DropDown.ItemAdded += (sender, e) => interruptDropDownItem.Visible = true;
            _color.Click += Color_Click;
            foreach (BarItem item in new[] { Plottermode, _units, interruptDropDownItem, _axes, _zoom, _color, Reset })
            {
                _bar.Items.Add(item.MenuItem);
            }
            Controls.Add(_bar);
            _timer.Tick += (sender, e) =>
            {
                if (_dirty)
                {
                    _dirty = false;
                    Invalidate();
                }
            };
            _timer.Start();
        }

        public delegate void UnitChangedHandler(string unit);

        /// <summary>
        /// The user picked a unit in the Units menu.
        /// </summary>
        public event UnitChangedHandler UnitChangedEvent;

        /// <summary>
        /// Title of the Y axis; the selected unit follows it.
        /// </summary>
        public string Axisname
        {
            set { Changed(() => _axisName = value); }
        }

        /// <summary>
        /// True once the user has picked a colour with the Color item.
        /// </summary>
        public bool ColorUpdateCheck { get; private set; }

        public bool EnableXAxistoTimeFormat
        {
            set { Changed(() => _timeFormat = value); }
        }

        public bool AxisBarItemVisibility
        {
            set { _axes.Visible = value; }
        }

        public string UnitsBarITemtoolTip
        {
            set { _units.MenuItem.ToolTipText = value; }
        }

        public string ResetBarITemtoolTip
        {
            set { Reset.MenuItem.ToolTipText = value; }
        }

        public string ColorBarITemtoolTip
        {
            set { _color.MenuItem.ToolTipText = value; }
        }

        public string AxesZoomBarITemtoolTip
        {
            set { _zoom.MenuItem.ToolTipText = value; }
        }

        /// <summary>
        /// After this many samples the plot starts again empty.
        /// </summary>
        public double ResetSamples
        {
            set { _resetSamples = value; }
        }

        /// <summary>
        /// Adds one sample (one value per channel) at the current time.
        /// </summary>
        public void AddDataToChannels(double[] values)
        {
            lock (_times)
            {
                if (_times.Count >= _resetSamples)
                {
                    ClearData();
                }
                _times.Add(DateTime.Now.ToOADate());
                _values.Add((double[])values.Clone());
            }
            _dirty = true;
        }

        /// <summary>
        /// Clears the plot.
        /// </summary>
        public void Reset_Click()
        {
            ResetPlotter(true);
        }

        public void ResetPlotter(bool clearData)
        {
            if (clearData)
            {
                lock (_times)
                {
                    ClearData();
                }
            }
            _dirty = true;
        }

        public void SetYAxisRange(double minimum, double span, double step)
        {
            Changed(() =>
            {
                _yMin = minimum;
                _ySpan = span > 0 ? span : 1;
                _yStep = step > 0 ? step : 1;
            });
        }

        /// <summary>
        /// X axis from <paramref name="startOADate"/> over <paramref name="spanDays"/>; it scrolls once samples pass its end.
        /// </summary>
        public void SetXAxisRange(double startOADate, double spanDays)
        {
            Changed(() =>
            {
                _xStart = startOADate;
                _xSpan = spanDays;
            });
        }

        /// <summary>
        /// Fills the Units menu.
        /// </summary>
        public void UnitNames(List<string> units)
        {
            _units.Items.Clear();
            foreach (string unit in units)
            {
                BarItem item = new BarItem { Text = unit, Checked = unit == _unit };
                item.Click += (sender, e) =>
                {
                    SelectedUnit(unit);
                    if (UnitChangedEvent != null)
                    {
                        UnitChangedEvent(unit);
                    }
                };
                _units.Items.Add(item);
            }
        }

        public void SelectedUnit(string unit)
        {
            foreach (BarItem item in _units.Items)
            {
                item.Checked = item.Text == unit;
            }
            Changed(() => _unit = unit);
        }

        /// <summary>
        /// Names the channels (legend).
        /// </summary>
        public void AxesNames(List<string> names)
        {
            _names = names.ToList();
            _dirty = true;
        }

        /// <summary>
        /// Gives the named channel (or channel 0) the palette colour <paramref name="index"/>.
        /// </summary>
        public void AxisColor(string axis, int index)
        {
            Changed(() => _colors[Channel(axis)] = Palette[index % Palette.Length]);
        }

        /// <summary>
        /// Gives the named channel (or channel 0) the colour the user picked.
        /// </summary>
        public void ConfigureAxesColor(string axis)
        {
            Changed(() => _colors[Channel(axis)] = _userColor);
        }

        /// <summary>
        /// Shows or hides the interrupt channels 1 and 2.
        /// </summary>
        public void InterruptsEnabled(bool interrupt1, bool interrupt2)
        {
            ShowChannel(1, interrupt1);
            ShowChannel(2, interrupt2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle plot = new Rectangle(64, _bar.Bottom + 24, Width - 76, Height - _bar.Bottom - 50);
            if (plot.Width < 20 || plot.Height < 20)
            {
                return;
            }
            Graphics g = e.Graphics;
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                g.DrawString(_axisName + _unit, Font, Brushes.Black, plot.Left + plot.Width / 2, _bar.Bottom + 4, center);
                double grid = _yStep;
                for (int k = 0; _ySpan / grid > 10; k++)
                {
                    grid = _yStep * new[] { 2, 5, 10 }[k % 3] * Math.Pow(10, k / 3);
                }
                for (double y = Math.Ceiling(_yMin / grid) * grid; y <= _yMin + _ySpan; y += grid)
                {
                    float py = Y(plot, y);
                    g.DrawLine(Pens.Gainsboro, plot.Left, py, plot.Right, py);
                    g.DrawString(y.ToString("0.##"), Font, Brushes.Black, plot.Left - 4, py, right);
                }
                lock (_times)
                {
                    double x0 = Math.Max(_xStart, (_times.Count > 0 ? _times[_times.Count - 1] : 0) - _xSpan);
                    for (int i = 0; i <= 5; i++)
                    {
                        float px = plot.Left + plot.Width * i / 5f;
                        double x = x0 + _xSpan * i / 5;
                        g.DrawLine(Pens.Gainsboro, px, plot.Top, px, plot.Bottom);
                        string label = _timeFormat ? DateTime.FromOADate(x).ToString("HH:mm:ss") : ((x - _xStart) * 86400).ToString("0.0 s");
                        g.DrawString(label, Font, Brushes.Black, px, plot.Bottom + 4, center);
                    }
                    g.DrawRectangle(Pens.Gray, plot);
                    DrawChannels(g, plot, x0);
                }
            }
        }

        private void DrawChannels(Graphics g, Rectangle plot, double x0)
        {
            int first = _times.BinarySearch(x0);
            first = Math.Max(0, (first < 0 ? ~first : first) - 1);
            int channels = _values.Count == 0 ? 0 : Math.Min(Palette.Length, _values.Max(v => v.Length));
            float legend = plot.Left + 4;
            g.SetClip(plot);
            for (int channel = 0; channel < channels; channel++)
            {
                if (!_shown[channel])
                {
                    continue;
                }
                List<PointF> points = new List<PointF>();
                for (int i = first; i < _times.Count; i++)
                {
                    if (_values[i].Length > channel)
                    {
                        float x = plot.Left + (float)((_times[i] - x0) / _xSpan * plot.Width);
                        double v = _values[i][channel];
                        float y = channel == 0 ? Y(plot, v) : plot.Bottom - 3 - 14 * (float)v;
                        if (channel > 0 && points.Count > 0)
                        {
                            points.Add(new PointF(x, points[points.Count - 1].Y));
                        }
                        points.Add(new PointF(x, y));
                    }
                }
                using (Pen pen = new Pen(_colors[channel], channel == 0 ? 2 : 1))
                using (Brush brush = new SolidBrush(_colors[channel]))
                {
                    if (points.Count > 1)
                    {
                        g.DrawLines(pen, points.ToArray());
                    }
                    string name = channel < _names.Count ? _names[channel] : "Interrupt " + channel;
                    g.DrawString(name, Font, brush, legend, plot.Top + 2);
                    legend += g.MeasureString(name, Font).Width + 12;
                }
            }
            g.ResetClip();
        }

        private float Y(Rectangle plot, double value)
        {
            float y = plot.Bottom - (float)((value - _yMin) / _ySpan * plot.Height);
            return Math.Max(plot.Top - 10, Math.Min(plot.Bottom + 10, y));
        }

        private int Channel(string axis)
        {
            return Math.Max(0, Math.Min(Palette.Length - 1, _names.IndexOf(axis)));
        }

        private void ShowChannel(int channel, bool show)
        {
            _shown[channel] = show;
            _dirty = true;
        }

        private void ClearData()
        {
            _times.Clear();
            _values.Clear();
        }

        private void Changed(Action change)
        {
            change();
            _dirty = true;
        }

        private void Color_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = _colors[0] })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _userColor = dialog.Color;
                    ColorUpdateCheck = true;
                    Changed(() => _colors[0] = _userColor);
                }
            }
        }
    }
}
