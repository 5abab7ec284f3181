using System;

namespace Skyfunctions {
	/// <summary>
	/// 常用函数
	/// </summary>
	public static class CommonFunctions {
		/// <summary>
		/// 当前 Unix 时间戳（秒）
		/// </summary>
		public static long GetTimeStamp() {
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
