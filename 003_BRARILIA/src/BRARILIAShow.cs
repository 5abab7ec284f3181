using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Skyfunctions;

namespace BRARILIA {
	/// <summary>
	/// 主播用户
	/// </summary>
	public class UserList {
		/// <summary>
		/// 专辑数量？
		/// </summary>
		public int anchor_album_num { get; set; }
		public int anchor_create_timestamp { get; set; }
		/// <summary>
		/// 描述
		/// </summary>
		public string anchor_desc { get; set; }
		/// <summary>
		/// 粉丝数量
		/// </summary>
		public int anchor_fans_num { get; set; }
		/// <summary>
		/// 头像性别？
		/// </summary>
		public int anchor_gender { get; set; }
		public string anchor_id { get; set; }
		/// <summary>
		/// 头像图片
		/// </summary>
		public string anchor_logo { get; set; }
		/// <summary>
		/// 用户名
		/// </summary>
		public string anchor_name { get; set; }
		/// <summary>
		/// 节目数量
		/// </summary>
		public int anchor_show_num { get; set; }

	}

	/// <summary>
	/// 专辑拥有者 继承主播用户
	/// </summary>
	public class AlbumOwner : UserList {
	}

	/// <summary>
	/// 专辑列表
	/// </summary>
	public class AlbumList {
		/// <summary>
		/// 专辑封面
		/// </summary>
		public string album_cover { get; set; }
		/// <summary>
		/// 专辑描述
		/// </summary>
		public string album_desc { get; set; }
		/// <summary>
		/// 专辑ID
		/// </summary>
		public string album_id { get; set; }
		public int album_is_charge { get; set; }
		public int album_is_collected { get; set; }
		/// <summary>
		/// 专辑名
		/// </summary>
		public string album_name { get; set; }
		/// <summary>
		/// 专辑拥有者
		/// <para>AlbumOwner</para>
		/// </summary>
		public AlbumOwner album_owner { get; set; }
		/// <summary>
		/// 专辑更新
		/// </summary>
		public int album_update_timestamp { get; set; }
		/// <summary>
		/// 专辑分类
		/// <para>Category[]</para>
		/// </summary>
		public Category[] category { get; set; }
		public int is_serial { get; set; }
		/// <summary>
		/// 节目数量
		/// </summary>
		public int show_num { get; set; }
		public int show_sort_type { get; set; }

	}

	/// <summary>
	/// 节目所属专辑
	/// </summary>
	public class BelongAlbumInfo {
		/// <summary>
		/// 专辑封面
		/// </summary>
		public string album_cover { get; set; }
		/// <summary>
		/// 专辑简介
		/// </summary>
		public string album_desc { get; set; }
		/// <summary>
		/// 专辑ID
		/// </summary>
		public string album_id { get; set; }
		public int album_is_charge { get; set; }
		public int album_is_collected { get; set; }
		public string album_name { get; set; }
		public AlbumOwner album_owner { get; set; }
		public int album_update_timestamp { get; set; }
		public IList<Category> category { get; set; }
		public string h5_url { get; set; }
		public int is_serial { get; set; }
		public int show_num { get; set; }
		public int show_sort_type { get; set; }
	}

	/// <summary>
	/// 节目播放链接
	/// </summary>
	public class PlayUrl {
		/// <summary>
		/// 地址-高画质
		/// </summary>
		public string high { get; set; }
		/// <summary>
		/// 文件大小—高画质
		/// </summary>
		public int high_file_size { get; set; }
		/// <summary>
		/// 文本显示-高画质
		/// </summary>
		/// <returns></returns>
		public string highToString() {
			// Sizes are bytes, so dividing by 1024 twice gives megabytes; 3145728 bytes shows as
			// 3.00MB with the "f" format's two decimals.
			return string.Format("高品质 {0:f}MB", high_file_size / 1024.0 / 1024);
		}
		/// <summary>
		/// 地址-中质量
		/// </summary>
		public string medium { get; set; }
		/// <summary>
		/// 文件大小-中质量
		/// </summary>
		public int medium_file_size { get; set; }
		/// <summary>
		/// 文本显示-中质量
		/// </summary>
		/// <returns></returns>
		public string mediumToString() {
			// Same byte-to-megabyte conversion as the high quality text.
			return string.Format("标准品质 {0:f}MB", medium_file_size / 1024.0 / 1024);
		}
		/// <summary>
		/// 地址-低画质-低码率频道才有
		/// </summary>
		public string small { get; set; }
		/// <summary>
		/// 文件大小-低画质
		/// </summary>
		public int small_file_size { get; set; }
		/// <summary>
		/// 文本显示-低画质
		/// </summary>
		/// <returns></returns>
		public string smallToString() {
			// Same byte-to-megabyte conversion; a missing small stream has size 0 and shows as
			// 0.00MB.
			return string.Format("低品质 {0:f}MB", small_file_size / 1024.0 / 1024);
		}
	}

