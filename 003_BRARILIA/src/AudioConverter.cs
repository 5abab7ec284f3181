/*
 * Runs a form that collects audio files into a list, lets the user pick an output format, bitrate,
 * sample rate and save folder, and hands all of that to a convertProcess kept in the field cp.
 * init fills the three combo boxes and the open-dialog filter from AudioConversionData. The load
 * event shows the file dialog at once, and loadFiles turns the chosen paths into list rows, each
 * tagged with an AudioFile. While cp reports IsAlive, loading, list keys and the context menu are
 * blocked, the convert button aborts instead of starting, and closing asks first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BRARILIA {
    public partial class AudioConverter : Form {
        // 转换进程类
        convertProcess cp;

        /// <summary>
        /// init must come after InitializeComponent, because it fills controls that method creates.
        /// </summary>
        public AudioConverter() {
            InitializeComponent();
            init();
        }

        // 初始化数据
        private void init() {
            // 格式初始化
            string[] formartList = AudioConversionData.AudioFormat();
            // A null or empty format list leaves the format box empty and the dialog with no
            // filter or starting folder; the same guard repeats for bitrate and sample rate.
            if (formartList != null && formartList.Length > 0) {
                this.outAudioFormatComboBox.Items.AddRange(formartList);
                // If "MP3" is not in the list, IndexOf gives -1, which leaves nothing selected.
                this.outAudioFormatComboBox.SelectedIndex = this.outAudioFormatComboBox.Items.IndexOf("MP3");

                // Formats are joined into one wildcard pattern; for a list {"MP3","WAV"} this
                // gives "*.MP3;*.WAV", and the next line puts it into a filter with an audio entry
                // and an all-files entry.
                String extensionList = "*." + String.Join(";*.", formartList,0,formartList.Length);
                extensionList = String.Format("音频文件({0})|{1}|所有文件(*.*)|*.*",extensionList,extensionList);
                this.openFileDialog1.Filter = extensionList;

                this.openFileDialog1.InitialDirectory = "D:\\QEDownloads";
            }

            // 比特率初始化
            string[] bitrateList = AudioConversionData.audioBitrate();
            if (bitrateList != null && bitrateList.Length > 0) {
                this.outAudioBitrateComboBox.Items.AddRange(bitrateList);
                // When no entry equals 自动, nothing is selected and convertButton_Click refuses to
                // start until the user picks one.
                this.outAudioBitrateComboBox.SelectedIndex = this.outAudioBitrateComboBox.Items.IndexOf("自动");
            }

            // 采样率初始化
            string[] hzList = AudioConversionData.audioHz();
            if (hzList != null && hzList.Length > 0) {
                this.outAudioHzComboBox.Items.AddRange(hzList);
                this.outAudioHzComboBox.SelectedIndex = this.outAudioHzComboBox.Items.IndexOf("自动");
            }

            // listview初始化
            this.listView1.setColumns(
                listView1.arrayToColumns(new string[,]{
                    {"文件名","300"},
                    {"地址","150"},
                    {"状态","60"}
                })
            );
        }

        // 窗口载入事件
        private void AudioConverter_Load(object sender, EventArgs e) {
            // 处理用户取消文件载入事件
            if ( DialogResult.OK != this.openFileDialog1.ShowDialog() ) {
                // Close does not leave this method; the code below still runs, and with no chosen
                // files loadFiles returns at its first check.
                this.Close();
            }

            // 设置默认保存地址
            if ( !String.IsNullOrEmpty(this.openFileDialog1.FileName) ) {
                // FileName is the first selected file. Its folder becomes the default save folder,
                // or the fixed folder when the name has no separator.
                var x = this.openFileDialog1.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                this.savePathTextBox.Text = x == -1 ? "D:\\QEDownloads" : this.openFileDialog1.FileName.Substring(0, x);
            }

            // 载入文件
            this.loadFiles();
        }

        // 文件载入
        private void loadFiles() {
            // 检测文件有效性
            if ( this.openFileDialog1.FileNames.Length < 1 ) {
                return;
            }

            // 已载入的文件
            List<AudioFile> existedFile = new List<AudioFile>();
            // Rows already in the list are gathered once, before the loop, so new files are
            // compared only against rows that existed when this call began.
            for ( int i = 0 ; i < this.listView1.Items.Count; i++ ) {
                if ( this.listView1.Items[i]?.Tag is AudioFile item ) {
                    existedFile.Add(item);
                }
            }

            foreach (var fileName in this.openFileDialog1.FileNames) {
                try {
                    // 拆分全路径
                    int dot = fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    // A name without a separator makes Substring throw here, and the catch below
                    // skips that file.
                    string path = fileName.Substring(0, dot);

                    // 拆分文件名
                    string name = fileName.Substring(dot+1,fileName.Length-dot-1);

                    // 拆分扩展名
                    dot = name.LastIndexOf(".");
                    // Trace for "C:\music\a.mp3": path "C:\music", name "a.mp3", ext ".mp3", then
                    // name "a". A name with no dot makes LastIndexOf return -1 and Substring
                    // throw, so the catch skips that file.
                    string ext = name.Substring(dot, name.Length - dot);

                    // 拆分纯文件名
                    name = name.Substring(0, dot);
                    // A file such as ".mp3" ends up with an empty name and is skipped here.
                    if ( String.IsNullOrEmpty(path) || String.IsNullOrEmpty(name) || String.IsNullOrEmpty(ext) ) {
                        continue;
                    }
                    // 创建音频对象
                    AudioFile audioFile = new AudioFile(
                        filePath: path,
                        fileName: name,
                        fileExtension: ext
                    );

                    // 跳过已有文件
                    if ( existedFile.FindIndex(f =>
                        f?.filePath == audioFile.filePath
                        && f?.fileName == audioFile.fileName
                        && f?.fileExtension == audioFile.fileExtension
                    ) > -1 ) {
                        // A duplicate means equal folder, base name and extension, compared as
                        // exact, case-sensitive strings.
                        continue;
                    }

                    // 创建listview中的显示item
                    var item = new ListViewItem();
                    item.Text = audioFile.fileName + audioFile.fileExtension;
                    // The Tag is what the scan for existing rows reads back, and the whole item
                    // collection is later passed to convertProcess.
                    item.Tag = audioFile; // 绑定音频数据对象
                    item.SubItems.Add(audioFile.filePath);
                    item.SubItems.Add(("未转换"));

                    //插入item
                    this.listView1.Items.Add(item);

                } catch {
                    // An exception for one path skips only that file; the rest of the selection
                    // still loads.
                    continue;
                }
            }

            // 初始选择第一个
            if ( this.listView1.Items.Count > 0 && existedFile.Count < 1 ) {
                // The first row is selected only when the list was empty before this load, so
                // adding to an existing list leaves the current selection alone.
                this.listView1.Items[0].Selected = true;
                this.listView1.Items[0].Focused = true;
            }
        }

        // 浏览文件夹按钮点击事件
        private void browsePathButton_Click(object sender, EventArgs e) {
            // The local dialog hides the openFileDialog1 field of the same name inside this block;
            // the field is not touched.
            using ( FolderBrowserDialog openFileDialog1 = new FolderBrowserDialog() ) {
                if ( DialogResult.OK == openFileDialog1.ShowDialog() ) {
                    this.savePathTextBox.Text = openFileDialog1.SelectedPath;
                }
            }
        }

        // 清空列表菜单项点击事件
        private void ClearAudioFilesToolStripMenuItem_Click(object sender, EventArgs e) {
            // 提示用户确认删除
            var result = MessageBox.Show("确定要清空所有文件吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if ( DialogResult.Yes != result ) {
                return;
            }
            // Clearing also drops every AudioFile tag, so the next load treats each file as new.
            this.listView1.Items.Clear();
        }

        // 删除列表菜单项点击事件
        private void delAudioFileToolStripMenuItem_Click(object sender, EventArgs e) {
            // Works on the focused row, not on the selection; with no focused row nothing happens.
            var lItem = this.listView1.FocusedItem;
            if ( lItem == null ) {
                return;
            }

            this.listView1.Items.Remove(lItem);
            // After removal, if the list reports another focused row it is selected too, so
            // repeated Delete presses keep removing rows.
            if ( this.listView1.FocusedItem != null ) {
                this.listView1.FocusedItem.Selected = true;
            }
        }

        // 转换按钮
        private void convertButton_Click(object sender, EventArgs e) {
            // 监检测是否有正在转换的进程
            if ( cp == null || !cp.IsAlive() ) {

                // 检测文件有效性
                if ( this.listView1.Items.Count < 1 ) {
                    MessageBox.Show("请选择需要转换的文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.listView1.Focus();
                    return;
                }
                // 检测转换状态配置
                if ( this.outAudioFormatComboBox.SelectedIndex < 1 ) {
                    // SelectedIndex below 1 covers both no selection (-1) and the first entry (0),
                    // so only entries from the second one on pass; the bitrate and sample-rate
                    // checks apply the same rule.
                    MessageBox.Show("请选择目标文件的格式", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.outAudioFormatComboBox.Focus();
                    return;
                }
                if ( this.outAudioBitrateComboBox.SelectedIndex < 1 ) {
                    MessageBox.Show("请选择目标文件的比特率", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.outAudioBitrateComboBox.Focus();
                    return;
                }
                if ( this.outAudioHzComboBox.SelectedIndex < 1 ) {
                    MessageBox.Show("请选择目标文件的采样率", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.outAudioHzComboBox.Focus();
                    return;
                }
                // 检测保存目录有效性
                if ( !System.IO.Directory.Exists(this.savePathTextBox.Text?.Trim()) ) {
                    // Directory.Exists returns false for null or empty text, so an empty box is
                    // rejected here as well.
                    MessageBox.Show("保存目录无效，请重新选择。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.savePathTextBox.Focus();
                    return;
                }

                // 开启新的进程
                cp = new convertProcess(
                    this.savePathTextBox.Text,
                    this.outAudioFormatComboBox.Text,
                    this.outAudioBitrateComboBox.Text,
                    this.outAudioHzComboBox.Text,
                    this.listView1.Items,
                    (ft,bt) => {
                        // The callback changes the window title when ft is non-empty and the
                        // button text when bt is non-empty; an empty value leaves that one as it
                        // was.
                        if (!String.IsNullOrEmpty(ft)) {
                            this.Text = ft;
                        }
                        if ( !String.IsNullOrEmpty(bt) ) {
                            this.convertButton.Text = bt;
                        }
                    }
                );
                // cp is replaced only when no earlier process is alive, so conversions run one at
                // a time through cp.
                cp.Start();

                // 窗口控制权重置
                this.Focus();
                this.convertButton.Focus();

            } else {
                // 中断进程
                cp.Abort();

                // 窗口控制权重置
                this.Focus();
                // The same button thus starts a conversion and, while cp is alive, stops it; focus
                // is reset the same way in both branches.
                this.convertButton.Focus();
            }
        }

        // 载入按钮点击事件
        private void loadFileButton_Click(object sender, EventArgs e) {
            // 检测是否有正在转换的进程
            if ( cp != null && cp.IsAlive() ) {
                return;
            }

            // 处理用户取消文件载入事件
            if ( DialogResult.OK != this.openFileDialog1.ShowDialog() ) {
                return;
            }

            // 载入文件
            this.loadFiles();
        }

        // 上下文菜单栏显示前事件
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // 转换中关闭菜单
            if ( this.listView1.SelectedItems.Count < 1
                || (cp != null && cp.IsAlive())
            ) {
                // The menu opens only with at least one selected row and no running conversion, so
                // its delete and clear items cannot be reached from it during conversion.
                e.Cancel = true;
                return;
            }
        }

        // 列表按键事件
        private void listView1_KeyDown(object sender, KeyEventArgs e) {
            // 转换时关闭按键功能
            if ( cp != null && cp.IsAlive() ) {
                return;
            }

            // Delete removes the focused row and Shift+Delete clears the whole list after
            // confirmation; SuppressKeyPress keeps the key from reaching the list view.
            if ( !e.Shift && e.KeyCode == Keys.Delete ) {
                e.SuppressKeyPress = true;
                this.delAudioFileToolStripMenuItem_Click(null, EventArgs.Empty);
                return;
            }

            if ( e.Shift && e.KeyCode == Keys.Delete ) {
                e.SuppressKeyPress = true;
                this.ClearAudioFilesToolStripMenuItem_Click(null, EventArgs.Empty);
                return;
            }
        }

        // 窗口关闭前事件
        private void AudioConverter_FormClosing(object sender, FormClosingEventArgs e) {
            if ( cp == null || !cp.IsAlive() ) {
                e.Cancel = false;
                return;
            }
            
            // 二次检测
            var result = MessageBox.Show("转换还未完成哦！是否确实要退出转换？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.None);
            if ( DialogResult.Yes != result ) {
                // Answering No keeps the window open and the conversion running.
                e.Cancel = true;
                return;
            }
            // Answering Yes stops the conversion before the window goes.
            cp.Abort();
            e.Cancel = false;
        }

        // 窗口按键事件
        private void AudioConverter_KeyDown(object sender, KeyEventArgs e) {
            var keyCode = e.KeyCode;
            if ( Keys.Escape == keyCode ) {
                e.SuppressKeyPress = true;
                // KeyPreview is set on this form, so Escape reaches here even when a child control
                // has focus; Close then goes through AudioConverter_FormClosing and its
                // confirmation.
                this.Close();
            }
        }
    }
}
