/*
 * Main window of an album player: it loads pages of shows from the service address set in
 * App.config, lists them, hands chosen shows to the shared static Player, and keeps play history
 * and favorites in two more tabs. Requests go out through submit and submitUser, and their
 * callbacks use BeginInvoke, so the page is drawn on the UI thread. pager and page hold the
 * current album, cursor and last response, and the paging buttons rely on them. recordedShowId
 * makes sure each new show reaches the play history once. Load wires up hotkeys, player controls
 * and player events, and closing stops the timers, then releases the hook, the download box and
 * the player in that order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cynoren;
using KeyboardHookNet;
using Newtonsoft.Json;
using Skyfunctions;
using Un4seen.Bass;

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
		/// <summary>
		/// 下载目录（App.config 的 DownloadPath）
		/// </summary>
		private readonly string downloadPath = ConfigurationManager.AppSettings["DownloadPath"];
		/// <summary>
		/// 每页节目数量
		/// </summary>
		private const string PAGESIZE = "10";
		/// <summary>
		/// 当前节目页
		/// </summary>
		private ShowPager pager;
		/// <summary>
		/// 当前节目页的返回内容
		/// </summary>
		private FMShow page;
		/// <summary>
		/// 播放记录
		/// </summary>
		private readonly PlayHistory history = new PlayHistory();
		/// <summary>
		/// 已交给播放记录的节目ID
		/// </summary>
		private string recordedShowId;
		/// <summary>
		/// 我的收藏
		/// </summary>
		private readonly MyFavorites favorites = new MyFavorites();
		/// <summary>
		/// 有更新的收藏专辑ID
		/// </summary>
		private readonly HashSet<string> updatedAlbums = new HashSet<string>();
		/// <summary>
		/// 热键
		/// </summary>
		private KeyboardHook keyboardHook;

		/// <summary>
		/// The player and this form are put in static fields so other windows, such as
		/// PlayListForm, can reach the single player through Form1.secPlayer. The player also gets
		/// addFavorite, whose signature matches the delegate PlayListForm takes.
		/// </summary>
		public Form1() {
			InitializeComponent();
			mainForm = this;
			secPlayer = new Player(addFavorite);
			secPlayer.Init();
			DownloadBox.init(Path.Combine(publicElement.DATAPATH, "download.ini"));
		}

		private void Form1_Load(object sender, EventArgs e) {
			// The static hook setup runs before the instance is built, and Form1_FormClosing pairs
			// it with KeyboardHook.release.
			KeyboardHook.init();
			// 默认热键：Ctrl+Alt+P 播放/暂停，Ctrl+Alt+S 停止，Ctrl+Alt+← 上一集，Ctrl+Alt+→ 下一集
			keyboardHook = new KeyboardHook(Handle, new HotKeyInfo[] {
				new HotKeyInfo("播放/暂停", true, 1, 300, 0, 0, 0, 162, 164, 80),
				new HotKeyInfo("停止", true, 2, 300, 0, 0, 0, 162, 164, 83),
				new HotKeyInfo("上一集", true, 3, 300, 0, 0, 0, 162, 164, 281),
				new HotKeyInfo("下一集", true, 4, 300, 0, 0, 0, 162, 164, 283)
			});
			foreach (PLAYMODE mode in Enum.GetValues(typeof(PLAYMODE))) {
				comboPlayMode.Items.Add(BassPlayer.getPlayModeDescription(mode));
			}
			comboPlayMode.SelectedIndex = (int)secPlayer.playMode;
			BASS_DEVICEINFO[] devices = secPlayer.getDeviceInfos();
			comboDevice.Items.AddRange(devices);
			// FindIndex returns -1 when no device is marked as default, and Math.Max then picks
			// the first one. Setting the index from code does not raise SelectionChangeCommitted,
			// so setDevice is not called here.
			comboDevice.SelectedIndex = Math.Max(0, Array.FindIndex(devices, d => d.IsDefault));
			trackVolume.Value = secPlayer.volume;
			// The player can raise this event more than once for the same show. Comparing against
			// recordedShowId means history.get_show_info runs only when the show id changes.
			secPlayer.startPlayEvent = (p, o) => {
				// 新的节目交给播放记录（记录、续播、上报）
				string showId = p.pShow?.showList?.show_id;
				if (showId != null && showId != recordedShowId) {
					recordedShowId = showId;
					history.get_show_info(showId);
				}
				// The label is updated through BeginInvoke, so the change is applied on the UI
				// thread.
				BeginInvoke((Action)(() => labelNowPlaying.Text = "正在播放：" + p.pShow?.showList?.show_name));
			};
			secPlayer.endPlayEvent = (p, o) => BeginInvoke((Action)(() => labelNowPlaying.Text = "未播放"));
			historyFresh();
			favoritesFresh();
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
			// The position timer is stopped before the player is freed, so a late Tick cannot read
			// a freed channel. The player is freed last.
			timerPosition.Stop();
			history.timer.Stop();
			KeyboardHook.release();
			DownloadBox.release();
			secPlayer.free();
		}

		/// <summary>
		/// 热键消息：WParam 为热键ID
		/// </summary>
		protected override void WndProc(ref Message m) {
			// Other messages, and hotkey IDs outside 1 to 4, fall through untouched. base.WndProc
			// runs for every message.
			if (m.Msg == KeyboardHook.WM_KEYBOARDHOOK) {
				switch (m.WParam.ToInt32()) {
					case 1:
						secPlayer.pause();
						break;
					case 2:
						secPlayer.stop();
						break;
					case 3:
						secPlayer.backPlay();
						break;
					case 4:
						secPlayer.nextPlay();
						break;
				}
			}
			base.WndProc(ref m);
		}

		#region 节目列表
		/// <summary>
		/// 载入专辑的一页节目，载入后播放 playShowId 指定的节目
		/// </summary>
		private void loadAlbum(string albumId, string cursor, string size, string playShowId = null) {
			// The box is filled so it shows the album even when the album is opened from history
			// or favorites. The album id is URL-escaped, and the cursor and size go into the query
			// as given.
			textAlbumId.Text = albumId;
			pager = new ShowPager(albumId, "0", cursor, size, "0");
			pager.pageUrl = string.Format("/get_album_show_list?album_id={0}&order={1}&pagination_cursor={2}&pagination_size={3}&pagination_keep={4}", Uri.EscapeDataString(albumId), pager.order, cursor, size, pager.pagination_keep);
			loadPage(cursor, playShowId);
		}

		/// <summary>
		/// 载入当前专辑游标处的一页
		/// </summary>
		private void loadPage(string cursor, string playShowId = null) {
			// The trimmed url is handed to showPage, which writes it and the cursor into pager
			// only after a valid response.
			string url = pager.trimUrl(cursor);
			submit(url, cb => BeginInvoke((Action)(() => showPage(cb, cursor, url, playShowId))), true, false, null, null);
		}

		/// <summary>
		/// Empty content makes DeserializeObject return null, and malformed JSON is caught and also
		/// leaves fm null. Both cases, a nonzero ret, and a missing list all end in the error box.
		/// That box shows the service's msg first, then the request's error.
		/// </summary>
		private void showPage(AsyncRequest.CallBackData cb, string cursor, string url, string playShowId) {
			FMShow fm = null;
			try {
				fm = JsonConvert.DeserializeObject<FMShow>(cb.content ?? "");
			} catch (JsonException) {
			}
			if (fm == null || fm.ret != 0 || fm.show_list == null) {
				MessageBox.Show("载入专辑失败：" + (fm?.msg ?? cb.error?.Message), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// State is committed only here, after success, so a failed load keeps the page, cursor
			// and list from before.
			page = fm;
			pager.pagination_cursor = cursor;
			pager.pageUrl = url;
			listShows.BeginUpdate();
			listShows.Items.Clear();
			ListViewItem playItem = null;
			foreach (ShowList sl in fm.show_list) {
				// Each show carries the cursor and size of the page it came from, and addFavorite
				// saves them so the favorite can reopen this page.
				sl.pageInfo = new PageInfo(cursor, pager.pagination_size);
				// The format keeps only minutes and seconds: 3725 s shows as "02:05", since the
				// hour part is not printed.
				ListViewItem item = new ListViewItem(new[] { sl.show_name, TimeSpan.FromSeconds(sl.show_duration).ToString(@"mm\:ss") });
				item.Tag = sl;
				listShows.Items.Add(item);
				if (sl.show_id == playShowId) {
					playItem = item;
				}
			}
			listShows.EndUpdate();
			// The album comes from the first show. An empty page leaves the player's album and the
			// window title unchanged.
			BelongAlbumInfo album = fm.show_list.FirstOrDefault()?.belong_album_info;
			if (album != null) {
				secPlayer.album = toAlbum(album);
				checkUpdate(secPlayer.album);
				Text = "BRARILIA - " + album.album_name;
			}
			secPlayer.show_pageCursor = cursor;
			secPlayer.show_pageSize = pager.pagination_size;
			// Page number = cursor / size + 1; for example, cursor "20" with size "10" gives page
			// 3. Both strings must be numeric, or Convert.ToInt32 throws.
			labelPage.Text = string.Format("第{0}页", Convert.ToInt32(cursor) / Convert.ToInt32(pager.pagination_size) + 1);
			buttonPrevPage.Enabled = Convert.ToInt32(cursor) > 0;
			// Next is enabled only when the service reports has_more == 1.
			buttonNextPage.Enabled = fm.has_more == 1;
			tabControl1.SelectedTab = tabShows;
			if (listShows.Items.Count > 0) {
				// The show asked for by playShowId gets the focus; otherwise the first item does.
				ListViewItem focus = playItem ?? listShows.Items[0];
				focus.Selected = true;
				focus.Focused = true;
				focus.EnsureVisible();
			}
			listShows.Focus();
			// playShowId is matched only within this page, and play starts after the list is
			// filled, since playShow hands listShows.Items to the player as its queue.
			if (playItem != null) {
				playShow(playItem);
			}
		}

		private static AlbumList toAlbum(BelongAlbumInfo b) {
			return new AlbumList { album_id = b.album_id, album_name = b.album_name, album_desc = b.album_desc, album_owner = b.album_owner, album_update_timestamp = b.album_update_timestamp };
		}

		/// <summary>
		/// 播放节目，并交给播放记录
		/// </summary>
		private void playShow(ListViewItem item) {
			// Shows with no medium URL are ignored. setShow runs before play so the player has the
			// show and its queue when playback starts.
			ShowList sl = item?.Tag as ShowList;
			if (string.IsNullOrEmpty(sl?.play_url?.medium)) {
				return;
			}
			secPlayer.setShow(sl, listShows.Items);
			// Clearing this lets startPlayEvent report the show again, even if it is the same show
			// that was last recorded.
			recordedShowId = null;
			secPlayer.play(sl.play_url.medium);
		}

		private void buttonLoad_Click(object sender, EventArgs e) {
			// A blank id only moves focus to the box. A new album always starts at cursor 0.
			if (textAlbumId.Text.Trim() == "") {
				textAlbumId.Focus();
				return;
			}
			loadAlbum(textAlbumId.Text.Trim(), "0", PAGESIZE);
		}

		private void textAlbumId_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				// Suppressing the key press stops Enter from beeping or reaching the box.
				e.SuppressKeyPress = true;
				buttonLoad_Click(buttonLoad, EventArgs.Empty);
			}
		}

		private void buttonPrevPage_Click(object sender, EventArgs e) {
			// The previous cursor is the current one minus the page size, clamped at 0; for
			// example, cursor 5 with size 10 gives -5, which becomes 0.
			int cursor = Convert.ToInt32(pager.pagination_cursor) - Convert.ToInt32(pager.pagination_size);
			loadPage(Math.Max(0, cursor).ToString());
		}

		private void buttonNextPage_Click(object sender, EventArgs e) {
			// Next uses the cursor returned in the last response, not the current cursor plus the
			// size.
			loadPage(page.pagination_cursor);
		}

		private void listShows_DoubleClick(object sender, EventArgs e) {
			playShow(listShows.FocusedItem);
		}

		private void listShows_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				e.SuppressKeyPress = true;
				playShow(listShows.FocusedItem);
			}
		}

		private void listShowsMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			// The menu does not open without a focused row.
			e.Cancel = listShows.FocusedItem == null;
		}

		private void menuPlay_Click(object sender, EventArgs e) {
			playShow(listShows.FocusedItem);
		}

		private void menuInsert_Click(object sender, EventArgs e) {
			ShowList sl = listShows.FocusedItem?.Tag as ShowList;
			if (sl == null) {
				return;
			}
			// Album fields come from the last loaded page and are null if no page has loaded yet.
			secPlayer.insertShow(new PlayShow(sl, secPlayer.album?.album_name, secPlayer.album?.album_id, secPlayer.album?.album_owner?.anchor_name, secPlayer.show_pageCursor, secPlayer.show_pageSize));
		}

		private void menuContent_Click(object sender, EventArgs e) {
			ShowList sl = listShows.FocusedItem?.Tag as ShowList;
			if (sl == null) {
				return;
			}
			using (ContentForm form = new ContentForm(sl.show_name, sl.show_desc, 500, 300)) {
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// 下载节目到下载目录，以节目名命名
		/// </summary>
		private void menuDownload_Click(object sender, EventArgs e) {
			ShowList sl = listShows.FocusedItem?.Tag as ShowList;
			if (string.IsNullOrEmpty(sl?.play_url?.medium)) {
				return;
			}
			string url = sl.play_url.medium;
			// The file name is the show name plus the extension of the URL path, with the query
			// ignored; for example, a path ending in "/a/b.mp3" adds ".mp3". new Uri needs an
			// absolute URL.
			int id = DownloadBox.dlf.AddDown(url, downloadPath, sl.show_name + Path.GetExtension(new Uri(url).AbsolutePath));
			DownloadBox.dlf.StartDown(id);
			MessageBox.Show("已添加到下载管理。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void menuFavorite_Click(object sender, EventArgs e) {
			// A row with no ShowList tag makes addFavorite report false, which shows the failure
			// box.
			addFavorite(listShows.FocusedItem?.Tag as ShowList, ok => MessageBox.Show(ok ? "收藏成功！" : "收藏失败！", "提示", MessageBoxButtons.OK, ok ? MessageBoxIcon.Asterisk : MessageBoxIcon.Error));
		}
		#endregion

		#region 播放控制
		private void buttonBack_Click(object sender, EventArgs e) {
			secPlayer.backPlay();
		}

		private void buttonPause_Click(object sender, EventArgs e) {
			secPlayer.pause();
		}

		private void buttonStop_Click(object sender, EventArgs e) {
			secPlayer.stop();
		}

		private void buttonNext_Click(object sender, EventArgs e) {
			secPlayer.nextPlay();
		}

		private void comboPlayMode_SelectedIndexChanged(object sender, EventArgs e) {
			secPlayer.playMode = (PLAYMODE)comboPlayMode.SelectedIndex;
		}

		private void trackVolume_ValueChanged(object sender, EventArgs e) {
			secPlayer.volume = trackVolume.Value;
		}

		private void trackPosition_Scroll(object sender, EventArgs e) {
			// The slider uses the same unit as getChannelLength, which timerPosition_Tick formats
			// as seconds.
			secPlayer.position = trackPosition.Value;
		}

		private void numericSpeed_ValueChanged(object sender, EventArgs e) {
			secPlayer.BassSetSpeed((float)numericSpeed.Value);
		}

		private void comboDevice_SelectionChangeCommitted(object sender, EventArgs e) {
			// This fires only on a user choice. The index is passed as the device index, in the
			// order getDeviceInfos returned.
			secPlayer.setDevice(comboDevice.SelectedIndex);
		}

		/// <summary>
		/// 显示播放进度
		/// </summary>
		private void timerPosition_Tick(object sender, EventArgs e) {
			// Position is clamped into [0, length], and Maximum is set before Value, so Value
			// never goes past Maximum, which would throw. For example, length 180.7 with position
			// 181.2 gives Maximum 180 and Value 180.
			double length = Math.Max(0, secPlayer.getChannelLength());
			double position = Math.Max(0, Math.Min(secPlayer.position, length));
			trackPosition.Maximum = (int)length;
			trackPosition.Value = (int)position;
			labelPosition.Text = TimeSpan.FromSeconds((int)position).ToString(@"mm\:ss") + " / " + TimeSpan.FromSeconds((int)length).ToString(@"mm\:ss");
		}

		private void buttonPlayList_Click(object sender, EventArgs e) {
			secPlayer.showPlayList();
		}
		#endregion

		#region 播放记录
		private void historyFresh() {
			listHistory.Items.Clear();
			// A null list counts as empty. The stored position string is parsed as a double and
			// cut to whole seconds; for example, "125.6" shows as 02:05.
			foreach (PlayHistory ph in history.getList() ?? new PlayHistory[0]) {
				ListViewItem item = new ListViewItem(new[] { ph.albumName, ph.showName, TimeSpan.FromSeconds((int)Convert.ToDouble(ph.position)).ToString(@"mm\:ss") });
				item.Tag = ph;
				listHistory.Items.Add(item);
			}
		}

		/// <summary>
		/// 打开播放记录：载入其专辑页并续播其节目
		/// </summary>
		private void openHistory() {
			PlayHistory ph = listHistory.FocusedItem?.Tag as PlayHistory;
			if (ph != null) {
				// The saved page is reopened, and showId is passed so showPage resumes that show
				// once the page arrives.
				loadAlbum(ph.albumId, ph.pageCursor, ph.pageSize, ph.showId);
			}
		}

		private void deleteHistory() {
			PlayHistory ph = listHistory.FocusedItem?.Tag as PlayHistory;
			if (ph != null) {
				// History entries are deleted by album id, and the list is rebuilt afterwards.
				history.deleteHistory(ph.albumId);
				historyFresh();
			}
		}

		private void listHistory_DoubleClick(object sender, EventArgs e) {
			openHistory();
		}

		private void listHistory_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				e.SuppressKeyPress = true;
				openHistory();
			} else if (e.KeyCode == Keys.Delete) {
				e.SuppressKeyPress = true;
				deleteHistory();
			}
		}

		private void menuHistoryOpen_Click(object sender, EventArgs e) {
			openHistory();
		}

		private void menuHistoryDelete_Click(object sender, EventArgs e) {
			deleteHistory();
		}

		private void menuHistoryEmpty_Click(object sender, EventArgs e) {
			if (MessageBox.Show("确定要清空播放记录吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
				history.emptyHistory();
				historyFresh();
			}
		}
		#endregion

		#region 我的收藏
		private void favoritesFresh() {
			listFavorites.Items.Clear();
			foreach (MyFavorites mf in favorites.getList() ?? new MyFavorites[0]) {
				// The update flag comes from the in-memory set, so it is kept only while the
				// program runs.
				ListViewItem item = new ListViewItem(new[] { mf.albumName, mf.owner, updatedAlbums.Contains(mf.albumId) ? "有更新" : "" });
				item.Tag = mf;
				listFavorites.Items.Add(item);
			}
		}

		/// <summary>
		/// 收藏节目所属的专辑并记录其更新时间，结果交给回调
		/// </summary>
		private void addFavorite(ShowList sl, Action<bool> callback) {
			// ok is false when the show or its album info is missing, or when
			// favorites.addFavorite refuses it. On success the album's current timestamp is
			// stored, so checkUpdate does not flag it right away. The callback, if not null,
			// always gets the result.
			BelongAlbumInfo album = sl?.belong_album_info;
			bool ok = album != null && favorites.addFavorite(album.album_owner?.anchor_name, album.album_id, album.album_name, sl.show_id, sl.show_name, sl.pageInfo?.pagination_cursor, sl.pageInfo?.pagination_size);
			if (ok) {
				FavoritesUpdateRecord.addAlbumUpdate(toAlbum(album));
				favoritesFresh();
			}
			callback?.Invoke(ok);
		}

		/// <summary>
		/// 收藏的专辑更新时间与记录不同时标为有更新，并记下新的时间
		/// </summary>
		private void checkUpdate(AlbumList album) {
			// Albums not in favorites are skipped, and a null favorites list counts as not
			// favorited.
			if (favorites.getList()?.Any(f => f.albumId == album.album_id) != true) {
				return;
			}
			// The stored string is compared with the timestamp's ToString. For example, a stored
			// "1000" against 1200 flags the album and stores 1200, so later loads do not flag it
			// again.
			if (FavoritesUpdateRecord.getAlbumUpdate(album) != album.album_update_timestamp.ToString()) {
				updatedAlbums.Add(album.album_id);
				FavoritesUpdateRecord.addAlbumUpdate(album);
				favoritesFresh();
			}
		}

		private void openFavorite() {
			MyFavorites mf = listFavorites.FocusedItem?.Tag as MyFavorites;
			if (mf != null) {
				// No show id is passed, so the page opens without starting playback.
				loadAlbum(mf.albumId, mf.pageCursor, mf.pageSize);
			}
		}

		private void deleteFavorite() {
			MyFavorites mf = listFavorites.FocusedItem?.Tag as MyFavorites;
			if (mf != null) {
				// The favorite, its stored timestamp and its update flag are all removed together,
				// so a later favorite of this album starts fresh.
				favorites.delFavorite(mf.albumId);
				FavoritesUpdateRecord.delAlbumUpdate(new AlbumList { album_id = mf.albumId });
				updatedAlbums.Remove(mf.albumId);
				favoritesFresh();
			}
		}

		private void listFavorites_DoubleClick(object sender, EventArgs e) {
			openFavorite();
		}

		private void listFavorites_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				e.SuppressKeyPress = true;
				openFavorite();
			} else if (e.KeyCode == Keys.Delete) {
				e.SuppressKeyPress = true;
				deleteFavorite();
			}
		}

		private void menuFavoriteOpen_Click(object sender, EventArgs e) {
			openFavorite();
		}

		private void menuFavoriteDelete_Click(object sender, EventArgs e) {
			deleteFavorite();
		}
		#endregion

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
			// Each tab is rebuilt when it is shown, so it picks up entries added from other
			// places.
			if (tabControl1.SelectedTab == tabHistory) {
				historyFresh();
			} else if (tabControl1.SelectedTab == tabFavorites) {
				favoritesFresh();
			}
		}

		private void buttonConverter_Click(object sender, EventArgs e) {
			using (AudioConverter converter = new AudioConverter()) {
				converter.ShowDialog(this);
			}
		}

		private void buttonDownload_Click(object sender, EventArgs e) {
			DownloadBox.ShowBox();
		}

		private void buttonHotKey_Click(object sender, EventArgs e) {
			keyboardHook.show();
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
			// A new AsyncRequest is made for each call; submitUser lets a caller supply its own.
			submitUser(url, callback, extra1, extra2, new AsyncRequest());
		}

		/// <summary>
		/// 用给定的请求对象向 FM 服务发送 GET 请求
		/// </summary>
		/// <param name="extra1">未使用</param>
		/// <param name="extra2">未使用</param>
		public void submitUser(string url, Action<AsyncRequest.CallBackData> callback, object extra1, object extra2, AsyncRequest request) {
			// The path is joined to the address with no separator added, and the paths built in
			// this form begin with "/".
			request.Get(serviceUrl + url, callback);
		}
	}
}
