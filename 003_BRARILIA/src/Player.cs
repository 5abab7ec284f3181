/*
 * Builds the player's play queue from the rows of a show ListView and manages the play-list
 * window. setShow turns each tagged row into a PlayShow, and it replaces pShowList and pShow only
 * when the selected show is among those rows. The window helpers bring an already created
 * play-list form to the front instead of opening it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json;
using Cynoren;
using Skyfunctions;

namespace BRARILIA {
	public class Player : BassPlayer {
		public PlayListForm playList;
		public Player(Action<ShowList, Action<bool>> addFavorite) {
			playList = new PlayListForm(addFavorite);
		}
		public void setShow(ShowList sl, ListView.ListViewItemCollection listitems) {
			if (sl == null || listitems == null || listitems.Count < 1) {
				return;
			}
			List<PlayShow> psList = new List<PlayShow>();
			PlayShow pt = null;
			for (int i = 0; i < listitems.Count; i++) {
				ShowList li = listitems[i]?.Tag as ShowList;
				if(li == null || string.IsNullOrEmpty(li.show_id)) {
					continue;
				}
				PlayShow ps = null;
				// Rows from the latest-shows list carry their own album info and paging "0"; other
				// rows take the player's current album and show paging.
				if(li is FavoriteShowList) {
					ps = new PlayShow(li, li?.belong_album_info?.album_name, li?.belong_album_info?.album_id, li?.belong_album_info?.album_owner?.anchor_name, "0", "0");
				} else {
					ps = new PlayShow(li, this?.album?.album_name, this?.album?.album_id, this?.album?.album_owner?.anchor_name, this?.show_pageCursor, this?.show_pageSize);
				}

				if (sl.show_id == li.show_id) {
					pt = ps;
				}
				psList.Add(ps);
			}
			// Nothing changes unless sl's show_id matches one of the rows, so the current queue
			// stays as it was.
			if (pt == null || psList.Count < 1) {
				return;
			}
			pShowList = new List<PlayShow>(psList);
			pShow = pt;
		}
		public void showPlayList() {
			// The first call opens the form modally with ShowDialog; once its handle exists, the
			// form is brought to the front instead.
			if (!playList.IsHandleCreated) {
				playList.ShowDialog();
			} else {
				setPlayListWindowShow();
			}
		}
		public bool setPlayListWindowShow() {
			if (playList.IsHandleCreated) {
				playList.Visible = true;
				playList.Activate();
				playList.Focus();
				playList.WindowState = FormWindowState.Normal;
				Win32API.SetTopWindow(playList.Handle);
				return true;
			} else {
				return false;
			}
		}
		public void insertShow(PlayShow ps) {
			playList.insertShow(ps);
			setPlayListWindowShow();
		}
	}
}
