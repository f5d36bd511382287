/*
 * Covers SetData's round trip through its XML file into SetForm, HotKey's parsing of tokens and
 * its early returns from register, and HandleChecker's handle file. Private fields and
 * SetForm_Load are reached by reflection, so the form never has to be shown. Each test starts with
 * an empty data folder from TempData.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ColorPickerSet;
using ColorPickerSet.Set;
using Xunit;

public class SetDataTests : TempData {
    static T field<T>(object form, string name) {
        // A wrong name makes GetField return null and the call throws; a wrong T makes the cast
        // throw.
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void SavedSettingsShowInSetForm() {
        SetData data = new SetData();
        data.realTime = true;
        data.icon = false;
        data.mspaint = false;
        data.copyText = "#x";
        data.hotKey.set(new[] { "Ctrl", "Shift", "65" });
        data.hotKey.enable = true;
        Assert.True(data.saveData());

        using (SetForm form = new SetForm()) {
            typeof(SetForm).GetMethod("SetForm_Load", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty });
            Assert.True(field<CheckBox>(form, "realTimeCheckBox").Checked);
            Assert.True(field<CheckBox>(form, "residentCheckBox").Checked);
            Assert.False(field<CheckBox>(form, "iconCheckBox").Checked);
            Assert.False(field<CheckBox>(form, "mspaintCheckBox").Checked);
            Assert.True(field<CheckBox>(form, "copyCheckBox").Checked);
            Assert.True(field<CheckBox>(form, "hotKeyEnableCheckBox").Checked);
            // The key token "65" is shown as "A", and the tokens are joined with " + ".
            Assert.Equal("Ctrl + Shift + A", field<TextBox>(form, "hotKeyTextBox").Text);
            // The combo box selects the item whose key equals the saved copyText.
            Assert.Equal("#x", ((CopyComboBoxitem)field<ComboBox>(form, "copyTextComboBox").SelectedItem).key);
        }
    }

    [Fact]
    public void LoadWithoutFileFails() {
        // The fresh data folder has no settings file yet.
        Assert.False(new SetData().loadData());
    }

    [Fact]
    public void HotKeyTextIsWhatHotKeySetParses() {
        SetData data = new SetData();
        // 112 is the virtual key code of F1.
        data.hotKey.set(new[] { "Alt", "Win", "112" });
        Assert.True(data.saveData());

        XmlDocument xml = new XmlDocument();
        xml.Load(SetData.setFilePath);
        // The tokens are stored comma-joined in the order given, so splitting the text rebuilds
        // the same key.
        string text = xml.SelectSingleNode("/setData/hotKey").InnerText;
        Assert.Equal("Alt,Win,112", text);

        HotKey hotKey = new HotKey();
        hotKey.set(text.Split(','));
        Assert.Equal("Alt + Win + F1", hotKey.ToString());
        Assert.Equal(HotKey.MOD_ALT | HotKey.MOD_WIN, hotKey.getMod());
    }

    [Fact]
    public void HotKeyRules() {
        HotKey hotKey = new HotKey();
        // A new HotKey reports -1, and a set with only a key and no modifier gives 0.
        Assert.Equal(-1, hotKey.getMod());
        hotKey.set(new[] { "65" });
        Assert.Equal(0, hotKey.getMod());

        // register gives up before user32 when the key is off or has no modifier.
        Assert.Equal(-2, hotKey.register(IntPtr.Zero));
        hotKey.enable = true;
        Assert.Equal(-1, hotKey.register(IntPtr.Zero));

        // set starts again from nothing, and a token that is no modifier must be a number.
        hotKey.set(new[] { "ctrl", "66" });
        // set turns enable off again. The lowercase "ctrl" still maps to MOD_CONTROL.
        Assert.False(hotKey.enable);
        Assert.Equal(HotKey.MOD_CONTROL, hotKey.getMod());
        Assert.Throws<FormatException>(() => hotKey.set(new[] { "Ctrl", "A" }));
    }

    [Fact]
    public void HandleEntryGetAndDelete() {
        // With no handle file, get gives IntPtr.Zero, and deleting a handle that was never entered
        // fails.
        Assert.Equal(IntPtr.Zero, HandleChecker.get());
        Assert.False(HandleChecker.delete((IntPtr)5));

        Assert.True(HandleChecker.entry((IntPtr)5));
        // Entering the same handle twice fails the second time.
        Assert.False(HandleChecker.entry((IntPtr)5));
        Assert.True(HandleChecker.entry((IntPtr)7));
        Assert.Equal((IntPtr)7, HandleChecker.get());
        // Entering 7 replaces 5, so the file keeps a single line.
        Assert.Equal(new[] { "7" }, File.ReadAllLines(SetData.handleFilePath));

        Assert.True(HandleChecker.delete((IntPtr)7));
        // After the delete, get is back to IntPtr.Zero.
        Assert.Equal(IntPtr.Zero, HandleChecker.get());
    }
}
