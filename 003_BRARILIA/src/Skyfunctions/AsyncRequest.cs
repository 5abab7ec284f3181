using System;
using System.Net;
using System.Text;
using System.Threading;

namespace Skyfunctions {
	/// <summary>
	/// 异步 HTTP 请求：不阻塞调用方，结果交给回调
	/// </summary>
	public class AsyncRequest {
		/// <summary>
		/// 回调数据
		/// </summary>
		public class CallBackData {
			/// <summary>
			/// 响应内容，失败时为 null
			/// </summary>
			public string content;
			/// <summary>
			/// 失败时的异常
			/// </summary>
			public Exception error;
		}

		/// <summary>
		/// 发送 GET 请求；回调在线程池线程上执行，可为 null
		/// </summary>
		public void Get(string url, Action<CallBackData> callback) {
			ThreadPool.QueueUserWorkItem(state => {
				CallBackData cb = new CallBackData();
				try {
					using (WebClient client = new WebClient()) {
						client.Encoding = Encoding.UTF8;
						cb.content = client.DownloadString(url);
					}
				} catch (Exception err) {
					cb.error = err;
				}
				callback?.Invoke(cb);
			});
		}
	}
}
