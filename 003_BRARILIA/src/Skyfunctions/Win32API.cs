using System;
using System.Windows.Forms;

namespace Skyfunctions {
	/// <summary>
	/// 窗口操作，经由 WinForms 完成
	/// </summary>
	public static class Win32API {
		/// <summary>
		/// 把窗口置于最前
		/// </summary>
		public static bool SetTopWindow(IntPtr hWnd) {
			Form form = Control.FromHandle(hWnd) as Form;
			if (form == null) {
				return false;
			}
			form.BringToFront();
			form.Activate();
			return true;
		}
	}
}
