/*
 * Exercises the batch audio conversion end to end. Each test writes source files into its own
 * temporary folder and lists them as rows whose third column holds the conversion state. It then
 * starts a convertProcess over those rows and checks the states and output files. Convert pumps
 * the message loop while the run works, so that calls marshalled to a window thread and the
 * closing message box can proceed. The last test drives the AudioConverter window through
 * reflection on its private fields and handlers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRARILIA;
using Xunit;

namespace Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a folder of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
        private readonly ListView view = new ListView();

        public ConverterTests()
        {
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Rows carry the source file in Tag and show name plus extension, folder and the initial
        /// state; the optional list lets the window test add the row to the window's own list.
        /// </summary>
        private ListViewItem Add(string name, string ext, ListView list = null)
        {
            var item = new ListViewItem(name + ext) { Tag = new AudioFile(dir, name, ext) };
            item.SubItems.Add(dir);
            item.SubItems.Add("未转换");
            return (list ?? view).Items.Add(item);
        }

        private string[] States => view.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();

        /// <summary>Converts the list and closes the summary message the run ends with.</summary>
        private string Convert(string format)
        {
            string title = null;
            // Only titles containing a parenthesis are kept, so the last progress title survives
            // any plain title that follows it.
            var cp = new convertProcess(dir, format, "128", "自动", view.Items, (t, b) => { if (t != null && t.Contains("(")) title = t; });
            cp.Start();
            // Gives up after 1500 × 20 ms, about 30 seconds, and otherwise waits while the run is
            // alive or any row still shows a pending or running state.
            for (int i = 0; i < 1500 && (cp.IsAlive() || States.Any(s => s == "未转换" || s == "正在转换")); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
                // The open forms are copied first because closing one changes the collection being
                // enumerated.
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
            // A source name with an ASCII hyphen, 节目-1, is expected as 节目—1 in the output, with
            // the format text as the extension.
            Assert.True(new FileInfo(Path.Combine(dir, "节目—1.MP3")).Length > 0);
            Assert.False(File.Exists(Path.Combine(dir, "broken.MP3")));

            // A second run skips the rows already done; a name that exists gets a counter.
            Add("节目-1", ".wav");
            Convert("MP3");
            // The rows from the first run keep their states, and only the new row changes.
            Assert.Equal(new[] { "转换成功", "转换失败", "转换成功" }, States);
            Assert.True(File.Exists(Path.Combine(dir, "节目—1(1).MP3")));
        }

        [Fact]
        public void RowsInAWindowChangeOnTheWindowsOwnThread()
        {
            Wav.Write(Path.Combine(dir, "节目.wav"), 1);
            Add("节目", ".wav");
            using (var window = new Form())
            {
                window.Controls.Add(view);
                window.Show();
                // With this static flag on, touching a row's control from a worker thread throws,
                // so success shows the updates went through the window's thread; finally turns it
                // off again so that it does not affect other tests.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Convert("MP3");
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
            }
            Assert.Equal(new[] { "转换成功" }, States);
        }

        [Fact]
        public void StoppingAfterTheLastFileEndsTheRun()
        {
            Wav.Write(Path.Combine(dir, "节目.wav"), 1);
            Add("节目", ".wav");
            // The run is held where its last encoder is closed and the summary comes next.
            var reached = new ManualResetEventSlim();
            // The callback blocks forever on the plain title, so Abort below must end the run
            // while it is held there.
            var cp = new convertProcess(dir, "MP3", "128", "自动", view.Items, (t, b) => { if (t == "格式转换") { reached.Set(); Thread.Sleep(Timeout.Infinite); } });
            cp.Start();
            Assert.True(reached.Wait(30000));
            cp.Abort();
            Assert.False(cp.IsAlive());
            Assert.Equal(new[] { "转换成功" }, States);
        }

        [Fact]
        public void ClosingTheWindowWithYesStopsTheConversion()
        {
            // ffmpeg waits on a pipe that nobody writes, so the conversion runs until it is stopped.
            Process.Start("mkfifo", Path.Combine(dir, "节目.wav")).WaitForExit();
            using (var converter = new AudioConverter())
            {
                // Members are found by name at run time, so renaming the window's private fields
                // or handlers breaks this test only when it runs.
                Func<string, object> field = name => typeof(AudioConverter).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(converter);
                Action<string, object[]> call = (name, args) => typeof(AudioConverter).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(converter, args);
                ((TextBox)field("savePathTextBox")).Text = dir;
                ListViewItem row = Add("节目", ".wav", (ListView)field("listView1"));

                call("convertButton_Click", new object[] { null, EventArgs.Empty });
                var cp = (convertProcess)field("cp");
                // Waits for the encoder to start, which gives the process its id.
                var encoder = typeof(convertProcess).GetField("p", BindingFlags.NonPublic | BindingFlags.Instance);
                // Reading Id throws before a process has started and on a null field; both count
                // as not started, and the wait gives up after 500 × 20 ms.
                Func<bool> started = () => { try { return ((Process)encoder.GetValue(cp)).Id > 0; } catch (Exception) { return false; } };
                for (int i = 0; i < 500 && !started(); i++) Thread.Sleep(20);
                Assert.Equal("正在转换", row.SubItems[2].Text);
                // The question is answered Yes.
                new Thread(() =>
                {
                    for (int i = 0; i < 500; i++)
                    {
                        Thread.Sleep(20);
                        Form box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                        if (box != null)
                        {
                            // Setting DialogResult on a modal form closes it; Invoke does so on
                            // the box's own thread.
                            box.Invoke((MethodInvoker)(() => box.DialogResult = DialogResult.Yes));
                            return;
                        }
                    }
                }) { IsBackground = true }.Start();
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // The handler is called directly, and the question it shows blocks this thread
                // until the background thread answers it.
                call("AudioConverter_FormClosing", new object[] { converter, closing });

                // An uncancelled close means the window goes ahead and shuts, and the stopped row
                // is reset to its initial state.
                Assert.False(closing.Cancel);
                Assert.False(cp.IsAlive());
                Assert.Equal("未转换", row.SubItems[2].Text);
            }
        }
    }
}
