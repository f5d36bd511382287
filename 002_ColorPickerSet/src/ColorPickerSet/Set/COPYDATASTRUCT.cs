/*
 * Sequential Unicode layout matching the Win32 COPYDATASTRUCT: a tag, a byte count and a data
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ColorPickerSet.Set
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public uint   cbData;
		public IntPtr lpData;
	}
}
