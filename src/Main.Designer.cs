namespace DirectShowHLS
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cbdev = new System.Windows.Forms.ComboBox();
            this.bsetting = new System.Windows.Forms.Button();
            this.bstart = new System.Windows.Forms.Button();
            this.bserver = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbdev
            // 
            this.cbdev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbdev.FormattingEnabled = true;
            this.cbdev.Location = new System.Drawing.Point(12, 14);
            this.cbdev.Name = "cbdev";
            this.cbdev.Size = new System.Drawing.Size(280, 24);
            this.cbdev.TabIndex = 0;
            // 
            // bsetting
            // 
            this.bsetting.Location = new System.Drawing.Point(298, 12);
            this.bsetting.Name = "bsetting";
            this.bsetting.Size = new System.Drawing.Size(91, 28);
            this.bsetting.TabIndex = 1;
            this.bsetting.Text = "Setting";
            this.bsetting.UseVisualStyleBackColor = true;
            this.bsetting.Click += new System.EventHandler(this.bsetting_Click);
            // 
            // bstart
            // 
            this.bstart.Location = new System.Drawing.Point(12, 50);
            this.bstart.Name = "bstart";
            this.bstart.Size = new System.Drawing.Size(377, 32);
            this.bstart.TabIndex = 2;
            this.bstart.Text = "Start";
            this.bstart.UseVisualStyleBackColor = true;
            this.bstart.Click += new System.EventHandler(this.bstart_Click);
            // 
            // bserver
            // 
            this.bserver.Location = new System.Drawing.Point(12, 88);
            this.bserver.Name = "bserver";
            this.bserver.Size = new System.Drawing.Size(377, 32);
            this.bserver.TabIndex = 3;
            this.bserver.Text = "Server";
            this.bserver.UseVisualStyleBackColor = true;
            this.bserver.Click += new System.EventHandler(this.bserver_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 132);
            this.Controls.Add(this.bserver);
            this.Controls.Add(this.bstart);
            this.Controls.Add(this.bsetting);
            this.Controls.Add(this.cbdev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DirectShowHLS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbdev;
        private System.Windows.Forms.Button bsetting;
        private System.Windows.Forms.Button bstart;
        private System.Windows.Forms.Button bserver;
    }
}
