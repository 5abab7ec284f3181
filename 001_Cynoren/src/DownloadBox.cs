/*
 * Runs the download manager window on top of one shared DownLoadFile held in the static dlf.
 * ShowBox creates dlf and a single reusable window on first use. listFresh rebuilds both lists
 * from dlf.list: End tasks go to the finished list, the rest to the in-progress list, and each row
 * is tagged with its task id. Progress then arrives through dlf.SendMsg.DoSendMsgEvent, whose
 * handler finds the row by tag and edits its cells through Invoke. Menu and key handlers read the
 * focused row's id and call StartDown, Stop or delete on dlf, adjusting the rows themselves where
 * needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Cynoren {
    public partial class DownloadBox : Form {
        /// <summary>
        /// The handlers index dlf.list by task id, so dlf must be set, by init or ShowBox, before
        /// the window is used.
        /// </summary>
        public static DownLoadFile dlf;
        /// <summary>
        /// Creates dlf on first use, then shows the cached window modally. A new window is built
        /// only when none exists or the previous one was disposed, and the call blocks until the
        /// user closes it.
        /// </summary>
        public static void ShowBox() {
            if(dlf == null) {
                init();
            }
            if(box == null || box.IsDisposed) {
                box = new DownloadBox();
                box.ShowDialog();
            } else {
                box.ShowDialog();
            }
        }
        /// <summary>
        /// Replaces any existing dlf with a new DownLoadFile built from DataPath. ShowBox calls
        /// this with the default argument when dlf is still null.
        /// </summary>
        public static void init(string DataPath = "") {
            dlf = new DownLoadFile(DataPath);
        }
        /// <summary>
        /// Forwards to dlf.release only if dlf was ever created; dlf stays assigned afterwards.
        /// </summary>
        public static void release() {
            if(dlf != null) {
                dlf.release();
            }
        }
        /// <summary>
        /// Single cached window reused by ShowBox across calls.
        /// </summary>
        private static DownloadBox box;
        public DownloadBox() {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilding here also subscribes SendMsgHander, since listFresh attaches it at its end.
        /// </summary>
        private void DownloadBox_Shown(object sender,EventArgs e) {
            listFresh();
        }
        /// <summary>
        /// 界面刷新，从下载类中把数据放到界面上
        /// </summary>
        public void listFresh() {//刷新 下载列表
            // Unsubscribing first keeps the handler from editing rows while they are cleared and
            // rebuilt. Because removing a delegate that is not attached does nothing, the
            // re-subscription at the end leaves this method with one subscription however often it
            // runs.
            dlf.SendMsg.DoSendMsgEvent -= SendMsgHander;//不响应消息处理
            listDownloading.BeginUpdate();//开始显示时间来更新ListView控件。
            listFinish.BeginUpdate();
            listDownloading.Items.Clear();//清空所有ListView中项目
            listFinish.Items.Clear();
            foreach(FileDownHelper fdh in dlf.list) {//遍历每个节点
                int id = fdh.id;
                if(fdh.State == DownStatus.End) {//下载完成
                    // A finished task yields four cells, for example name, size, folder and finish
                    // time, matching listFinish's columns.
                    ListViewItem item = new ListViewItem(new[] { fdh.FileName,fdh.FileSizeInfo,fdh.Dir,fdh.time.ToString() });
                    // The tag holds the task id, which listID and SendMsgHander read back with an
                    // int cast.
                    item.Tag = id;
                    listFinish.Items.Add(item);
                } else {//未完成
                    string stateDesc;
                    // The state text mirrors what SendMsgHander writes for each DownStatus. Any
                    // state not listed here, including NoStart, shows as paused.
                    if(fdh.State == DownStatus.Error) {
                        stateDesc = "失败";
                        if(fdh.error != null) {
                            stateDesc += ":" + fdh.error.Message;
                        }
                    } else if(fdh.State == DownStatus.Wait) {
                        stateDesc = "等待";
                    } else if(fdh.State == DownStatus.GetLength) {
                        stateDesc = "连接成功";
                    } else if(fdh.State == DownStatus.Start) {
                        stateDesc = "开始下载";
                    } else if(fdh.State == DownStatus.DownLoad) {
                        stateDesc = "下载中";
                    } else {
                        stateDesc = "暂停";
                    }
                    // Speed (cell 5) and remaining time (cell 6) start empty; only a DownLoad
                    // message fills them.
                    ListViewItem item = new ListViewItem(new[] { fdh.FileName,stateDesc,fdh.DownSizeInfo,fdh.FileSizeInfo,fdh.Progress + "%","","",fdh.Dir });
                    item.Tag = id;
                    listDownloading.Items.Add(item);
                }

            }
            listDownloading.EndUpdate();
            listFinish.EndUpdate();
            dlf.SendMsg.DoSendMsgEvent += SendMsgHander;
        }
        /// <summary>
        /// 下载类发消息到下载类管理窗口，显示进度
        /// </summary>
        private void SendMsgHander(DownMsg msg) {
            // Every ListView access goes through Invoke, which runs it on the window's thread and
            // waits for it. Any exception from the lookup or the updates is discarded, so a
            // failing message just leaves the row as it was.
            try {
                if(this.IsDisposed) {
                    return;
                }
                ListViewItem item = null;
                //找出对应项目
                this.Invoke((MethodInvoker)(() => {
                    // Linear search over the in-progress rows by tag. Messages for finished or
                    // deleted tasks find no row and are dropped at the null check below.
                    for(int i = 0;i < listDownloading.Items.Count;i++) {
                        if((int)listDownloading.Items[i].Tag == msg.Id) {
                            item = listDownloading.Items[i];
                            break;
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }));

                if(item == null) { return; }
                // For example, a DownLoad message with Progress 42 for id 3 rewrites cells 1, 2,
                // 4, 5 and 6 of the row tagged 3, so its progress cell reads "42%". GetLength only
                // sets the state and the total size.
                switch(msg.Tag) {
                    case DownStatus.Wait:
                        this.Invoke((MethodInvoker)(() => {

                            item.SubItems[1].Text = "等待";
                            item.SubItems[5].Text = "";
                            item.SubItems[6].Text = "";
                            System.Windows.Forms.Application.DoEvents();
                        }));
                        break;
                    case DownStatus.Start:
                        this.Invoke((MethodInvoker)(() => {
                            item.SubItems[1].Text = "开始下载";
                            item.SubItems[5].Text = "";
                            item.SubItems[6].Text = "";

                        
                        }));
                        break;
                    case DownStatus.GetLength:
                        this.Invoke((MethodInvoker)(() => {
                            item.SubItems[1].Text = "连接成功";
                            item.SubItems[3].Text = msg.LengthInfo;

                        }));
                        break;
                    case DownStatus.DownLoad:
                        this.Invoke((MethodInvoker)(() => {
                            item.SubItems[1].Text = "下载中";
                            item.SubItems[2].Text = msg.SizeInfo;
                            item.SubItems[4].Text = msg.Progress + "%";
                            item.SubItems[5].Text = msg.SpeedInfo;
                            item.SubItems[6].Text = msg.SurplusInfo;

                        }));
                        break;
                    case DownStatus.NoStart:
                        this.Invoke((MethodInvoker)(() => {
                            item.SubItems[1].Text = "暂停";
                            item.SubItems[5].Text = "";
                            item.SubItems[6].Text = "";
                            System.Windows.Forms.Application.DoEvents();
                        }));
                        break;
                    // Moves the task to the finished list: the old row is dropped and a new
                    // four-cell row is built from dlf.list[msg.Id], so the finish time comes from
                    // the task rather than the message.
                    case DownStatus.End:
                        this.Invoke((MethodInvoker)(() => {
                            item.SubItems[1].Text = "下载完成";
                            listDownloading.Items.Remove(item);
                            FileDownHelper fdh = dlf.list[msg.Id];
                            item = new ListViewItem(new[] { fdh.FileName,fdh.FileSizeInfo,fdh.Dir,fdh.time.ToString() });
                            item.Tag = msg.Id;
                            listFinish.Items.Add(item);
                            System.Windows.Forms.Application.DoEvents();
                        }));
                        break;
                    case DownStatus.Error:
                        this.Invoke((MethodInvoker)(() => {
                            // Shows the message's error text, whereas listFresh reads fdh.error
                            // from the task.
                            item.SubItems[1].Text = "失败:" + msg.ErrMessage;
                            item.SubItems[5].Text = "";
                            item.SubItems[6].Text = "";
                            System.Windows.Forms.Application.DoEvents();
                        }));
                        break;
                }
            } catch {
            }
        }
        /// <summary>
        /// 新建任务
        /// </summary>
        private void buttonNew_Click(object sender,EventArgs e) {
            // AddBox leaves id null when no task was added. The list is rebuilt before StartDown
            // so the new task already has a row for progress messages to update.
            AddBox dlg = new AddBox(this);
            dlg.ShowDialog();
            if(dlg.id != null) {
                //添加下载后刷新界面
                listFresh();
                //开始下载
                dlf.StartDown(dlg.id.Value,false);
                // Scrolls to and focuses the last in-progress row, so the menu items and the
                // Delete key, which act on the focused row, apply to it.
                listDownloading.EnsureVisible(listDownloading.Items.Count - 1);
                listDownloading.FocusedItem = listDownloading.Items[listDownloading.Items.Count - 1];
                listDownloading.Focus();
            }
            dlg.Dispose();
        }
        /// <summary>
        /// 已选项目的ID是多少
        /// </summary>
        public int? listID(ListView list) {
            // Uses the focused row rather than the selection. Returns null when nothing is focused
            // or the tag is not a boxed int, since the failed cast is caught.
            if(list.FocusedItem == null) { return null; }
            try {
                return (int)list.FocusedItem.Tag;
            } catch { return null; }
        }

        /// <summary>
        /// 关闭窗体,止消响应界面事件
        /// </summary>
        private void DownloadBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops progress messages from reaching this window once it closes; listFresh is the
            // only place that subscribes again.
            dlf.SendMsg.DoSendMsgEvent -= SendMsgHander;//不响应消息处理
        }
        /// <summary>
        /// 此进度开始
        /// </summary>
        private void listDownloadMenu_start_Click(object sender,EventArgs e) {
            start();
        }
        /// <summary>
        /// 此进度暂停
        /// </summary>
        private void listDownloadMenu_stop_Click(object sender,EventArgs e) {
            // Stop is sent whatever the task's state; the context menu disables this item for
            // NoStart and Error tasks.
            int? id = listID(listDownloading);
            if(id == null) { return; }
            dlf.Stop(id.Value);
        }
        /// <summary>
        /// 此进度重来
        /// </summary>
        private void listDownloadMenu_again_Click(object sender,EventArgs e) {
            //暂停再开始，清空原始长度，重新下载
            listDownloadMenu_stop_Click(listDownloadMenu_stop,EventArgs.Empty);
            // start(true) acts only if the task is NoStart or Error right after the stop. If the
            // stop has not moved it to one of those states by then, the restart does nothing
            // beyond the stop.
            start(true);
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="clear">是否清空原始长度(重新下载)</param>
        private void start(bool clear = false) {
            int? id = listID(listDownloading);
            if(id == null) { return; }
            // Only paused (NoStart) or failed tasks are started; a task in Wait or DownLoad, for
            // example, is left alone.
            if(dlf.list[id.Value].State != DownStatus.NoStart && dlf.list[id.Value].State != DownStatus.Error) {
                return;
            }
            dlf.StartDown(id.Value,clear);
        }
        /// <summary>
        /// 全部开始
        /// </summary>
        private void listDownloading_startAll_Click(object sender,EventArgs e) {
            StartAll();
        }
        /// <summary>
        /// 全部开始
        /// </summary>
        /// <param name="clear">是否清空原始长度(重新下载)</param>
        private void StartAll(bool clear = false) {
            // Walks the rows rather than dlf.list, so only tasks shown in the in-progress list are
            // considered. Each is filtered by the same NoStart/Error rule as start.
            foreach(ListViewItem item in listDownloading.Items) {
                int id = (int)item.Tag;
                if(dlf.list[id].State != DownStatus.NoStart && dlf.list[id].State != DownStatus.Error) { 
                    continue; 
                }
                dlf.StartDown(id,clear);
            }
        }
        /// <summary>
        /// 全部暂停
        /// </summary>
        private void listDownloadingMenu_stopAll_Click(object sender,EventArgs e) {
            // Stop is called for every row regardless of its state.
            foreach(ListViewItem item in listDownloading.Items) {
                int id = (int)item.Tag;
                dlf.Stop(id);
            }
        }
        /// <summary>
        /// 全部重来
        /// </summary>
        private void listDownloading_againAll_Click(object sender,EventArgs e) {
            //暂停再开始，清空原始长度，重新下载
            listDownloadingMenu_stopAll_Click(listDownloadingMenu_stopAll,EventArgs.Empty);
            // Same pattern as the single restart: each task that is NoStart or Error after the
            // stop is restarted with clear set.
            StartAll(true);
        }
        /// <summary>
        /// 删除（正在下载）
        /// </summary>
        private void listDownloadMenu_delete_Click(object sender,EventArgs e) {

            // The focus is checked twice because listID also rejects rows whose tag is not an int.
            int? id = listID(listDownloading);
            if(id == null) { return; }
            ListViewItem item = listDownloading.FocusedItem;
            if(item == null) { return; }
            // The default is the second button, No, so pressing Enter calls delete with false.
            DialogResult result = MessageBox.Show("是否删除部分下载？\r\n点 是 将删除部分下载，点 否 将只删除任务，点取消则不删除","询问",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
            if(result == DialogResult.Cancel) {
                return;
            }
            // The row is removed before dlf.delete runs, so a progress message for this id that
            // arrives meanwhile finds no row and is ignored.
            listDownloading.Items.Remove(item);
            if(result == DialogResult.Yes) {
                dlf.delete(id.Value,true);//再调用下载函数删除
            } else {
                dlf.delete(id.Value,false);
            }
        }
        /// <summary>
        /// 删除列表中所有项目（正在下载）
        /// </summary>
        private void listDownloading_deleteAll_Click(object sender,EventArgs e) {
            DialogResult result = MessageBox.Show("是否删除所有文件的部分下载？\r\n点 是 将删除所有文件的部分下载，点 否 将只删除所有任务，点取消则不删除","询问",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
            if(result == DialogResult.Cancel) {
                return;
            }
            // Ids are collected before Clear because the tags vanish with the rows. Insert at i
            // acts as an append here, since i always equals the list's count; for example, three
            // rows give id0, id1, id2 in order.
            List<int> idList = new List<int>();//要删除的ID
            for(int i = 0;i < listDownloading.Items.Count;i++) {
                ListViewItem item = listDownloading.Items[i];
                int id = (int)item.Tag;
                idList.Insert(i,id);
            }
            listDownloading.Items.Clear();
            if(result == DialogResult.Yes) {
                dlf.delete(idList.ToArray(),true);//再调用下载函数删除
            } else {
                dlf.delete(idList.ToArray(),false);
            }
        }

        /// <summary>
        /// 删除（已完成下载）
        /// </summary>
        private void listFinishMenu_delete_Click(object sender,EventArgs e) {
            int? id = listID(listFinish);
            if(id == null) { return; }
            ListViewItem item = listFinish.FocusedItem;
            if(item == null) { return; }
            DialogResult result = MessageBox.Show("是否删除已下载文件？\r\n点 是 将删除已下载文件，点 否 将只删除记录，点取消则不删除","询问",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
            if(result == DialogResult.Cancel) {
                return;
            }
            // On Yes the form itself deletes the file at Dir joined with FileName, ignoring any
            // failure such as a missing file. In every non-cancel case the record is then dropped
            // with delete(id, false), after the path has been read.
            if(result == DialogResult.Yes) {
                try {
                    File.Delete(Path.Combine(dlf.list[id.Value].Dir,dlf.list[id.Value].FileName));
                } catch { }
            }
            dlf.delete(id.Value,false);
            listFinish.Items.Remove(item);
        }
        /// <summary>
        /// 删除列表中所有项目（已完成下载）
        /// </summary>
        private void listFinish_deleteAll_Click(object sender,EventArgs e) {
            // Returns without prompting when the finished list is empty.
            if(listFinish.Items.Count <= 0) { return; }
            DialogResult result = MessageBox.Show("是否删除已下载文件？\r\n点 是 将删除已下载文件，点 否 将只删除记录，点取消则不删除","询问",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
            if(result == DialogResult.Cancel) {
                return;
            }
            // Each row is handled like the single delete. The view is cleared once after the loop,
            // so the loop never changes the collection it walks.
            foreach(ListViewItem item in listFinish.Items) {
                int? id = (int)item.Tag;
                if(result == DialogResult.Yes) {
                    try {
                        File.Delete(Path.Combine(dlf.list[id.Value].Dir,dlf.list[id.Value].FileName));
                    } catch { }
                }
                dlf.delete(id.Value,false);
            }
            listFinish.Items.Clear();
        }

        /// <summary>
        /// 在文件所在位置打开
        /// </summary>
        private void listFinishMenu_openPath_Click(object sender,EventArgs e) {
            int? idNull = listID(listFinish);
            if(idNull == null) { return; }
            int id = idNull.Value;
            // There are three outcomes. A missing folder shows an error. An existing SavePath
            // opens Explorer with /select so the file is highlighted. Otherwise the folder alone
            // is opened. Paths are quoted so spaces stay within one argument.
            if(!Directory.Exists(dlf.list[id].Dir)) {
                MessageBox.Show("位置不存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            } else if(File.Exists(dlf.list[id].SavePath)) {
                Process.Start("Explorer","/select,\"" + dlf.list[id].SavePath + "\"");//打开windows文件管理器,定位到指定的位置
            } else {
                Process.Start("Explorer","\"" + dlf.list[id].Dir + "\"");
            }

        }

        /// <summary>
        /// Delete reuses the menu's delete path. Enter hands the saved file to Explorer to open, or
        /// shows an error if the file no longer exists. Setting Handled stops the list from also
        /// processing the key.
        /// </summary>
        private void listFinish_KeyDown(object sender,KeyEventArgs e) {
            if(e.KeyCode == Keys.Delete) {
                e.Handled = true;
                listFinishMenu_delete_Click(listFinishMenu_delete,EventArgs.Empty);
            } else if(e.KeyCode == Keys.Return) {
                e.Handled = true;
                int? idNull = listID(listFinish);
                if(idNull == null) { return; }
                int id = idNull.Value;
                if(File.Exists(dlf.list[id].SavePath)) {
                    Process.Start("Explorer","\"" + dlf.list[id].SavePath + "\"");
                } else {
                    MessageBox.Show("文件不存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 进度条上下文菜单打开事件
        /// </summary>
        private void listDownloadingMenu_Opening(object sender,CancelEventArgs e) {
            // An empty list cancels the menu entirely. Otherwise the items are reset to enabled on
            // every opening, because Enabled values persist from the previous one.
            try {
                //如果没有项目,返回
                if(listDownloading.Items.Count <= 0) {
                    e.Cancel = true;
                    return;
                }
                //先把全部启用
                listDownloadMenu_start.Enabled = true;
                listDownloadMenu_stop.Enabled = true;
                listDownloadMenu_again.Enabled = true;
                listDownloadMenu_delete.Enabled = true;
                int? idNull = listID(listDownloading);
                if(idNull == null) {//如果没有项目被选中,则那几个必选项禁用--开始,暂停,重来,删除
                    listDownloadMenu_start.Enabled = false;
                    listDownloadMenu_stop.Enabled = false;
                    listDownloadMenu_again.Enabled = false;
                    listDownloadMenu_delete.Enabled = false;
                    return;
                }
                int id = idNull.Value;
                // Active states disable Start, while NoStart and Error disable Stop. Wait, for
                // example, leaves Stop enabled, and any other state such as End leaves both
                // enabled. The two groups do not overlap, so the second, independent if behaves
                // like an else-if.
                DownStatus state = dlf.list[id].State;
                if(state == DownStatus.DownLoad || state == DownStatus.GetLength || state == DownStatus.Start || state == DownStatus.Wait) {
                    listDownloadMenu_start.Enabled = false;
                } if(state == DownStatus.NoStart || state == DownStatus.Error) {
                    listDownloadMenu_stop.Enabled = false;
                }
            } catch { }
        }

        /// <summary>
        /// Follows the same reset-then-disable pattern as the in-progress menu. An empty list
        /// cancels opening, and no focused row disables both per-item commands while Clear stays
        /// available.
        /// </summary>
        private void listFinishMenu_Opening(object sender,CancelEventArgs e) {
            try {
                //如果没有项目,返回
                if(listFinish.Items.Count <= 0) {
                    e.Cancel = true;
                    return;
                }
                listFinishMenu_openPath.Enabled = true;
                listFinishMenu_delete.Enabled = true;
                if(listID(listFinish) == null) {
                    listFinishMenu_openPath.Enabled = false;
                    listFinishMenu_delete.Enabled = false;
                    return;
                }
            } catch { }
        }

        /// <summary>
        /// Delete on the in-progress list goes through the same confirmation prompt as the menu
        /// item.
        /// </summary>
        private void listDownloading_KeyDown(object sender,KeyEventArgs e) {
            if(e.KeyCode == Keys.Delete) {
                e.Handled = true;
                listDownloadMenu_delete_Click(listDownloadMenu_delete,EventArgs.Empty);
            }
        }

        /// <summary>
        /// KeyPreview, set in the designer, lets this see Escape before the focused list. Close
        /// raises FormClosing, which unsubscribes from progress messages.
        /// </summary>
        private void DownloadBox_KeyDown(object sender,KeyEventArgs e) {
            if(e.KeyCode == Keys.Escape) {
                Close();
            } 
        }
    }
}
