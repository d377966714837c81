// Stand-in for the Syncfusion tool controls: each is the matching WinForms control with the few members the plug-in sets.
// The docking manager leaves the docking itself to WinForms Dock (set by the view) and shows or hides a docked panel.
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockingStyle
    {
        Right,
        Top,
        Bottom,
    }

    public class DockingManager : Component
    {
        public DockingManager()
        {
        }

        public DockingManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Height of the tab strip above docked panels; panels dock without tabs here.
        /// </summary>
        public int DockTabHeight { get; set; }

        public void SetDockVisibility(Control control, bool visible)
        {
            control.Visible = visible;
        }
    }

    public class GradientPanel : Panel
    {
    }

    public class ComboBoxAdv : ComboBox
    {
    }

    public class TextBoxExt : TextBox, ISupportInitialize
    {
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }
    }

    /// <summary>
    /// A radio button that also raises its check change as CheckChanged.
    /// </summary>
    public class RadioButtonAdv : RadioButton
    {
        public event EventHandler CheckChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (CheckChanged != null)
            {
                CheckChanged(this, e);
            }
        }
    }

    /// <summary>
    /// A label painted with a BrushInfo background and an optional border on the chosen sides.
    /// </summary>
    public class GradientLabel : Label
    {
        private BrushInfo _background;
        private BorderStyle _border;
        private Border3DSide _sides = Border3DSide.All;

        public BrushInfo BackgroundColor
        {
            get { return _background; }
            set
            {
                _background = value;
                BackColor = value.BackColor;
                Invalidate();
            }
        }

        public BorderStyle BorderAppearance
        {
            get { return _border; }
            set
            {
                _border = value;
                Invalidate();
            }
        }

        public Border3DSide BorderSides
        {
            get { return _sides; }
            set
            {
                _sides = value;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_background != null && _background.Style == GradientStyle.Vertical && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, _background.BackColor, _background.GradientColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (_border != BorderStyle.None)
            {
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, _border == BorderStyle.Fixed3D ? Border3DStyle.Sunken : Border3DStyle.Flat, _sides);
            }
        }
    }
}
