namespace BMP482
{
    partial class Interrupts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BSTUserControlLib.LedControl ledDRDYStatus;
        private BSTUserControlLib.IntLedControl ledInterrupt1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BSTUserControlLib.LedControl ledPressureOutofRange;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ledDRDYStatus = new BSTUserControlLib.LedControl();
            this.ledInterrupt1 = new BSTUserControlLib.IntLedControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ledPressureOutofRange = new BSTUserControlLib.LedControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ledDRDYStatus
            // 
            this.ledDRDYStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ledDRDYStatus.AutoSize = true;
            this.ledDRDYStatus.BackColor = System.Drawing.Color.Transparent;
            this.ledDRDYStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
            this.ledDRDYStatus.LedState = false;
            this.ledDRDYStatus.LedText = "Data ready                 ";
            this.ledDRDYStatus.Location = new System.Drawing.Point(3, 21);
            this.ledDRDYStatus.Name = "ledDRDYStatus";
            this.ledDRDYStatus.Size = new System.Drawing.Size(146, 23);
            this.ledDRDYStatus.TabIndex = 0;
            // 
            // ledInterrupt1
            // 
            this.ledInterrupt1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ledInterrupt1.AutoSize = true;
            this.ledInterrupt1.BackColor = System.Drawing.Color.Transparent;
            this.ledInterrupt1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
            this.ledInterrupt1.LedState = false;
            this.ledInterrupt1.LedText = "Interrupt 1                         ";
            this.ledInterrupt1.Location = new System.Drawing.Point(372, 21);
            this.ledInterrupt1.Name = "ledInterrupt1";
            this.ledInterrupt1.Size = new System.Drawing.Size(153, 23);
            this.ledInterrupt1.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.97727F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.28788F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.92424F));
            this.tableLayoutPanel1.Controls.Add(this.ledDRDYStatus, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ledInterrupt1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ledPressureOutofRange, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(528, 65);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ledPressureOutofRange
            // 
            this.ledPressureOutofRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ledPressureOutofRange.AutoSize = true;
            this.ledPressureOutofRange.BackColor = System.Drawing.Color.Transparent;
            this.ledPressureOutofRange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
            this.ledPressureOutofRange.LedState = false;
            this.ledPressureOutofRange.LedText = "Pressure Out of Range";
            this.ledPressureOutofRange.Location = new System.Drawing.Point(155, 21);
            this.ledPressureOutofRange.Name = "ledPressureOutofRange";
            this.ledPressureOutofRange.Size = new System.Drawing.Size(211, 23);
            this.ledPressureOutofRange.TabIndex = 2;
            // 
            // Interrupts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(528, 65);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Interrupts";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Interrupts";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
