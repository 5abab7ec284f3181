namespace BRARILIA {
    partial class AudioConverter {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.savePathTextBox = new System.Windows.Forms.TextBox();
            this.browsePathButton = new System.Windows.Forms.Button();
            this.convertButton = new System.Windows.Forms.Button();
            this.outAudioFormatComboBox = new System.Windows.Forms.ComboBox();
            this.outAudioBitrateComboBox = new System.Windows.Forms.ComboBox();
            this.outAudioHzComboBox = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delAudioFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearAudioFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFileButton = new System.Windows.Forms.Button();
            this.listView1 = new Skyfunctions.MSListView();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "文件名";
            this.columnHeader1.Width = 67;
            // 
            // savePathTextBox
            // 
            this.savePathTextBox.AccessibleName = "保存路径";
            this.savePathTextBox.Location = new System.Drawing.Point(280, 20);
            this.savePathTextBox.Name = "savePathTextBox";
            this.savePathTextBox.Size = new System.Drawing.Size(100, 21);
            this.savePathTextBox.TabIndex = 10;
            // 
            // browsePathButton
            // 
            this.browsePathButton.Location = new System.Drawing.Point(280, 250);
            this.browsePathButton.Name = "browsePathButton";
            this.browsePathButton.Size = new System.Drawing.Size(75, 20);
            this.browsePathButton.TabIndex = 11;
            this.browsePathButton.Text = "浏览";
            this.browsePathButton.UseVisualStyleBackColor = true;
            this.browsePathButton.Click += new System.EventHandler(this.browsePathButton_Click);
            // 
            // convertButton
            // 
            this.convertButton.Location = new System.Drawing.Point(366, 20);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new System.Drawing.Size(75, 23);
            this.convertButton.TabIndex = 12;
            this.convertButton.Text = "转换(&S)";
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            // 
            // outAudioFormatComboBox
            // 
            this.outAudioFormatComboBox.AccessibleName = "格式";
            this.outAudioFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outAudioFormatComboBox.FormattingEnabled = true;
            this.outAudioFormatComboBox.Location = new System.Drawing.Point(251, 20);
            this.outAudioFormatComboBox.Name = "outAudioFormatComboBox";
            this.outAudioFormatComboBox.Size = new System.Drawing.Size(120, 20);
            this.outAudioFormatComboBox.TabIndex = 4;
            // 
            // outAudioBitrateComboBox
            // 
            this.outAudioBitrateComboBox.AccessibleName = "比特率";
            this.outAudioBitrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outAudioBitrateComboBox.FormattingEnabled = true;
            this.outAudioBitrateComboBox.Location = new System.Drawing.Point(230, 150);
            this.outAudioBitrateComboBox.Name = "outAudioBitrateComboBox";
            this.outAudioBitrateComboBox.Size = new System.Drawing.Size(120, 20);
            this.outAudioBitrateComboBox.TabIndex = 6;
            // 
            // outAudioHzComboBox
            // 
            this.outAudioHzComboBox.AccessibleName = "采样率";
            this.outAudioHzComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outAudioHzComboBox.FormattingEnabled = true;
            this.outAudioHzComboBox.Location = new System.Drawing.Point(230, 300);
            this.outAudioHzComboBox.Name = "outAudioHzComboBox";
            this.outAudioHzComboBox.Size = new System.Drawing.Size(120, 20);
            this.outAudioHzComboBox.TabIndex = 8;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "上下文";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delAudioFileToolStripMenuItem,
            this.ClearAudioFilesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // delAudioFileToolStripMenuItem
            // 
            this.delAudioFileToolStripMenuItem.Name = "delAudioFileToolStripMenuItem";
            this.delAudioFileToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.delAudioFileToolStripMenuItem.Text = "删除(&D)";
            this.delAudioFileToolStripMenuItem.Click += new System.EventHandler(this.delAudioFileToolStripMenuItem_Click);
            // 
            // ClearAudioFilesToolStripMenuItem
            // 
            this.ClearAudioFilesToolStripMenuItem.Name = "ClearAudioFilesToolStripMenuItem";
            this.ClearAudioFilesToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.ClearAudioFilesToolStripMenuItem.Text = "清空(&C)";
            this.ClearAudioFilesToolStripMenuItem.Click += new System.EventHandler(this.ClearAudioFilesToolStripMenuItem_Click);
            // 
            // loadFileButton
            // 
            this.loadFileButton.Location = new System.Drawing.Point(180, 20);
            this.loadFileButton.Name = "loadFileButton";
            this.loadFileButton.Size = new System.Drawing.Size(75, 23);
            this.loadFileButton.TabIndex = 2;
            this.loadFileButton.Text = "载入文件(&L)";
            this.loadFileButton.UseVisualStyleBackColor = true;
            this.loadFileButton.Click += new System.EventHandler(this.loadFileButton_Click);
            // 
            // listView1
            // 
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(20, 20);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(360, 150);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // AudioConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 323);
            this.Controls.Add(this.loadFileButton);
            this.Controls.Add(this.outAudioHzComboBox);
            this.Controls.Add(this.outAudioBitrateComboBox);
            this.Controls.Add(this.outAudioFormatComboBox);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.browsePathButton);
            this.Controls.Add(this.savePathTextBox);
            this.Controls.Add(this.listView1);
            this.KeyPreview = true;
            this.Name = "AudioConverter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "格式转换";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AudioConverter_FormClosing);
            this.Load += new System.EventHandler(this.AudioConverter_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AudioConverter_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Skyfunctions.MSListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox savePathTextBox;
        private System.Windows.Forms.Button browsePathButton;
        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.ComboBox outAudioFormatComboBox;
        private System.Windows.Forms.ComboBox outAudioBitrateComboBox;
        private System.Windows.Forms.ComboBox outAudioHzComboBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem delAudioFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearAudioFilesToolStripMenuItem;
        private System.Windows.Forms.Button loadFileButton;
    }
}
