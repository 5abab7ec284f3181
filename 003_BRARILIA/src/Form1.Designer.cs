namespace BRARILIA {
	partial class Form1 {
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
			this.labelAlbumId = new System.Windows.Forms.Label();
			this.textAlbumId = new System.Windows.Forms.TextBox();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.buttonPrevPage = new System.Windows.Forms.Button();
			this.buttonNextPage = new System.Windows.Forms.Button();
			this.labelPage = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabShows = new System.Windows.Forms.TabPage();
			this.listShows = new System.Windows.Forms.ListView();
			this.columnShowName = new System.Windows.Forms.ColumnHeader();
			this.columnShowDuration = new System.Windows.Forms.ColumnHeader();
			this.listShowsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuPlay = new System.Windows.Forms.ToolStripMenuItem();
			this.menuInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.menuContent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFavorite = new System.Windows.Forms.ToolStripMenuItem();
			this.tabHistory = new System.Windows.Forms.TabPage();
			this.listHistory = new System.Windows.Forms.ListView();
			this.columnHistoryAlbum = new System.Windows.Forms.ColumnHeader();
			this.columnHistoryShow = new System.Windows.Forms.ColumnHeader();
			this.columnHistoryPosition = new System.Windows.Forms.ColumnHeader();
			this.listHistoryMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuHistoryOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHistoryDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHistoryEmpty = new System.Windows.Forms.ToolStripMenuItem();
			this.tabFavorites = new System.Windows.Forms.TabPage();
			this.listFavorites = new System.Windows.Forms.ListView();
			this.columnFavoriteAlbum = new System.Windows.Forms.ColumnHeader();
			this.columnFavoriteOwner = new System.Windows.Forms.ColumnHeader();
			this.columnFavoriteUpdate = new System.Windows.Forms.ColumnHeader();
			this.listFavoritesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuFavoriteOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFavoriteDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonPause = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.labelPlayMode = new System.Windows.Forms.Label();
			this.comboPlayMode = new System.Windows.Forms.ComboBox();
			this.labelPositionName = new System.Windows.Forms.Label();
			this.trackPosition = new System.Windows.Forms.TrackBar();
			this.labelPosition = new System.Windows.Forms.Label();
			this.labelVolume = new System.Windows.Forms.Label();
			this.trackVolume = new System.Windows.Forms.TrackBar();
			this.labelSpeed = new System.Windows.Forms.Label();
			this.numericSpeed = new System.Windows.Forms.NumericUpDown();
			this.labelDevice = new System.Windows.Forms.Label();
			this.comboDevice = new System.Windows.Forms.ComboBox();
			this.labelNowPlaying = new System.Windows.Forms.Label();
			this.buttonPlayList = new System.Windows.Forms.Button();
			this.buttonConverter = new System.Windows.Forms.Button();
			this.buttonDownload = new System.Windows.Forms.Button();
			this.buttonHotKey = new System.Windows.Forms.Button();
			this.timerPosition = new System.Windows.Forms.Timer(this.components);
			this.listShowsMenu.SuspendLayout();
			this.listHistoryMenu.SuspendLayout();
			this.listFavoritesMenu.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabShows.SuspendLayout();
			this.tabHistory.SuspendLayout();
			this.tabFavorites.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericSpeed)).BeginInit();
			this.SuspendLayout();
			// 
			// labelAlbumId
			// 
			this.labelAlbumId.AutoSize = true;
			this.labelAlbumId.Location = new System.Drawing.Point(12, 15);
			this.labelAlbumId.Name = "labelAlbumId";
			this.labelAlbumId.TabIndex = 1;
			this.labelAlbumId.Text = "专辑ID(&A):";
			// 
			// textAlbumId
			// 
			this.textAlbumId.AccessibleName = "专辑ID";
			this.textAlbumId.Location = new System.Drawing.Point(90, 12);
			this.textAlbumId.Name = "textAlbumId";
			this.textAlbumId.Size = new System.Drawing.Size(120, 21);
			this.textAlbumId.TabIndex = 1;
			this.textAlbumId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textAlbumId_KeyDown);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(220, 11);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(75, 23);
			this.buttonLoad.TabIndex = 2;
			this.buttonLoad.Text = "载入(&L)";
			this.buttonLoad.UseVisualStyleBackColor = true;
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// buttonPrevPage
			// 
			this.buttonPrevPage.Enabled = false;
			this.buttonPrevPage.Location = new System.Drawing.Point(305, 11);
			this.buttonPrevPage.Name = "buttonPrevPage";
			this.buttonPrevPage.Size = new System.Drawing.Size(75, 23);
			this.buttonPrevPage.TabIndex = 3;
			this.buttonPrevPage.Text = "上一页(&U)";
			this.buttonPrevPage.UseVisualStyleBackColor = true;
			this.buttonPrevPage.Click += new System.EventHandler(this.buttonPrevPage_Click);
			// 
			// buttonNextPage
			// 
			this.buttonNextPage.Enabled = false;
			this.buttonNextPage.Location = new System.Drawing.Point(390, 11);
			this.buttonNextPage.Name = "buttonNextPage";
			this.buttonNextPage.Size = new System.Drawing.Size(75, 23);
			this.buttonNextPage.TabIndex = 4;
			this.buttonNextPage.Text = "下一页(&D)";
			this.buttonNextPage.UseVisualStyleBackColor = true;
			this.buttonNextPage.Click += new System.EventHandler(this.buttonNextPage_Click);
			// 
			// labelPage
			// 
			this.labelPage.AutoSize = true;
			this.labelPage.Location = new System.Drawing.Point(480, 15);
			this.labelPage.Name = "labelPage";
			this.labelPage.Text = "";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabShows);
			this.tabControl1.Controls.Add(this.tabHistory);
			this.tabControl1.Controls.Add(this.tabFavorites);
			this.tabControl1.Location = new System.Drawing.Point(12, 45);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(660, 280);
			this.tabControl1.TabIndex = 5;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabShows
			// 
			this.tabShows.Controls.Add(this.listShows);
			this.tabShows.Name = "tabShows";
			this.tabShows.TabIndex = 0;
			this.tabShows.Text = "节目列表";
			this.tabShows.UseVisualStyleBackColor = true;
			// 
			// listShows
			// 
			this.listShows.AccessibleName = "节目";
			this.listShows.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnShowName,
			this.columnShowDuration});
			this.listShows.ContextMenuStrip = this.listShowsMenu;
			this.listShows.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listShows.FullRowSelect = true;
			this.listShows.HideSelection = false;
			this.listShows.MultiSelect = false;
			this.listShows.Name = "listShows";
			this.listShows.TabIndex = 0;
			this.listShows.UseCompatibleStateImageBehavior = false;
			this.listShows.View = System.Windows.Forms.View.Details;
			this.listShows.DoubleClick += new System.EventHandler(this.listShows_DoubleClick);
			this.listShows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listShows_KeyDown);
			// 
			// columnShowName
			// 
			this.columnShowName.Text = "节目";
			this.columnShowName.Width = 300;
			// 
			// columnShowDuration
			// 
			this.columnShowDuration.Text = "时长";
			this.columnShowDuration.Width = 80;
			// 
			// listShowsMenu
			// 
			this.listShowsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuPlay,
			this.menuInsert,
			this.menuContent,
			this.menuDownload,
			this.menuFavorite});
			this.listShowsMenu.Name = "listShowsMenu";
			this.listShowsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listShowsMenu_Opening);
			// 
			// menuPlay
			// 
			this.menuPlay.Name = "menuPlay";
			this.menuPlay.Text = "播放(&P)";
			this.menuPlay.Click += new System.EventHandler(this.menuPlay_Click);
			// 
			// menuInsert
			// 
			this.menuInsert.Name = "menuInsert";
			this.menuInsert.Text = "插入播放列表(&I)";
			this.menuInsert.Click += new System.EventHandler(this.menuInsert_Click);
			// 
			// menuContent
			// 
			this.menuContent.Name = "menuContent";
			this.menuContent.Text = "简介(&C)";
			this.menuContent.Click += new System.EventHandler(this.menuContent_Click);
			// 
			// menuDownload
			// 
			this.menuDownload.Name = "menuDownload";
			this.menuDownload.Text = "下载(&D)";
			this.menuDownload.Click += new System.EventHandler(this.menuDownload_Click);
			// 
			// menuFavorite
			// 
			this.menuFavorite.Name = "menuFavorite";
			this.menuFavorite.Text = "收藏专辑(&F)";
			this.menuFavorite.Click += new System.EventHandler(this.menuFavorite_Click);
			// 
			// tabHistory
			// 
			this.tabHistory.Controls.Add(this.listHistory);
			this.tabHistory.Name = "tabHistory";
			this.tabHistory.TabIndex = 1;
			this.tabHistory.Text = "播放记录";
			this.tabHistory.UseVisualStyleBackColor = true;
			// 
			// listHistory
			// 
			this.listHistory.AccessibleName = "播放记录";
			this.listHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHistoryAlbum,
			this.columnHistoryShow,
			this.columnHistoryPosition});
			this.listHistory.ContextMenuStrip = this.listHistoryMenu;
			this.listHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listHistory.FullRowSelect = true;
			this.listHistory.HideSelection = false;
			this.listHistory.MultiSelect = false;
			this.listHistory.Name = "listHistory";
			this.listHistory.TabIndex = 0;
			this.listHistory.UseCompatibleStateImageBehavior = false;
			this.listHistory.View = System.Windows.Forms.View.Details;
			this.listHistory.DoubleClick += new System.EventHandler(this.listHistory_DoubleClick);
			this.listHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listHistory_KeyDown);
			// 
			// columnHistoryAlbum
			// 
			this.columnHistoryAlbum.Text = "专辑";
			this.columnHistoryAlbum.Width = 200;
			// 
			// columnHistoryShow
			// 
			this.columnHistoryShow.Text = "节目";
			this.columnHistoryShow.Width = 250;
			// 
			// columnHistoryPosition
			// 
			this.columnHistoryPosition.Text = "位置";
			this.columnHistoryPosition.Width = 80;
			// 
			// listHistoryMenu
			// 
			this.listHistoryMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuHistoryOpen,
			this.menuHistoryDelete,
			this.menuHistoryEmpty});
			this.listHistoryMenu.Name = "listHistoryMenu";
			// 
			// menuHistoryOpen
			// 
			this.menuHistoryOpen.Name = "menuHistoryOpen";
			this.menuHistoryOpen.Text = "打开(&O)";
			this.menuHistoryOpen.Click += new System.EventHandler(this.menuHistoryOpen_Click);
			// 
			// menuHistoryDelete
			// 
			this.menuHistoryDelete.Name = "menuHistoryDelete";
			this.menuHistoryDelete.Text = "删除(&D)";
			this.menuHistoryDelete.Click += new System.EventHandler(this.menuHistoryDelete_Click);
			// 
			// menuHistoryEmpty
			// 
			this.menuHistoryEmpty.Name = "menuHistoryEmpty";
			this.menuHistoryEmpty.Text = "清空(&E)";
			this.menuHistoryEmpty.Click += new System.EventHandler(this.menuHistoryEmpty_Click);
			// 
			// tabFavorites
			// 
			this.tabFavorites.Controls.Add(this.listFavorites);
			this.tabFavorites.Name = "tabFavorites";
			this.tabFavorites.TabIndex = 2;
			this.tabFavorites.Text = "我的收藏";
			this.tabFavorites.UseVisualStyleBackColor = true;
			// 
			// listFavorites
			// 
			this.listFavorites.AccessibleName = "我的收藏";
			this.listFavorites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnFavoriteAlbum,
			this.columnFavoriteOwner,
			this.columnFavoriteUpdate});
			this.listFavorites.ContextMenuStrip = this.listFavoritesMenu;
			this.listFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listFavorites.FullRowSelect = true;
			this.listFavorites.HideSelection = false;
			this.listFavorites.MultiSelect = false;
			this.listFavorites.Name = "listFavorites";
			this.listFavorites.TabIndex = 0;
			this.listFavorites.UseCompatibleStateImageBehavior = false;
			this.listFavorites.View = System.Windows.Forms.View.Details;
			this.listFavorites.DoubleClick += new System.EventHandler(this.listFavorites_DoubleClick);
			this.listFavorites.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listFavorites_KeyDown);
			// 
			// columnFavoriteAlbum
			// 
			this.columnFavoriteAlbum.Text = "专辑";
			this.columnFavoriteAlbum.Width = 250;
			// 
			// columnFavoriteOwner
			// 
			this.columnFavoriteOwner.Text = "主播";
			this.columnFavoriteOwner.Width = 150;
			// 
			// columnFavoriteUpdate
			// 
			this.columnFavoriteUpdate.Text = "更新";
			this.columnFavoriteUpdate.Width = 80;
			// 
			// listFavoritesMenu
			// 
			this.listFavoritesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFavoriteOpen,
			this.menuFavoriteDelete});
			this.listFavoritesMenu.Name = "listFavoritesMenu";
			// 
			// menuFavoriteOpen
			// 
			this.menuFavoriteOpen.Name = "menuFavoriteOpen";
			this.menuFavoriteOpen.Text = "打开(&O)";
			this.menuFavoriteOpen.Click += new System.EventHandler(this.menuFavoriteOpen_Click);
			// 
			// menuFavoriteDelete
			// 
			this.menuFavoriteDelete.Name = "menuFavoriteDelete";
			this.menuFavoriteDelete.Text = "取消收藏(&D)";
			this.menuFavoriteDelete.Click += new System.EventHandler(this.menuFavoriteDelete_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Location = new System.Drawing.Point(12, 335);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(85, 23);
			this.buttonBack.TabIndex = 7;
			this.buttonBack.Text = "上一集(&B)";
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonPause
			// 
			this.buttonPause.Location = new System.Drawing.Point(102, 335);
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new System.Drawing.Size(85, 23);
			this.buttonPause.TabIndex = 8;
			this.buttonPause.Text = "暂停/继续(&P)";
			this.buttonPause.UseVisualStyleBackColor = true;
			this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
			// 
			// buttonStop
			// 
			this.buttonStop.Location = new System.Drawing.Point(192, 335);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(85, 23);
			this.buttonStop.TabIndex = 9;
			this.buttonStop.Text = "停止(&S)";
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(282, 335);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(85, 23);
			this.buttonNext.TabIndex = 10;
			this.buttonNext.Text = "下一集(&N)";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// labelPlayMode
			// 
			this.labelPlayMode.AutoSize = true;
			this.labelPlayMode.Location = new System.Drawing.Point(380, 340);
			this.labelPlayMode.Name = "labelPlayMode";
			this.labelPlayMode.TabIndex = 11;
			this.labelPlayMode.Text = "播放模式(&M):";
			// 
			// comboPlayMode
			// 
			this.comboPlayMode.AccessibleName = "播放模式";
			this.comboPlayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPlayMode.Location = new System.Drawing.Point(470, 336);
			this.comboPlayMode.Name = "comboPlayMode";
			this.comboPlayMode.Size = new System.Drawing.Size(100, 20);
			this.comboPlayMode.TabIndex = 11;
			this.comboPlayMode.SelectedIndexChanged += new System.EventHandler(this.comboPlayMode_SelectedIndexChanged);
			// 
			// labelPositionName
			// 
			this.labelPositionName.AutoSize = true;
			this.labelPositionName.Location = new System.Drawing.Point(12, 375);
			this.labelPositionName.Name = "labelPositionName";
			this.labelPositionName.TabIndex = 12;
			this.labelPositionName.Text = "进度(&J):";
			// 
			// trackPosition
			// 
			this.trackPosition.AccessibleName = "进度";
			this.trackPosition.Location = new System.Drawing.Point(70, 370);
			this.trackPosition.Maximum = 0;
			this.trackPosition.Name = "trackPosition";
			this.trackPosition.Size = new System.Drawing.Size(460, 45);
			this.trackPosition.TabIndex = 12;
			this.trackPosition.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackPosition.Scroll += new System.EventHandler(this.trackPosition_Scroll);
			// 
			// labelPosition
			// 
			this.labelPosition.AutoSize = true;
			this.labelPosition.Location = new System.Drawing.Point(540, 375);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Text = "00:00 / 00:00";
			// 
			// labelVolume
			// 
			this.labelVolume.AutoSize = true;
			this.labelVolume.Location = new System.Drawing.Point(12, 420);
			this.labelVolume.Name = "labelVolume";
			this.labelVolume.TabIndex = 13;
			this.labelVolume.Text = "音量(&V):";
			// 
			// trackVolume
			// 
			this.trackVolume.AccessibleName = "音量";
			this.trackVolume.Location = new System.Drawing.Point(70, 415);
			this.trackVolume.Maximum = 100;
			this.trackVolume.Name = "trackVolume";
			this.trackVolume.Size = new System.Drawing.Size(160, 45);
			this.trackVolume.TabIndex = 13;
			this.trackVolume.TickFrequency = 10;
			this.trackVolume.ValueChanged += new System.EventHandler(this.trackVolume_ValueChanged);
			// 
			// labelSpeed
			// 
			this.labelSpeed.AutoSize = true;
			this.labelSpeed.Location = new System.Drawing.Point(240, 420);
			this.labelSpeed.Name = "labelSpeed";
			this.labelSpeed.TabIndex = 14;
			this.labelSpeed.Text = "速度%(&E):";
			// 
			// numericSpeed
			// 
			this.numericSpeed.AccessibleName = "速度";
			this.numericSpeed.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericSpeed.Location = new System.Drawing.Point(310, 417);
			this.numericSpeed.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
			this.numericSpeed.Name = "numericSpeed";
			this.numericSpeed.Size = new System.Drawing.Size(60, 21);
			this.numericSpeed.TabIndex = 14;
			this.numericSpeed.ValueChanged += new System.EventHandler(this.numericSpeed_ValueChanged);
			// 
			// labelDevice
			// 
			this.labelDevice.AutoSize = true;
			this.labelDevice.Location = new System.Drawing.Point(380, 420);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.TabIndex = 15;
			this.labelDevice.Text = "输出设备(&O):";
			// 
			// comboDevice
			// 
			this.comboDevice.AccessibleName = "输出设备";
			this.comboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDevice.Location = new System.Drawing.Point(470, 416);
			this.comboDevice.Name = "comboDevice";
			this.comboDevice.Size = new System.Drawing.Size(200, 20);
			this.comboDevice.TabIndex = 15;
			this.comboDevice.SelectionChangeCommitted += new System.EventHandler(this.comboDevice_SelectionChangeCommitted);
			// 
			// labelNowPlaying
			// 
			this.labelNowPlaying.AutoSize = true;
			this.labelNowPlaying.Location = new System.Drawing.Point(12, 460);
			this.labelNowPlaying.Name = "labelNowPlaying";
			this.labelNowPlaying.Text = "未播放";
			// 
			// buttonPlayList
			// 
			this.buttonPlayList.Location = new System.Drawing.Point(12, 485);
			this.buttonPlayList.Name = "buttonPlayList";
			this.buttonPlayList.Size = new System.Drawing.Size(95, 23);
			this.buttonPlayList.TabIndex = 16;
			this.buttonPlayList.Text = "播放列表(&Y)";
			this.buttonPlayList.UseVisualStyleBackColor = true;
			this.buttonPlayList.Click += new System.EventHandler(this.buttonPlayList_Click);
			// 
			// buttonConverter
			// 
			this.buttonConverter.Location = new System.Drawing.Point(112, 485);
			this.buttonConverter.Name = "buttonConverter";
			this.buttonConverter.Size = new System.Drawing.Size(95, 23);
			this.buttonConverter.TabIndex = 17;
			this.buttonConverter.Text = "格式转换(&T)";
			this.buttonConverter.UseVisualStyleBackColor = true;
			this.buttonConverter.Click += new System.EventHandler(this.buttonConverter_Click);
			// 
			// buttonDownload
			// 
			this.buttonDownload.Location = new System.Drawing.Point(212, 485);
			this.buttonDownload.Name = "buttonDownload";
			this.buttonDownload.Size = new System.Drawing.Size(95, 23);
			this.buttonDownload.TabIndex = 18;
			this.buttonDownload.Text = "下载管理(&G)";
			this.buttonDownload.UseVisualStyleBackColor = true;
			this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
			// 
			// buttonHotKey
			// 
			this.buttonHotKey.Location = new System.Drawing.Point(312, 485);
			this.buttonHotKey.Name = "buttonHotKey";
			this.buttonHotKey.Size = new System.Drawing.Size(95, 23);
			this.buttonHotKey.TabIndex = 19;
			this.buttonHotKey.Text = "热键设置(&K)";
			this.buttonHotKey.UseVisualStyleBackColor = true;
			this.buttonHotKey.Click += new System.EventHandler(this.buttonHotKey_Click);
			// 
			// timerPosition
			// 
			this.timerPosition.Enabled = true;
			this.timerPosition.Interval = 500;
			this.timerPosition.Tick += new System.EventHandler(this.timerPosition_Tick);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 520);
			this.Controls.Add(this.labelAlbumId);
			this.Controls.Add(this.textAlbumId);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.buttonPrevPage);
			this.Controls.Add(this.buttonNextPage);
			this.Controls.Add(this.labelPage);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonPause);
			this.Controls.Add(this.buttonStop);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.labelPlayMode);
			this.Controls.Add(this.comboPlayMode);
			this.Controls.Add(this.labelPositionName);
			this.Controls.Add(this.trackPosition);
			this.Controls.Add(this.labelPosition);
			this.Controls.Add(this.labelVolume);
			this.Controls.Add(this.trackVolume);
			this.Controls.Add(this.labelSpeed);
			this.Controls.Add(this.numericSpeed);
			this.Controls.Add(this.labelDevice);
			this.Controls.Add(this.comboDevice);
			this.Controls.Add(this.labelNowPlaying);
			this.Controls.Add(this.buttonPlayList);
			this.Controls.Add(this.buttonConverter);
			this.Controls.Add(this.buttonDownload);
			this.Controls.Add(this.buttonHotKey);
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BRARILIA";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.listShowsMenu.ResumeLayout(false);
			this.listHistoryMenu.ResumeLayout(false);
			this.listFavoritesMenu.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabShows.ResumeLayout(false);
			this.tabHistory.ResumeLayout(false);
			this.tabFavorites.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericSpeed)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelAlbumId;
		private System.Windows.Forms.TextBox textAlbumId;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonPrevPage;
		private System.Windows.Forms.Button buttonNextPage;
		private System.Windows.Forms.Label labelPage;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabShows;
		private System.Windows.Forms.ListView listShows;
		private System.Windows.Forms.ColumnHeader columnShowName;
		private System.Windows.Forms.ColumnHeader columnShowDuration;
		private System.Windows.Forms.ContextMenuStrip listShowsMenu;
		private System.Windows.Forms.ToolStripMenuItem menuPlay;
		private System.Windows.Forms.ToolStripMenuItem menuInsert;
		private System.Windows.Forms.ToolStripMenuItem menuContent;
		private System.Windows.Forms.ToolStripMenuItem menuDownload;
		private System.Windows.Forms.ToolStripMenuItem menuFavorite;
		private System.Windows.Forms.TabPage tabHistory;
		private System.Windows.Forms.ListView listHistory;
		private System.Windows.Forms.ColumnHeader columnHistoryAlbum;
		private System.Windows.Forms.ColumnHeader columnHistoryShow;
		private System.Windows.Forms.ColumnHeader columnHistoryPosition;
		private System.Windows.Forms.ContextMenuStrip listHistoryMenu;
		private System.Windows.Forms.ToolStripMenuItem menuHistoryOpen;
		private System.Windows.Forms.ToolStripMenuItem menuHistoryDelete;
		private System.Windows.Forms.ToolStripMenuItem menuHistoryEmpty;
		private System.Windows.Forms.TabPage tabFavorites;
		private System.Windows.Forms.ListView listFavorites;
		private System.Windows.Forms.ColumnHeader columnFavoriteAlbum;
		private System.Windows.Forms.ColumnHeader columnFavoriteOwner;
		private System.Windows.Forms.ColumnHeader columnFavoriteUpdate;
		private System.Windows.Forms.ContextMenuStrip listFavoritesMenu;
		private System.Windows.Forms.ToolStripMenuItem menuFavoriteOpen;
		private System.Windows.Forms.ToolStripMenuItem menuFavoriteDelete;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonPause;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Label labelPlayMode;
		private System.Windows.Forms.ComboBox comboPlayMode;
		private System.Windows.Forms.Label labelPositionName;
		private System.Windows.Forms.TrackBar trackPosition;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.Label labelVolume;
		private System.Windows.Forms.TrackBar trackVolume;
		private System.Windows.Forms.Label labelSpeed;
		private System.Windows.Forms.NumericUpDown numericSpeed;
		private System.Windows.Forms.Label labelDevice;
		private System.Windows.Forms.ComboBox comboDevice;
		private System.Windows.Forms.Label labelNowPlaying;
		private System.Windows.Forms.Button buttonPlayList;
		private System.Windows.Forms.Button buttonConverter;
		private System.Windows.Forms.Button buttonDownload;
		private System.Windows.Forms.Button buttonHotKey;
		private System.Windows.Forms.Timer timerPosition;
	}
}
