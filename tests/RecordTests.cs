/*
 * Checks the storage helpers around playback records: the INI reader and writer, the play history
 * and favourites that both live in one history file, the static per-album update record, and
 * page-URL rewriting. The constructor deletes the history file and clears the update record. xUnit
 * builds a new instance for each test, so every test starts from no saved sections. Played writes
 * history sections straight into the file. The tests then check what PlayHistory, MyFavorites and
 * FavoritesUpdateRecord read back.
 */
using System;
using System.IO;
using System.Linq;
using BRARILIA;
using Skyfunctions;
using Xunit;

namespace Tests
{
    public class RecordTests
    {
        private static readonly string history = Path.Combine(publicElement.DATAPATH, "HistoryPlaylist.dat");

        public RecordTests()
        {
            File.Delete(history);
            FavoritesUpdateRecord.clearAlbumUpdate();
        }

        /// <summary>Writes a history section as PlayHistory's timer does.</summary>
        private static void Played(string album, string show, string lastTime)
        {
            // The section is named after the album, so a later call for the same album overwrites
            // its keys.
            Ini.Write(history, album, "albumId", album);
            Ini.Write(history, album, "showId", show);
            Ini.Write(history, album, "position", "12.5");
            Ini.Write(history, album, "lastTime", lastTime);
            Ini.Write(history, album, "historyPlay", "1");
        }

        [Fact]
        public void IniReadsWritesDeletesAndLists()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            Assert.Empty(Ini.ReadNames(file));
            // With no file yet, Read falls back to the given default.
            Assert.Equal("默认", Ini.Read(file, "a", "k", "默认"));
            Ini.Write(file, "a", "k", "值=1");
            Ini.Write(file, "a", "j", "2");
            Ini.Write(file, "B", "k", "3");
            // Names match without regard to case: this overwrites a/k, so the section keeps its
            // name "a" while the key becomes "K".
            Ini.Write(file, "A", "K", "4");
            Assert.Equal("4", Ini.Read(file, "a", "k", ""));
            Assert.Equal(new[] { "a", "B" }, Ini.ReadNames(file));
            // The key stays in its first place, before "j", and the value "值=1" was replaced, not
            // appended.
            Assert.Equal(new[,] { { "K", "4" }, { "j", "2" } }, Ini.ReadSections(file, "a"));
            Ini.Delete(file, "a", "j");
            Assert.Equal("", Ini.Read(file, "a", "j", ""));
            // A null key removes the whole section, so ReadSections then returns an empty array
            // rather than null.
            Ini.Delete(file, "a", null);
            Assert.Equal(new[] { "B" }, Ini.ReadNames(file));
            Assert.Equal(0, Ini.ReadSections(file, "a").Length);
        }

        [Fact]
        public void HistoryAndFavouritesShareAnAlbumsSection()
        {
            var favorites = new MyFavorites();
            var playHistory = new PlayHistory();
            Played("a1", "s1", "1700000002");
            Played("a2", "s2", "1700000001");
            Assert.True(favorites.addFavorite("主播", "a1", "专辑一", "s1", "节目一", "30", "30"));

            // The expected order puts a1, which has the larger lastTime, ahead of a2.
            Assert.Equal(new[] { "a1", "a2" }, playHistory.getList().Select(h => h.albumId).ToArray());
            Assert.Equal("12.5", playHistory.getList()[0].position);
            Assert.True(playHistory.exist("a1", "s1"));

            // Deleting the history keeps the favourite, and removing the favourite then drops the section.
            Assert.True(playHistory.deleteHistory("a1"));
            Assert.Equal(new[] { "a2" }, playHistory.getList().Select(h => h.albumId).ToArray());
            var liked = favorites.getList().Single();
            Assert.Equal(new[] { "a1", "专辑一", "30" }, new[] { liked.albumId, liked.albumName, liked.pageCursor });
            Assert.True(favorites.delFavorite("a1"));
            // An empty list comes back as null, not as an empty list.
            Assert.Null(favorites.getList());
            // The shared section goes only when neither history nor favourite still uses it.
            Assert.DoesNotContain("a1", Ini.ReadNames(history));

            // Removing a favourite keeps the album's history; emptying the history keeps favourites.
            favorites.addFavorite("主播", "a2", "专辑二", "s2", "节目二", "0", "30");
            Assert.True(favorites.delFavorite("a2"));
            Assert.Equal("a2", playHistory.getList().Single().albumId);
            favorites.addFavorite("主播", "a2", "专辑二", "s2", "节目二", "0", "30");
            Played("a3", "s3", "1700000003");
            Assert.True(playHistory.emptyHistory());
            Assert.Null(playHistory.getList());
            Assert.Equal("a2", favorites.getList().Single().albumId);
        }

        [Fact]
        public void FavoritesUpdateRecordKeepsEachAlbumsTime()
        {
            // The second entry has no album_id, and the listing at the end holds only a1 and a2.
            FavoritesUpdateRecord.addAlbumUpdate(new[] { new AlbumList { album_id = "a1", album_update_timestamp = 100 }, new AlbumList { album_update_timestamp = 5 } });
            FavoritesUpdateRecord.addAlbumUpdate(new AlbumList { album_id = "a2", album_update_timestamp = 200 });
            // A second add for a1 replaces 100 with 150 instead of adding a duplicate.
            FavoritesUpdateRecord.addAlbumUpdate(new AlbumList { album_id = "a1", album_update_timestamp = 150 });
            Assert.Equal("150", FavoritesUpdateRecord.getAlbumUpdate(new AlbumList { album_id = "a1" }));
            Assert.Equal(new[] { "a1:150", "a2:200" }, FavoritesUpdateRecord.getAlbumUpdates().Select(a => a.album_id + ":" + a.album_update_timestamp).ToArray());
            FavoritesUpdateRecord.delAlbumUpdate(new AlbumList { album_id = "a1" });
            // An album with no record reads as an empty string.
            Assert.Equal("", FavoritesUpdateRecord.getAlbumUpdate(new AlbumList { album_id = "a1" }));
            FavoritesUpdateRecord.clearAlbumUpdate();
            Assert.Empty(FavoritesUpdateRecord.getAlbumUpdates());
        }

        [Fact]
        public void TrimUrlReplacesTheCursorAndSizeInTheAddress()
        {
            var pager = new ShowPager("a1", "0", "0", "30", "0") { pageUrl = "/get_album_show_list?album_id=a1&pagination_cursor=0&pagination_size=30" };
            Assert.Equal("/get_album_show_list?album_id=a1&pagination_cursor=30&pagination_size=30", pager.trimUrl("30"));
            // An empty cursor leaves cursor=0 unchanged, and only the size changes to 10.
            Assert.Equal("/get_album_show_list?album_id=a1&pagination_cursor=0&pagination_size=10", pager.trimUrl("", "10"));
            // A third argument replaces pageUrl; the old cursor is removed and then appended after
            // "&", giving "?&".
            Assert.Equal("/x?&pagination_cursor=60", pager.trimUrl("60", "", "/x?pagination_cursor=5"));
            // A URL without the cursor parameter is returned unchanged, even with a new cursor
            // given.
            Assert.Equal("/x?album_id=1", pager.trimUrl("60", "", "/x?album_id=1"));
        }
    }
}