	/// <summary>
	/// Paging position for a show list, kept as strings exactly as the service sends them.
	/// </summary>
	public class PageInfo {
		public string pagination_cursor { get; set; }
		public string pagination_size { get; set; }

		/// <summary>
		/// Both values default to empty strings rather than null.
		/// </summary>
		public PageInfo(string pagination_cursor = "", string pagination_size = "") {
			this.pagination_cursor = pagination_cursor;
			this.pagination_size = pagination_size;
		}
	}

	/// <summary>
	/// 节目列表
	/// </summary>
	public class ShowList {

		/// <summary>
		/// Not filled by the service's show fields; the player reads its cursor and size when
		/// recording history.
		/// </summary>
		public PageInfo pageInfo { get; set; }

		/// <summary>
		/// 节目所属专辑对象 
		/// <para>BelongAlbumInfo</para>
		/// </summary>
		public BelongAlbumInfo belong_album_info { get; set; }
		/// <summary>
		/// 节目地址-未知存在
		/// </summary>
		public string h5_url { get; set; }
		/// <summary>
		/// 节目播放链接对象
		/// <para>PlayUrl</para>
		/// </summary>
		public PlayUrl play_url { get; set; }
		/// <summary>
		/// 节目封面
		/// </summary>
		public string show_cover { get; set; }
		/// <summary>
		/// 节目创建时间-时间戳
		/// </summary>
		public int show_create_timestamp { get; set; }
		/// <summary>
		/// 节目简述
		/// </summary>
		public string show_desc { get; set; }
		/// <summary>
		/// 节目时长
		/// </summary>
		public int show_duration { get; set; }
		/// <summary>
		/// 节目ID
		/// </summary>
		public string show_id { get; set; }
		/// <summary>
		/// 节目收费
		/// </summary>
		public int show_is_charge { get; set; }
		/// <summary>
		/// 节目名称
		/// </summary>
		public string show_name { get; set; }
	}

	/// <summary>
	/// Base for responses that carry a ret code, where 0 is treated as success elsewhere.
	/// </summary>
	public class Err {
		public int ret { get; set; }
	}

	/// <summary>
	/// 专辑列表项目
	/// </summary>
	public class HistoryAlbumList : AlbumList{
		/// <summary>
		/// 播放进度
		/// </summary>
		public PlayHistory playHistory { get; set; }
		/// <summary>
		/// 专辑里节目列表列表
		/// <para>List(ShowList)</para>
		/// </summary>
		public List<ShowList> show_list { get; set; }
	}

	/// <summary>
	/// 专辑列表包裹
	/// </summary>
	public class HistoryAlbumListInfo {
		/// <summary>
		/// 专辑详情列表
		/// <para>HistoryAlbumList</para>
		/// </summary>
		public HistoryAlbumList album_info { get; set; }
	}

	/// <summary>
	/// 最近播放列表
	/// </summary>
	public class HistoryAlbum : Err {

		/// <summary>
		/// 音频列表内容
		/// <para>List(HistoryAlbumListInfo)</para>
		/// </summary>
		public List<HistoryAlbumListInfo> item_list { get; set; }
		/// <summary>
		/// 是否还有内容
		/// </summary>
		public int has_more { get; set; }
		/// <summary>
		/// 对你格林尼治斯坦时间
		/// </summary>
		public string timestamp { get; set; }
		/// <summary>
		/// 某种ID格式
		/// </summary>
		public string offset { get; set; }

	}

	/// <summary>
	/// 专辑列表项目-继承专辑列表
	/// <para>AlbumList</para>
	/// </summary>
	public class FavoriteAlbumList : AlbumList {
		/// <summary>
		/// 热门节目列表
		/// <para>List(ShowList)</para>
		/// </summary>
		public List<ShowList> show_list { get; set; }
	}

