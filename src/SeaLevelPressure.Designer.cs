namespace BMP482
{
    partial class SeaLevelPressure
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeaLevelPressure));
            this.userControlCalibration = new BSTUserControlLib.Calibration();
            this.SuspendLayout();
            // 
            // userControlCalibration
            // 
            this.userControlCalibration.Location = new System.Drawing.Point(12, 12);
            this.userControlCalibration.Name = "userControlCalibration";
            this.userControlCalibration.Size = new System.Drawing.Size(899, 402);
            this.userControlCalibration.TabIndex = 1;
            // 
            // SeaLevelPressure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(916, 419);
            this.Controls.Add(this.userControlCalibration);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SeaLevelPressure";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SeaLevelPressure";
            this.ResumeLayout(false);

        }

        #endregion

        #region BST Controls 

        public BSTUserControlLib.Calibration userControlCalibration;

        #endregion
    }
}
