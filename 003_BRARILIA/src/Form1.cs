using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using Skyfunctions;

namespace BRARILIA {
	/// <summary>
	/// 主窗口
	/// </summary>
	public partial class Form1 : Form {
		/// <summary>
		/// 主窗口，创建时设定
		/// </summary>
		public static Form1 mainForm;
		/// <summary>
		/// 播放器
		/// </summary>
		public static Player secPlayer;
		/// <summary>
		/// FM 服务地址（App.config 的 FMServiceUrl）
		/// </summary>
		private readonly string serviceUrl = ConfigurationManager.AppSettings["FMServiceUrl"];

		public Form1() {
			InitializeComponent();
			mainForm = this;
			secPlayer = new Player(addFavorite);
			secPlayer.Init();
		}

		/// <summary>
		/// 收藏节目所属的专辑，结果交给回调
		/// </summary>
		private void addFavorite(ShowList sl, Action<bool> callback) {
			BelongAlbumInfo album = sl?.belong_album_info;
			bool ok = album != null && new MyFavorites().addFavorite(album.album_owner?.anchor_name, album.album_id, album.album_name, sl.show_id, sl.show_name, sl.pageInfo?.pagination_cursor, sl.pageInfo?.pagination_size);
			callback?.Invoke(ok);
		}

		/// <summary>
		/// 打开链接，交给 Explorer
		/// </summary>
		public void openBrowser(string url) {
			Process.Start("Explorer", url);
		}

		/// <summary>
		/// 向 FM 服务发送 GET 请求，结果交给回调
		/// </summary>
		/// <param name="url">服务地址之后的路径与参数</param>
		/// <param name="callback">回调，可为 null</param>
		/// <param name="option1">未使用</param>
		/// <param name="option2">未使用</param>
		/// <param name="extra1">未使用</param>
		/// <param name="extra2">未使用</param>
		public void submit(string url, Action<AsyncRequest.CallBackData> callback, bool option1, bool option2, object extra1, object extra2) {
			submitUser(url, callback, extra1, extra2, new AsyncRequest());
		}

		/// <summary>
		/// 用给定的请求对象向 FM 服务发送 GET 请求
		/// </summary>
		/// <param name="extra1">未使用</param>
		/// <param name="extra2">未使用</param>
		public void submitUser(string url, Action<AsyncRequest.CallBackData> callback, object extra1, object extra2, AsyncRequest request) {
			request.Get(serviceUrl + url, callback);
		}
	}
}