	/// <summary>
	/// 收藏专辑列表
	/// </summary>
	public class FavoriteAlbum : Err {
		/// <summary>
		/// 专辑列表列表
		/// <para>List(FavoriteAlbumList)</para>
		/// </summary>
		public List<FavoriteAlbumList> album_list { get; set; }
		/// <summary>
		/// 是否还有数据
		/// </summary>
		public int has_more { get; set; }
		/// <summary>
		/// 游标
		/// </summary>
		public string pagination_cursor { get; set; }
		/// <summary>
		/// 分页大小
		/// </summary>
		public string pagination_size { get; set; }
	}

	/// <summary>
	/// 最新节目列表项目-继承节目列表
	/// <para>ShowList</para>
	/// </summary>
	public class FavoriteShowList: ShowList {

	}

	/// <summary>
	/// 最新节目列表
	/// </summary>
	public class FavoriteShow : Err {

		/// <summary>
		/// 还有更多内容吗？
		/// </summary>
		public int has_more { get; set; }
		/// <summary>
		/// 数据还剩余吗？
		/// </summary>
		public int is_lost { get; set; }
		/// <summary>
		/// 专辑详情列表列表
		/// <para>List(FavoriteShowList)</para>
		/// </summary>
		public List<FavoriteShowList> show_list { get; set; }
		/// <summary>
		/// 时间？
		/// </summary>
		public string time { get; set; }
	}

	/// <summary>
	/// 专辑详情列表
	/// </summary>
	public class ShowInfo{
		/// <summary>
		/// 节目所属专辑对象 
		/// <para>BelongAlbumInfo</para>
		/// </summary>
		public BelongAlbumInfo belong_album_info { get; set; }
		/// <summary>
		/// 节目封面
		/// </summary>
		public string show_cover { get; set; }
		/// <summary>
		/// 节目创建时间-时间戳
		/// </summary>
		public int show_create_timestamp { get; set; }
		/// <summary>
		/// 节目简述
		/// </summary>
		public string show_desc { get; set; }
		/// <summary>
		/// 节目时长
		/// </summary>
		public int show_duration { get; set; }
		/// <summary>
		/// 节目ID
		/// </summary>
		public string show_id { get; set; }
		/// <summary>
		/// 节目收费
		/// </summary>
		public int show_is_charge { get; set; }
		/// <summary>
		/// 是否被收藏
		/// </summary>
		public int show_is_collected { get; set; }
		/// <summary>
		/// 节目名称
		/// </summary>
		public string show_name { get; set; }
		/// <summary>
		/// 节目顺序
		/// </summary>
		public int show_sequence { get; set; }
	}

	/// <summary>
	/// 获取节目详细信息
	/// </summary>
	public class ShowInfoRoot {
		/// <summary>
		/// 节目地址-未知存在
		/// </summary>
		public string h5_url { get; set; }
		/// <summary>
		/// 重要性-研究中
		/// </summary>
		public int is_lost { get; set; }
		/// <summary>
		/// 节目播放链接对象
		/// <para>PlayUrl</para>
		/// </summary>
		public PlayUrl play_url { get; set; }
		/// <summary>
		/// 返回的不是错误码
		/// </summary>
		public int ret { get; set; }
		/// <summary>
		/// 节目详情列表
		/// <para>ShowInfo</para>
		/// </summary>
		public ShowInfo show_info { get; set; }
	}

	/// <summary>
	/// 专辑列表包裹
	/// </summary>
	public class Albums {
		/// <summary>
		/// 专辑列表列表
		/// <para>AlbumList[]</para>
		/// </summary>
		public AlbumList[] album_list { get; set; }
		/// <summary>
		/// 是否还有更多
		/// </summary>
		public int has_more { get; set; }
		/// <summary>
		/// 是否还有数据剩余
		/// </summary>
		public int is_lost { get; set; }
		/// <summary>
		/// 游标
		/// </summary>
		public string pagination_cursor { get; set; }
		/// <summary>
		/// 分页大小
		/// </summary>
		public string pagination_size { get; set; }
		public string msg { get; set; }
		public int ret { get; set; }
	}

