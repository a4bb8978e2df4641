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
            this.bserver = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bserver
            // 
            this.bserver.Location = new System.Drawing.Point(12, 12);
            this.bserver.Name = "bserver";
            this.bserver.Size = new System.Drawing.Size(377, 32);
            this.bserver.TabIndex = 0;
            this.bserver.Text = "Server";
            this.bserver.UseVisualStyleBackColor = true;
            this.bserver.Click += new System.EventHandler(this.bserver_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 56);
            this.Controls.Add(this.bserver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DirectShowHLS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bserver;
    }
}
