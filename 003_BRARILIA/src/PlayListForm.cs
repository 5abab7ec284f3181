/*
 * Shows the queue of the shared player, Form1.secPlayer.pShowList, and marks the show now playing.
 * The user can play an entry, favorite its album through the delegate passed in by the creator, or
 * close the window with Escape. insertShow edits the player's list directly, placing a show after
 * the current one, then redraws. A close by the user on the non-modal window only hides it, so it
 * can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARILIA {
	/// <summary>
	/// 播放列表窗口
	/// </summary>
	public partial class PlayListForm : Form {
		/// <summary>
		/// 收藏节目所属专辑，结果交给回调
		/// </summary>
		private readonly Action<ShowList, Action<bool>> addFavorite;

		public PlayListForm(Action<ShowList, Action<bool>> addFavorite) {
			InitializeComponent();
			this.addFavorite = addFavorite;
		}

		/// <summary>
		/// 从播放器刷新列表，标出并选中正在播放的节目
		/// </summary>
		private void listFresh() {
			// The list is rebuilt from the player each time. The playing show is found by show_id,
			// so every copy of it is marked. MultiSelect is off, so the last match ends up
			// selected.
			listView1.BeginUpdate();
			listView1.Items.Clear();
			List<PlayShow> shows = Form1.secPlayer?.pShowList;
			if (shows != null) {
				string playing = Form1.secPlayer.pShow?.showList?.show_id;
				foreach (PlayShow ps in shows) {
					bool isPlaying = playing != null && ps.showList?.show_id == playing;
					ListViewItem item = new ListViewItem(new[] { isPlaying ? "正在播放" : "", ps.showList?.show_name, ps.album_name, ps.anchor_name });
					item.Tag = ps;
					listView1.Items.Add(item);
					if (isPlaying) {
						item.Selected = true;
						item.Focused = true;
					}
				}
			}
			listView1.EndUpdate();
			listView1.FocusedItem?.EnsureVisible();
		}

		/// <summary>
		/// 插入节目：放在播放器列表中正在播放的节目之后
		/// </summary>
		public void insertShow(PlayShow ps) {
			Player player = Form1.secPlayer;
			if (player.pShowList == null) {
				player.pShowList = new List<PlayShow>();
			}
			string playing = player.pShow?.showList?.show_id;
			// FindIndex gives -1 when nothing is playing or the current show is not in the list,
			// and the new show is then appended. For example, with [A, B, C] and B playing, the
			// index is 1 and the result is [A, B, X, C].
			int index = player.pShowList.FindIndex(p => playing != null && p.showList?.show_id == playing);
			player.pShowList.Insert(index < 0 ? player.pShowList.Count : index + 1, ps);
			listFresh();
		}

		/// <summary>
		/// 播放所选节目
		/// </summary>
		private void playSelected() {
			PlayShow ps = listView1.FocusedItem?.Tag as PlayShow;
			if (string.IsNullOrEmpty(ps?.showList?.play_url?.medium)) {
				return;
			}
			// pShow is set before play so the player's current show matches the URL being played.
			// listFresh then moves the marker.
			Form1.secPlayer.pShow = ps;
			Form1.secPlayer.play(ps.showList.play_url.medium);
			listFresh();
		}

		/// <summary>
		/// 显示或激活时刷新
		/// </summary>
		private void PlayListForm_Activated(object sender, EventArgs e) {
			// Both Activated and VisibleChanged land here. VisibleChanged also fires on hide, and
			// the Visible check skips the redraw then.
			if (Visible) {
				listFresh();
			}
		}

		private void listView1_DoubleClick(object sender, EventArgs e) {
			playSelected();
		}

		/// <summary>
		/// 收藏所选节目的专辑
		/// </summary>
		private void menuFavorite_Click(object sender, EventArgs e) {
			PlayShow ps = listView1.FocusedItem?.Tag as PlayShow;
			if (ps?.showList == null) {
				return;
			}
			addFavorite(ps.showList, ok => MessageBox.Show(ok ? "收藏成功！" : "收藏失败！", "提示", MessageBoxButtons.OK, ok ? MessageBoxIcon.Asterisk : MessageBoxIcon.Error));
		}

		private void listMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = listView1.FocusedItem == null;
		}

		private void PlayListForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				e.SuppressKeyPress = true;
				Close();
			} else if (e.KeyCode == Keys.Return) {
				e.SuppressKeyPress = true;
				playSelected();
			}
		}

		/// <summary>
		/// 关闭时只隐藏，窗口留给下次显示（模态显示时关闭本就只是隐藏）
		/// </summary>
		private void PlayListForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Escape's Close also counts as UserClosing, so it hides the window too. Other close
			// reasons, and modal use, close the window normally.
			if (!Modal && e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				Hide();
			}
		}
	}
}
