namespace ColorPickerSet
{
	using System;
    partial class SetForm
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
            this.autoCheckBox = new System.Windows.Forms.CheckBox();
            this.hotKeyTextBox = new System.Windows.Forms.TextBox();
            this.hotKeyGroupBox = new System.Windows.Forms.GroupBox();
            this.hotKeyEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.iconCheckBox = new System.Windows.Forms.CheckBox();
            this.residentCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.copyTextComboBox = new System.Windows.Forms.ComboBox();
            this.copyCheckBox = new System.Windows.Forms.CheckBox();
            this.setButton = new System.Windows.Forms.Button();
            this.appGroupBox = new System.Windows.Forms.GroupBox();
            this.mspaintCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.realTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.hotKeyGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.appGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // autoCheckBox
            // 
            this.autoCheckBox.AutoSize = true;
            this.autoCheckBox.Enabled = false;
            this.autoCheckBox.Location = new System.Drawing.Point(9, 40);
            this.autoCheckBox.Name = "autoCheckBox";
            this.autoCheckBox.Size = new System.Drawing.Size(133, 16);
            this.autoCheckBox.TabIndex = 2;
            this.autoCheckBox.Text = "スタートアップに設定(&A)";
            this.autoCheckBox.UseVisualStyleBackColor = true;
            // 
            // hotKeyTextBox
            // 
            this.hotKeyTextBox.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.hotKeyTextBox.Enabled = false;
            this.hotKeyTextBox.Location = new System.Drawing.Point(8, 60);
            this.hotKeyTextBox.Name = "hotKeyTextBox";
            this.hotKeyTextBox.ReadOnly = true;
            this.hotKeyTextBox.Size = new System.Drawing.Size(109, 19);
            this.hotKeyTextBox.TabIndex = 1;
            this.hotKeyTextBox.WordWrap = false;
            this.hotKeyTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.hotKeyTextBox_PreviewKeyDown);
            this.hotKeyTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.hotKeyTextBox_KeyUp);
            // 
            // hotKeyGroupBox
            // 
            this.hotKeyGroupBox.Controls.Add(this.appGroupBox);
            this.hotKeyGroupBox.Controls.Add(this.hotKeyEnableCheckBox);
            this.hotKeyGroupBox.Controls.Add(this.label1);
            this.hotKeyGroupBox.Controls.Add(this.hotKeyTextBox);
            this.hotKeyGroupBox.Enabled = false;
            this.hotKeyGroupBox.Location = new System.Drawing.Point(287, 13);
            this.hotKeyGroupBox.Name = "hotKeyGroupBox";
            this.hotKeyGroupBox.Size = new System.Drawing.Size(267, 140);
            this.hotKeyGroupBox.TabIndex = 3;
            this.hotKeyGroupBox.TabStop = false;
            this.hotKeyGroupBox.Text = "ホットキー";
            // 
            // hotKeyEnableCheckBox
            // 
            this.hotKeyEnableCheckBox.AutoSize = true;
            this.hotKeyEnableCheckBox.Location = new System.Drawing.Point(123, 62);
            this.hotKeyEnableCheckBox.Name = "hotKeyEnableCheckBox";
            this.hotKeyEnableCheckBox.Size = new System.Drawing.Size(64, 16);
            this.hotKeyEnableCheckBox.TabIndex = 2;
            this.hotKeyEnableCheckBox.Text = "有効(&H)";
            this.hotKeyEnableCheckBox.UseVisualStyleBackColor = true;
            this.hotKeyEnableCheckBox.CheckedChanged += new System.EventHandler(this.hotKeyEnableCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(255, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "　ショートカットキーを設定すれば、どんな時でもすぐにColorPickerを起動して、" +
                "素早く画面の色を拾うことができます。";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.iconCheckBox);
            this.groupBox2.Controls.Add(this.residentCheckBox);
            this.groupBox2.Controls.Add(this.autoCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(13, 65);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(268, 67);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "常駐";
            // 
            // iconCheckBox
            // 
            this.iconCheckBox.AutoSize = true;
            this.iconCheckBox.Enabled = false;
            this.iconCheckBox.Location = new System.Drawing.Point(98, 18);
            this.iconCheckBox.Name = "iconCheckBox";
            this.iconCheckBox.Size = new System.Drawing.Size(163, 16);
            this.iconCheckBox.TabIndex = 1;
            this.iconCheckBox.Text = "タスクトレイにアイコンを表示(&I)";
            this.iconCheckBox.UseVisualStyleBackColor = true;
            this.iconCheckBox.CheckedChanged += new System.EventHandler(this.iconCheckBox_CheckedChanged);
            // 
            // residentCheckBox
            // 
            this.residentCheckBox.AutoSize = true;
            this.residentCheckBox.Location = new System.Drawing.Point(9, 18);
            this.residentCheckBox.Name = "residentCheckBox";
            this.residentCheckBox.Size = new System.Drawing.Size(83, 16);
            this.residentCheckBox.TabIndex = 0;
            this.residentCheckBox.Text = "常駐する(&R)";
            this.residentCheckBox.UseVisualStyleBackColor = true;
            this.residentCheckBox.CheckedChanged += new System.EventHandler(this.residentCheckBox_CheckedChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(480, 203);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(399, 203);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.copyTextComboBox);
            this.groupBox3.Controls.Add(this.copyCheckBox);
            this.groupBox3.Location = new System.Drawing.Point(13, 138);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(268, 88);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "クリップボード";
            // 
            // label2
            // 
            this.label2.AllowDrop = true;
            this.label2.AutoEllipsis = true;
            this.label2.Location = new System.Drawing.Point(7, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(255, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "　デフォルトでコピーする文字列";
            // 
            // copyTextComboBox
            // 
            this.copyTextComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.copyTextComboBox.Enabled = false;
            this.copyTextComboBox.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.copyTextComboBox.FormattingEnabled = true;
            this.copyTextComboBox.Location = new System.Drawing.Point(9, 57);
            this.copyTextComboBox.Name = "copyTextComboBox";
            this.copyTextComboBox.Size = new System.Drawing.Size(178, 20);
            this.copyTextComboBox.TabIndex = 2;
            this.copyTextComboBox.SelectedIndexChanged += new System.EventHandler(this.copyTextComboBox_SelectedIndexChanged);
            // 
            // copyCheckBox
            // 
            this.copyCheckBox.AutoSize = true;
            this.copyCheckBox.Location = new System.Drawing.Point(9, 19);
            this.copyCheckBox.Name = "copyCheckBox";
            this.copyCheckBox.Size = new System.Drawing.Size(137, 16);
            this.copyCheckBox.TabIndex = 0;
            this.copyCheckBox.Text = "クリップボードへコピー(&C)";
            this.copyCheckBox.UseVisualStyleBackColor = true;
            this.copyCheckBox.CheckedChanged += new System.EventHandler(this.copyCheckBox_CheckedChanged);
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(318, 203);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.setButton.TabIndex = 8;
            this.setButton.Text = "反映";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // appGroupBox
            // 
            this.appGroupBox.Controls.Add(this.mspaintCheckBox);
            this.appGroupBox.Enabled = false;
            this.appGroupBox.Location = new System.Drawing.Point(6, 85);
            this.appGroupBox.Name = "appGroupBox";
            this.appGroupBox.Size = new System.Drawing.Size(255, 43);
            this.appGroupBox.TabIndex = 3;
            this.appGroupBox.TabStop = false;
            this.appGroupBox.Text = "外部アプリケーション";
            // 
            // mspaintCheckBox
            // 
            this.mspaintCheckBox.AutoSize = true;
            this.mspaintCheckBox.Location = new System.Drawing.Point(8, 19);
            this.mspaintCheckBox.Name = "mspaintCheckBox";
            this.mspaintCheckBox.Size = new System.Drawing.Size(151, 16);
            this.mspaintCheckBox.TabIndex = 0;
            this.mspaintCheckBox.Text = "MS ペイントで色の設定(&P)";
            this.mspaintCheckBox.UseVisualStyleBackColor = true;
            this.mspaintCheckBox.CheckedChanged += new System.EventHandler(this.mspaintCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.realTimeCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 45);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "キャプチャ";
            // 
            // realTimeCheckBox
            // 
            this.realTimeCheckBox.AutoSize = true;
            this.realTimeCheckBox.Location = new System.Drawing.Point(8, 18);
            this.realTimeCheckBox.Name = "realTimeCheckBox";
            this.realTimeCheckBox.Size = new System.Drawing.Size(137, 16);
            this.realTimeCheckBox.TabIndex = 0;
            this.realTimeCheckBox.Text = "リアルタイム(高負荷)(&R)";
            this.realTimeCheckBox.UseVisualStyleBackColor = true;
            this.realTimeCheckBox.CheckedChanged += new System.EventHandler(this.realTimeCheckBox_CheckedChanged);
            // 
            // SetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 238);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.hotKeyGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定 - EvdeRa ColorPicker";
            this.Load += new System.EventHandler(this.SetForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetForm_FormClosed);
            this.hotKeyGroupBox.ResumeLayout(false);
            this.hotKeyGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.appGroupBox.ResumeLayout(false);
            this.appGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
        private Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        private ColorPickerSet.Set.SetData setData;
        private bool winKeyUpFlag = true;
        private System.Windows.Forms.CheckBox autoCheckBox;
        private System.Windows.Forms.TextBox hotKeyTextBox;
        private System.Windows.Forms.GroupBox hotKeyGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox copyTextComboBox;
        private System.Windows.Forms.CheckBox copyCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox hotKeyEnableCheckBox;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.CheckBox residentCheckBox;
        private System.Windows.Forms.CheckBox iconCheckBox;
        private System.Windows.Forms.GroupBox appGroupBox;
        private System.Windows.Forms.CheckBox mspaintCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox realTimeCheckBox;
    }
}
