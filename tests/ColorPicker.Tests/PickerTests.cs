/*
 * Drives Form1 without a real mouse. A borderless form covering the primary screen is painted one
 * colour, the picker is built, and the cover is repainted another colour. The private mouse
 * handlers are then called through reflection and the copied text is read back from the clipboard.
 * getText's formats are checked on their own.
 */
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ColorPicker;
using ColorPickerSet.Set;
using Xunit;

public class PickerTests {
    /// <summary>
    /// Ten rounds of message pumping 20 ms apart, about 200 ms, so the new colour is on screen
    /// before the next capture or read.
    /// </summary>
    static void paint(Form form, Color color) {
        form.BackColor = color;
        for (int i = 0; i < 10; i++) {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// The event always says left button, because both handlers return early for any other button.
    /// Its position is ignored, since the colour comes from Control.MousePosition, which must lie
    /// on the primary screen that the cover fills.
    /// </summary>
    static void mouse(Form1 form, string handler) {
        typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
    }

    // The screen shows one colour as the picker opens and another as the colour is picked.
    [Theory]
    [InlineData(false, "10,255,128")]
    [InlineData(true, "200,20,40")]
    public void ReleaseCopiesThePixelUnderThePointer(bool realTime, string expected) {
        SetData data = new SetData();
        data.realTime = realTime;
        // With mspaint off, release only copies the text and closes the picker.
        data.mspaint = false;
        data.copyText = "D";
        using (Form screen = new Form()) {
            screen.FormBorderStyle = FormBorderStyle.None;
            screen.StartPosition = FormStartPosition.Manual;
            screen.Bounds = Screen.PrimaryScreen.Bounds;
            screen.Show();
            paint(screen, Color.FromArgb(10, 255, 128));
            // With realTime false, the screen is captured here, while it is still (10,255,128), so
            // the later repaint is not seen. With realTime true, nothing is captured and the live
            // (200,20,40) is read.
            Form1 form = new Form1(data);
            paint(screen, Color.FromArgb(200, 20, 40));

            mouse(form, "picker_MouseMove");
            mouse(form, "picker_MouseUp");
            Assert.Equal(expected, Clipboard.GetText());
            Assert.True(form.IsDisposed);
        }
    }

    [Theory]
    [InlineData("X", "0AFF80")]
    [InlineData("x", "0aff80")]
    [InlineData("#X", "#0AFF80")]
    [InlineData("#x", "#0aff80")]
    [InlineData("D", "10,255,128")]
    [InlineData("?", "0AFF80")]
    public void TextFollowsCopyText(string copyText, string expected) {
        // (10,255,128) gives hex "0AFF80". The unknown key "?" falls to the default, uppercase
        // with no "#".
        Assert.Equal(expected, Form1.getText(Color.FromArgb(10, 255, 128), copyText));
    }
}
