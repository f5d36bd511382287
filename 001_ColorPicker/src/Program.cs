using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ColorPickerSet.Set;

namespace ColorPicker {
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントを含むクラスです。
    /// </summary>
    static class Program {
        /// <summary>
        /// Hands args[0] ("True" from Config.exe, "False" from the startup entry) or "Picker" to a
        /// running resident. When none takes it, an argument starts the resident and no argument
        /// runs the picker once.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string word = args.Length > 0 ? args[0] : "Picker";
            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds.cbData = (uint)((word.Length + 1) * 2);
            cds.lpData = Marshal.StringToHGlobalUni(word);
            int result = USER32.SendMessage(HandleChecker.get(), WM.WM_COPYDATA, IntPtr.Zero, ref cds);
            Marshal.FreeHGlobal(cds.lpData);
            if (result == 1) return;

            if (args.Length > 0) {
                Application.Run(new Resident(args[0] == "True"));
            } else {
                SetData setData = new SetData();
                setData.loadData();
                Application.Run(new Form1(setData));
            }
        }
    }
}