	/// <summary>
	/// 节目列表包裹
	/// </summary>
	public class FMShow {
		/// <summary>
		/// 是否还有更多
		/// </summary>
		public int has_more { get; set; }
		/// <summary>
		/// 是否还有数据剩余
		/// </summary>
		public int is_lost { get; set; }
		/// <summary>
		/// 游标
		/// </summary>
		public string pagination_cursor { get; set; }
		/// <summary>
		/// 分页大小
		/// </summary>
		public string pagination_size { get; set; }
		public string msg { get; set; }
		public int ret { get; set; }
		/// <summary>
		/// 节目列表列表
		/// <para>List(ShowList)</para>
		/// </summary>
		public List<ShowList> show_list { get; set; }
	}

	/// <summary>
	/// Wraps a page address so it can be shown as list text through ToString.
	/// </summary>
	public class FMPager {
		public string pageUrl = "";
		public FMPager (string url) {
			pageUrl = url;
		}
		public override string ToString() {
			return pageUrl;
		}
	}

	/// <summary>
	/// Holds paging state plus the address of the current page so a new page can be requested by
	/// rewriting that address.
	/// </summary>
	public class FMPager2 {
		public string pagination_cursor { get; set; }
		public string pagination_size { get; set; }
		public string pagination_keep { get; set; }
		public string pageUrl { get; set; }

		public FMPager2() {
		}
		public FMPager2(string cursor, string size, string keep, string pgUrl) {
			pagination_cursor = cursor;
			pagination_size = size;
			pagination_keep = keep;
			pageUrl = pgUrl;
		}
		/// <summary>
		/// Empty arguments fall back to the stored values; a null stored value counts as empty.
		/// </summary>
		public string trimUrl(string cursor = "", string size = "", string pgUrl = "") {
			if (cursor == "") cursor = pagination_cursor ?? "";
			if (size == "") size = pagination_size ?? "";
			if (pgUrl == "") pgUrl = pageUrl ?? "";
			// Only a numeric cursor value already in the address is replaced; if the parameter is
			// absent the address is returned unchanged.
			if (cursor != "") {
				// The optional leading "&" is consumed and always put back, so
				// "?pagination_cursor=0" becomes "?&pagination_cursor=30" when the cursor is 30.
				pgUrl = Regex.Replace(pgUrl, @"&?pagination_cursor=\d+", "&pagination_cursor=" + cursor, RegexOptions.IgnoreCase);
			}
			if (size != "") {
				// Same replacement rule for the page size parameter.
				pgUrl = Regex.Replace(pgUrl, @"&?pagination_size=\d+", "&pagination_size=" + size, RegexOptions.IgnoreCase);
			}
			return pgUrl;
		}
	}

	/// <summary>
	/// Paging for a time-bounded album query; every filter is kept as a string for the request
	/// address.
	/// </summary>
	public class RecentAlbumPager : FMPager2 {
		public string timestamp_start { get; set; }
		public string timestamp_end { get; set; }
		public string order { get; set; }
		public string filter_charge { get; set; }
		public string is_offline { get; set; }
		public string category_id { get; set; }

		/// <summary>
		/// Defaults start at cursor "0" with 30 items per page and keep "0".
		/// </summary>
		public RecentAlbumPager(string startTime, string endTime, string order = "1", string filter = "1", string is_offline = "1", string categoryId = "0", string pageCursor = "0", string pageSize = "30", string keep = "0") {
			timestamp_start = startTime;
			timestamp_end = endTime;
			this.order = order;
			this.filter_charge = filter;
			this.is_offline = is_offline;
			category_id = categoryId;
			pagination_cursor = pageCursor;
			pagination_size = pageSize;
			pagination_keep = keep;
		}
	}

	/// <summary>
	/// Paging for albums within one category, with no defaults except keep.
	/// </summary>
	public class AlbumPager : FMPager2 {
		public string category_id { get; set; }
		public string order { get; set; }

		public AlbumPager(string categoryId, string order, string pageCursor, string pageSize, string keep = "0") {
			category_id = categoryId;
			this.order = order;
			pagination_cursor = pageCursor;
			pagination_size = pageSize;
			pagination_keep = keep;
		}
	}

	/// <summary>
	/// Paging for the shows of one album; every value must be given.
	/// </summary>
	public class ShowPager : FMPager2 {
		public string album_id { get; set; }
		public string order { get; set; }

		public ShowPager(string albumId, string order, string pageCursor, string pageSize, string keep) {
			album_id = albumId;
			this.order = order;
			pagination_cursor = pageCursor;
			pagination_size = pageSize;
			pagination_keep = keep;
		}
	}
}
