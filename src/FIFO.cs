using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BSTUserControlLib;
using BSTUtil;

namespace BMP482
{
    public class FIFO : Form
    {
        private UserControlBMPFIFO objControlBMPFIFO;
        private bool _start = true;
        private IContainer components = null;

        public FIFO(BMP482 bmp482)
        {
            // Initialize FIFO view
            InitializeComponent();

            // Initialize the user control
            this.UserControlSettings();
        }

        /// <summary>
        /// Passing false enables and highlights the streaming button; true greys it out and
        /// disables it.
        /// </summary>
        public void DisableButton(bool isDisabled)
        {
            this.EnableFIFORelatedButtons(objControlBMPFIFO.btnFifoStreaming,!isDisabled);
        }

        /// <summary>
        /// Colors are set before Enabled, and text stays white in both states; only the back color
        /// marks the state.
        /// </summary>
        private void EnableFIFORelatedButtons(Button control, bool enable)
        {
            if (enable)
            {
                control.BackColor = Color.FromArgb(0, 59, 106);
                control.ForeColor = Color.White;
            }
            else
            {
                control.BackColor = SystemColors.ControlDark;
                control.ForeColor = Color.White;
            }
            control.Enabled = enable;
        }

        /// <summary>
        /// Each row index is read just before its own removal, not all up front, so it reflects the
        /// table as the earlier removals left it.
        /// </summary>
        private void UserControlSettings()
        {
            // FIFO frame count and data select are not needed.
            // Those user controls are still kept but not shown in the FIFO view.
            // Also the top row of table layout control is removed in order to obtain a more compact view.

            // Get the row number of the table being deleted
            int row = objControlBMPFIFO.tlbFIFOSettings.GetRow(objControlBMPFIFO.chkSensorTimeFIFOEnabled as Control);
            // Remove row
            objControlBMPFIFO.RemoveRow(objControlBMPFIFO.tlbFIFOSettings, row);

            // Get the row number of the table being deleted
            row = objControlBMPFIFO.tlbFIFOSettings.GetRow(objControlBMPFIFO.cmbFIFOSubsample as Control);
            // Remove row
            objControlBMPFIFO.RemoveRow(objControlBMPFIFO.tlbFIFOSettings, row);

            // Get the row number of the table being deleted
            row = objControlBMPFIFO.tlbFIFOSettings.GetRow(objControlBMPFIFO.cmbDataSelect as Control);
            // Remove row
            objControlBMPFIFO.RemoveRow(objControlBMPFIFO.tlbFIFOSettings, row - 2);

        }

        private void FIFO_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this._start)
            {
                // not at start
                BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "FIFO form closing.\n");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FIFO));
            this.objControlBMPFIFO = new UserControlBMPFIFO();
            this.SuspendLayout();
            // 
            // objControlBMPFIFO
            // 
            this.objControlBMPFIFO.AutoScroll = true;
            this.objControlBMPFIFO.BackColor = Color.White;
            this.objControlBMPFIFO.Dock = DockStyle.Fill;
            this.objControlBMPFIFO.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.objControlBMPFIFO.Location = new Point(0, 0);
            this.objControlBMPFIFO.Name = "objControlBMPFIFO";
            this.objControlBMPFIFO.Size = new Size(699, 722);
            this.objControlBMPFIFO.TabIndex = 0;
            // 
            // FIFO
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(699, 722);
            this.Controls.Add(this.objControlBMPFIFO);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FIFO";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FIFO View";
            this.ResumeLayout(false);
        }
    }
}
