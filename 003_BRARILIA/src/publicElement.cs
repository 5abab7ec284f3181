using System;
using System.IO;

namespace BRARILIA {
	/// <summary>
	/// 公共元素
	/// </summary>
	public static class publicElement {
		/// <summary>
		/// 数据文件目录（播放记录、收藏更新记录、下载任务）：程序目录下的 Data，不存在时创建
		/// </summary>
		public static readonly string DATAPATH = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")).FullName;
	}
}
