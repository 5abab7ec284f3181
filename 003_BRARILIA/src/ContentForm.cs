/*
 * Shows a small window with a title and text in a rich text box, closing on Escape and passing
 * clicked links to Form1.mainForm.openBrowser.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BRARILIA
{
    public partial class ContentForm : Form
    {
        /// <summary>
        /// The text box gets the same width and height as the form, and readOnly defaults to true.
        /// </summary>
        public ContentForm(string title,string content,int width=300,int height=300,bool readOnly=true)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
            this.Text = title;
            this.richTextBox1.Width = width;
            this.richTextBox1.Height = height;
            this.richTextBox1.Text = content;
            this.richTextBox1.ReadOnly = readOnly;
        }

        private void ContentForm_KeyDown(object sender, KeyEventArgs e){
            if ( e.KeyCode == Keys.Escape ) {
                this.Close();
            }
        }

        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e) {
            Form1.mainForm.openBrowser(e.LinkText);
        }
    }
}
