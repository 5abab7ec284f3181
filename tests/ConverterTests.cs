using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRARILIA;
using Xunit;

namespace Tests
{
    public class ConverterTests
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
        private readonly ListView view = new ListView();

        public ConverterTests()
        {
            Directory.CreateDirectory(dir);
        }

        private void Add(string name, string ext)
        {
            var item = new ListViewItem(name + ext) { Tag = new AudioFile(dir, name, ext) };
            item.SubItems.Add(dir);
            item.SubItems.Add("未转换");
            view.Items.Add(item);
        }

        private string[] States => view.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();

        /// <summary>Converts the list and closes the summary message the run ends with.</summary>
        private string Convert(string format)
        {
            string title = null;
            var cp = new convertProcess(dir, format, "128", "自动", view.Items, (t, b) => { if (t != null && t.Contains("(")) title = t; });
            cp.Start();
            for (int i = 0; i < 1500 && (cp.IsAlive() || States.Any(s => s == "未转换" || s == "正在转换")); i++)
            {
                Thread.Sleep(20);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name.Contains("MessageBox")) f.Invoke((MethodInvoker)f.Close);
            }
            return title;
        }

        [Fact]
        public void ConvertsWavToMp3AndAFileThatFailsEndsFailed()
        {
            Wav.Write(Path.Combine(dir, "节目-1.wav"), 1);
            File.WriteAllText(Path.Combine(dir, "broken.wav"), "not audio");
            Add("节目-1", ".wav");
            Add("broken", ".wav");

            Assert.StartsWith("格式转换 - 正在转换(", Convert("MP3"));
            Assert.Equal(new[] { "转换成功", "转换失败" }, States);
            Assert.True(new FileInfo(Path.Combine(dir, "节目—1.MP3")).Length > 0);
            Assert.False(File.Exists(Path.Combine(dir, "broken.MP3")));

            // A second run skips the rows already done; a name that exists gets a counter.
            Add("节目-1", ".wav");
            Convert("MP3");
            Assert.Equal(new[] { "转换成功", "转换失败", "转换成功" }, States);
            Assert.True(File.Exists(Path.Combine(dir, "节目—1(1).MP3")));
        }
    }
}
