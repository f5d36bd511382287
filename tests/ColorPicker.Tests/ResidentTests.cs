/*
 * Runs a Resident in this process with the hot key Alt+A saved beforehand. Each test checks one
 * way the picker is reached: injected key input, or a second ColorPicker.exe handing over its word
 * through WM_COPYDATA. Dispose closes leftover pickers, unregisters the hot key and disposes the
 * resident before TempData removes the data folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ColorPicker;
using ColorPickerSet.Set;
using Xunit;

/// <summary>
/// The resident in this process, with bin/libuser32.so as user32.dll on the test's display.
/// </summary>
public class ResidentTests : TempData {
    private readonly Resident resident;

    public ResidentTests() {
        SetData data = new SetData();
        data.icon = false;
        // 65 is the virtual key code of A.
        data.hotKey.set(new[] { "Alt", "65" });
        data.hotKey.enable = true;
        Assert.True(data.saveData());
        // The settings file is written before the resident is built.
        resident = new Resident(false);
        resident.Show();
        Application.DoEvents();
    }

    public override void Dispose() {
        // ToArray takes a copy first, because disposing a form removes it from OpenForms while the
        // loop would still be walking that collection.
        foreach (Form1 form in Application.OpenForms.OfType<Form1>().ToArray()) form.Dispose();
        resident.setData.hotKey.unregister(resident.Handle);
        resident.Dispose();
        base.Dispose();
    }

    static bool pump(Func<bool> done) {
        // At most 150 rounds of 20 ms, about 3 s, and then one last check, so a condition met in
        // the final round still counts.
        for (int i = 0; i < 150 && !done(); i++) {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return done();
    }

    static bool pickerOpen() {
        return Application.OpenForms.OfType<Form1>().Any();
    }

    static SENDINPUT.INPUT key(Keys vk, uint flags) {
        // dwFlags 0 is a key press and KEYEVENTF_KEYUP a release.
        SENDINPUT.INPUT input = new SENDINPUT.INPUT();
        input.type = SENDINPUT.INPUT_KEYBOARD;
        input.u.ki.wVk = (ushort)vk;
        input.u.ki.dwFlags = flags;
        return input;
    }

    // A second ColorPicker.exe as the user starts it; one that does not end soon is killed.
    static bool start(string args) {
        ProcessStartInfo info = new ProcessStartInfo(Path.Combine(bin, "ColorPicker.exe"), args);
        info.UseShellExecute = false;
        using (Process process = Process.Start(info)) {
            // Exiting within 10 s means the process found the resident and handed over its word.
            // Otherwise it would have gone on to run its own resident or picker.
            if (process.WaitForExit(10000)) return true;
            process.Kill();
            return false;
        }
    }

    [Fact]
    public void HotKeyOpensThePicker() {
        Assert.Equal(resident.Handle, HandleChecker.get());
        // Menu is Alt's key. The order is press Alt, press A, release A, release Alt, so A arrives
        // while Alt is held.
        SENDINPUT.INPUT[] inputs = {
            key(Keys.Menu, 0), key(Keys.A, 0),
            key(Keys.A, SENDINPUT.KEYEVENTF_KEYUP), key(Keys.Menu, SENDINPUT.KEYEVENTF_KEYUP) };
        // SendInput returns how many events it inserted, so 4 means all of them.
        Assert.Equal(4, USER32.SendInput(inputs.Length, inputs, Marshal.SizeOf(typeof(SENDINPUT.INPUT))));
        Assert.True(pump(pickerOpen));
    }

    [Fact]
    public void SecondStartHandsItsWordToTheResident() {
        // No argument makes Main send "Picker". The picker then opens in this process, not in the
        // started one.
        Assert.True(start(""));
        Assert.True(pump(pickerOpen));

        // copyText is changed only on disk. The resident's copyText becoming "D" after the "False"
        // word shows that the word made it read the file again.
        SetData data = new SetData();
        data.loadData();
        data.copyText = "D";
        Assert.True(data.saveData());
        Assert.True(start("False"));
        Assert.True(pump(() => resident.setData.copyText == "D"));
    }

    [Fact]
    public void CloseFindsTheResidentsProcess() {
        // The resident's own handle must map back to this test process.
        Assert.Equal(Process.GetCurrentProcess().Id, HandleChecker.getProcess(resident.Handle).Id);
        Assert.False(HandleChecker.close(IntPtr.Zero));
        // No MS Paint window: sendApp sends nothing.
        Assert.False(SENDINPUT.sendApp("MSPaintApp", Color.Red, (IntPtr)(-1)));
    }
}
