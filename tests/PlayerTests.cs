/*
 * Exercises Player directly with four short WAV files written to a temporary folder. The
 * constructor fills pShowList with them and makes this player Form1.secPlayer. PlayAt sets pShow
 * and plays its file, so every test starts from a chosen list position. Index reads where pShow
 * now sits, which is how the next, back and end-of-show moves are checked. The starts count of
 * startPlayEvent calls tells a move that began a show from one that did not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRARILIA;
using Un4seen.Bass;
using Xunit;

namespace Tests
{
    public class PlayerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"));
        private readonly Player player;
        private int starts;

        public PlayerTests()
        {
            Directory.CreateDirectory(dir);
            // The callback given to Player calls done(true) at once, without looking at the show.
            player = new Player((show, done) => done(true));
            Assert.True(player.Init());
            // Each file is written with a length of 3, which the seek test finds as about three
            // seconds.
            player.pShowList = Enumerable.Range(0, 4).Select(i => new PlayShow(new ShowList
            {
                show_id = "s" + i,
                show_name = "第" + i + "集",
                play_url = new PlayUrl { medium = Wav.Write(Path.Combine(dir, i + ".wav"), 3) }
            }, "专辑")).ToList();
            // Interlocked because the event may run on another thread while the test reads the
            // count.
            player.startPlayEvent = (p, o) => Interlocked.Increment(ref starts);
            Form1.secPlayer = player;
        }

        public void Dispose()
        {
            player.free();
        }

        private void PlayAt(int index)
        {
            player.pShow = player.pShowList[index];
            Assert.True(player.play(player.pShow.showList.play_url.medium));
        }

        /// <summary>
        /// -1 when pShow is not in the list, e.g. after stop clears it.
        /// </summary>
        private int Index => player.pShowList.IndexOf(player.pShow);

        /// <summary>
        /// Row: mode, start index, whether next plays and where it lands, the index back starts
        /// from, whether back plays and where it lands; SEQUENTIAL_PLAY stays put at either end,
        /// while the other three modes wrap 3 to 0 and 0 to 3.
        /// </summary>
        [Theory]
        [InlineData(PLAYMODE.SINGLE_PLAY, 3, true, 0, 0, true, 3)]
        [InlineData(PLAYMODE.SEQUENTIAL_CIRCULATION, 3, true, 0, 0, true, 3)]
        [InlineData(PLAYMODE.SINGLE_CIRCULATION, 3, true, 0, 0, true, 3)]
        [InlineData(PLAYMODE.SEQUENTIAL_PLAY, 3, false, 3, 0, false, 0)]
        [InlineData(PLAYMODE.SEQUENTIAL_PLAY, 1, true, 2, 1, true, 0)]
        public void NextAndPreviousFollowThePlayMode(PLAYMODE mode, int from, bool nextPlays, int afterNext, int backFrom, bool backPlays, int afterBack)
        {
            player.playMode = mode;
            PlayAt(from);
            Assert.Equal(nextPlays, player.nextPlay());
            Assert.Equal(afterNext, Index);
            PlayAt(backFrom);
            Assert.Equal(backPlays, player.backPlay());
            Assert.Equal(afterBack, Index);
        }

        [Fact]
        public void RandomModePicksAShowOfTheList()
        {
            player.playMode = PLAYMODE.RANDOM_PLAY;
            PlayAt(1);
            Assert.True(player.nextPlay());
            // Any of the four shows may be picked, the current one included.
            Assert.InRange(Index, 0, 3);
            Assert.True(player.backPlay());
            Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, player.getPlayState());
        }

        /// <summary>
        /// Row: mode, show played, where the list stands after that show ends, and whether another
        /// show started; e.g. SINGLE_CIRCULATION from 2 plays 2 again, and SEQUENTIAL_CIRCULATION
        /// wraps 3 to 0.
        /// </summary>
        [Theory]
        [InlineData(PLAYMODE.SINGLE_PLAY, 3, 3, false)]
        [InlineData(PLAYMODE.SEQUENTIAL_CIRCULATION, 3, 0, true)]
        [InlineData(PLAYMODE.SINGLE_CIRCULATION, 2, 2, true)]
        [InlineData(PLAYMODE.SEQUENTIAL_PLAY, 1, 2, true)]
        [InlineData(PLAYMODE.SEQUENTIAL_PLAY, 3, 3, false)]
        public void AtAShowsEndThePlayerMovesOnAsTheModeSays(PLAYMODE mode, int from, int to, bool plays)
        {
            player.playMode = mode;
            PlayAt(from);
            int ended = 0;
            player.endPlayEvent = (p, o) => Interlocked.Increment(ref ended);
            // A pause and resume before the end keeps the move.
            Assert.True(player.pause() && player.pause());
            // Read after PlayAt, so only a start caused by the end is counted.
            int before = starts;
            // 2.4 of about three seconds puts the end roughly 0.6 seconds away.
            player.position = 2.4;
            // Waits up to two seconds for the end, then 200 ms more for the move that follows it.
            for (int i = 0; i < 100 && ended == 0; i++) Thread.Sleep(20);
            Thread.Sleep(200);
            Assert.NotEqual(0, ended);
            Assert.Equal(to, Index);
            Assert.Equal(plays, starts > before);
            // A show that was started after the end is near its beginning.
            if (plays) Assert.True(player.position < 1);
        }

        [Fact]
        public void PauseStopVolumeSeekAndSpeed()
        {
            PlayAt(0);
            Assert.True(player.pause());
            Assert.Equal(BASSActive.BASS_ACTIVE_PAUSED, player.getPlayState());
            Assert.True(player.pause());
            Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, player.getPlayState());

            // Volume is clamped to 0..100.
            player.volume = 150;
            Assert.Equal(100, player.volume);
            player.volume = -3;
            Assert.Equal(0, player.volume);
            player.volume = 40;
            Assert.Equal(40, player.volume);

            // A seek past the end lands at the end, and one before the start lands at 0.
            player.position = 99;
            Assert.InRange(player.position, 3, 3.2);
            player.position = -5;
            Assert.InRange(player.position, 0, 0.3);

            // The speed is kept for the next show.
            Assert.True(player.BassSetSpeed(50));
            Assert.True(player.nextPlay());
            float speed = 0;
            Assert.True(player.BassGetSpeed(ref speed));
            Assert.Equal(50, speed);

            bool stopped = false;
            player.stopPlayEvent = (p, o) => stopped = true;
            // stop raises stopPlayEvent, clears pShow and leaves the channel stopped.
            Assert.True(player.stop());
            Assert.True(stopped);
            Assert.Null(player.pShow);
            Assert.Equal(BASSActive.BASS_ACTIVE_STOPPED, player.getPlayState());
        }

        [Fact]
        public void SetDeviceResumesAtTheOldPlace()
        {
            PlayAt(0);
            player.position = 2;
            player.setDevice(0);
            // Polled because output restarts on the new device before the old place is reached
            // again.
            for (int i = 0; i < 100 && player.position < 1.9; i++) Thread.Sleep(20);
            Assert.InRange(player.position, 1.9, 3);
            Assert.Equal(0, player.getDevice());
        }

        [Fact]
        public void SetShowBuildsThePlayListAndTheWindowInsertsAfterThePlayingShow()
        {
            var album = new BelongAlbumInfo { album_id = "a9", album_name = "最新", album_owner = new AlbumOwner { anchor_name = "主播" } };
            var view = new ListView();
            view.Items.Add(new ListViewItem("0") { Tag = new ShowList { show_id = "x0" } });
            // An item without a Tag is left out of the play list.
            view.Items.Add(new ListViewItem("-"));
            view.Items.Add(new ListViewItem("1") { Tag = new FavoriteShowList { show_id = "x1", belong_album_info = album } });
            player.album = new AlbumList { album_id = "a1", album_name = "专辑一" };
            player.show_pageCursor = "30";

            player.setShow((ShowList)view.Items[2].Tag, view.Items);
            Assert.Equal(new[] { "x0", "x1" }, player.pShowList.Select(p => p.showList.show_id).ToArray());
            Assert.Equal("x1", player.pShow.showList.show_id);
            // A plain ShowList takes the player's album and page cursor, while the
            // FavoriteShowList takes its own album and cursor 0.
            Assert.Equal(new[] { "a1", "专辑一", "30" }, new[] { player.pShowList[0].album_id, player.pShowList[0].album_name, player.pShowList[0].show_pageCursor });
            Assert.Equal(new[] { "a9", "最新", "主播", "0" }, new[] { player.pShow.album_id, player.pShow.album_name, player.pShow.anchor_name, player.pShow.show_pageCursor });

            player.pShow = player.pShowList[0];
            // insertShow puts the new show right after pShow.
            player.insertShow(new PlayShow(new ShowList { show_id = "new" }));
            Assert.Equal(new[] { "x0", "new", "x1" }, player.pShowList.Select(p => p.showList.show_id).ToArray());
            player.playList.Hide();
        }

        [Fact]
        public void PlayModesHaveTheirDescriptions()
        {
            // Descriptions come back in the enum's declared order.
            Assert.Equal(new[] { "单次播放", "随机播放", "顺序循环", "单曲循环", "顺序播放" },
                Enum.GetValues(typeof(PLAYMODE)).Cast<PLAYMODE>().Select(BassPlayer.getPlayModeDescription).ToArray());
        }
    }
}
