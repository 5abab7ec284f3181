namespace BRARILIA {
	partial class PlayListForm {
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnPlaying = new System.Windows.Forms.ColumnHeader();
			this.columnShow = new System.Windows.Forms.ColumnHeader();
			this.columnAlbum = new System.Windows.Forms.ColumnHeader();
			this.columnAnchor = new System.Windows.Forms.ColumnHeader();
			this.listMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuFavorite = new System.Windows.Forms.ToolStripMenuItem();
			this.listMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.AccessibleName = "播放列表";
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnPlaying,
			this.columnShow,
			this.columnAlbum,
			this.columnAnchor});
			this.listView1.ContextMenuStrip = this.listMenu;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			// 
			// columnPlaying
			// 
			this.columnPlaying.Text = "状态";
			this.columnPlaying.Width = 70;
			// 
			// columnShow
			// 
			this.columnShow.Text = "节目";
			this.columnShow.Width = 220;
			// 
			// columnAlbum
			// 
			this.columnAlbum.Text = "专辑";
			this.columnAlbum.Width = 150;
			// 
			// columnAnchor
			// 
			this.columnAnchor.Text = "主播";
			this.columnAnchor.Width = 100;
			// 
			// listMenu
			// 
			this.listMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFavorite});
			this.listMenu.Name = "listMenu";
			this.listMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listMenu_Opening);
			// 
			// menuFavorite
			// 
			this.menuFavorite.Name = "menuFavorite";
			this.menuFavorite.Text = "收藏专辑(&F)";
			this.menuFavorite.Click += new System.EventHandler(this.menuFavorite_Click);
			// 
			// PlayListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 320);
			this.Controls.Add(this.listView1);
			this.KeyPreview = true;
			this.Name = "PlayListForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "播放列表";
			this.Activated += new System.EventHandler(this.PlayListForm_Activated);
			this.VisibleChanged += new System.EventHandler(this.PlayListForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PlayListForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayListForm_KeyDown);
			this.listMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnPlaying;
		private System.Windows.Forms.ColumnHeader columnShow;
		private System.Windows.Forms.ColumnHeader columnAlbum;
		private System.Windows.Forms.ColumnHeader columnAnchor;
		private System.Windows.Forms.ContextMenuStrip listMenu;
		private System.Windows.Forms.ToolStripMenuItem menuFavorite;
	}
}
