using System;
using System.Windows.Forms;

namespace Skyfunctions {
	/// <summary>
	/// 可由数组设置列的 ListView
	/// </summary>
	public class MSListView : ListView {
		/// <summary>
		/// 由 {文字, 宽度} 数组生成列
		/// </summary>
		public ColumnHeader[] arrayToColumns(string[,] columns) {
			ColumnHeader[] headers = new ColumnHeader[columns.GetLength(0)];
			for (int i = 0; i < headers.Length; i++) {
				headers[i] = new ColumnHeader();
				headers[i].Text = columns[i, 0];
				headers[i].Width = Convert.ToInt32(columns[i, 1]);
			}
			return headers;
		}

		/// <summary>
		/// 用给定的列替换现有的列
		/// </summary>
		public void setColumns(ColumnHeader[] columns) {
			Columns.Clear();
			Columns.AddRange(columns);
		}
	}
}
