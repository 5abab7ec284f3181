/*
 * Runs a queue of HTTP file downloads and saves the task list as JSON, starting queued tasks only
 * while fewer than TaskNum are active. DownLoadFile owns a TaskList of FileDownHelper tasks. Each
 * task downloads on its own background thread into a side file ending in .dl, and resumes with a
 * Range request when part of the data is already there. Tasks report through one shared
 * SendMsgClass, whose Change handler saves the list, promotes queued tasks when a slot frees and
 * renames the side file when a task ends. StartDown marks tasks Wait before StartDownWait launches
 * them; Stop marks them NoStart and aborts their thread.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

namespace Cynoren
{
    /// <summary>
    /// 多线程下载
    /// </summary>
    public class DownLoadFile
    {
        /// <summary>
        /// 获取任务数量
        /// </summary>
        public int TaskNowNum { get { if (list != null && list.Count > 0) { return list.FindAll(l => l.State == DownStatus.Start || l.State == DownStatus.DownLoad || l.State == DownStatus.GetLength).Count; } return 0; } }

        /// <summary>
        /// 数据文件路径
        /// </summary>
        public string DataPath { get; private set; }

        /// <summary>
        /// 最大任务数量
        /// </summary>
        public int TaskNum = 3;

        /// <summary>
        /// 任务列表
        /// </summary>
        public TaskList list = new TaskList();

        /// <summary>
        /// Shared by the manager and its tasks; Change is subscribed in the constructor, so each
        /// message a task raises can also save the list and start queued tasks.
        /// </summary>
        public SendMsgClass SendMsg = new SendMsgClass();

        public DownLoadFile(string DataPath = "") {
            // An empty or omitted DataPath falls back to download.ini in the current working
            // directory.
            if (string.IsNullOrEmpty(DataPath))
            {
                this.DataPath = Directory.GetCurrentDirectory()+ "\\download.ini";
            }
            else { 
                this.DataPath = DataPath;
            }
            // Loading must come first because ReadData replaces the list object; SendMsg is not
            // saved, so loaded tasks get it attached just below.
            ReadData();
            SendMsg.DoSendMsgEvent += new SendMsgClass.SendMsg(Change);
            foreach(var l in list)
                l.SendMsg = SendMsg;
        }

        #region 读写数据

        /// <summary>
        /// 写数据
        /// </summary>
        public void WriteData()
        {
            // The whole list is serialized under its lock, so no task is added or removed
            // mid-write, and the file's old content is replaced.
            lock (list)
            {
                string json = JsonConvert.SerializeObject(list);
                TextInAndOut.Textout(DataPath,json);
            }
        }

        /// <summary>
        /// 读数据
        /// </summary>
        public void ReadData()
        {
            lock (list)
            {
                if (File.Exists(DataPath))
                {
                    try
                    {
                        // Json.NET rebuilds each task through FileDownHelper's constructor,
                        // matching its parameter names to the saved fields, so loaded tasks also
                        // get their timer handler.
                        list = JsonConvert.DeserializeObject<TaskList>(TextInAndOut.TextIn(DataPath));
                        foreach (var item in list)
                        {
                            // No download thread survives a restart, so a task saved as queued or
                            // running is reset to NoStart and must be started again.
                            if (item.State == DownStatus.DownLoad || item.State == DownStatus.Wait || item.State == DownStatus.GetLength || item.State == DownStatus.Start)
                            {
                                item.State = DownStatus.NoStart;
                            }
                        }
                    }
                    catch
                    {
                        // A file that fails to parse yields an empty list instead of an exception.
                        list = new TaskList();
                    }
                }
                else {
                    list =  new TaskList();
                }
            }
            
        }

        #endregion

        #region 添加/删除下载
        
        /// <summary>
        /// 添加下载项
        /// </summary>
        public int AddDown(string DownUrl,string Dir, string FileName = "")
        {
            if (string.IsNullOrEmpty(FileName)) {
                // Without a name, the last segment of the URL is used, percent-decoded; e.g. a URL
                // ending in my%20file.zip gives "my file.zip".
                FileName = Uri.UnescapeDataString(Path.GetFileName(DownUrl));
            }
            StringBuilder sb = new StringBuilder(FileName);
            // Characters not allowed in file names are removed, not replaced; e.g. "a:b?.txt"
            // becomes "ab.txt" on Windows.
            foreach (var ch in Path.GetInvalidFileNameChars())
            {
                sb = sb.Replace(ch.ToString(), string.Empty);
            }
            FileName = sb.ToString();
            // Ids are keys, not positions, and list[id] is TaskList's lookup by id: with ids 0 and
            // 2 present, Count is 2, id 2 is taken, so 3 is chosen.
            int id = list.Count;

            while (list[id] != null)
            {
                id++;
            }
            
            // The task starts as NoStart and only runs after StartDown.
            FileDownHelper task = new FileDownHelper(DownUrl, Dir, FileName,id);
            // Added under the lock that the download and timer threads hold while they read the list.
            lock (list)
            {
                list.Add(task);
            }
            WriteData();

            // The returned id is the key for StartDown, Stop and delete.
            return id;
        }

        #endregion

        #region 队列

        /// <summary>
        /// Runs on whichever thread raised the message (a download thread, a timer thread or the
        /// caller); messages for ids no longer in the list, such as a task just deleted, are
        /// ignored.
        /// </summary>
        private void Change(DownMsg msg)
        {
            // Exceptions are swallowed here, so they never reach the thread that raised the
            // message.
            try
            {
                lock (list)
                {
                    if (list[msg.Id] == null) return;
                    // The list is saved on every message, timer ticks included, so states and
                    // progress survive a restart.
                    WriteData();
                    // These three tags mean the task has left the states TaskNowNum counts as
                    // active (Start, GetLength, DownLoad), so a queued task may take its slot.
                    if (msg.Tag == DownStatus.End || msg.Tag == DownStatus.Error || msg.Tag == DownStatus.NoStart)
                    {
                        StartDownWait();
                    }

                    if (msg.Tag == DownStatus.End)
                    {
                        string file = list[msg.Id].SavePath;
                        string newfile = file + ".dl";
                        if (File.Exists(newfile))
                        {
                            FileInfo info = new FileInfo(newfile);
                            try
                            {
                                // FileInfo.MoveTo does not overwrite, so an existing file at
                                // SavePath is deleted first.
                                if (File.Exists(file)) {
                                    File.Delete(file);
                                }
                                info.MoveTo(file);
                            }
                            catch (Exception err)
                            {
                                // The data stays in the side file, so the task fails instead of
                                // ending; handlers after this one see the failure.
                                list[msg.Id].error = err;
                                list[msg.Id].State = msg.Tag = DownStatus.Error;
                                msg.ErrMessage = err.Message;
                                WriteData();
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 开始下载等待项目
        /// </summary>
        public void StartDownWait()
        {
            lock (list)
            {
                // The bound is read once: with TaskNum 3 and one active task, two passes run and
                // each starts the first Wait task found; Wait tasks are not counted as active.
                for (int i = TaskNowNum; i < TaskNum; i++)
                {
                    //获取一个等待任务执行
                    foreach (FileDownHelper item in list)
                    {
                        if (item.State == DownStatus.Wait)
                        {
                            // Marked Start at once, so the next pass skips it and later calls
                            // count it as active before its thread has run.
                            item.State = DownStatus.Start;
                            // Tasks from AddDown have no SendMsg yet, so it is attached before the
                            // thread starts.
                            item.SendMsg = SendMsg;
                            item.DownloadThread();
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region 控制事件

        /// <summary>
        /// 开始下载
        /// </summary>
        public void StartDown(int id, bool clear = false)
        {
            if (list[id] == null) return;
            lock (list)
            {
                // Only stopped or failed tasks are queued; a running, queued or finished task is
                // left alone.
                if (list[id].State == DownStatus.NoStart || list[id].State == DownStatus.Error)
                {
                    // Download reads this flag: true truncates the .dl file and starts from zero
                    // instead of resuming.
                    list[id].clear = clear;
                    list[id].State = DownStatus.Wait;
                    var msg = new DownMsg();
                    msg.Tag = DownStatus.Wait;
                    msg.Id = id;
                    // Change saves the list on this Wait message but does not promote for Wait, so
                    // StartDownWait is called directly.
                    SendMsg.DoSendMsg(msg);
                    StartDownWait();
                }
            }
        }

        /// <summary>
        /// 开始所有下载
        /// </summary>
        public void StartDown(bool clear = false)
        {
            lock (list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // The cast picks List's positional indexer, since TaskList's own indexer looks
                    // up by id; e.g. with ids 0 and 5, position 1 holds the task with id 5.
                    StartDown(((List<FileDownHelper>)list)[i].id, clear);
                }
            }
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop(int id)
        {
            if (list[id] == null) return;
            list[id].Stop();
        }

        /// <summary>
        /// 停止所有下载
        /// </summary>
        public void Stop()
        {
            lock (list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Same positional walk as StartDown; each task decides for itself whether
                    // there is anything to stop.
                    Stop(((List<FileDownHelper>)list)[i].id);
                }
            }
        }

        /// <summary>
        /// 删除下载项
        /// </summary>
        /// <param name="clear">是否清除已下载内容</param>
        public void delete(int id, bool clear = false)
        {
            if (list[id] == null) return;
            try
            {
                lock (list)
                {
                    // Stopping before removal lets its NoStart message reach Change, which
                    // re-enters the held lock on this thread, while the id still exists.
                    Stop(id);
                    string saveFile = list[id].SavePath;
                    list.Remove(list[id]);
                    this.WriteData();
                    if (clear)
                    {
                        // The aborted thread may still hold the .dl file open until its catch
                        // closes it, so deletion is retried once a second until the file is gone;
                        // the finished file at SavePath is not touched.
                        Thread t = new Thread(() =>
                        {
                            while (File.Exists(saveFile + ".dl"))
                            {
                                try
                                {
                                    File.Delete(saveFile + ".dl");
                                }
                                catch { }
                                Thread.Sleep(1000);
                            }
                        });
                        t.Start();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 删除全部项目
        /// </summary>
        /// <param name="clear">是否清除已下载内容</param>
        public void delete( bool clear = false)
        {
            lock (list)
            {
                // Ids are copied first because each delete removes from the list being walked.
                int[] ids = new int[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    ids[i] = ((List<FileDownHelper>)list)[i].id;
                }

                foreach (var id in ids)
                {
                    delete(id, clear);
                }
            }
        }

        /// <summary>
        /// 删除多个目标
        /// </summary>
        /// <param name="clear">是否清除已下载内容</param>
        public void delete(int[] ids, bool clear = false)
        {
            lock (list)
            {
                foreach (int id in ids)
                {
                    delete(id, clear);
                }
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void release() {
            // A new delegate to the same method and target compares equal, so this removes the
            // handler; after it, the NoStart messages from Stop no longer save the list or promote
            // tasks.
            SendMsg.DoSendMsgEvent -= new SendMsgClass.SendMsg(Change);
            Stop();
        }
        #endregion
    }

    /// <summary>
    /// 消息类
    /// </summary>
    public class SendMsgClass
    {
        public delegate void SendMsg(DownMsg msg);
        public event SendMsg DoSendMsgEvent;
        /// <summary>
        /// Handlers run synchronously on the caller's thread, so a download thread waits for Change
        /// and its file write before going on.
        /// </summary>
        public void DoSendMsg(DownMsg msg) {
            if (DoSendMsgEvent != null) {
                DoSendMsgEvent(msg);
            }
        }
    }

    /// <summary>
    /// 下载类
    /// </summary>
    public class FileDownHelper
    {
        /// <summary>
        /// 文件总大小
        /// </summary>
        public long FileSize = 0;

        /// <summary>
        /// Derived display strings are left out of the saved JSON.
        /// </summary>
        [JsonIgnore]
        public string FileSizeInfo { get { return GetFileSize(FileSize); } }

        /// <summary>
        /// 已下载大小
        /// </summary>
        public long DownSize = 0;
        
        [JsonIgnore]
        public string DownSizeInfo { get { return GetFileSize(DownSize); } }

        /// <summary>
        /// 获取下载百分比
        /// </summary>
        public double Progress {
            get {
                // FileSize stays 0 until init has run; otherwise e.g. 500 of 2000 bytes gives 25.
                if (FileSize == 0) return 0;
                if (FileSize == DownSize) return 100;
                return Math.Round((double)DownSize / (double)FileSize * 100.0, 2);
            }
        }

        /// <summary>
        /// 将文件大小转换成可读的形式
        /// </summary>
        public static string GetFileSize(double len)
        {
            double size = len;
            string[] units = new string[] { "B", "KB", "MB", "GB" };
            int unitIndex = 0;
            // Divides by 1024 while the value is at least 1024, stopping at GB; e.g. 1536 gives
            // "1.5KB" and 3221225472 gives "3GB", with at most two decimals.
            while (size >= 1024 && unitIndex + 1 < units.Length)
            {
                unitIndex++;
                size /= 1024;
            }
            return string.Format("{0:0.##}{1}", size, units[unitIndex]);
        }

        /// <summary>
        /// Fires every 900 ms on a thread-pool thread while Download copies data, driving the
        /// progress messages from TimerHander.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(900);

        /// <summary>
        /// 上次下载大小
        /// </summary>
        private long BeforeDownSize = 0;
        /// <summary>
        /// 下载时间
        /// </summary>
        public DateTime time = DateTime.Now;

        /// <summary>
        /// 下载URL
        /// </summary>
        public string DownURL;
        /// <summary>
        /// 保存文件路径
        /// </summary>
        public string Dir;
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;

        /// <summary>
        /// Not saved; the owning DownLoadFile attaches it after loading and before starting a task.
        /// </summary>
        [JsonIgnore]
        public SendMsgClass SendMsg;

        /// <summary>
        /// Final path; data goes to SavePath plus .dl until Change renames it on End.
        /// </summary>
        public string SavePath;

        public int id = 0;
        public Exception error;
        public DownStatus State = DownStatus.NoStart;
        public bool clear = false;

        public FileDownHelper(string DownURL, string Dir, string FileName,int id) { 
            this.DownURL = DownURL;
            this.Dir = Dir;
            this.FileName = FileName;
            this.id = id;
            // SavePath is fixed here, so later changes to Dir or FileName do not move the target.
            SavePath = Path.Combine(this.Dir, this.FileName);

            timer.Elapsed += new ElapsedEventHandler(TimerHander);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public void Download() {
            State = DownStatus.DownLoad;

            if (!Directory.Exists(Dir))
            {
                Directory.CreateDirectory(Dir);
            }

            string saveFile = SavePath + ".dl";
            long length = 0;

            // Counters are reset so numbers from an earlier run do not carry into this one.
            DownSize = BeforeDownSize = 0;

            FileStream fs;

            // Resume path: the side file's length is the starting point, and if it already equals
            // FileSize from init the task ends with no request.
            if (!clear && File.Exists(saveFile))
            {
                fs = File.OpenWrite(saveFile);
                length = fs.Length;
                DownSize = length;
                if (FileSize == DownSize) {
                    fs.Close();
                    State = DownStatus.End;
                    return;
                }
                // OpenWrite leaves the position at 0, so seeking by the length from there lands at
                // the end and new bytes are appended.
                fs.Seek(length, System.IO.SeekOrigin.Current);
            }
            else
            {
               // FileMode.Create truncates any existing side file, which is how clear discards
               // earlier data.
               fs = new FileStream(saveFile, System.IO.FileMode.Create);
            }
            WebResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(DownURL);
                request.Method = "GET";
                request.UserAgent = "AutoIt";
                request.Timeout = 20000;
                request.AllowAutoRedirect = true;
                if (length > 0 && !clear)
                {
                    // Asks only for the missing tail; e.g. 4000 bytes on disk asks for byte 4000
                    // onward.
                    request.AddRange(length);
                }
                response = request.GetResponse();
                if (length > 0 && ((HttpWebResponse)response).StatusCode != HttpStatusCode.PartialContent)
                {
                    // The server sent the whole file instead of the rest, so the partial file is
                    // written again from its start.
                    fs.SetLength(0);
                    DownSize = 0;
                }
                Stream slStream = response.GetResponseStream();
                long SumLength = response.ContentLength;
                byte[] bytes = new byte[512];
                int Size = 0;
                // Speed is measured from the resume point, not from zero.
                BeforeDownSize = DownSize;

                timer.Start();

                // DownSize grows after each written chunk of up to 512 bytes and is read by the
                // timer thread.
                Size = slStream.Read(bytes, 0, bytes.Length);
                while (Size > 0)
                {
                    fs.Write(bytes, 0, Size);
                    DownSize += Size;
                    Size = slStream.Read(bytes, 0, 512);
                }

                timer.Stop();

                slStream.Close();

                // A stream that ends early leaves DownSize different from FileSize and is reported
                // as an error.
                if (DownSize != FileSize) {
                    throw new Exception("与服务器断开连接");
                }

                State = DownStatus.End;

                time = DateTime.Now;
                
                fs.Close();
            }
            catch(Exception err)
            {
                timer.Stop();
                fs.Close();
                // Releases the connection, which a failed or stopped transfer still holds.
                if (response != null)
                {
                    response.Close();
                }
                // A stop aborts this thread, and the abort may arrive directly or wrapped as an
                // inner exception; neither is recorded as an error, so the NoStart set by Stop
                // stays.
                if (!(err is ThreadAbortException))
                {
                    if (err.InnerException == null || err.InnerException.ToString().IndexOf("System.Threading.ThreadAbortException") < 0)
                    {
                        error = err;
                        State = DownStatus.Error;
                    }
                }
                // Rethrown so DownloadThread skips its End message.
                throw err;
            }
        }

        /// <summary>
        /// 执行下载线程
        /// </summary>
        public void DownloadThread()
        {

            // A still-running previous thread is aborted first and remembered in BeforeTd; the
            // state set to Start by the caller stays, so the task keeps its slot.
            if (td != null && td.IsAlive)
            {
                BeforeTd = td;
                td.Abort();
            }

            // The thread sends Start, waits for any earlier thread, runs init, sends GetLength,
            // runs Download and sends End, in that order.
            td = new Thread(() => {

                var msg = new DownMsg();
                msg.Id = id;
                try
                {
                    msg.Tag = DownStatus.Start;
                    if (SendMsg != null)
                    {
                        SendMsg.DoSendMsg(msg);
                    }
                    if (BeforeTd != null) {
                        // Joining the aborted earlier thread ensures it has closed the .dl file
                        // before this run reopens it.
                        BeforeTd.Join();
                    }
                    // FileSize from init is what both the resume check and the completion check in
                    // Download compare against.
                    init();
                    msg.Tag = DownStatus.GetLength;
                    msg.Length = FileSize;
                    if (SendMsg != null)
                    {
                        SendMsg.DoSendMsg(msg);
                    }
                    Download();
                    msg.Tag = DownStatus.End;
                    // Surplus -1 marks that no time remains to estimate.
                    msg.Surplus = -1;
                    msg.Size = DownSize;
                    msg.SurplusInfo = "完成";
                    if (SendMsg != null)
                    {
                        SendMsg.DoSendMsg(msg);
                    }
                }
                catch (Exception err) {
                    // For an abort, the runtime rethrows ThreadAbortException at the end of this
                    // catch, so the thread still ends without an Error message.
                    if (!(err is ThreadAbortException))
                    {
                        if (err.InnerException == null || err.InnerException.ToString().IndexOf("System.Threading.ThreadAbortException") < 0)
                        {
                            error = err;
                            State = DownStatus.Error;
                            msg.Tag = DownStatus.Error;
                            msg.ErrMessage = err.Message;
                            if (SendMsg != null)
                            {
                                SendMsg.DoSendMsg(msg);
                            }
                        }
                    }
                }
            });
            // Background, so a running download does not keep the process alive on exit.
            td.IsBackground = true;
            td.Start();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop() {
            var msg = new DownMsg();
            msg.Id = id;
            msg.Tag = DownStatus.NoStart;
            msg.Speed = 0;
            // A queued task has no thread yet, so resetting its state and reporting NoStart is
            // enough.
            if (State == DownStatus.Wait)
            {
                State = DownStatus.NoStart;
                if (SendMsg != null)
                {
                    SendMsg.DoSendMsg(msg);
                }
                return;
            }

            if (td == null || !td.IsAlive) return;

            // Nothing to stop once the task has failed, stopped or finished, even if its thread is
            // still unwinding.
            if (State == DownStatus.Error || State == DownStatus.NoStart || State == DownStatus.End) return;
            timer.Stop();
            // State and message come before the abort, so Change, which promotes queued tasks on
            // NoStart, no longer counts this task as active.
            State = DownStatus.NoStart;
            if (SendMsg != null)
            {
                SendMsg.DoSendMsg(msg);
            }
            try
            {
                if (td==null)
                {
                    return;
                }
                // Remembered so the next DownloadThread joins it before reopening the file.
                BeforeTd = td;
                td.Abort();
            }
            catch { }
        }

        /// <summary>
        /// 计时器执行事件
        /// </summary>
        private void TimerHander(object sender, System.EventArgs e) {
            if (SendMsg == null)
            {
                return;
            }
            var msg = new DownMsg();
            msg.Id = id;
            msg.Tag = DownStatus.DownLoad;
            msg.Length = FileSize;
            msg.Size = DownSize;
            // No bytes since the last tick gives speed 0 and an unknown remaining time.
            if (DownSize == BeforeDownSize)
            {
                msg.Speed = 0;
                msg.Surplus = -1;
                msg.SurplusInfo = "未知";
            }
            else
            {
                // Speed is bytes per tick (about 0.9 s), so Surplus counts ticks; e.g. Length
                // 10000, Size 4000 and 3000 at the last tick give Speed 1000 and Surplus 6.
                msg.Speed = DownSize - BeforeDownSize;
                msg.Surplus = (msg.Length - msg.Size) / msg.Speed;
            }
            BeforeDownSize = DownSize;
            SendMsg.DoSendMsg(msg);
        }

        /// <summary>
        /// Thread running the current download; null until the first DownloadThread call.
        /// </summary>
        private Thread td;
        /// <summary>
        /// 调用前线程
        /// </summary>
        private Thread BeforeTd;

        /// <summary>
        /// 初始化
        /// </summary>
        public void init() {
            try
            {
                // A separate GET only to read the headers; the response is disposed without
                // reading its body.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(DownURL);
                request.Method = "GET";
                request.UserAgent = "AutoIt";
                request.Timeout = 20000;
                request.AllowAutoRedirect = true;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Only a 200 with a positive Content-Length is accepted; a length the server
                    // does not send reads as -1 and fails here.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        this.FileSize = response.ContentLength;
                        if (FileSize <= 0) {
                            throw new Exception("获取文件大小失败");
                        }
                    }
                    else {
                        throw new Exception("服务器返回状态失败,StatusCode:"+ response.StatusCode);
                    }
                }
            }
            catch (Exception err)
            {
                // Error is set before rethrowing, and DownloadThread then reports it with the
                // message.
                State = DownStatus.Error;
                throw err;
            }
        }
    }
    /// <summary>
    /// Adds an indexer keyed by each task's id field, scanning linearly and returning null when no
    /// task has that id; since it hides List's positional indexer, callers cast to
    /// List&lt;FileDownHelper&gt; to index by position.
    /// </summary>
    public class TaskList:List<FileDownHelper> {
        /// <summary>
        /// 获取Key值
        /// </summary>
        public FileDownHelper this[int id] {
            get {
                foreach (var item in this) {
                    if (item.id == id) {
                        return item;
                    }
                }
                return null;
            }
        }
    }
}
