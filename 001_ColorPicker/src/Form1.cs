using System;
using System.Drawing;
using System.Windows.Forms;
using ColorPickerSet.Set;

namespace ColorPicker {
    /// <summary>
    /// The picker: press the left button on it, drag to any point of the screen and release to
    /// pick the colour there.
    /// </summary>
    public partial class Form1 : Form {
        // The window in front when the picker opened; -1 lets sendApp take any window.
        public IntPtr foregroundHWnd = (IntPtr)(-1);
        private SetData setData;
        // The screen captured as the picker opens, or null to read the live screen.
        private Bitmap screen;
        private Color color;

        public Form1(SetData setData) {
            this.setData = setData;
            if (!setData.realTime) screen = capture(SystemInformation.VirtualScreen);
            InitializeComponent();
        }

        private static Bitmap capture(Rectangle rect) {
            Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bitmap)) {
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            }
            return bitmap;
        }

        private Color read(Point p) {
            if (screen == null) {
                using (Bitmap pixel = capture(new Rectangle(p, new Size(1, 1)))) {
                    return pixel.GetPixel(0, 0);
                }
            }
            Rectangle bounds = SystemInformation.VirtualScreen;
            return screen.GetPixel(p.X - bounds.X, p.Y - bounds.Y);
        }

        /// <summary>
        /// The colour as text in a format of SetData.copyTextDictionary; another key gives "X".
        /// </summary>
        public static string getText(Color color, string copyText) {
            string hex = color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            switch (copyText) {
                case "x": return hex.ToLower();
                case "#X": return "#" + hex;
                case "#x": return "#" + hex.ToLower();
                case "D": return color.R + "," + color.G + "," + color.B;
                default: return hex;
            }
        }

        private void picker_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            color = read(Control.MousePosition);
            colorPanel.BackColor = color;
            colorLabel.Text = getText(color, setData.copyText);
        }

        private void picker_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            if (setData.copy) Clipboard.SetText(colorLabel.Text);
            if (setData.mspaint) SENDINPUT.sendApp("MSPaintApp", color, foregroundHWnd);
            Close();
        }
    }
}
