/*
 * Edits the options held in a SetData instance and applies them. On load the form fills its
 * controls from the Run registry key and from setData. Each control's change handler then writes
 * its value straight back into setData, and some also enable or disable dependent controls. OK and
 * 反映 both call saveData and, only if it succeeds, call set(). set() adds or removes the startup
 * Run value, then either launches the resident program or closes the handle that HandleChecker
 * returns. The Run key is opened writable when the form is created and closed when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ColorPickerSet.Set;
using Microsoft.Win32;
using System.Diagnostics;

namespace ColorPickerSet
{
	public partial class SetForm : Form
	{
		public SetForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.Icon = ColorPicker.Set.Properties.Resources.ColorPickerSet;
			InitializeComponent();
		}

		void SetForm_Load(object sender, EventArgs e)
		{
			// Checked only when the Run key opened and already holds a value named
			// SetData.appName.
			autoCheckBox.Checked = regkey!=null && (string)regkey.GetValue(SetData.appName)!=null;

			setData = new SetData();
			setData.loadData();

			hotKeyTextBox.Text = setData.hotKey.ToString();

			// Items keep dictionary order; the item whose key equals setData.copyText is selected,
			// so an unknown key leaves no selection.
			CopyComboBoxitem item;
			foreach (KeyValuePair<string, string> pair in SetData.copyTextDictionary) {
				item = new CopyComboBoxitem(pair.Key, pair.Value);
				this.copyTextComboBox.Items.Add(item);
				if(setData.copyText == pair.Key)
					this.copyTextComboBox.SelectedItem = item;
			}

			// setData must exist before these lines, since a change of Checked raises the handlers
			// below, which write into it and enable dependent controls.
			this.realTimeCheckBox.Checked = setData.realTime;
			this.residentCheckBox.Checked = setData.resident;
			this.iconCheckBox.Checked = setData.icon;
			this.hotKeyEnableCheckBox.Checked = setData.hotKey.enable;
			this.mspaintCheckBox.Checked = setData.mspaint;
			this.copyCheckBox.Checked = setData.copy;
		}

		void SetForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (regkey != null)
				regkey.Close();
			this.Dispose();
		}

		void setButton_Click(object sender, EventArgs e)
		{
			if (setData.saveData()) {
				this.set();
			}
		}

		void okButton_Click(object sender, EventArgs e)
		{
			if (setData.saveData()) {
				this.set();
				this.Close();
			}
		}

		void set()
		{
			// The startup value is kept only when the box is checked and enabled, and
			// residentCheckBox ties enabled to the resident option.
			this.setRegistry(autoCheckBox.Checked && autoCheckBox.Enabled);
			if (setData.resident) {
				try {
					Process.Start(SetData.appPath, "True");
				}
				catch (Exception) {
				}
			}
			else {
				IntPtr handle = HandleChecker.get();

				HandleChecker.close(handle);
			}
		}

		void cancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		void setRegistry(bool flag)
		{
			try {
				if (regkey == null) {
					MessageBox.Show("スタートアップのレジストリが見つかりませんでした。", "レジストリ登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				string kv = (string)regkey.GetValue(SetData.appName);

				if (flag) {
					if (kv!=null) return;

					// The startup entry runs the program with argument False, while set() launches
					// it with True.
					regkey.SetValue(SetData.appName, SetData.appPath + " " + Boolean.FalseString);
				}
				else {
					if (kv==null) return;

					regkey.DeleteValue(SetData.appName);
				}
			}
			catch (Exception exp) {
				MessageBox.Show(exp.Message, "レジストリ登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		void realTimeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			setData.realTime = ((CheckBox)sender).Checked;
		}

		void residentCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			autoCheckBox.Enabled =
				iconCheckBox.Enabled =
					hotKeyGroupBox.Enabled = setData.resident = ((CheckBox)sender).Checked;
		}

		void iconCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			setData.icon = ((CheckBox)sender).Checked;
		}

		void hotKeyTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			setData.hotKey.alt = e.Alt;
			setData.hotKey.ctrl = e.Control;
			setData.hotKey.shift = e.Shift;

			// While the left Windows key is held, winKeyUpFlag stays false, so pressing A next
			// keeps win set and gives key A; a lone Ctrl, Shift or Alt leaves key at None.
			if (e.KeyCode == Keys.LWin) {
				setData.hotKey.key = Keys.None;
				setData.hotKey.win = true;
				this.winKeyUpFlag = false;
			}
			else {
				if(this.winKeyUpFlag)
					setData.hotKey.win = false;
				if (e.KeyCode == Keys.ControlKey ||
				    e.KeyCode == Keys.ShiftKey ||
				    e.KeyCode == Keys.Menu)
					setData.hotKey.key = Keys.None;
				else
					setData.hotKey.key = e.KeyCode;
			}

			hotKeyTextBox.Text = setData.hotKey.ToString();
		}

		void hotKeyTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.LWin)
				this.winKeyUpFlag = true;
		}

		void hotKeyEnableCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			setData.hotKey.enable =
				this.hotKeyTextBox.Enabled =
					appGroupBox.Enabled = ((CheckBox)sender).Checked;
		}

		void mspaintCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			setData.mspaint = ((CheckBox)sender).Checked;
		}

		void copyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.copyTextComboBox.Enabled = 
				setData.copy = ((CheckBox)sender).Checked;
		}

		void copyTextComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Load only adds CopyComboBoxitem objects, so this cast holds.
			CopyComboBoxitem item = (CopyComboBoxitem)((ComboBox)sender).SelectedItem;
			setData.copyText = item.key;
		}
	}
}
