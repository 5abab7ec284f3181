/*
 * Keeps play history and favorites as per-album sections of one INI data file, and keeps album
 * update timestamps in a second file. PlayHistory and MyFavorites share HistoryPlaylist.dat, so
 * one section can carry both a "historyPlay" flag and a "like" flag. Each class's delete method
 * removes the whole section only when the other flag no longer needs it. PlayHistory records
 * playback with a 501 ms BASSTimer: cb_get_show_info fills the fields from a show-info response
 * and then either resumes the stored position through skipPosition or starts the timer, and each
 * updatePosition tick rewrites the album's section. getList in both classes reads the file back,
 * filters by flag and sorts newest first through CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Skyfunctions;
using Un4seen.Bass;

namespace BRARILIA {
	/// <summary>
	/// Base record for one album entry; position, duration, lastTime and paging are all held as
	/// strings, exactly as they are read from or written to the INI file.
	/// </summary>
	public class RecordData : IComparable<RecordData> {
		/// <summary>
		/// Path of the INI file the subclass reads and writes; it is not set here, and each
		/// subclass constructor assigns it.
		/// </summary>
		protected string INIFILE;
		/// <summary>
		/// 专辑ID
		/// </summary>
		public string albumId { get; set; }
		/// <summary>
		/// 专辑名
		/// </summary>
		public string albumName { get; set; }
		/// <summary>
		/// 主播
		/// </summary>
		public string owner { get; set; }
		/// <summary>
		/// 节目ID
		/// </summary>
		public string showId { get; set; }
		/// <summary>
		/// 节目名
		/// </summary>
		public string showName { get; set; }
		public string pageCursor { get; set; }
		public string pageSize { get; set; }
		public string position { get; set; }
		public string duration { get; set; }
		public string lastTime { get; set; }
		public bool autoPlay { get; set; }
		/// <summary>
		/// The arguments are reversed, so Array.Sort gives descending order and the latest lastTime
		/// comes first; the comparison is on text, so it matches numeric order only for timestamps
		/// with the same number of digits ("200" sorts before "150").
		/// </summary>
		public int CompareTo(RecordData records) {
			return string.Compare(records.lastTime, lastTime);
		}
		public RecordData() { }
		/// <summary>
		/// The defaults describe a fresh record; calling this with no arguments resets every field,
		/// and cb_get_show_info relies on that to clear the previous show.
		/// </summary>
		public void setElements(string albumId = null, string albumName = null, string owner = null, string showId = null, string showName = null, string position = "0", string duration = "0", string lastTime = "0", string pageCursor = "0", string pageSize = "30", bool autoPlay = false) {
			this.albumId = albumId;
			this.albumName = albumName;
			this.owner = owner;
			this.showId = showId;
			this.showName = showName;
			this.position = position;
			this.duration = duration;
			// Only an empty string is replaced by the default; a null cursor or size stays null,
			// as happens when the PlayHistory constructor passes its null defaults.
			this.pageCursor = pageCursor != "" ? pageCursor : "0";
			this.pageSize = pageSize != "" ? pageSize : "30";
			// "0" means "not given" and is replaced by the current timestamp, so setElements()
			// stamps the record with the present time; a null lastTime is kept as null.
			this.lastTime = lastTime != "0" ? lastTime : Skyfunctions.CommonFunctions.GetTimeStamp().ToString();
			this.autoPlay = autoPlay;
		}
	}

	/// <summary>
	/// Playback record for the show in the player; its timer keeps that album's section in the data
	/// file up to date.
	/// </summary>
	public class PlayHistory : RecordData {
		/// <summary>
		/// Drives updatePosition, which stops the timer on entry and restarts it at the end, so
		/// ticks never overlap while the section is being written.
		/// </summary>
		public BASSTimer timer = new BASSTimer();
		public PlayHistory() {
			INIFILE = publicElement.DATAPATH + @"\HistoryPlaylist.dat";
			// The same interval that skipPosition restores after seeking.
			timer.Interval = 501;
			timer.Tick += new EventHandler(updatePosition);
		}
		public PlayHistory(string albumId = null, string albumName = null, string owner = null, string showId = null, string showName = null, string position = null, string duration = null, string lastTime = null, string pageCursor = null, string pageSize = null, bool autoPlay = false) : this() {
			setElements(albumId, albumName, owner, showId, showName, position, duration, lastTime, pageCursor, pageSize, autoPlay);
		}

		/// <summary>
		/// Returns null, not an empty array, when the file has no sections or none is marked
		/// "historyPlay" = "1"; favorite-only sections (historyPlay "0") are skipped.
		/// </summary>
		public PlayHistory[] getList() {
			string[] names = Ini.ReadNames(INIFILE);
			if (names.Length < 1) {
				return null;
			}
			List<PlayHistory> playHistorys = new List<PlayHistory>();
			for (int i = 0; i < names.Length; i++) {
				if (Ini.Read(INIFILE, names[i], "historyPlay", "") != "1") {
					continue;
				}
				PlayHistory ph = new PlayHistory();
				ph.albumId = Ini.Read(INIFILE, names[i], "albumId", "");
				ph.albumName = Ini.Read(INIFILE, names[i], "albumName", "");
				ph.owner = Ini.Read(INIFILE, names[i], "owner", "");
				ph.showId = Ini.Read(INIFILE, names[i], "showId", "");
				ph.showName = Ini.Read(INIFILE, names[i], "showName", "");
				ph.position = Ini.Read(INIFILE, names[i], "position", "0");
				ph.duration = Ini.Read(INIFILE, names[i], "duration", "0");
				ph.lastTime = Ini.Read(INIFILE, names[i], "lastTime", "0");
				ph.pageCursor = Ini.Read(INIFILE, names[i], "pageCursor", "0");
				ph.pageSize = Ini.Read(INIFILE, names[i], "pageSize", "30");
				playHistorys.Add(ph);
			}
			if (playHistorys.Count < 1) {
				return null;
			}
			PlayHistory[] phs = playHistorys.ToArray();
			// Uses RecordData.CompareTo, so index 0 is the most recently stamped album.
			Array.Sort(phs);
			return phs;
		}

		/// <summary>
		/// Sections are keyed by album id, so each album holds one show; this returns true only
		/// when that stored show is showId.
		/// </summary>
		public bool exist(string albumId, string showId) {
			if (Ini.Read(INIFILE, albumId, "showId", "") == showId) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获取节目详细信息
		/// </summary>
		/// <param name="show_id">节目ID</param>
		public void get_show_info(string show_id) {
			string urlTemp = string.Format("/get_show_info?show_id={0}", show_id);
			Form1.mainForm.submit(urlTemp, cb_get_show_info, true, false, null, null);
		}

		/// <summary>
		/// The body runs on the UI thread through BeginInvoke, because the response arrives from
		/// the async request.
		/// </summary>
		private void cb_get_show_info(Skyfunctions.AsyncRequest.CallBackData cb) {
			Form1.mainForm.BeginInvoke((Action)(() => {
				timer.Stop();
				// Clears the previous show first so a failed response does not leave its details
				// in place; the caller's autoPlay is kept for the new show.
				bool autoPlayTemp = autoPlay;
				setElements();
				string str = cb.content;
				try {
					ShowInfoRoot sir = Newtonsoft.Json.JsonConvert.DeserializeObject<ShowInfoRoot>(str);
					// Only ret 0 fills the fields; for any other value the record stays cleared
					// and the timer stays stopped.
					if (sir.ret == 0) {
						ShowInfo si = sir.show_info;
						setElements(si.belong_album_info.album_id, si.belong_album_info.album_name, si.belong_album_info.album_owner.anchor_name, si.show_id, si.show_name, "0", "0", "0", Form1.secPlayer?.pShow?.showList?.pageInfo?.pagination_cursor, Form1.secPlayer?.pShow?.showList?.pageInfo?.pagination_size, autoPlayTemp);

						// A saved section for this album and show means a resume: skipPosition
						// seeks to the stored position and starts the timer itself. Any other show
						// starts recording from the beginning.
						if (Ini.Read(INIFILE, albumId, "showId", "") == showId) {
							skipPosition();
						} else {
							timer.Start();
						}
					}

					// Sent whenever deserialization succeeds, even for a non-zero ret; in that
					// case albumId and showId are still null from setElements() and format as
					// empty text.
					string urlTemp = string.Format("/report_play?album_id={0}&show_id={1}&play_time=0", albumId, showId);
					Form1.mainForm.submitUser(urlTemp, null, null, null, new Skyfunctions.AsyncRequest());
				} catch (Exception) {
					// A show whose saved position can't be read is still saved from here on.
					if (!string.IsNullOrEmpty(albumId)) {
						timer.Start();
					}
				}
			}), null);
		}
		/// <summary>
		/// Timer tick: copies the player's position and channel length into the record, then writes
		/// the whole record to the album's section and marks it as history.
		/// </summary>
		private void updatePosition(object sender, EventArgs e) {
			timer.Stop();
			// In any state other than playing, paused or stopped, recording halts until
			// cb_get_show_info or skipPosition starts the timer again.
			if (Form1.secPlayer.getPlayState() != BASSActive.BASS_ACTIVE_PLAYING && Form1.secPlayer.getPlayState() != BASSActive.BASS_ACTIVE_PAUSED && Form1.secPlayer.getPlayState() != BASSActive.BASS_ACTIVE_STOPPED) {
				timer.Stop();
				return;
			}
			this.position = Form1.secPlayer.position.ToString();
			// If there is no usable position yet, nothing is written and the next tick tries
			// again.
			if (this.position == "-1" || this.position == null || this.position == "") {
				timer.Start();
				return;
			}
			if (this.duration != Form1.secPlayer.getChannelLength().ToString()) {
				this.duration = Form1.secPlayer.getChannelLength().ToString();
			}
			// Every write goes to the section named by albumId; lastTime is written unchanged, so
			// it keeps the time the record was filled, not the time of each tick.
			Ini.Write(INIFILE, albumId, "owner", this.owner);
			Ini.Write(INIFILE, albumId, "albumId", this.albumId);
			Ini.Write(INIFILE, albumId, "albumName", this.albumName);
			Ini.Write(INIFILE, albumId, "showId", this.showId);
			Ini.Write(INIFILE, albumId, "showName", this.showName);
			Ini.Write(INIFILE, albumId, "pageCursor", this.pageCursor);
			Ini.Write(INIFILE, albumId, "pageSize", this.pageSize);
			Ini.Write(INIFILE, albumId, "position", this.position);
			Ini.Write(INIFILE, albumId, "duration", this.duration);
			Ini.Write(INIFILE, albumId, "lastTime", this.lastTime);
			Ini.Write(INIFILE, albumId, "historyPlay", "1");
			// A stopped channel gets one final write, and then recording ends.
			if (Form1.secPlayer.getPlayState() == BASSActive.BASS_ACTIVE_STOPPED) {
				timer.Stop();
				return;
			}
			timer.Start();
		}
		/// <summary>
		/// 跳转到position里记录的数据位置
		/// </summary>
		public void skipPosition() {
			// The timer stops first so that a tick cannot save the start-of-track position over
			// the stored one before the seek takes effect.
			timer.Stop();
			string positionJump = Ini.Read(INIFILE, albumId, "position", "");
			if (positionJump == null || positionJump == "") {
				positionJump = "0";
			}
			double positionTemp = Convert.ToDouble(positionJump);

			// The seek runs on its own thread because it busy-waits on the player.
			System.Threading.Thread t = new System.Threading.Thread(new ThreadStart(() => {
				// Waits until playback has really begun (position at least 0.1 and state playing)
				// before seeking.
				while (Form1.secPlayer.position < 0.1 || Form1.secPlayer.getPlayState() != BASSActive.BASS_ACTIVE_PLAYING) {
				}
				// Repeats the seek until the player reports a position within 1 of the target; for
				// a saved 120.5 the loop ends once the position reaches 119.5. A target at or past
				// the channel length skips seeking entirely.
				while (positionTemp < Form1.secPlayer.getChannelLength()) {
					if (Form1.secPlayer.position >= (positionTemp - 1)) {
						break;
					}
					Form1.secPlayer.position = positionTemp;
				}
				// Recording resumes from the restored position at the normal interval.
				timer.Interval = 501;
				timer.Start();
			}));
			t.Start();
		}

		/// <summary>
		/// True when the section is gone or is no longer marked as history (historyPlay not "1").
		/// </summary>
		public bool deleteHistory(string albumId) {
			if (Ini.Read(INIFILE, albumId, "like", "0") == "1") {//如果收藏了
				Ini.Write(INIFILE, albumId, "historyPlay", "0");//就保留收藏
			} else {
				// A null key removes the whole section, along with its position data.
				Ini.Delete(INIFILE, albumId, null);
			}
			if (Ini.Read(INIFILE, albumId, "albumId", "") == "" || Ini.Read(INIFILE, albumId, "historyPlay", "") != "1") {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Applies the deleteHistory rule to every section; returns false only when the file has no
		/// sections.
		/// </summary>
		public bool emptyHistory() {
			string[] names = Ini.ReadNames(INIFILE);
			if (names == null || names.Length < 1) {
				return false;
			}
			foreach (string name in names) {
				if (Ini.Read(INIFILE, name, "like", "") == "1") {//如果收藏了
					Ini.Write(INIFILE, name, "historyPlay", "0");//就保留收藏
				} else {
					Ini.Delete(INIFILE, name, null);
				}
			}
			return true;
		}

	}

	/// <summary>
	/// Favorite record kept in the same file and the same album-keyed sections as PlayHistory.
	/// </summary>
	public class MyFavorites : RecordData {
		public MyFavorites() {
			INIFILE = publicElement.DATAPATH + @"\HistoryPlaylist.dat";
		}
		public MyFavorites(string albumId = null, string albumName = null, string owner = null, string showId = null, string showName = null, string lastTime = null, string pageCursor = null, string pageSize = null, bool autoPlay = false) : this() {
			setElements(albumId, albumName, owner, showId, showName, "0", "0", lastTime, pageCursor, pageSize, autoPlay);
		}

		/// <summary>
		/// Overwrites the section's show, show name and lastTime, so the album sorts first in
		/// getList.
		/// </summary>
		public bool addFavorite(string owner, string albumId, string albumName, string showId, string showName, string pageCursor, string pageSize) {
			Ini.Write(INIFILE, albumId, "owner", owner);
			Ini.Write(INIFILE, albumId, "albumId", albumId);
			Ini.Write(INIFILE, albumId, "albumName", albumName);
			Ini.Write(INIFILE, albumId, "showId", showId);
			Ini.Write(INIFILE, albumId, "showName", showName);
			Ini.Write(INIFILE, albumId, "lastTime", Skyfunctions.CommonFunctions.GetTimeStamp().ToString());
			// Favorites keep their own paging keys, so they do not overwrite the pageCursor and
			// pageSize that the history timer writes.
			Ini.Write(INIFILE, albumId, "likePageCursor", pageCursor);
			Ini.Write(INIFILE, albumId, "likePageSize", pageSize);
			Ini.Write(INIFILE, albumId, "like", "1");
			// Reads the flag back to confirm the write reached the file.
			if (Ini.Read(INIFILE, albumId, "like", "") == "1") {
				return true;
			}
			return false;
		}

		public bool delFavorite(string albumId) {
			// Only an explicit "0" counts as no history; a section with no historyPlay key at all
			// is kept, with like set to "0".
			if (Ini.Read(INIFILE, albumId, "historyPlay", "") == "0") {//如果播放记录也是没有了
				Ini.Delete(INIFILE, albumId, null);//就删除
			} else {
				Ini.Write(INIFILE, albumId, "like", "0");//否则，只是移除爱好
			}
			// True once the section is gone or is no longer marked as a favorite.
			if (Ini.Read(INIFILE, albumId, "albumId", "") == "" || Ini.Read(INIFILE, albumId, "like", "") == "0") {
				return true;
			}
			return false;
		}


		/// <summary>
		/// Same shape as PlayHistory.getList, but filtered on "like" = "1"; returns null when
		/// nothing matches.
		/// </summary>
		public MyFavorites[] getList() {
			string[] names = Ini.ReadNames(INIFILE);
			if (names.Length < 1) {
				return null;
			}
			List<MyFavorites> myFavorites = new List<MyFavorites>();
			for (int i = 0; i < names.Length; i++) {
				if (Ini.Read(INIFILE, names[i], "like", "") != "1") {
					continue;
				}
				MyFavorites mf = new MyFavorites();
				mf.albumId = Ini.Read(INIFILE, names[i], "albumId", "");
				mf.albumName = Ini.Read(INIFILE, names[i], "albumName", "");
				mf.owner = Ini.Read(INIFILE, names[i], "owner", "");
				mf.showId = Ini.Read(INIFILE, names[i], "showId", "");
				mf.showName = Ini.Read(INIFILE, names[i], "showName", "");
				mf.position = Ini.Read(INIFILE, names[i], "position", "0");
				mf.duration = Ini.Read(INIFILE, names[i], "duration", "0");
				mf.lastTime = Ini.Read(INIFILE, names[i], "lastTime", "0");
				// Paging comes from the favorite-only keys that addFavorite writes.
				mf.pageCursor = Ini.Read(INIFILE, names[i], "likePageCursor", "0");
				mf.pageSize = Ini.Read(INIFILE, names[i], "likePageSize", "30");
				myFavorites.Add(mf);
			}
			if (myFavorites.Count < 1) {
				return null;
			}
			MyFavorites[] mfs = myFavorites.ToArray();
			Array.Sort(mfs);
			return mfs;
		}
	}

	/// <summary>
	/// Per-album update timestamps, one key per album id, under a single "albumUpdate" section of a
	/// separate file; every member is static.
	/// </summary>
	public class FavoritesUpdateRecord {
		protected static string INIFILEPath = publicElement.DATAPATH + @"\BRARILIAShowUpdate.dat";

		public static void addAlbumUpdate(AlbumList al) {
			if (al == null) {
				return;
			}
			addAlbumUpdate(new List<AlbumList>() { al });
		}
		/// <summary>
		/// Null or empty lists, and items with no album_id, are ignored; an existing key is
		/// overwritten with the given timestamp.
		/// </summary>
		public static void addAlbumUpdate(IList<AlbumList> als) {
			if (als == null || als.Count<AlbumList>() < 1) {
				return;
			}
			foreach (var item in als) {
				if (string.IsNullOrEmpty(item.album_id)) {
					continue;
				}
				Ini.Write(INIFILEPath, "albumUpdate", item.album_id, item.album_update_timestamp.ToString());
			}
		}

		public static void delAlbumUpdate(AlbumList al) {
			if (al == null) {
				return;
			}
			delAlbumUpdate(new List<AlbumList>() { al });
		}
		public static void delAlbumUpdate(IList<AlbumList> als) {
			if (als == null || als.Count<AlbumList>() < 1) {
				return;
			}
			foreach (var item in als) {
				if (string.IsNullOrEmpty(item.album_id)) {
					continue;
				}
				Ini.Delete(INIFILEPath, "albumUpdate", item.album_id);
			}
		}
		public static void clearAlbumUpdate() {
			// A null key removes the whole "albumUpdate" section.
			Ini.Delete(INIFILEPath, "albumUpdate", null);
		}
		public static string getAlbumUpdate(AlbumList al) {
			if (al == null) {
				return "";
			}
			// Returns an empty string when the album is null or has no stored timestamp.
			return Ini.Read(INIFILEPath, "albumUpdate", al.album_id, "");
		}

		public static List<AlbumList> getAlbumUpdates() {
			// Each row is a key/value pair: [i, 0] is the album id and [i, 1] is its timestamp.
			string[,] britems = Ini.ReadSections(INIFILEPath, "albumUpdate");
			List<AlbumList> als = new List<AlbumList>();
			// Length counts both columns, so 3 stored albums give a Length of 6 and i runs from 0
			// to 2.
			for (int i = 0; i < britems.Length / 2; i++) {
				try {
					AlbumList al = new AlbumList();
					al.album_id = britems[i, 0];
					al.album_update_timestamp = Convert.ToInt32(britems[i, 1]);
					als.Add(al);
				} catch {
					continue;
				}
			}
			return als;
		}
	}
}
