/*
 * Runs the main window Form1 against a local FM service on port 18090 fed from catalog.json,
 * reaching its private controls and handlers by reflection. Work the form does through events or
 * background calls is awaited with Pump, which keeps the window message loop turning. Play state
 * is read from the static Form1.secPlayer. The history file and the favourite update records are
 * cleared before each test, so earlier runs leave nothing behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRARILIA;
using KeyboardHookNet;
using Skyfunctions;
using Un4seen.Bass;
using Xunit;

namespace Tests
{
    /// <summary>The main window's joins, with the FM service stand-in as host.</summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Static, so the service is started once and shared by every test in the class; its
        /// Reports count is read to see what the form reported.
        /// </summary>
        private static readonly FMService.Program service = FMService.Program.Start(18090, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.json"));
        private static readonly string history = Path.Combine(publicElement.DATAPATH, "HistoryPlaylist.dat");
        private readonly Form1 form;

        public MainWindowTests()
        {
            File.Delete(history);
            FavoritesUpdateRecord.clearAlbumUpdate();
            form = new Form1();
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        private static void Pump(Func<bool> done)
        {
            // Up to 500 rounds of 20 ms, about ten seconds, each one handling pending window
            // messages.
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Exceptions thrown inside the invoked method arrive wrapped in TargetInvocationException.
        /// </summary>
        private object Call(string name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private ListView Shows => Field<ListView>("listShows");

        private void Load(string albumId, int count)
        {
            Field<TextBox>("textAlbumId").Text = albumId;
            Field<Button>("buttonLoad").PerformClick();
            // Checking the first item's album as well as the count stops the wait from ending on
            // the previous album's list when the counts match.
            Pump(() => Shows.Items.Count == count && ((ShowList)Shows.Items[0].Tag).belong_album_info.album_id == albumId);
        }

        private ListViewItem Focus(string list, int index)
        {
            ListViewItem item = Field<ListView>(list).Items[index];
            item.Focused = true;
            return item;
        }

        [Fact]
        public void AShowPageLoadsPageByPageAndAShowPlays()
        {
            // Album 1001 has twelve shows served ten per page, so the second page holds two.
            Load("1001", 10);
            Assert.Equal("1001", Form1.secPlayer.album.album_id);
            // First-page items carry cursor 0; after Next the player's cursor is 10.
            Assert.Equal("0", ((ShowList)Shows.Items[3].Tag).pageInfo.pagination_cursor);
            Assert.False(Field<Button>("buttonPrevPage").Enabled);

            Field<Button>("buttonNextPage").PerformClick();
            Pump(() => Shows.Items.Count == 2);
            Assert.Equal("第11期 社会", Shows.Items[0].Text);
            Assert.Equal("10", Form1.secPlayer.show_pageCursor);
            // The page buttons follow the cursor: Prev is off on the first page and Next is off on
            // the last.
            Assert.False(Field<Button>("buttonNextPage").Enabled);

            Call("playShow", Shows.Items[1]);
            Assert.Equal("100112", Form1.secPlayer.pShow.showList.show_id);
            Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, Form1.secPlayer.getPlayState());
            // The play list is the page shown when the show was played, hence two entries.
            Assert.Equal(2, Form1.secPlayer.pShowList.Count);
            Assert.Equal(50, Form1.secPlayer.getChannelLength());
            // The play history takes the show a moment later, so it is pumped for.
            Pump(() => Field<PlayHistory>("history").showId == "100112");

            Field<Button>("buttonPrevPage").PerformClick();
            Pump(() => Shows.Items.Count == 10);
        }

        [Fact]
        public void HistoryRecordsAShowAndResumesItAtItsSavedPlace()
        {
            // Read first so that a report from this test can be told apart from earlier ones.
            int reports = service.Reports;
            Load("1002", 4);
            Call("playShow", Shows.Items[2]);
            // The history file is an ini with one section per album id.
            Pump(() => Ini.Read(history, "1002", "historyPlay", "") == "1");
            Pump(() => service.Reports > reports);
            Form1.secPlayer.position = 20;
            // The saved position follows the player's position after a delay, hence the pump.
            Pump(() => Convert.ToDouble(Ini.Read(history, "1002", "position", "0")) >= 20);
            Form1.secPlayer.stop();

            Call("historyFresh");
            ListViewItem item = Focus("listHistory", 0);
            // A history row holds the album name, the show name and the saved place, where 20
            // shows as 00:20.
            Assert.Equal(new[] { "夜读时光", "荷塘月色", "00:20" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
            Call("openHistory");
            // Opening the entry plays the show and seeks back near the saved place; the check
            // allows a second below it.
            Pump(() => Form1.secPlayer.pShow?.showList?.show_id == "100203" && Form1.secPlayer.position >= 19);

            Call("deleteHistory");
            Assert.Empty(Field<ListView>("listHistory").Items);
        }

        [Fact]
        public void AFavouriteIsListedMarkedWhenUpdatedAndRemovedWithItsRecord()
        {
            Load("1001", 10);
            bool? added = null;
            Call("addFavorite", Shows.Items[0].Tag, (Action<bool>)(ok => added = ok));
            Assert.True(added);
            var album = new AlbumList { album_id = "1001" };
            // Adding a favourite records the update value from the loaded album page.
            Assert.Equal("1765584000", FavoritesUpdateRecord.getAlbumUpdate(album));
            Assert.Equal("晨间新闻", Field<ListView>("listFavorites").Items[0].Text);

            // An album page whose update time differs from the record marks the favourite.
            FavoritesUpdateRecord.addAlbumUpdate(new AlbumList { album_id = "1001", album_update_timestamp = 5 });
            // Loading another album first makes Load wait for 1001's page to come back, rather
            // than matching the list already on screen.
            Load("1002", 4);
            Load("1001", 10);
            Assert.Equal("有更新", Focus("listFavorites", 0).SubItems[2].Text);
            // Once the mark is made, the record is set back to the page's value.
            Assert.Equal("1765584000", FavoritesUpdateRecord.getAlbumUpdate(album));

            Call("deleteFavorite");
            Assert.Empty(Field<ListView>("listFavorites").Items);
            // Deleting the favourite removes its update record, and a missing record reads as an
            // empty string.
            Assert.Equal("", FavoritesUpdateRecord.getAlbumUpdate(album));
        }

        [Fact]
        public void ADescriptionsLinkOpensThroughExplorer()
        {
            string bin = Path.Combine(Path.GetTempPath(), "explorer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            // A script named Explorer writes the arguments it receives to a file named opened
            // beside itself; the folder is put first on PATH, using the ':' separator.
            File.WriteAllText(Path.Combine(bin, "Explorer"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/opened\"\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "Explorer")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            var content = new ContentForm("开篇", "详情见 https://example.com/news/1", 500, 300);
            var text = (RichTextBox)typeof(ContentForm).GetField("richTextBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(content);
            Assert.Equal("详情见 https://example.com/news/1", text.Text);
            // The link handler is called directly, with the link text as a click would pass it.
            typeof(ContentForm).GetMethod("richTextBox1_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(content, new object[] { text, new LinkClickedEventArgs("https://example.com/news/1") });
            // The link has to arrive as the script's argument, showing it was handed to a process
            // named Explorer.
            Pump(() => File.Exists(Path.Combine(bin, "opened")) && File.ReadAllText(Path.Combine(bin, "opened")).Trim() == "https://example.com/news/1");

            // Opened without a size, the window fits on the screen.
            using (var plain = new ContentForm("开篇", ""))
            {
                Assert.InRange(plain.Width, 1, Screen.PrimaryScreen.Bounds.Width);
            }
        }

        [Fact]
        public void APlayModeChosenAsTheKeyboardDoesReachesThePlayer()
        {
            // The combo's items follow PLAYMODE's order, so the index set here is the mode's
            // number.
            Field<ComboBox>("comboPlayMode").SelectedIndex = (int)PLAYMODE.SINGLE_CIRCULATION;
            Assert.Equal(PLAYMODE.SINGLE_CIRCULATION, Form1.secPlayer.playMode);
        }

        [Fact]
        public void HotKeyMessagesActOnThePlayer()
        {
            // The form registers four hotkeys, ids 1 to 4, when it starts.
            Assert.Equal(new[] { 1, 2, 3, 4 }, Field<KeyboardHook>("keyboardHook").getHotKeyInfoList().Select(k => k.id).OrderBy(i => i).ToArray());
            Load("1002", 4);
            Call("playShow", Shows.Items[1]);
            MethodInfo wndProc = typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // A hotkey arrives as WM_KEYBOARDHOOK, with its id in wParam.
            Action<int> hotKey = id => wndProc.Invoke(form, new object[] { Message.Create(form.Handle, KeyboardHook.WM_KEYBOARDHOOK, new IntPtr(id), IntPtr.Zero) });

            // Each new show is handed to the play history before the next key.
            Action<string> recorded = id => Pump(() => Field<PlayHistory>("history").showId == id);

            recorded("100202");
            hotKey(1);
            // Id 1 toggles pause, 4 moves to the next show, 3 goes back to the previous one, and 2
            // stops and clears pShow.
            Assert.Equal(BASSActive.BASS_ACTIVE_PAUSED, Form1.secPlayer.getPlayState());
            hotKey(4);
            Assert.Equal("100203", Form1.secPlayer.pShow.showList.show_id);
            recorded("100203");
            hotKey(3);
            Assert.Equal("100202", Form1.secPlayer.pShow.showList.show_id);
            recorded("100202");
            hotKey(2);
            Assert.Null(Form1.secPlayer.pShow);
        }
    }
}
