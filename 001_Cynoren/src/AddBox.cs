/*
 * Collects a download address, a save folder and an optional file name, then registers a task
 * through the shared DownloadBox.dlf. OK rejects a blank address or folder, stores the id returned
 * by AddDown, sets DialogResult.OK and closes. Cancel closes through the form's CancelButton,
 * which leaves id null.
 */
using System;
using System.Windows.Forms;

namespace Cynoren {
    /// <summary>
    /// 新建下载任务对话框
    /// </summary>
    public partial class AddBox : Form {
        /// <summary>
        /// 添加的任务ID，未添加时为 null
        /// </summary>
        public int? id;
        public AddBox(DownloadBox owner) {
            InitializeComponent();
            // StartPosition is CenterParent, so the owner is the window the dialog centres over.
            Owner = owner;
        }
        /// <summary>
        /// 浏览保存位置
        /// </summary>
        private void buttonBrowse_Click(object sender,EventArgs e) {
            using(FolderBrowserDialog dlg = new FolderBrowserDialog()) {
                // Opens the browser at the folder already typed. If the browser is cancelled, the
                // text stays unchanged.
                dlg.SelectedPath = textDir.Text;
                if(dlg.ShowDialog() == DialogResult.OK) {
                    textDir.Text = dlg.SelectedPath;
                }
            }
        }
        /// <summary>
        /// 确定：添加任务
        /// </summary>
        private void buttonOK_Click(object sender,EventArgs e) {
            // Trim makes a whitespace-only entry count as empty. The file name is never checked
            // and may be empty.
            if(string.IsNullOrEmpty(textUrl.Text.Trim())) {
                MessageBox.Show("请输入下载地址！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                textUrl.Focus();
                return;
            }
            if(string.IsNullOrEmpty(textDir.Text.Trim())) {
                MessageBox.Show("请选择保存位置！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                textDir.Focus();
                return;
            }
            // id is set before DialogResult, so a caller that sees OK can read it.
            id = DownloadBox.dlf.AddDown(textUrl.Text.Trim(),textDir.Text.Trim(),textName.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
