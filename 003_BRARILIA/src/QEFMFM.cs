using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;
using Skyfunctions;

namespace BRARILIA {
	/// <summary>
	/// 搜索用户
	/// </summary>
	public class SearchSinger {
		/// <summary>
		/// 搜索用户列表包裹
		/// <para>UserList[]</para>
		/// </summary>
		public UserList[] user_list { get; set; }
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
		/// <summary>
		/// 返回的不是错误码
		/// </summary>
		public int ret { get; set; }
	}

	/// <summary>
	/// 专辑分类项目
	/// </summary>
	public class CategoryList {
		/// <summary>
		/// 专辑分类ID
		/// </summary>
		public string category_id { get; set; }
		/// <summary>
		/// 专辑分类名称
		/// </summary>
		public string category_name { get; set; }
		/// <summary>
		/// 是哪个级别的分类
		/// </summary>
		public int level { get; set; }
		/// <summary>
		/// Level defaults to 0 when a category is built locally rather than read from the service.
		/// </summary>
		public CategoryList(string id, string name, int lv = 0) {
			category_id = id;
			category_name = name;
			level = lv;
		}
		/// <summary>
		/// The name is returned so the object can be placed straight into list controls.
		/// </summary>
		public override string ToString() {
			return category_name;
		}
	}
	/// <summary>
	/// 专辑分类-分类用户列表
	/// </summary>
	public class Category {
		/// <summary>
		/// 专辑分类ID
		/// </summary>
		public string category_id { get; set; }
		/// <summary>
		/// 专辑分类名称
		/// </summary>
		public string category_name { get; set; }
		/// <summary>
		/// 是哪个级别的分类
		/// </summary>
		public int level { get; set; }
		/// <summary>
		/// 专辑分类列表包裹
		/// <para>CategoryList[]</para>
		/// </summary>
		public CategoryList[] categoryList { get; set; }
		/// <summary>
		/// 不重要
		/// </summary>
		public int is_lost { get; set; }
		/// <summary>
		/// 返回的不是错误码
		/// </summary>
		public int ret { get; set; }
	}

	/// <summary>
	/// 当前播放的专辑
	/// </summary>
	public class FMCurrent {
		/// <summary>
		/// 专辑ID
		/// </summary>
		public string album_id { get; set; }
		/// <summary>
		/// 节目数量
		/// </summary>
		public int show_num { get; set; }
		/// <summary>
		/// 节目专辑名称
		/// </summary>
		public string album_name { get; set; }
		/// <summary>
		/// 专辑拥有者
		/// </summary>
		public string albumOwner { get; set; }
		/// <summary>
		/// 专辑列表
		/// <para>AlbumList[]</para>
		/// </summary>
		public AlbumList[] album_list { get; set; }
		/// <summary>
		/// 位置-专辑
		/// </summary>
		public string album_pageCursor { get; set; }
		/// <summary>
		/// 限制-专辑
		/// </summary>
		public string album_pageSize { get; set; }
		/// <summary>
		/// 节目ID
		/// </summary>
		public string showId { get; set; }
		/// <summary>
		/// 节目名称
		/// </summary>
		public string showName { get; set; }
		/// <summary>
		/// 节目时长
		/// </summary>
		public string showDuration { get; set; }
		/// <summary>
		/// 节目列表
		/// <para>List(ShowList)</para>
		/// </summary>
		public List<ShowList> show_list { get; set; }
		/// <summary>
		/// 位置-节目
		/// </summary>
		public string show_pageCursor { get; set; }
		/// <summary>
		/// 限制-节目
		/// </summary>
		public string show_pageSize { get; set; }
	}

	/// <summary>
	/// 本地节目列表继承自节目列表
	/// <para>ShowList</para>
	/// </summary>
	public class localShowList : ShowList {
	}

	/// <summary>
	/// One playlist entry: the show plus the album, host and page it was listed from.
	/// </summary>
	public class PlayShow  {
		/// <summary>
		/// 节目列表
		/// <para>ShowList</para>
		/// </summary>
		public ShowList showList { get; set; }
		/// <summary>
		/// 节目专辑名称
		/// </summary>
		public string album_name { get; set; }
		/// <summary>
		/// 节目专辑ID
		/// </summary>
		public string album_id { get; set; }
		/// <summary>
		/// 主播名称
		/// </summary>
		public string anchor_name { get; set; }
		/// <summary>
		/// 位置-节目
		/// </summary>
		public string show_pageCursor { get; set; }
		/// <summary>
		/// 数量限制-节目
		/// </summary>
		public string show_pageSize { get; set; }
		/// <summary>
		/// Parameterless form for building an entry field by field.
		/// </summary>
		public PlayShow() {
		}
		/// <summary>
		/// Unset text fields become empty strings, not null.
		/// </summary>
		public PlayShow(ShowList sl, string album_name = "", string album_id = "", string anchor_name = "", string show_pageCursor = "", string show_pageSize = "") {
			showList = sl;
			this.album_name = album_name;
			this.album_id = album_id;
			this.anchor_name = anchor_name;
			this.show_pageCursor = show_pageCursor;
			this.show_pageSize = show_pageSize;
		}
	}
}
