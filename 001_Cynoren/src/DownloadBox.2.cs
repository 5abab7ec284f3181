/*
 * Lays out the download manager window in code. It builds two detail-view lists: the upper one for
 * tasks still in progress and the lower one for finished tasks. Each list has its own context
 * menu, and there is also a new-task button. The click, key, menu-opening, Shown and FormClosing
 * events are wired to handlers in DownloadBox.cs. Both lists allow one selected row at a time, and
 * KeyPreview lets the form see keys before the focused list does.
 */
namespace Cynoren {
    partial class DownloadBox {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // The two context menus are constructed with components as their container, so
            // disposing it here also releases both menus.
            if(disposing && (components != null)) {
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
            this.listDownloading = new System.Windows.Forms.ListView();
            this.listDownloading_fileName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listDownloading_state = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listDownloading_downSize = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listDownloading_size = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listDownload_progress = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listDownloading_speed = new System.Windows.Forms.ColumnHeader();
            this.listDownloading_surplus = new System.Windows.Forms.ColumnHeader();
            this.listDownloading_path = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listDownloadingMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.listDownloadMenu_start = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadMenu_stop = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadMenu_again = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadMenu_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadingMenu_startAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadingMenu_stopAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadingMenu_againAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listDownloadingMenu_deleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listFinish = new System.Windows.Forms.ListView();
            this.listFinish_fileName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listFinish_size = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listFinish_path = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listFinish_time = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listFinishMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.listFinishMenu_openPath = new System.Windows.Forms.ToolStripMenuItem();
            this.listFinishMenu_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.listFinish_deleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonNew = new System.Windows.Forms.Button();
            this.listDownloadingMenu.SuspendLayout();
            this.listFinishMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // listDownloading
            // 
            this.listDownloading.AccessibleName = "正在下载";
            this.listDownloading.AutoArrange = false;
            this.listDownloading.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listDownloading_fileName,
            this.listDownloading_state,
            this.listDownloading_downSize,
            this.listDownloading_size,
            this.listDownload_progress,
            this.listDownloading_speed,
            this.listDownloading_surplus,
            this.listDownloading_path});
            this.listDownloading.ContextMenuStrip = this.listDownloadingMenu;
            this.listDownloading.FullRowSelect = true;
            this.listDownloading.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listDownloading.HideSelection = false;
            this.listDownloading.Location = new System.Drawing.Point(1, 1);
            this.listDownloading.MultiSelect = false;
            this.listDownloading.Name = "listDownloading";
            this.listDownloading.ShowGroups = false;
            this.listDownloading.Size = new System.Drawing.Size(640, 200);
            this.listDownloading.TabIndex = 1;
            this.listDownloading.UseCompatibleStateImageBehavior = false;
            this.listDownloading.View = System.Windows.Forms.View.Details;
            this.listDownloading.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listDownloading_KeyDown);
            // 
            // listDownloading_fileName
            // 
            this.listDownloading_fileName.Text = "文件名";
            this.listDownloading_fileName.Width = 150;
            // 
            // listDownloading_state
            // 
            this.listDownloading_state.Text = "状态";
            // 
            // listDownloading_downSize
            // 
            this.listDownloading_downSize.Text = "已下载";
            // 
            // listDownloading_size
            // 
            this.listDownloading_size.Text = "总大小";
            // 
            // listDownload_progress
            // 
            this.listDownload_progress.Text = "进度";
            // 
            // listDownloading_speed
            // 
            this.listDownloading_speed.Text = "速度";
            // 
            // listDownloading_surplus
            // 
            this.listDownloading_surplus.Text = "剩余时间";
            // 
            // listDownloading_path
            // 
            this.listDownloading_path.Text = "保存位置";
            this.listDownloading_path.Width = 150;
            // 
            // listDownloadingMenu
            // 
            this.listDownloadingMenu.AccessibleName = "上下文";
            this.listDownloadingMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listDownloadMenu_start,
            this.listDownloadMenu_stop,
            this.listDownloadMenu_again,
            this.listDownloadMenu_delete,
            this.listDownloadingMenu_startAll,
            this.listDownloadingMenu_stopAll,
            this.listDownloadingMenu_againAll,
            this.listDownloadingMenu_deleteAll});
            this.listDownloadingMenu.Name = "listDownloadingMenu";
            this.listDownloadingMenu.Size = new System.Drawing.Size(143, 180);
            this.listDownloadingMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listDownloadingMenu_Opening);
            // 
            // listDownloadMenu_start
            // 
            this.listDownloadMenu_start.Name = "listDownloadMenu_start";
            this.listDownloadMenu_start.Size = new System.Drawing.Size(142, 22);
            this.listDownloadMenu_start.Text = "开始(&S)";
            this.listDownloadMenu_start.Click += new System.EventHandler(this.listDownloadMenu_start_Click);
            // 
            // listDownloadMenu_stop
            // 
            this.listDownloadMenu_stop.Name = "listDownloadMenu_stop";
            this.listDownloadMenu_stop.Size = new System.Drawing.Size(142, 22);
            this.listDownloadMenu_stop.Text = "暂停(&C)";
            this.listDownloadMenu_stop.Click += new System.EventHandler(this.listDownloadMenu_stop_Click);
            // 
            // listDownloadMenu_again
            // 
            this.listDownloadMenu_again.Name = "listDownloadMenu_again";
            this.listDownloadMenu_again.Size = new System.Drawing.Size(142, 22);
            this.listDownloadMenu_again.Text = "重新开始(&A)";
            this.listDownloadMenu_again.Click += new System.EventHandler(this.listDownloadMenu_again_Click);
            // 
            // listDownloadMenu_delete
            // 
            this.listDownloadMenu_delete.Name = "listDownloadMenu_delete";
            this.listDownloadMenu_delete.Size = new System.Drawing.Size(142, 22);
            this.listDownloadMenu_delete.Text = "删除(&D)";
            this.listDownloadMenu_delete.Click += new System.EventHandler(this.listDownloadMenu_delete_Click);
            // 
            // listDownloadingMenu_startAll
            // 
            this.listDownloadingMenu_startAll.Name = "listDownloadingMenu_startAll";
            this.listDownloadingMenu_startAll.Size = new System.Drawing.Size(142, 22);
            this.listDownloadingMenu_startAll.Text = "全部开始";
            this.listDownloadingMenu_startAll.Click += new System.EventHandler(this.listDownloading_startAll_Click);
            // 
            // listDownloadingMenu_stopAll
            // 
            this.listDownloadingMenu_stopAll.Name = "listDownloadingMenu_stopAll";
            this.listDownloadingMenu_stopAll.Size = new System.Drawing.Size(142, 22);
            this.listDownloadingMenu_stopAll.Text = "全部暂停";
            this.listDownloadingMenu_stopAll.Click += new System.EventHandler(this.listDownloadingMenu_stopAll_Click);
            // 
            // listDownloadingMenu_againAll
            // 
            this.listDownloadingMenu_againAll.Name = "listDownloadingMenu_againAll";
            this.listDownloadingMenu_againAll.Size = new System.Drawing.Size(142, 22);
            this.listDownloadingMenu_againAll.Text = "全部重新开始";
            this.listDownloadingMenu_againAll.Click += new System.EventHandler(this.listDownloading_againAll_Click);
            // 
            // listDownloadingMenu_deleteAll
            // 
            this.listDownloadingMenu_deleteAll.Name = "listDownloadingMenu_deleteAll";
            this.listDownloadingMenu_deleteAll.Size = new System.Drawing.Size(142, 22);
            this.listDownloadingMenu_deleteAll.Text = "清空";
            this.listDownloadingMenu_deleteAll.Click += new System.EventHandler(this.listDownloading_deleteAll_Click);
            // 
            // listFinish
            // 
            this.listFinish.AccessibleName = "已完成下载";
            this.listFinish.AutoArrange = false;
            this.listFinish.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listFinish_fileName,
            this.listFinish_size,
            this.listFinish_path,
            this.listFinish_time});
            this.listFinish.ContextMenuStrip = this.listFinishMenu;
            this.listFinish.FullRowSelect = true;
            this.listFinish.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listFinish.HideSelection = false;
            this.listFinish.Location = new System.Drawing.Point(1, 207);
            this.listFinish.MultiSelect = false;
            this.listFinish.Name = "listFinish";
            this.listFinish.ShowGroups = false;
            this.listFinish.Size = new System.Drawing.Size(640, 200);
            this.listFinish.TabIndex = 3;
            this.listFinish.UseCompatibleStateImageBehavior = false;
            this.listFinish.View = System.Windows.Forms.View.Details;
            this.listFinish.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listFinish_KeyDown);
            // 
            // listFinish_fileName
            // 
            this.listFinish_fileName.Text = "文件名";
            this.listFinish_fileName.Width = 200;
            // 
            // listFinish_size
            // 
            this.listFinish_size.Text = "大小";
            this.listFinish_size.Width = 100;
            // 
            // listFinish_path
            // 
            this.listFinish_path.Text = "保存位置";
            this.listFinish_path.Width = 200;
            // 
            // listFinish_time
            // 
            this.listFinish_time.Text = "完成时间";
            this.listFinish_time.Width = 130;
            // 
            // listFinishMenu
            // 
            this.listFinishMenu.AccessibleName = "上下文";
            this.listFinishMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listFinishMenu_openPath,
            this.listFinishMenu_delete,
            this.listFinish_deleteAll});
            this.listFinishMenu.Name = "listFinishMenu";
            this.listFinishMenu.Size = new System.Drawing.Size(173, 70);
            this.listFinishMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listFinishMenu_Opening);
            // 
            // listFinishMenu_openPath
            // 
            this.listFinishMenu_openPath.Name = "listFinishMenu_openPath";
            this.listFinishMenu_openPath.Size = new System.Drawing.Size(172, 22);
            this.listFinishMenu_openPath.Text = "打开所在文件夹(&O)";
            this.listFinishMenu_openPath.Click += new System.EventHandler(this.listFinishMenu_openPath_Click);
            // 
            // listFinishMenu_delete
            // 
            this.listFinishMenu_delete.Name = "listFinishMenu_delete";
            this.listFinishMenu_delete.Size = new System.Drawing.Size(172, 22);
            this.listFinishMenu_delete.Text = "删除(&D)";
            this.listFinishMenu_delete.Click += new System.EventHandler(this.listFinishMenu_delete_Click);
            // 
            // listFinish_deleteAll
            // 
            this.listFinish_deleteAll.Name = "listFinish_deleteAll";
            this.listFinish_deleteAll.Size = new System.Drawing.Size(172, 22);
            this.listFinish_deleteAll.Text = "清空";
            this.listFinish_deleteAll.Click += new System.EventHandler(this.listFinish_deleteAll_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(12, 426);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 21);
            this.buttonNew.TabIndex = 6;
            this.buttonNew.Text = "新建任务(&N)";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // DownloadBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 457);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.listFinish);
            this.Controls.Add(this.listDownloading);
            this.KeyPreview = true;
            this.Name = "DownloadBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadBox_FormClosing);
            this.Shown += new System.EventHandler(this.DownloadBox_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DownloadBox_KeyDown);
            this.listDownloadingMenu.ResumeLayout(false);
            this.listFinishMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Column order set in InitializeComponent fixes the sub-item indices the handlers rely on.
        /// In listDownloading they are 0 file name, 1 state, 2 downloaded, 3 total size, 4
        /// progress, 5 speed, 6 remaining time and 7 save location. In listFinish they are file
        /// name, size, location and finish time.
        /// </summary>
        private System.Windows.Forms.ListView listDownloading;
        private System.Windows.Forms.ListView listFinish;
        private System.Windows.Forms.ColumnHeader listDownloading_fileName;
        private System.Windows.Forms.ColumnHeader listDownloading_state;
        private System.Windows.Forms.ColumnHeader listDownloading_downSize;
        private System.Windows.Forms.ColumnHeader listDownloading_size;
        private System.Windows.Forms.ColumnHeader listFinish_fileName;
        private System.Windows.Forms.ColumnHeader listFinish_size;
        private System.Windows.Forms.ColumnHeader listFinish_path;
        private System.Windows.Forms.ColumnHeader listFinish_time;
        private System.Windows.Forms.ContextMenuStrip listDownloadingMenu;
        private System.Windows.Forms.ToolStripMenuItem listDownloadMenu_start;
        private System.Windows.Forms.ToolStripMenuItem listDownloadMenu_stop;
        private System.Windows.Forms.ToolStripMenuItem listDownloadMenu_again;
        private System.Windows.Forms.ToolStripMenuItem listDownloadMenu_delete;
        private System.Windows.Forms.ContextMenuStrip listFinishMenu;
        private System.Windows.Forms.ToolStripMenuItem listFinishMenu_openPath;
        private System.Windows.Forms.ToolStripMenuItem listFinishMenu_delete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ColumnHeader listDownload_progress;
        private System.Windows.Forms.ColumnHeader listDownloading_speed;
        private System.Windows.Forms.ColumnHeader listDownloading_surplus;
        private System.Windows.Forms.ColumnHeader listDownloading_path;
        private System.Windows.Forms.ToolStripMenuItem listDownloadingMenu_startAll;
        private System.Windows.Forms.ToolStripMenuItem listDownloadingMenu_stopAll;
        private System.Windows.Forms.ToolStripMenuItem listDownloadingMenu_againAll;
        private System.Windows.Forms.ToolStripMenuItem listDownloadingMenu_deleteAll;
        private System.Windows.Forms.ToolStripMenuItem listFinish_deleteAll;
    }
}
