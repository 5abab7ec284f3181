/*
 * Drives the download engine end to end against a local HttpFileServer: tasks are added through
 * DownloadBox.dlf or the AddBox dialog, started, stopped and resumed, then checked by the files
 * left in a per-test folder, the task states and the tags raised by SendMsg. The server's Gate
 * holds each response after its first half, so a test can catch a transfer mid-way. Its Ranges
 * list shows which resume offsets were asked for. The constructor sets DownloadBox up from an ini
 * file in the test folder and Dispose releases it, so no test reads another's settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cynoren;
using Xunit;

namespace Tests
{
    public class DownloadTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, named with
        /// 32 hex digits from the Guid.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dl-" + Guid.NewGuid().ToString("N"));
        private readonly HttpFileServer server = new HttpFileServer();
        /// <summary>
        /// The bytes step by 7 through all 256 values (i = 37 gives 259, kept as 3), so a resume
        /// written at an offset that is not a multiple of 256 fails the byte compare.
        /// </summary>
        private readonly byte[] data = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();

        public DownloadTests()
        {
            Directory.CreateDirectory(dir);
            // The key is the request path that the server looks bodies up by.
            server.Files["/files/show.mp3"] = data;
            DownloadBox.init(Path.Combine(dir, "download.ini"));
        }

        public void Dispose()
        {
            // server.Dispose opens the Gate, so responses still held behind it can end.
            DownloadBox.release();
            server.Dispose();
        }

        /// <summary>
        /// Polls every 20 ms, up to ms / 20 times (750 with the default 15000), then checks once
        /// more so that a condition met during the last sleep still passes.
        /// </summary>
        private static void WaitFor(Func<bool> done, int ms = 15000)
        {
            for (int i = 0; i < ms / 20 && !done(); i++) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>
        /// GetField returns null for a wrong field name, and the call then throws instead of
        /// setting anything.
        /// </summary>
        private static void Set(object form, string field, string text)
        {
            ((Control)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = text;
        }

        [Fact]
        public void TaskAddedThroughAddBoxDownloadsAndIsRenamed()
        {
            var box = new AddBox(null);
            // Shown first because Button.PerformClick only raises Click when the button can be
            // selected, which needs it visible.
            box.Show();
            Set(box, "textUrl", server.Prefix + "files/show.mp3");
            Set(box, "textDir", dir);
            ((Button)typeof(AddBox).GetField("buttonOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).PerformClick();
            Assert.NotNull(box.id);

            var tags = new List<DownStatus>();
            // Subscribed before StartDown so the first tags are caught; the list is locked on both
            // sides because the handler and the later assert may run on different threads.
            DownloadBox.dlf.SendMsg.DoSendMsgEvent += m => { lock (tags) tags.Add(m.Tag); };
            DownloadBox.dlf.StartDown(box.id.Value);
            string file = Path.Combine(dir, "show.mp3");
            WaitFor(() => File.Exists(file));
            Assert.Equal(data, File.ReadAllBytes(file));
            // When the download completes, the .dl partial file is gone, having become the final
            // file.
            Assert.False(File.Exists(file + ".dl"));
            Assert.Equal(DownStatus.End, DownloadBox.dlf.list[box.id.Value].State);
            // Only the first three tags are pinned in order; End may follow any number of other
            // messages.
            lock (tags) Assert.Equal(new[] { DownStatus.Wait, DownStatus.Start, DownStatus.GetLength }, tags.Take(3).ToArray());
            Assert.Contains(DownStatus.End, tags);
        }

        [Fact]
        public void PauseThenStartResumesWithRangeAndRestartBeginsAtZero()
        {
            var dlf = DownloadBox.dlf;
            int id = dlf.AddDown(server.Prefix + "files/show.mp3", dir);
            string part = Path.Combine(dir, "show.mp3.dl");
            // With the gate closed, the server sends half the body (150000 bytes here) and then
            // holds the rest.
            server.Gate.Reset();
            dlf.StartDown(id);
            WaitFor(() => dlf.list[id].State == DownStatus.DownLoad && dlf.list[id].DownSize > 0);
            // Stop sets NoStart at once, while the server is still holding the response.
            dlf.Stop(id);
            Assert.Equal(DownStatus.NoStart, dlf.list[id].State);
            server.Gate.Set();
            // A non-empty .dl file has to exist before the restart, or there is nothing to resume
            // from.
            WaitFor(() => File.Exists(part) && new FileInfo(part).Length > 0);

            dlf.StartDown(id);
            WaitFor(() => File.Exists(Path.Combine(dir, "show.mp3")));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "show.mp3")));
            // The rest is asked for from the partial file's length.
            long from = long.Parse(server.Ranges.Single().Substring("bytes=".Length).TrimEnd('-'));
            // The offset has to lie past 0 and short of the end, so bytes came from both requests.
            Assert.InRange(from, 1, data.Length - 1);

            // 重新开始 ignores a partial file and asks for the whole file again.
            File.WriteAllBytes(part, new byte[1000]);
            int again = dlf.AddDown(server.Prefix + "files/show.mp3", dir);
            dlf.StartDown(again, true);
            WaitFor(() => dlf.list[again].State == DownStatus.End && !File.Exists(part));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "show.mp3")));
            // Ranges still holds one entry, so the restart sent no Range header; the 1000 zero
            // bytes left in the partial file would otherwise have spoiled the compare.
            Assert.Single(server.Ranges);

            // A server that answers the range with the whole file has it written from the start.
            server.IgnoreRange = true;
            // The partial file holds the true first 1000 bytes; had the whole-file reply been
            // appended to it, the result would be 301000 bytes long and fail the compare.
            File.WriteAllBytes(part, data.Take(1000).ToArray());
            int whole = dlf.AddDown(server.Prefix + "files/show.mp3", dir);
            dlf.StartDown(whole);
            WaitFor(() => dlf.list[whole].State == DownStatus.End && !File.Exists(part));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "show.mp3")));
        }

        [Fact]
        public void StoppedTransfersLeaveTheirConnectionsFree()
        {
            var dlf = DownloadBox.dlf;
            server.Files["/files/other.mp3"] = data.Take(5000).ToArray();
            server.Gate.Reset();
            for (int i = 0; i < 3; i++)
            {
                // Each task gets its own file name, so the three partial files do not collide.
                int id = dlf.AddDown(server.Prefix + "files/show.mp3", dir, "show" + i + ".mp3");
                dlf.StartDown(id);
                WaitFor(() => dlf.list[id].State == DownStatus.DownLoad && dlf.list[id].DownSize > 0);
                dlf.Stop(id);
            }
            server.Gate.Set();
            // This fourth task to the same server is the real check: it has to complete after
            // three transfers were stopped mid-response.
            int other = dlf.AddDown(server.Prefix + "files/other.mp3", dir);
            dlf.StartDown(other);
            WaitFor(() => File.Exists(Path.Combine(dir, "other.mp3")));
        }

        [Fact]
        public void FailingAddressEndsInErrorWithItsMessage()
        {
            var dlf = DownloadBox.dlf;
            string message = null;
            dlf.SendMsg.DoSendMsgEvent += m => { if (m.Tag == DownStatus.Error) message = m.ErrMessage; };
            int id = dlf.AddDown(server.Prefix + "missing.mp3", dir);
            dlf.StartDown(id);
            WaitFor(() => message != null);
            Assert.Equal(DownStatus.Error, dlf.list[id].State);
            // The server answers 404 for a path it holds no bytes for, and that status reaches the
            // message text.
            Assert.Contains("404", message);

            // Nothing is expected to listen on loopback port 1, so the connection itself fails
            // instead of an HTTP status coming back.
            int refused = dlf.AddDown("http://127.0.0.1:1/none.mp3", dir);
            dlf.StartDown(refused);
            WaitFor(() => dlf.list[refused].State == DownStatus.Error);
            Assert.NotNull(dlf.list[refused].error);
        }

        [Fact]
        public void DataFileReloadsTasksWithMidFlightStatesPaused()
        {
            var dlf = DownloadBox.dlf;
            // One task per state, each named "f" plus the state's name, e.g. fEnd.
            var states = new[] { DownStatus.DownLoad, DownStatus.Wait, DownStatus.End, DownStatus.Error, DownStatus.GetLength };
            foreach (var state in states)
            {
                int id = dlf.AddDown(server.Prefix + "files/show.mp3", dir, "f" + state);
                dlf.list[id].State = state;
            }
            // WriteData saves the list to DataPath, which the new DownLoadFile then reads.
            dlf.WriteData();

            var reloaded = new DownLoadFile(dlf.DataPath);
            // On reload, the in-flight states DownLoad, Wait and GetLength come back as NoStart,
            // while End and Error stay and the list keeps its order.
            Assert.Equal(new[] { DownStatus.NoStart, DownStatus.NoStart, DownStatus.End, DownStatus.Error, DownStatus.NoStart },
                reloaded.list.Select(t => t.State).ToArray());
            Assert.Equal("fEnd", reloaded.list[2].FileName);
        }

        [Fact]
        public void AddDownNamesFromTheAddressAndTakesTheFirstFreeId()
        {
            var dlf = DownloadBox.dlf;
            // The name is the last path segment decoded: %20 becomes a space and the encoded slash
            // leaves no character, giving "ab c.mp3".
            int a = dlf.AddDown(server.Prefix + "dir/a%2Fb%20c.mp3", dir);
            Assert.Equal("ab c.mp3", dlf.list[a].FileName);
            int b = dlf.AddDown(server.Prefix + "x.mp3", dir, "named.mp3");
            int c = dlf.AddDown(server.Prefix + "y.mp3", dir);
            // Ids on a fresh list start at 0 and go up by one.
            Assert.Equal(new[] { 0, 1, 2 }, new[] { a, b, c });
            dlf.delete(b);
            Assert.Equal(3, dlf.AddDown(server.Prefix + "z.mp3", dir));
        }

        [Fact]
        public void TasksBeyondTaskNumWaitUntilASlotFrees()
        {
            var dlf = DownloadBox.dlf;
            // Only one task may run at a time, so the second has to queue.
            dlf.TaskNum = 1;
            server.Files["/files/other.mp3"] = data.Take(5000).ToArray();
            int first = dlf.AddDown(server.Prefix + "files/show.mp3", dir);
            int second = dlf.AddDown(server.Prefix + "files/other.mp3", dir);
            server.Gate.Reset();
            dlf.StartDown(first);
            dlf.StartDown(second);
            // StartDown sets Wait itself, so the state can be checked straight away.
            Assert.Equal(DownStatus.Wait, dlf.list[second].State);
            Assert.Equal(1, dlf.TaskNowNum);
            server.Gate.Set();
            // Both files appear only after the first task ends and frees its slot for the waiting
            // one.
            WaitFor(() => File.Exists(Path.Combine(dir, "other.mp3")) && File.Exists(Path.Combine(dir, "show.mp3")));
        }

        [Fact]
        public void DownMsgDerivesItsTexts()
        {
            var msg = new DownMsg { Length = 3 * 1024 * 1024, Size = 1024 * 1024, Speed = 9 * 1024, Surplus = 4000 };
            // Progress is Size over Length as a percentage to two places: 1MB of 3MB gives 33.33.
            Assert.Equal(33.33, msg.Progress);
            Assert.Equal("3MB", msg.LengthInfo);
            Assert.Equal("1MB", msg.SizeInfo);
            Assert.Equal("10KB/s", msg.SpeedInfo);
            Assert.Equal("01:00:00", msg.SurplusInfo);
            msg.SurplusInfo = "未知";
            Assert.Equal("未知", msg.SurplusInfo);
            // With Length left at 0, Progress is 0 and no division by zero takes place.
            Assert.Equal(0, new DownMsg { Size = 5 }.Progress);
        }
    }
}
