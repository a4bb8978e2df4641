namespace DirectShowHLS
{
    partial class ServerSet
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
            this.cbip = new System.Windows.Forms.ComboBox();
            this.gbs = new System.Windows.Forms.GroupBox();
            this.bref = new System.Windows.Forms.Button();
            this.tbport = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bs = new System.Windows.Forms.Button();
            this.url = new System.Windows.Forms.Label();
            this.filecopyb = new System.Windows.Forms.Button();
            this.sitecopyb = new System.Windows.Forms.Button();
            this.gbs.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbip
            // 
            this.cbip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbip.FormattingEnabled = true;
            this.cbip.Location = new System.Drawing.Point(112, 20);
            this.cbip.Name = "cbip";
            this.cbip.Size = new System.Drawing.Size(142, 24);
            this.cbip.TabIndex = 0;
            // 
            // gbs
            // 
            this.gbs.Controls.Add(this.bref);
            this.gbs.Controls.Add(this.tbport);
            this.gbs.Controls.Add(this.label2);
            this.gbs.Controls.Add(this.label1);
            this.gbs.Controls.Add(this.cbip);
            this.gbs.Location = new System.Drawing.Point(12, 10);
            this.gbs.Name = "gbs";
            this.gbs.Size = new System.Drawing.Size(377, 114);
            this.gbs.TabIndex = 1;
            this.gbs.TabStop = false;
            this.gbs.Text = "Server";
            // 
            // bref
            // 
            this.bref.Location = new System.Drawing.Point(289, 19);
            this.bref.Name = "bref";
            this.bref.Size = new System.Drawing.Size(82, 68);
            this.bref.TabIndex = 5;
            this.bref.Text = "Refresh";
            this.bref.UseVisualStyleBackColor = true;
            this.bref.Click += new System.EventHandler(this.bref_Click);
            // 
            // tbport
            // 
            this.tbport.Location = new System.Drawing.Point(112, 65);
            this.tbport.MaxLength = 5;
            this.tbport.Name = "tbport";
            this.tbport.Size = new System.Drawing.Size(142, 22);
            this.tbport.TabIndex = 2;
            this.tbport.Text = "9085";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Port:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "IP:";
            // 
            // bs
            // 
            this.bs.Location = new System.Drawing.Point(64, 130);
            this.bs.Name = "bs";
            this.bs.Size = new System.Drawing.Size(258, 32);
            this.bs.TabIndex = 4;
            this.bs.Text = "Start";
            this.bs.UseVisualStyleBackColor = true;
            this.bs.Click += new System.EventHandler(this.bs_Click);
            // 
            // url
            // 
            this.url.AutoSize = true;
            this.url.Location = new System.Drawing.Point(8, 170);
            this.url.Name = "url";
            this.url.Size = new System.Drawing.Size(44, 17);
            this.url.TabIndex = 5;
            this.url.Text = "URL: ";
            // 
            // filecopyb
            // 
            this.filecopyb.Location = new System.Drawing.Point(308, 164);
            this.filecopyb.Name = "filecopyb";
            this.filecopyb.Size = new System.Drawing.Size(75, 23);
            this.filecopyb.TabIndex = 6;
            this.filecopyb.Text = "Copy";
            this.filecopyb.UseVisualStyleBackColor = true;
            this.filecopyb.Visible = false;
            this.filecopyb.Click += new System.EventHandler(this.filecopyb_Click);
            // 
            // sitecopyb
            // 
            this.sitecopyb.Location = new System.Drawing.Point(308, 187);
            this.sitecopyb.Name = "sitecopyb";
            this.sitecopyb.Size = new System.Drawing.Size(75, 23);
            this.sitecopyb.TabIndex = 7;
            this.sitecopyb.Text = "Copy";
            this.sitecopyb.UseVisualStyleBackColor = true;
            this.sitecopyb.Visible = false;
            this.sitecopyb.Click += new System.EventHandler(this.sitecopyb_Click);
            // 
            // ServerSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 220);
            this.Controls.Add(this.sitecopyb);
            this.Controls.Add(this.filecopyb);
            this.Controls.Add(this.url);
            this.Controls.Add(this.bs);
            this.Controls.Add(this.gbs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(419, 267);
            this.MinimumSize = new System.Drawing.Size(419, 267);
            this.Name = "ServerSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ServerSet";
            this.Load += new System.EventHandler(this.ServerSet_Load);
            this.gbs.ResumeLayout(false);
            this.gbs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cbip;
        private System.Windows.Forms.GroupBox gbs;
        private System.Windows.Forms.Button bs;
        private System.Windows.Forms.TextBox tbport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bref;
        private System.Windows.Forms.Label url;
        private System.Windows.Forms.Button filecopyb;
        private System.Windows.Forms.Button sitecopyb;
    }
}
