/*
 * Runs as a hidden form with no taskbar entry that owns the tray icon and the global hot key for
 * picking colors. On load it builds the shared SetData, applies the settings and passes its window
 * handle to HandleChecker.entry. After that it reacts to the hot key, to tray clicks and menu
 * items, and to WM_COPYDATA strings from another process. "Picker" opens a single Form1 window,
 * and any other string reloads the settings. Closing unregisters the hot key and the handle.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using ColorPickerSet.Set;


namespace ColorPicker {
    public class Resident : Form {
        private Form1 form;
        /// <summary>
        /// Decides whether the startup load shows error message boxes or fails silently.
        /// </summary>
        private bool messageFlag;
        public ColorPickerSet.Set.SetData setData;

        // Windows Form Designer で使用
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem pickerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon;


        public Resident(bool messageFlag) {
            this.messageFlag = messageFlag;
            InitializeComponent();
        }
        #region IDisposable サポート
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容は  
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pickerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setToolStripMenuItem,
            this.pickerToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(128, 92);
            // 
            // setToolStripMenuItem
            // 
            this.setToolStripMenuItem.Name = "setToolStripMenuItem";
            this.setToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.setToolStripMenuItem.Text = "設定(&S)...";
            this.setToolStripMenuItem.Click += new System.EventHandler(this.setToolStripMenuItem_Click);
            // 
            // pickerToolStripMenuItem
            // 
            this.pickerToolStripMenuItem.Name = "pickerToolStripMenuItem";
            this.pickerToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.pickerToolStripMenuItem.Text = "色を拾う(&P)";
            this.pickerToolStripMenuItem.Click += new System.EventHandler(this.pickerToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.closeToolStripMenuItem.Text = "終了(&X)";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Text = "ColorPicker";
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // Resident
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(100, 100);
            this.ControlBox = false;
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Resident";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "EvdeRa ColorPicker";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Resident_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Resident_FormClosed);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void Resident_Load(object sender, EventArgs e) {
            this.Hide();
            notifyIcon.Icon = ColorPicker.Properties.Resources.ColorPicker;
            // setData must exist before load, which reads setData.hotKey before reloading.
            setData = new SetData();
            load(messageFlag);
            HandleChecker.entry(Handle);
        }

        public void load(bool messageFlag) {
            // Saves the current hot key text and enable flag so that an unchanged key is not
            // registered again.
            string oldHotKey = setData.hotKey.ToString();
            bool oldEnable = setData.hotKey.enable;
            int registerResult;

            // 設定データの更新
            if (!setData.loadData()) {
                set(messageFlag);
                Close();
                return;
            }
            notifyIcon.Visible = setData.icon;

            // ホットキーが変更されていなければ何もしない
            if (oldHotKey == setData.hotKey.ToString() && oldEnable == setData.hotKey.enable) return;
            // Removes the old binding before the new key is registered on the same handle.
            if (oldHotKey != null) setData.hotKey.unregister(Handle);
            registerResult = setData.hotKey.register(Handle);

            // A result of 0 means another program already holds the key, and -1 means the key is
            // invalid. Either way the resident closes.
            if (registerResult == 0) {
                    if (messageFlag) MessageBox.Show("このホットキーは、すでに他のプログラムで使用されています。", "ColorPicker エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
            }
            if (registerResult == -1) {
                    if (messageFlag) MessageBox.Show("無効なキーがホットキーに指定されています。", "ColorPicker エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
            }
        }

        private bool picker() {
            IntPtr foregroundHWnd;

            // マルチスタートを禁止
            if (form != null && !form.IsDisposed) return false;

            // フォームの表示
            foregroundHWnd = USER32.GetForegroundWindow();
            form = new Form1(setData);
            form.foregroundHWnd = foregroundHWnd;
            form.Show();

            return true;
        }

        private bool set(bool messageFlag) {
            try {
                // Failure to start the settings program returns false and shows the error only
                // when messageFlag is set.
                System.Diagnostics.Process.Start(SetData.setPath);
            } catch (Exception ex) {
                if (messageFlag) MessageBox.Show(ex.Message, "ColorPicker エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        protected override void WndProc(ref Message m) {
            COPYDATASTRUCT cds;
            string word;

            switch (m.Msg) {
                case WM.WM_COPYDATA:
                    cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    // The payload is read as a null-terminated UTF-16 string. For example, "True"
                    // reloads with error boxes, and "False" or any other text reloads silently.
                    word = Marshal.PtrToStringUni(cds.lpData);
                    if (word == "Picker") picker();
                    else load(word == "True");

                    // Returning 1 tells the sender the message was handled, and the early return
                    // skips base.WndProc.
                    m.Result = (IntPtr)1;
                    return;
                case WM.WM_HOTKEY:
                    // Only the hot key registered under HOTKEY_ID opens the picker.
                    if ((int)m.WParam == HotKey.HOTKEY_ID) {
                        picker();
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        private void Resident_FormClosed(object sender, FormClosedEventArgs e) {
            // Frees the hot key and the handle entry before the form is disposed.
            setData.hotKey.unregister(this.Handle);
            HandleChecker.delete(Handle);
            base.Dispose();
        }

        private void setToolStripMenuItem_Click(object sender, EventArgs e) {
            set(true);
        }

        private void pickerToolStripMenuItem_Click(object sender, EventArgs e) {
            picker();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e) {
            // Only a left click opens the picker. A right click is left to the icon's context
            // menu.
            if (e.Button == MouseButtons.Left) picker();
        }
    }
}
