namespace KeyboardHookNet
{
    partial class KeyboardHookBox
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxKey5 = new System.Windows.Forms.ComboBox();
            this.buttonRestoreDefault = new System.Windows.Forms.Button();
            this.buttonOkNoClose = new System.Windows.Forms.Button();
            this.comboBoxKey1 = new System.Windows.Forms.ComboBox();
            this.comboBoxKey2 = new System.Windows.Forms.ComboBox();
            this.comboBoxKey3 = new System.Windows.Forms.ComboBox();
            this.comboBoxKey4 = new System.Windows.Forms.ComboBox();
            this.checkBoxUnifiedLeftAndRightFunctionKeys = new System.Windows.Forms.CheckBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonOverallLocal = new System.Windows.Forms.RadioButton();
            this.radioButtonLocal = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxKey5
            // 
            this.comboBoxKey5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKey5.FormattingEnabled = true;
            this.comboBoxKey5.Location = new System.Drawing.Point(326, 130);
            this.comboBoxKey5.Name = "comboBoxKey5";
            this.comboBoxKey5.Size = new System.Drawing.Size(80, 20);
            this.comboBoxKey5.TabIndex = 10;
            this.comboBoxKey5.SelectedIndexChanged += new System.EventHandler(this.comboBoxKey_SelectedIndexChanged);
            // 
            // buttonRestoreDefault
            // 
            this.buttonRestoreDefault.Location = new System.Drawing.Point(301, 308);
            this.buttonRestoreDefault.Name = "buttonRestoreDefault";
            this.buttonRestoreDefault.Size = new System.Drawing.Size(105, 25);
            this.buttonRestoreDefault.TabIndex = 15;
            this.buttonRestoreDefault.Text = "恢复默认设置(&R)";
            this.buttonRestoreDefault.UseVisualStyleBackColor = true;
            this.buttonRestoreDefault.Click += new System.EventHandler(this.buttonRestoreDefault_Click);
            // 
            // buttonOkNoClose
            // 
            this.buttonOkNoClose.Location = new System.Drawing.Point(301, 264);
            this.buttonOkNoClose.Name = "buttonOkNoClose";
            this.buttonOkNoClose.Size = new System.Drawing.Size(105, 23);
            this.buttonOkNoClose.TabIndex = 15;
            this.buttonOkNoClose.Text = "确定应用(&Y)";
            this.buttonOkNoClose.UseVisualStyleBackColor = true;
            this.buttonOkNoClose.Click += new System.EventHandler(this.buttonOkNoClose_Click);
            // 
            // comboBoxKey1
            // 
            this.comboBoxKey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKey1.FormattingEnabled = true;
            this.comboBoxKey1.Location = new System.Drawing.Point(326, 10);
            this.comboBoxKey1.Name = "comboBoxKey1";
            this.comboBoxKey1.Size = new System.Drawing.Size(80, 20);
            this.comboBoxKey1.TabIndex = 2;
            this.comboBoxKey1.SelectedIndexChanged += new System.EventHandler(this.comboBoxKey_SelectedIndexChanged);
            // 
            // comboBoxKey2
            // 
            this.comboBoxKey2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKey2.FormattingEnabled = true;
            this.comboBoxKey2.Location = new System.Drawing.Point(326, 40);
            this.comboBoxKey2.Name = "comboBoxKey2";
            this.comboBoxKey2.Size = new System.Drawing.Size(80, 20);
            this.comboBoxKey2.TabIndex = 4;
            this.comboBoxKey2.SelectedIndexChanged += new System.EventHandler(this.comboBoxKey_SelectedIndexChanged);
            // 
            // comboBoxKey3
            // 
            this.comboBoxKey3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKey3.FormattingEnabled = true;
            this.comboBoxKey3.Location = new System.Drawing.Point(326, 70);
            this.comboBoxKey3.Name = "comboBoxKey3";
            this.comboBoxKey3.Size = new System.Drawing.Size(80, 20);
            this.comboBoxKey3.TabIndex = 6;
            this.comboBoxKey3.SelectedIndexChanged += new System.EventHandler(this.comboBoxKey_SelectedIndexChanged);
            // 
            // comboBoxKey4
            // 
            this.comboBoxKey4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKey4.FormattingEnabled = true;
            this.comboBoxKey4.Location = new System.Drawing.Point(326, 100);
            this.comboBoxKey4.Name = "comboBoxKey4";
            this.comboBoxKey4.Size = new System.Drawing.Size(80, 20);
            this.comboBoxKey4.TabIndex = 8;
            this.comboBoxKey4.SelectedIndexChanged += new System.EventHandler(this.comboBoxKey_SelectedIndexChanged);
            // 
            // checkBoxUnifiedLeftAndRightFunctionKeys
            // 
            this.checkBoxUnifiedLeftAndRightFunctionKeys.AutoSize = true;
            this.checkBoxUnifiedLeftAndRightFunctionKeys.Font = new System.Drawing.Font("宋体", 10F);
            this.checkBoxUnifiedLeftAndRightFunctionKeys.Location = new System.Drawing.Point(282, 222);
            this.checkBoxUnifiedLeftAndRightFunctionKeys.Name = "checkBoxUnifiedLeftAndRightFunctionKeys";
            this.checkBoxUnifiedLeftAndRightFunctionKeys.Size = new System.Drawing.Size(124, 18);
            this.checkBoxUnifiedLeftAndRightFunctionKeys.TabIndex = 14;
            this.checkBoxUnifiedLeftAndRightFunctionKeys.Text = "统一左右功能键";
            this.checkBoxUnifiedLeftAndRightFunctionKeys.UseVisualStyleBackColor = true;
            this.checkBoxUnifiedLeftAndRightFunctionKeys.Click += new System.EventHandler(this.checkBoxUnifiedLeftAndRightFunctionKeys_Click);
            // 
            // listView1
            // 
            this.listView1.AccessibleName = "功能";
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(1, 1);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(250, 340);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.Enter += new System.EventHandler(this.listView1_Enter);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "功能";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "热键";
            this.columnHeader2.Width = 140;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(268, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "按键1:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "按键2:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(268, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "按键3:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(268, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "按键4:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(268, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "按键5:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonOverallLocal);
            this.groupBox1.Controls.Add(this.radioButtonLocal);
            this.groupBox1.Location = new System.Drawing.Point(270, 156);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(136, 51);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "生效模式";
            // 
            // radioButtonOverallLocal
            // 
            this.radioButtonOverallLocal.AutoSize = true;
            this.radioButtonOverallLocal.Location = new System.Drawing.Point(83, 20);
            this.radioButtonOverallLocal.Name = "radioButtonOverallLocal";
            this.radioButtonOverallLocal.Size = new System.Drawing.Size(47, 16);
            this.radioButtonOverallLocal.TabIndex = 14;
            this.radioButtonOverallLocal.TabStop = true;
            this.radioButtonOverallLocal.Text = "全局";
            this.radioButtonOverallLocal.UseVisualStyleBackColor = true;
            // 
            // radioButtonLocal
            // 
            this.radioButtonLocal.AutoSize = true;
            this.radioButtonLocal.Location = new System.Drawing.Point(21, 20);
            this.radioButtonLocal.Name = "radioButtonLocal";
            this.radioButtonLocal.Size = new System.Drawing.Size(47, 16);
            this.radioButtonLocal.TabIndex = 13;
            this.radioButtonLocal.TabStop = true;
            this.radioButtonLocal.Text = "局部";
            this.radioButtonLocal.UseVisualStyleBackColor = true;
            this.radioButtonLocal.CheckedChanged += new System.EventHandler(this.radioButtonLocal_CheckedChanged);
            // 
            // KeyboardHookBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 346);
            this.Controls.Add(this.checkBoxUnifiedLeftAndRightFunctionKeys);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.comboBoxKey4);
            this.Controls.Add(this.comboBoxKey3);
            this.Controls.Add(this.comboBoxKey2);
            this.Controls.Add(this.comboBoxKey1);
            this.Controls.Add(this.buttonOkNoClose);
            this.Controls.Add(this.buttonRestoreDefault);
            this.Controls.Add(this.comboBoxKey5);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "KeyboardHookBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置热键";
            this.Load += new System.EventHandler(this.KeyboardHookBox_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyboardHookBox_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxKey5;
        private System.Windows.Forms.Button buttonRestoreDefault;
        private System.Windows.Forms.Button buttonOkNoClose;
        private System.Windows.Forms.ComboBox comboBoxKey1;
        private System.Windows.Forms.ComboBox comboBoxKey2;
        private System.Windows.Forms.ComboBox comboBoxKey3;
        private System.Windows.Forms.ComboBox comboBoxKey4;
        private System.Windows.Forms.CheckBox checkBoxUnifiedLeftAndRightFunctionKeys;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonOverallLocal;
        private System.Windows.Forms.RadioButton radioButtonLocal;
    }
}
