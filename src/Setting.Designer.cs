namespace DirectShowHLS
{
    partial class Setting
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.lbdet = new System.Windows.Forms.ListBox();
            this.lc = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ll = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbdet
            // 
            this.lbdet.FormattingEnabled = true;
            this.lbdet.HorizontalScrollbar = true;
            this.lbdet.ItemHeight = 16;
            this.lbdet.Items.AddRange(new object[] {
            "Loding the Device..."});
            this.lbdet.Location = new System.Drawing.Point(12, 37);
            this.lbdet.Name = "lbdet";
            this.lbdet.Size = new System.Drawing.Size(528, 228);
            this.lbdet.TabIndex = 0;
            // 
            // lc
            // 
            this.lc.AutoSize = true;
            this.lc.Location = new System.Drawing.Point(12, 11);
            this.lc.Name = "lc";
            this.lc.Size = new System.Drawing.Size(42, 17);
            this.lc.TabIndex = 1;
            this.lc.Text = "Card:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(15, 271);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(525, 37);
            this.button1.TabIndex = 2;
            this.button1.Text = "Done";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ll
            // 
            this.ll.AutoSize = true;
            this.ll.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ll.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.ll.Location = new System.Drawing.Point(136, 115);
            this.ll.Name = "ll";
            this.ll.Size = new System.Drawing.Size(293, 69);
            this.ll.TabIndex = 3;
            this.ll.Text = "Lodding...";
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 320);
            this.Controls.Add(this.ll);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lc);
            this.Controls.Add(this.lbdet);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(570, 367);
            this.MinimumSize = new System.Drawing.Size(570, 367);
            this.Name = "Setting";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            this.Load += new System.EventHandler(this.Setting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lbdet;
        private System.Windows.Forms.Label lc;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label ll;
    }
}
