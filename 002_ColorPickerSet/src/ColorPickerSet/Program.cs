using System;
using System.Windows.Forms;
using ColorPickerSet.Set;

namespace ColorPickerSet {
	/// <summary>
	/// アプリケーションのメイン エントリ ポイントを含むクラスです。
	/// </summary>
	static class Program {
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new SetForm());
		}
	}
}
