/*
 * Converts the audio files listed in a WinForms ListView by running ffmpeg.exe from the
 * application folder once per file, on a background thread. Start stops any running conversion,
 * then launches Run. Run walks the list, builds an ffmpeg command from each row's AudioFile tag
 * and the chosen bitrate and sample rate, and writes the outcome into the row's third column. All
 * list and title changes go to the ListView's thread through onListThread. Abort kills the current
 * ffmpeg process and aborts the thread, and Run's handler then resets the row and removes the
 * partial output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BRARILIA
{
    public class convertProcess
    {
        /// <summary>
        /// Both fields are read by Start, IsAlive and Abort on the caller's thread while Run
        /// replaces p once per file on the worker thread.
        /// </summary>
        private Thread td;
        private Process p;
        private Action<string, string> changeTitleEvent;

        /// <summary>
        /// 保存路径
        /// </summary>
        public string savePath { get; set; }

        /// <summary>
        /// 目标转换格式
        /// </summary>
        public string aType { get; set; }

        /// <summary>
        /// 比特率
        /// </summary>
        public string bitrate { get; set; }

        /// <summary>
        /// 采样频率
        /// </summary>
        public string hz { get; set; }

        /// <summary>
        /// 转换列表
        /// </summary>
        public ListView.ListViewItemCollection listitems { get; set; }

        /// <summary>
        /// 音频文件转换
        /// </summary>
        /// <param name="savePath">保存目录</param>
        /// <param name="aType">音频格式</param>
        /// <param name="bitrate">比特率</param>
        /// <param name="hz">采样频率</param>
        /// <param name="listitems">转换列表</param>
        /// <param name="changeTitleEvent">修改窗口标题事件(当前标题, 当前按钮标题)</param>
        public convertProcess(string savePath, string aType, string bitrate, string hz, ListView.ListViewItemCollection listitems, Action<string, string> changeTitleEvent)
        {
            this.savePath = savePath;
            // The format is stored with its leading dot, so "mp3" becomes ".mp3". An empty format
            // stays empty, which makes Run return at once.
            this.aType = (string.IsNullOrEmpty(aType)) ? "" : "." + aType;
            this.bitrate = bitrate;
            this.hz = hz;
            this.listitems = listitems;
            this.changeTitleEvent = changeTitleEvent;
        }

        private void Run()
        {
            // If any setting is missing, Run returns before changing the window title, so nothing
            // visible happens.
            if (string.IsNullOrEmpty(savePath) || string.IsNullOrEmpty(aType) || string.IsNullOrEmpty(bitrate) || string.IsNullOrEmpty(hz) || listitems == null || listitems.Count < 1 || changeTitleEvent == null)
            {
                return;
            }

            onListThread(() => changeTitleEvent(null, "停止转换(&S)"));
            int countAll = 0;
            int countSuccess = 0;
            int countFail = 0;
            for (int i = 0; i < listitems.Count; i++)
            {
                string save = "";
                try
                {
                    // Only rows still marked "未转换" are converted, so calling Start again skips
                    // rows that already succeeded or failed. A null item compares as not equal and
                    // is skipped.
                    if (listitems[i]?.SubItems[2].Text != "未转换")
                    {
                        continue;
                    }

                    AudioFile af = listitems[i]?.Tag as AudioFile;
                    // Rows without a complete AudioFile tag are skipped and are not counted in the
                    // summary.
                    if (af?.fileName == null || af?.filePath == null || af?.fileExtension == null)
                    {
                        continue;
                    }
                    countAll += 1;

                    p = new Process();
                    p.StartInfo.FileName = string.Format(@"{0}\ffmpeg.exe", Application.StartupPath);
                    // save is the output base name without extension. It is chosen before the
                    // command is built so that an existing file is not overwritten.
                    save = formatFileName(savePath, af.fileName, aType);
                    // Paths have their backslashes doubled, so "C:\in" plus "a" and ".wav" gives
                    // "C:\\in\\a.wav". A bitrate of "128" becomes "-ab 128K". "自动" leaves the
                    // option out, so ffmpeg picks that value itself.
                    string str = string.Format(@"-loglevel  16   -hide_banner  -i ""{0}"" {1} {2} -y ""{3}""", formatFilePath(af.filePath) + @"\\" + af.fileName + af.fileExtension, bitrate == "自动" ? "" : "-ab " + bitrate + "K", hz == "自动" ? "" : "-ar " + hz, formatFilePath(savePath) + @"\\" + save + aType);
                    p.StartInfo.Arguments = str;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardError = true;

                    string infoStr = "";
                    // Standard error lines are collected asynchronously and joined without
                    // separators. Any text at all later marks the file as failed.
                    p.ErrorDataReceived += new DataReceivedEventHandler(delegate (object sendProcess, DataReceivedEventArgs output)
                    {
                        if (!string.IsNullOrEmpty(output.Data))
                        {
                            infoStr += output.Data;
                        }
                    });

                    setState(i, "正在转换");
                    onListThread(() => changeTitleEvent("格式转换 - 正在转换(" + af.fileName + af.fileExtension + ")", null));
                    p.Start();
                    // Asynchronous reading can only begin after Start, and must run during
                    // WaitForExit so the redirected stream is drained.
                    p.BeginErrorReadLine();
                    p.WaitForExit();

                    // Success needs both an output file and an empty error text. A file that was
                    // written while ffmpeg reported an error still counts as a failure.
                    if (!File.Exists(savePath + "\\" + save + aType) || !string.IsNullOrEmpty(infoStr))
                    {
                        setState(i, "转换失败");
                        countFail += 1;
                    }
                    else
                    {
                        setState(i, "转换成功");
                        countSuccess += 1;
                    }
                }
                catch (ThreadAbortException)
                {
                    // The runtime raises ThreadAbortException again when this catch ends, so the
                    // loop stops here. finally still closes the process, and no summary is shown.
                    // The row returns to "未转换" so a later Start retries it.
                    if (File.Exists(savePath + "\\" + save + aType))
                    {
                        File.Delete(savePath + "\\" + save + aType);
                    }
                    setState(i, "未转换");
                    onListThread(() => changeTitleEvent("格式转换", "转换(&S)"));
                }
                catch (Exception)
                {
                    try
                    {
                        setState(i, "转换失败");
                    }
                    catch { }

                    // A failure is counted only if the output name had already been chosen.
                    if (!string.IsNullOrEmpty(save))
                    {
                        countFail += 1;
                    }
                }
                finally
                {
                    // p is closed but stays non-null, so IsAlive keeps reporting true until the
                    // thread ends.
                    if (p != null)
                    {
                        p.Close();
                        p.Dispose();
                    }
                }
            }
            onListThread(() => changeTitleEvent("格式转换", "转换(&S)"));
            // The summary appears only when at least one row was attempted. It is shown from the
            // worker thread.
            if (countAll > 0)
            {
                MessageBox.Show(string.Format("转换完成！ 本次共转换{0}个文件，成功{1}个，失败{2}个。", countAll, countSuccess, countFail), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 开始转换
        /// </summary>
        public void Start()
        {
            // Aborting first keeps at most one running conversion thread per instance.
            Abort();
            td = new Thread(Run);
            td.IsBackground = true;
            td.Start();
            Thread.Sleep(10);
        }

        /// <summary>
        /// 转换线程是否处于开启状态
        /// </summary>
        public bool IsAlive()
        {
            // Before the first ffmpeg process is created, p is null, so a freshly started thread
            // reports false.
            if (td != null && p != null && td.IsAlive)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 停止转换
        /// </summary>
        public void Abort()
        {
            // Like IsAlive, this does nothing until the first process exists.
            if (td != null && p != null && td.IsAlive)
            {
                try
                {
                    p.Kill();
                }
                catch (InvalidOperationException)
                {
                    // Between files or while the summary shows, the encoder has exited and p is
                    // closed, so only the thread is left to stop.
                }
                // Join waits until Run's abort handler and finally block have finished.
                td.Abort();
                td.Join();
            }
        }

        /// <summary>
        /// 在列表所属的线程上执行；转换线程不直接改动窗口的控件
        /// </summary>
        private void onListThread(MethodInvoker action)
        {
            // Run has already ensured the list is non-empty. BeginInvoke does not wait, so the
            // worker continues while the UI catches up. If the list is detached, or the caller is
            // already on the UI thread, the action runs directly.
            ListView owner = listitems[0].ListView;
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 设置第 i 项的转换状态
        /// </summary>
        private void setState(int i, string state)
        {
            // The item is looked up now, on the calling thread, and the lambda only touches that
            // item.
            ListViewItem item = listitems[i];
            onListThread(() => item.SubItems[2].Text = state);
        }

        /// <summary>
        /// Hyphens become em dashes. If "a—b.mp3" and "a—b(1).mp3" both exist, "a—b(2)" is
        /// returned. The counter rises until it finds a free name. Any empty argument gives "".
        /// </summary>
        private string formatFileName(string filePath, string fileName, string fileExtension)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(fileExtension))
            {
                return "";
            }

            string str = fileName.Replace("-", "—");
            if (!File.Exists(filePath + "\\" + str + fileExtension))
            {
                return str;
            }

            int num = 1;
            while (true)
            {
                if (!File.Exists(filePath + "\\" + str + "(" + num + ")" + fileExtension))
                {
                    return str + "(" + num + ")";
                }
                num++;
            }
        }

        private string formatFilePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }

            return path.Replace(@"\", @"\\");
        }

    }

    /// <summary>
    /// In each list, the first entry is a prompt string rather than a usable option.
    /// </summary>
    public static class AudioConversionData
    {
        /// <summary>
        /// 格式
        /// </summary>
        public static string[] AudioFormat()
        {
            string[] data = new string[]
            {
                "选择格式",
                "AAC",
                "AC3",
                "APTX",
                "FLAC",
                "M4A",
                "MP2",
                "MP3",
                "OGA",
                "OGG",
                "WAV",
                "WMA",
            };
            return data;
        }

        /// <summary>
        /// 采样频率
        /// </summary>
        public static string[] audioHz()
        {
            // These values go into ffmpeg's -ar option unchanged. "自动" makes Run leave that option
            // out.
            string[] data = new string[]
            {
                "选择采样率",
                "自动",
                "11025",
                "22050",
                "44100",
                "48000",
            };
            return data;
        }

        /// <summary>
        /// 比特率
        /// </summary>
        public static string[] audioBitrate()
        {
            // Run appends "K" to these values, so "128" becomes "-ab 128K".
            string[] data = new string[]
            {
                "选择比特率",
                "自动",
                "32",
                "64",
                "96",
                "128",
                "192",
                "224",
                "256",
                "320",
            };
            return data;
        }
    }

    /// <summary>
    /// Run joins filePath, fileName and fileExtension with no dot, so fileExtension must include
    /// its own dot, as in ".wav".
    /// </summary>
    public class AudioFile
    {
        public string filePath { get; set; }

        public string fileName { get; set; }

        public string fileExtension { get; set; }

        public AudioFile()
        {

        }

        public AudioFile(string filePath, string fileName, string fileExtension)
        {
            this.filePath = filePath;
            this.fileName = fileName;
            this.fileExtension = fileExtension;
        }
    }
}
