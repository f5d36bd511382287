namespace ColorPicker
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.colorPanel = new System.Windows.Forms.Panel();
            this.colorLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // colorPanel
            // 
            this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPanel.Location = new System.Drawing.Point(8, 8);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(48, 48);
            this.colorPanel.TabIndex = 0;
            this.colorPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picker_MouseMove);
            this.colorPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picker_MouseMove);
            this.colorPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picker_MouseUp);
            // 
            // colorLabel
            // 
            this.colorLabel.Location = new System.Drawing.Point(64, 24);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(100, 16);
            this.colorLabel.TabIndex = 1;
            this.colorLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picker_MouseMove);
            this.colorLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picker_MouseMove);
            this.colorLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picker_MouseUp);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(172, 64);
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(this.colorPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ColorPicker";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picker_MouseMove);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picker_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picker_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel colorPanel;
        private System.Windows.Forms.Label colorLabel;
    }
}
