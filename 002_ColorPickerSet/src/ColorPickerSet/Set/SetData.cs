/*
 * Keeps the picker's options and saves them as a flat XML file in a data folder beside the
 * executable. loadData and saveData share one set of element names: saveData writes each option as
 * its own element, and loadData remembers the last element name and assigns the text that follows
 * it. HotKey holds modifier flags and a key code, which round-trip through comma-separated text.
 * HandleChecker keeps a text file of window handles, one per line, used to find and close the
 * process that owns a recorded window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ColorPickerSet.Set {
	#region SetData
	/// <summary>
	/// Instance fields are the options; the static fields are file paths shared by every instance.
	/// </summary>
	public class SetData {
		public static string appName;
		public static string directoryPath;
		public static string dataDirectoryPath;
		public static string appPath;
		public static string setPath;
		public static string setFilePath;
		public static string handleFilePath;

		/// <summary>
		/// Keys are the values stored in copyText; values are the labels shown for them.
		/// </summary>
		public static Dictionary<string, string> copyTextDictionary;

		public bool realTime = false;
		public bool resident = true;
		public bool icon = true;
		public HotKey hotKey = new HotKey();
		public bool mspaint = true;
		public bool copy = true;
		public string copyText;

		//スタティックコンストラクタ
		static SetData() {
			// Runs once before first use; every path hangs off the executable's folder, so a
			// folder dir gives dir\data\ColorPickerSet.xml and dir\data\ColorPickerHandle.ini.
			appName = "EvdeRaColorPicker";
			directoryPath = Path.GetDirectoryName(Application.ExecutablePath);
			dataDirectoryPath = directoryPath + Path.DirectorySeparatorChar + "data";
			appPath = directoryPath + Path.DirectorySeparatorChar + "ColorPicker.exe";
			setPath = directoryPath + Path.DirectorySeparatorChar + "Config.exe";
			setFilePath = dataDirectoryPath + Path.DirectorySeparatorChar + "ColorPickerSet.xml";
			handleFilePath = dataDirectoryPath + Path.DirectorySeparatorChar + "ColorPickerHandle.ini";
		}

		//コンストラクタ
		public SetData() {
			// The dictionary is static but rebuilt here, so each new SetData replaces the shared
			// instance with a fresh copy of the same five entries.
			copyTextDictionary = new Dictionary<string, string>();
			copyTextDictionary.Add("X", "大文字  - FFFFFF");
			copyTextDictionary.Add("x", "小文字  - ffffff");
			copyTextDictionary.Add("#X", "#大文字 - #FFFFFF");
			copyTextDictionary.Add("#x", "#小文字 - #ffffff");
			copyTextDictionary.Add("D", "10進数  - 255,255,255");

			// Default matches the first dictionary key.
			copyText = "X";
		}

		/// <summary>
		/// Returns false without touching any field when the file is absent, so the defaults stay
		/// in force.
		/// </summary>
		public bool loadData() {
			if(!File.Exists(setFilePath)) {
				return false;
			}
			string item = "";
			string[] _text;
			XmlTextReader xr = new XmlTextReader(setFilePath);
			// With no resolver, external resources named in the file are not fetched.
			xr.XmlResolver = null;

			try {
				while(xr.Read()) {
					switch(xr.NodeType) {
						case XmlNodeType.Element:
							// Text nodes are assigned to the most recent element name; unknown
							// names fall through the inner switch and are ignored.
							item = xr.Name;
							break;
						case XmlNodeType.Text:
							// Flag elements use only the first comma part: "1" gives true, any
							// other integer false. Only XmlException is caught here, so a
							// non-numeric value's FormatException reaches the caller.
							_text = xr.Value.Trim().Split(',');
							switch(item) {
								case "realTime":
									realTime = int.Parse(_text[0]) == 1;
									break;
								case "resident":
									resident = int.Parse(_text[0]) == 1;
									break;
								case "icon":
									icon = int.Parse(_text[0]) == 1;
									break;
								case "hotKey":
									// The hot key gets every part, e.g. "Alt,Ctrl,65".
									hotKey.set(_text);
									break;
								case "hotKeyEnable":
									hotKey.enable = int.Parse(_text[0]) == 1;
									break;
								case "mspaint":
									mspaint = int.Parse(_text[0]) == 1;
									break;
								case "copy":
									copy = int.Parse(_text[0]) == 1;
									break;
								case "copyText":
									copyText = _text[0];
									break;
							}
							break;
					}
				}
			} catch(XmlException e) {
				// Fields read before the broken spot keep their new values; the rest keep what
				// they had.
				MessageBox.Show("設定ファイルが壊れています。\n\n" + e.Message, "読み込み失敗",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				xr.Close();
				return false;
			}

			xr.Close();
			return true;
		}
		public bool saveData() {
			// getMod gives -1 when no key is set and 0 when a key has no modifier, so both cases
			// block saving while the hot key is enabled.
			if(hotKey.enable && hotKey.getMod()<=0) {
				MessageBox.Show("無効なキーがホットキーに指定されています。", "設定エラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			//フォルダが無い場合は新規に作成する
			if(!Directory.Exists(dataDirectoryPath)) {
				// The notice appears only on the run that creates the folder.
				try {
					Directory.CreateDirectory(dataDirectoryPath);
					MessageBox.Show("アンインストールされる際は、必ず付属の「お読みください.txt」の手順に従ってください。");
				} catch(Exception e) {
					MessageBox.Show(e.Message, "書き込みエラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			try {
				// Rewrites the whole file; element names must match the cases in loadData or the
				// values won't load back.
				XmlTextWriter xw = new XmlTextWriter(setFilePath, Encoding.UTF8);
				xw.Formatting = Formatting.Indented;

				xw.WriteStartDocument(false);
				xw.WriteStartElement("setData");

				xw.WriteElementString("realTime", realTime ? "1" : "0");
				xw.WriteElementString("resident", resident ? "1" : "0");
				xw.WriteElementString("icon", icon ? "1" : "0");
				// Numeric mode, e.g. Alt+Ctrl+A becomes "Alt,Ctrl,65", which HotKey.set reads back
				// because it lowercases each part.
				xw.WriteElementString("hotKey", hotKey.ToString(",",false));
				xw.WriteElementString("hotKeyEnable", hotKey.enable ? "1" : "0");

				xw.WriteElementString("mspaint", mspaint ? "1" : "0");
				xw.WriteElementString("copy", copy ? "1" : "0");
				xw.WriteElementString("copyText", copyText);

				xw.WriteEndElement();
				xw.Flush();
				xw.Close();
			} catch(Exception e) {
				MessageBox.Show(e.Message, "書き込みエラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
	}
	#endregion

	#region CopyComboBoxitem
	/// <summary>
	/// ToString returns the label, so a list control shows the label while key stays available to
	/// the code.
	/// </summary>
	public class CopyComboBoxitem {
		public string key;
		public string value;
		public CopyComboBoxitem(string key, string value) {
			this.key = key;
			this.value = value;
		}
		public override string ToString() {
			return value;
		}
	}
	#endregion

	#region HotKey
	public class HotKey {
		public const int MOD_WIN = 0x0008;
		public const int MOD_ALT = 0x0001;
		public const int MOD_CONTROL = 0x0002;
		public const int MOD_SHIFT = 0x0004;
		/// <summary>
		/// The same fixed id is used to register and unregister, so one window holds at most one
		/// hot key from this class.
		/// </summary>
		public const int HOTKEY_ID = 1;

		public bool alt;
		public bool ctrl;
		public bool shift;
		public bool win;
		public Keys key;
		public bool enable;

		//コンストラクタ
		public HotKey() {
			reset();
		}

		public void reset() {
			alt = ctrl = shift = win = false;
			key = Keys.None;
			enable = false;
		}

		/// <summary>
		/// Each part is either a modifier name (any case) or an integer key code; with several
		/// integers the last one wins, and a part that is neither throws.
		/// </summary>
		public void set(string[] text) {
			this.reset();

			foreach(string t in text) {
				string _t = t.ToLower();
				switch(_t) {
					case "alt":
						alt = true;
						break;
					case "ctrl":
						ctrl = true;
						break;
					case "shift":
						shift = true;
						break;
					case "win":
						win = true;
						break;
					default:
						key = (Keys)Int32.Parse(_t);
						break;
				}
			}
		}

		/// <summary>
		/// Returns -2 when disabled, -1 when getMod is 0 or less, otherwise RegisterHotKey's result
		/// (nonzero on success).
		/// </summary>
		public int register(IntPtr h) {
			if(!enable) {
				return -2;
			}
			int mod = getMod();
			if(mod<=0) {
				return -1;
			}
			return USER32.RegisterHotKey(h, HOTKEY_ID, mod, (int)key); //呼び出し
		}
		/// <summary>
		/// Combines flags, e.g. alt and shift give 1 | 4 = 5.
		/// </summary>
		public int getMod() {
			if(key == Keys.None) {
				return -1;
			}
			int i = 0;
			if(alt) i |= MOD_ALT;
			if(ctrl) i |= MOD_CONTROL;
			if(shift) i |= MOD_SHIFT;
			if(win) i |= MOD_WIN;
			return i;
		}
		public int unregister(IntPtr h) {
			//呼び出し
			return USER32.UnregisterHotKey(h, HOTKEY_ID);
		}

		/// <summary>
		/// Order is always Alt, Ctrl, Shift, Win, then the key; stringMode picks the key's name
		/// over its number, e.g. "Ctrl + Shift + F1".
		/// </summary>
		public string ToString(string separator, bool stringMode) {
			System.Collections.ArrayList array = new System.Collections.ArrayList();
			if(alt) array.Add("Alt");
			if(ctrl) array.Add("Ctrl");
			if(shift) array.Add("Shift");
			if(win) array.Add("Win");
			if(key!=Keys.None) {
				if(stringMode) array.Add(key.ToString());
				else array.Add(((int)key).ToString());
			}
			return String.Join(separator, (string[])array.ToArray(typeof(string)));
		}
		public override string ToString() {
			return this.ToString(" + ", true);
		}
	}
	#endregion

	#region HandleChecker
	public class HandleChecker {
		/// <summary>
		/// ハンドルを記録する
		/// </summary>
		/// <param name="h">ハンドル値</param>
		/// <param name="append">上書きするか</param>
		/// <returns>終了していたかどうか</returns>
		public static bool entry(IntPtr h, bool append) {

			// Returns false without writing if the handle text is already a line in the file. When
			// append is false, the file is overwritten and holds only this handle.
			try {
				string text = h.ToString();

				//ファイルが既に存在するならまず存在確認
				if(File.Exists(SetData.handleFilePath)) {
					string[] hText = File.ReadAllLines(SetData.handleFilePath);
					foreach(string t in hText) {
						if(t == text) {
							//取得ハンドルが記録されている
							return false;
						}
					}
				}

				//取得ハンドルが記録されていない
				StreamWriter sw = new StreamWriter(SetData.handleFilePath, append);
				sw.WriteLine(text);
				sw.Close();
			} catch(Exception e) {
				MessageBox.Show(e.Message, "ハンドル書き込みエラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		/// <summary>
		/// Overwrites the file with this single handle.
		/// </summary>
		public static bool entry(IntPtr h) {
			return entry(h, false);
		}

		/// <summary>
		/// ハンドルを消す
		/// </summary>
		/// <param name="h">ハンドル値</param>
		/// <returns>成功するかどうか</returns>
		public static bool delete(IntPtr h) {
			// Rewrites the file keeping every line except this handle's; returns false if the file
			// doesn't exist.
			try {
				//呼び出し元ハンドルの文字列が記録されているかを考える
				if(File.Exists(SetData.handleFilePath)) {
					string text = h.ToString();

					//記録済みのハンドルをすべて読み込む
					string[] hText = File.ReadAllLines(SetData.handleFilePath);
					//書き込んでいく
					StreamWriter sw = new StreamWriter(SetData.handleFilePath);
					foreach(string t in hText) {
						if(t != text) sw.WriteLine(t);
					}
					sw.Close();
				} else {
					//無いので終了
					return false;
				}
			} catch(Exception e) {
				MessageBox.Show(e.Message, "ハンドル書き込みエラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 記録済みのハンドルを取得する
		/// </summary>
		/// <returns>ハンドル値 無い場合はIntPtr.Zero</returns>
		public static IntPtr get() {
			// Only the first line is read and parsed as a 32-bit integer; an empty file leaves
			// IntPtr.Zero, and a parse error is shown and also yields IntPtr.Zero.
			IntPtr handle = IntPtr.Zero;
			try {
				//記録されていなければIntPtr.Zeroのまま
				if(File.Exists(SetData.handleFilePath)) {
					using(StreamReader file = new StreamReader(SetData.handleFilePath)) {
						string s = file.ReadLine();
						if(s!=null && s.Length>0) handle = (IntPtr)Int32.Parse(s);
					}
				}
			} catch(Exception e) {
				MessageBox.Show(e.Message, "ハンドル読み込みエラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return handle;
		}

		/// <summary>
		/// 指定のハンドルが登録されているプロセスを取得する
		/// </summary>
		/// <param name="h">ハンドル</param>
		/// <returns>プロセス</returns>
		public static Process getProcess(IntPtr h) {
			int appId;
			USER32.GetWindowThreadProcessId(h, out appId);
			return Process.GetProcessById(appId);
		}

		/// <summary>
		/// 指定のハンドルが登録されているプロセスにセッション終了メッセージを送信する
		/// </summary>
		/// <param name="h">ハンドル</param>
		/// <returns>成功するかどうか</returns>
		public static bool close(IntPtr h) {
			// A zero handle skips the process lookup entirely.
			if(h.Equals(IntPtr.Zero)) {
				return false;
			}

			try {
				Process p = getProcess(h);
				if(!p.Equals(null)) {
					// CloseMainWindow returns false when it cannot post the close request; only
					// then is the process killed and its handle removed from the file, so a
					// graceful close leaves the entry in place.
					if(!p.CloseMainWindow()) {
						//上手く送れない = 強制的に終了
						p.Kill();
						//ハンドルの削除
						delete(h);
					}
					p.Dispose();
				}
			} catch(Exception e) {
				MessageBox.Show(e.Message, "常駐終了エラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
	#endregion
}
