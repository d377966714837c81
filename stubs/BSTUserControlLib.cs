// Stand-in for the board vendor's user control library: small working WinForms windows and controls (register grid,
// register access, data logger, sea-level calibration panel, numeric box, analog dial, LEDs, FIFO settings).
// The plotter is in BSTUserControlLib.Plotter.cs. The Disable* setters take the enabled state, as the plug-in uses them.
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace BSTUserControlLib
{
    /// <summary>
    /// Layout and painting helpers shared by the controls.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// A self-sizing table filled row by row with the given cells (null leaves a cell empty).
        /// </summary>
        internal static TableLayoutPanel Table(int columns, params Control[] cells)
        {
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = columns, RowCount = (cells.Length + columns - 1) / columns, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(6) };
            for (int i = 0; i < cells.Length; i++)
            {
                if (cells[i] != null)
                {
                    table.Controls.Add(cells[i], i % columns, i / columns);
                }
            }
            return table;
        }

        /// <summary>
        /// A self-sizing row or column of controls.
        /// </summary>
        internal static FlowLayoutPanel Flow(FlowDirection direction, params Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = direction, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            panel.Controls.AddRange(controls);
            return panel;
        }

        internal static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
        }

        internal static ComboBox Combo(params object[] items)
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            combo.Items.AddRange(items);
            combo.SelectedIndex = 0;
            return combo;
        }

        /// <summary>
        /// Makes a fixed-size window that fits its content.
        /// </summary>
        internal static void Dialog(Form form, string title, Control content)
        {
            form.Text = title;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.MaximizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Controls.Add(content);
        }

        /// <summary>
        /// Repaints a control from any thread (the plug-in feeds values from its streaming worker).
        /// </summary>
        internal static void Redraw(Control control)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke((MethodInvoker)control.Invalidate);
            }
            else
            {
                control.Invalidate();
            }
        }
    }

    /// <summary>
    /// A text box holding a number; leaving it puts the value back into MinimumValue..MaximumValue.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private readonly Label _unit = new Label { Dock = DockStyle.Right, AutoSize = true, ForeColor = SystemColors.GrayText };
        private double _value;

        public NumericTextBox()
        {
            Controls.Add(_unit);
        }

        public double MinimumValue { get; set; } = double.MinValue;

        public double MaximumValue { get; set; } = double.MaxValue;

        /// <summary>
        /// The last number the text held.
        /// </summary>
        public double DoubleValue
        {
            get { return _value; }
            set { Text = value.ToString(); }
        }

        /// <summary>
        /// Unit shown at the right end of the box.
        /// </summary>
        public string TextBoxUnit
        {
            get { return _unit.Text; }
            set { _unit.Text = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (double.TryParse(Text, out double value))
            {
                _value = value;
            }
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            DoubleValue = Math.Max(MinimumValue, Math.Min(MaximumValue, _value));
            base.OnLeave(e);
        }
    }

    public class CustomNumUpdown : NumericUpDown
    {
    }

    /// <summary>
    /// Reads or writes one register: address and data in hex.
    /// </summary>
    public class RegisterAccessForm : Form
    {
        public NumericUpDown numAdressRegAccess = new NumericUpDown { Hexadecimal = true, Maximum = 0xFF, Width = 70 };
        public NumericUpDown numDataRegAccess = new NumericUpDown { Hexadecimal = true, Maximum = 0xFF, Width = 70 };

        public RegisterAccessForm()
        {
            Button read = new Button { Name = "btnRead", Text = "Read" };
            Button write = new Button { Name = "btnWrite", Text = "Write" };
            read.Click += (sender, e) =>
            {
                if (ReadButtonEvent != null)
                {
                    ReadButtonEvent();
                }
            };
            write.Click += (sender, e) =>
            {
                if (WriteButtonEvent != null)
                {
                    WriteButtonEvent();
                }
            };
            Ui.Dialog(this, "Register Access", Ui.Table(3,
                Ui.Caption("Address (0x)"), numAdressRegAccess, read,
                Ui.Caption("Data (0x)"), numDataRegAccess, write));
        }

        public delegate void RegisterAccessRead();

        public delegate void RegisterAccessWrite();

        public event RegisterAccessRead ReadButtonEvent;

        public event RegisterAccessWrite WriteButtonEvent;
    }

    /// <summary>
    /// A register grid (address, name, value; hex text) over a DataTable. Editing a value asks for the old value
    /// (EventGetoldData), then reports a valid hex byte through AddressData or puts the old value back.
    /// </summary>
    public class Binary_view : Form
    {
        public DataGridView dataGridView1 = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
        };

        /// <summary>
        /// True: the columns keep the widths the caller sets; false: they fill the grid.
        /// </summary>
        public bool _changeColumnWidth;

        /// <summary>
        /// True: UpdateRegisterValues writes the value into the name column of the given row.
        /// </summary>
        public bool _registerName;

        private readonly Button _read = new Button { Name = "btnRead", Text = "Read" };
        private readonly Button _write = new Button { Name = "btnWrite", Text = "Write" };
        private int _firstRow;

        public Binary_view()
        {
            string[] headers = { "Address", "Register", "Value" };
            int[] widths = { 100, 160, 100 };
            for (int i = 0; i < headers.Length; i++)
            {
                DataTable.Columns.Add(headers[i]);
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = headers[i],
                    DataPropertyName = headers[i],
                    Width = widths[i],
                    ReadOnly = i < 2,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            }
            dataGridView1.DataSource = DataTable;
            UpdateColumnWidth();
            dataGridView1.CellBeginEdit += (sender, e) =>
            {
                if (EventGetoldData != null)
                {
                    EventGetoldData(AddressAt(e.RowIndex));
                }
            };
            dataGridView1.CellEndEdit += DataGridView1_CellEndEdit;
            _read.Click += (sender, e) =>
            {
                if (ReadButtonEvent != null)
                {
                    ReadButtonEvent();
                }
            };
            _write.Click += (sender, e) =>
            {
                if (WriteButtonEvent != null)
                {
                    WriteButtonEvent();
                }
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { _write, _read });
            Controls.Add(dataGridView1);
            Controls.Add(buttons);
            Text = "Binary View";
            ClientSize = new Size(380, 520);
            StartPosition = FormStartPosition.CenterScreen;
        }

        public delegate void RegisterAccessRead();

        public delegate void RegisterAccessWrite();

        public delegate void RegisterData(byte address, byte memoryMapValue);

        public delegate void GetOldData(byte address);

        public event RegisterAccessRead ReadButtonEvent;

        public event RegisterAccessWrite WriteButtonEvent;

        public event RegisterData AddressData;

        public event GetOldData EventGetoldData;

        /// <summary>
        /// Rows: [0] address, [1] register name, [2] value (hex text).
        /// </summary>
        public DataTable DataTable { get; } = new DataTable("Registers");

        /// <summary>
        /// Value the edited cell goes back to when the new text is not a hex byte.
        /// </summary>
        public byte OldValue { get; set; }

        public bool DisbaleDataGrid
        {
            set { dataGridView1.Enabled = value; }
        }

        public bool DisableWriteButton
        {
            set { _write.Enabled = value; }
        }

        public bool DisableReadButton
        {
            set { _read.Enabled = value; }
        }

        public void UpdateColumnWidth()
        {
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.AutoSizeMode = _changeColumnWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Empties the grid, remembering the scroll position for UpdateScrollBar.
        /// </summary>
        public void ClearGrid()
        {
            _firstRow = dataGridView1.FirstDisplayedScrollingRowIndex;
            DataTable.Rows.Clear();
        }

        /// <summary>
        /// Scrolls back to where the grid was before ClearGrid.
        /// </summary>
        public void UpdateScrollBar()
        {
            if (_firstRow > 0 && _firstRow < dataGridView1.RowCount)
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = _firstRow;
            }
        }

        /// <summary>
        /// Adds a row (address, value), or while _registerName is set writes the value as the name of row <paramref name="row"/>.
        /// </summary>
        public void UpdateRegisterValues(byte row, int value)
        {
            if (_registerName)
            {
                // The NVM view names its first rows even before any row was read.
                if (row < DataTable.Rows.Count)
                {
                    DataTable.Rows[row][1] = value.ToString();
                }
            }
            else
            {
                DataTable.Rows.Add(row.ToString("X2"), "", value.ToString("X2"));
            }
        }

        private byte AddressAt(int row)
        {
            return Convert.ToByte(DataTable.Rows[row][0].ToString(), 16);
        }

        private void DataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView row = (DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem;
            string text = row[2].ToString().Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(2);
            }
            bool valid = byte.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte value);
            row[2] = (valid ? value : OldValue).ToString("X2");
            row.EndEdit();
            if (valid)
            {
                byte address = AddressAt(e.RowIndex);
                // After the edit has finished: the plug-in may refill the grid in answer.
                BeginInvoke((MethodInvoker)(() =>
                {
                    if (AddressData != null)
                    {
                        AddressData(address, value);
                    }
                }));
            }
        }
    }

    /// <summary>
    /// The data logger: the user picks a file; each DodataExport appends one line (system time in ns, then the values,
    /// joined by CharacterDelimiter), after the header lines when asked.
    /// </summary>
    public class DataExport : Form
    {
        private readonly TextBox _path = new TextBox { Width = 320 };
        private readonly TableLayoutPanel _contents;
        private readonly object _lock = new object();
        private string _fileName = "";
        private StreamWriter _writer;

        public DataExport()
        {
            Button browse = new Button { Name = "btnBrowse", Text = "Browse..." };
            browse.Click += Browse_Click;
            _path.TextChanged += (sender, e) =>
            {
                _fileName = _path.Text.Trim();
                CloseDatalog();
            };
            _contents = Ui.Table(3, Ui.Caption("Log file"), _path, browse);
            Ui.Dialog(this, "Data Export", _contents);
        }

        /// <summary>
        /// The log file path (as typed or chosen with Browse).
        /// </summary>
        public string FileName
        {
            get { return _path.Text; }
            set { _path.Text = value; }
        }

        public string CharacterDelimiter { get; set; } = ",";

        public bool DisableDataexportContents
        {
            set { _contents.Enabled = value; }
        }

        /// <summary>
        /// Starts a new log: the chosen file is created afresh.
        /// </summary>
        public void PrepareDatalog()
        {
            lock (_lock)
            {
                CloseDatalog();
                if (_fileName.Length > 0)
                {
                    Open(FileMode.Create);
                }
            }
        }

        public void CloseDatalog()
        {
            lock (_lock)
            {
                if (_writer != null)
                {
                    _writer.Dispose();
                }
                _writer = null;
            }
        }

        /// <summary>
        /// Writes the header lines (when <paramref name="writeHeader"/> and given) and one data line; false when no file is chosen.
        /// </summary>
        public bool DodataExport(string[] header, string[] data, bool writeHeader)
        {
            lock (_lock)
            {
                if (_writer == null)
                {
                    if (_fileName.Length == 0)
                    {
                        return false;
                    }
                    Open(FileMode.Append);
                }
                if (writeHeader && header != null)
                {
                    foreach (string line in header)
                    {
                        _writer.WriteLine(line);
                    }
                }
                long systemTimeNs = (DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks * 100;
                _writer.WriteLine(systemTimeNs + CharacterDelimiter + string.Join(CharacterDelimiter, data));
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseDatalog();
            }
            base.Dispose(disposing);
        }

        private void Open(FileMode mode)
        {
            _writer = new StreamWriter(new FileStream(_fileName, mode, FileAccess.Write, FileShare.Read)) { AutoFlush = true };
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*", DefaultExt = "csv", FileName = FileName })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    FileName = dialog.FileName;
                }
            }
        }
    }

    /// <summary>
    /// Sea-level calibration panel: either the reference sea-level pressure or the reference altitude is entered
    /// (rdbtnRefseapressure picks which); the owner does the arithmetic. Nothing here fills the location search list.
    /// </summary>
    public class Calibration : UserControl
    {
        public ComboBox cmbReferenceSeaLevelPressure = Ui.Combo("hPa", "mmHg", "PSI");
        public ComboBox cmbReferenceAltitude = Ui.Combo("m", "ft");
        public NumericTextBox txtReferenceSeaLevelPressure = new NumericTextBox { MinimumValue = 920, MaximumValue = 1080, TextBoxUnit = "hPa", Width = 120 };
        public NumericTextBox txtReferenceAltitude = new NumericTextBox { MinimumValue = -500, MaximumValue = 9000, TextBoxUnit = "m", Width = 120, ReadOnly = true };
        public RadioButtonAdv rdbtnRefseapressure = new RadioButtonAdv { Text = "Reference sea level pressure", Width = 210, Checked = true };
        public Label lblReferencePressure = new Label { AutoSize = true, ForeColor = SystemColors.GrayText };
        public TextBox txtLocation = new TextBox { Width = 220 };
        public Button btnSearch = new Button { Text = "Search", Enabled = false };
        public Button btnGetSeaLevelPressure = new Button { Text = "Get sea level pressure", Enabled = false, AutoSize = true, BackColor = SystemColors.ControlDark };
        public Button btnCalibrate = new Button { Text = "Calibrate", AutoSize = true };
        public Panel PanCalibrationGeo;
        private readonly FlowLayoutPanel _layout;

        public Calibration()
        {
            cmbReferenceAltitude.Enabled = false;
            lblReferencePressure.Text = string.Format("Sea level pressure must be in the range of ({0}-{1}){2}",
                txtReferenceSeaLevelPressure.MinimumValue, txtReferenceSeaLevelPressure.MaximumValue, txtReferenceSeaLevelPressure.TextBoxUnit);
            // The two radio buttons sit in different rows, so they exclude each other by hand.
            RadioButtonAdv altitude = new RadioButtonAdv { Text = "Reference altitude", Width = 210 };
            altitude.CheckedChanged += (sender, e) => rdbtnRefseapressure.Checked = !altitude.Checked;
            rdbtnRefseapressure.CheckedChanged += (sender, e) => altitude.Checked = !rdbtnRefseapressure.Checked;
            PanCalibrationGeo = Ui.Flow(FlowDirection.LeftToRight, Ui.Caption("Location"), txtLocation, btnSearch, btnGetSeaLevelPressure);
            _layout = Ui.Flow(FlowDirection.TopDown,
                Ui.Flow(FlowDirection.LeftToRight, rdbtnRefseapressure, txtReferenceSeaLevelPressure, cmbReferenceSeaLevelPressure),
                lblReferencePressure,
                Ui.Flow(FlowDirection.LeftToRight, altitude, txtReferenceAltitude, cmbReferenceAltitude),
                PanCalibrationGeo,
                btnCalibrate);
            Controls.Add(_layout);
        }

        /// <summary>
        /// Shrinks this panel to its content and sizes the owner window around it.
        /// </summary>
        public void ResizeForm(Form owner)
        {
            Size = _layout.GetPreferredSize(Size.Empty);
            owner.ClientSize = new Size(Right + Left, Bottom + Top);
        }
    }

    /// <summary>
    /// An analog dial: ticks from MinimumValue to MaximumValue over 270 degrees and a needle at CurrentValue.
    /// </summary>
    public class Barometer : UserControl
    {
        private string _dialType;
        private float _minimum;
        private float _maximum;
        private float _current;

        public Barometer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Kind and unit of the dial, e.g. "Barometer_hpa"; shown as its caption.
        /// </summary>
        public string DialType
        {
            get { return _dialType; }
            set
            {
                _dialType = value;
                Ui.Redraw(this);
            }
        }

        public float MinimumValue
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                Ui.Redraw(this);
            }
        }

        public float MaximumValue
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                Ui.Redraw(this);
            }
        }

        public float CurrentValue
        {
            get { return _current; }
            set
            {
                _current = value;
                Ui.Redraw(this);
            }
        }

        public Color DialBackgroundColor { get; set; } = Color.White;

        public Color DigitColor { get; set; } = Color.Black;

        /// <summary>
        /// 0..1: strength of the light reflection; this stand-in paints none.
        /// </summary>
        public float GlossinessStrength { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float radius = Math.Min(Width, Height) / 2f - 4;
            if (radius < 20)
            {
                return;
            }
            PointF center = new PointF(Width / 2f, Height / 2f);
            RectangleF face = new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
            using (Brush background = new SolidBrush(DialBackgroundColor))
            using (Pen rim = new Pen(DigitColor, 3))
            using (Brush digits = new SolidBrush(DigitColor))
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillEllipse(background, face);
                g.DrawEllipse(rim, face);
                const int ticks = 50;
                for (int i = 0; i <= ticks; i++)
                {
                    bool major = i % 5 == 0;
                    double angle = Angle((float)i / ticks);
                    g.DrawLine(rim, OnCircle(center, radius - 4, angle), OnCircle(center, radius - (major ? 14 : 8), angle));
                    if (major)
                    {
                        float value = _minimum + (_maximum - _minimum) * i / ticks;
                        g.DrawString(value.ToString("0.##"), Font, digits, OnCircle(center, radius - 30, angle), centered);
                    }
                }
                string caption = "";
                if (_dialType != null)
                {
                    caption = _dialType;
                }
                g.DrawString(caption.Replace('_', ' '), Font, digits, new PointF(center.X, center.Y + radius * 0.45f), centered);
                g.DrawString(_current.ToString("0.##"), Font, digits, new PointF(center.X, center.Y + radius * 0.65f), centered);
            }
            float span = _maximum - _minimum;
            float fraction = span == 0 ? 0 : Math.Max(0, Math.Min(1, (_current - _minimum) / span));
            using (Pen needle = new Pen(Color.Firebrick, 3) { EndCap = LineCap.Triangle })
            {
                g.DrawLine(needle, center, OnCircle(center, radius - 18, Angle(fraction)));
            }
            g.FillEllipse(Brushes.DimGray, center.X - 6, center.Y - 6, 12, 12);
        }

        /// <summary>
        /// Angle in radians of a scale fraction: 0 at the lower left, clockwise over 270 degrees.
        /// </summary>
        private static double Angle(float fraction)
        {
            return (135 + 270 * fraction) * Math.PI / 180;
        }

        private static PointF OnCircle(PointF center, float radius, double angle)
        {
            return new PointF(center.X + radius * (float)Math.Cos(angle), center.Y + radius * (float)Math.Sin(angle));
        }
    }

    /// <summary>
    /// A round LED with its text beside it: green when on, red when out of range, grey when off.
    /// </summary>
    public class LedControl : Control
    {
        private Color _color = Color.Silver;

        public LedControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public bool LedState
        {
            get { return _color == Color.LimeGreen; }
            set { SetColor(value ? Color.LimeGreen : Color.Silver); }
        }

        /// <summary>
        /// True shows the out-of-range (red) state; false clears it.
        /// </summary>
        public bool LedStateOOR
        {
            get { return _color == Color.Red; }
            set { SetColor(value ? Color.Red : LedState ? Color.LimeGreen : Color.Silver); }
        }

        public string LedText
        {
            get { return Text; }
            set { Text = value; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size text = TextRenderer.MeasureText(Text, Font);
            return new Size(20 + (string.IsNullOrEmpty(Text) ? 0 : text.Width), Math.Max(20, text.Height + 4));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int diameter = Math.Max(4, Math.Min(16, Height - 4));
            int x = string.IsNullOrEmpty(Text) ? (Width - diameter) / 2 : 2;
            Rectangle led = new Rectangle(x, (Height - diameter) / 2, diameter, diameter);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush brush = new SolidBrush(_color))
            {
                e.Graphics.FillEllipse(brush, led);
            }
            e.Graphics.FillEllipse(Brushes.White, led.X + diameter / 4, led.Y + diameter / 5, diameter / 4, diameter / 4);
            e.Graphics.DrawEllipse(Pens.DimGray, led);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(led.Right + 4, 0, Width - led.Right - 4, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        private void SetColor(Color color)
        {
            _color = color;
            Ui.Redraw(this);
        }
    }

    public class IntLedControl : LedControl
    {
    }

    /// <summary>
    /// FIFO settings laid out in rows of tlbFIFOSettings, with the FIFO streaming button last.
    /// </summary>
    public class UserControlBMPFIFO : UserControl
    {
        public CheckBox chkSensorTimeFIFOEnabled = new CheckBox { Text = "Enabled", AutoSize = true };
        public ComboBox cmbFIFOSubsample = Ui.Combo("1", "2", "4", "8", "16", "32", "64", "128");
        public ComboBox cmbDataSelect = Ui.Combo("Temperature and pressure", "Temperature", "Pressure");
        public Button btnFifoStreaming = new Button { Text = "Start FIFO streaming", AutoSize = true, Enabled = false };
        public TableLayoutPanel tlbFIFOSettings;

        public UserControlBMPFIFO()
        {
            cmbDataSelect.Width = 180;
            tlbFIFOSettings = Ui.Table(2,
                Ui.Caption("FIFO frame count"), new NumericUpDown { Maximum = 32, ReadOnly = true },
                Ui.Caption("FIFO mode"), Ui.Combo("Streaming", "Stop on full"),
                Ui.Caption("Sensor time"), chkSensorTimeFIFOEnabled,
                Ui.Caption("Subsampling"), cmbFIFOSubsample,
                Ui.Caption("Data select"), cmbDataSelect,
                btnFifoStreaming, null);
            Controls.Add(tlbFIFOSettings);
        }

        /// <summary>
        /// Takes the controls of one row out of the table (they are kept) and moves the rows below it up.
        /// </summary>
        public void RemoveRow(TableLayoutPanel table, int row)
        {
            foreach (Control control in table.Controls.Cast<Control>().ToList())
            {
                int controlRow = table.GetRow(control);
                if (controlRow == row)
                {
                    table.Controls.Remove(control);
                }
                else if (controlRow > row)
                {
                    table.SetRow(control, controlRow - 1);
                }
            }
            if (row < table.RowStyles.Count)
            {
                table.RowStyles.RemoveAt(row);
            }
            table.RowCount--;
        }
    }
}
