/*
 * Checks the keyboard hook library against the registry and the native KeyboardHook.dll. Each test
 * builds a KeyboardHook for its own window handle and registry key. HotKeyCancellation is called
 * directly to see which key combinations the hook registered, as cancelling one that is not
 * registered returns false. Settings are saved under HKEY_CURRENT_USER, one subkey per hotkey id,
 * and Dispose removes the whole key.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using KeyboardHookNet;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class HotKeyTests : IDisposable
    {
        /// <summary>
        /// A fresh subkey per test instance, deleted with its whole tree in Dispose.
        /// </summary>
        private readonly string path = @"SOFTWARE\BRARILIATests\" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Each instance takes the next number as its window handle, so every test registers under
        /// a handle that no other test uses.
        /// </summary>
        private static int lastWindow = 5000;
        private readonly IntPtr hwnd = new IntPtr(++lastWindow);

        // Ctrl+Alt+P with left and right unified, and Shift+A as it is.
        private static readonly HotKeyInfo play = new HotKeyInfo("播放/暂停", true, 1, 500, 0, 0, 0, 162, 164, 80);
        private static readonly HotKeyInfo other = new HotKeyInfo("停止", false, 2, 500, 0, 0, 0, 160, 65);

        [DllImport("KeyboardHook.dll")]
        private static extern bool HotKeyCancellation(IntPtr hwnd, int id, int intervalTime, int longPressTime, int processingMethod, int waitProcessingMethod, int key1, int key2, int key3, int key4, int key5, bool isLocal);

        /// <summary>
        /// Passes every setting of k except the first two keys, so that a single left or right
        /// variant can be named.
        /// </summary>
        private bool Cancel(HotKeyInfo k, int key1, int key2)
        {
            return HotKeyCancellation(hwnd, k.id, k.intervalTime, k.longPressTime, k.processingMethod, k.waitProcessingMethod, key1, key2, k.key3, k.key4, k.key5, k.isLocal);
        }

        public void Dispose()
        {
            // false: no exception if the key was never created.
            Registry.CurrentUser.DeleteSubKeyTree(path, false);
        }

        [Fact]
        public void CombinationsComeByCountOfTrueEntries()
        {
            var all = new BinaryCombination(3).GetCombination().Select(c => string.Concat(c.Select(b => b ? "1" : "0"))).ToArray();
            // Ordered by the count of true entries, and within one count by where the trues sit,
            // leftmost first.
            Assert.Equal(new[] { "000", "100", "010", "001", "110", "101", "011", "111" }, all);
            Assert.Empty(new BinaryCombination(0).GetCombination());
            Assert.Empty(new BinaryCombination(-2).GetCombination());
        }

        [Fact]
        public void FirstStartWritesTheDefaultsAndTheNextReadsThemBack()
        {
            // The first start finds nothing saved and writes the defaults, one subkey per id.
            new KeyboardHook(hwnd, new[] { play, other }, path);
            Assert.Equal(new[] { "1", "2" }, Registry.CurrentUser.OpenSubKey(path).GetSubKeyNames().OrderBy(n => n).ToArray());
            Assert.Equal(80, Registry.CurrentUser.OpenSubKey(path + @"\1").GetValue("key3"));

            IntPtr window = new IntPtr(++lastWindow);
            // A second start with different defaults reads what was saved instead, so both hotkeys
            // come back.
            var second = new KeyboardHook(window, new[] { other }, path);
            var loaded = second.getHotKeyInfoList().OrderBy(k => k.id).ToArray();
            Assert.True(loaded.Length == 2 && loaded[0] == play && loaded[1] == other);
            // The loaded hotkey 2 was registered for the new window.
            Assert.True(HotKeyCancellation(window, 2, 500, 0, 0, 0, 160, 65, 0, 0, 0, false));
        }

        [Fact]
        public void UnifiedModifiersRegisterEveryLeftAndRightVariant()
        {
            // A first start registers each variant once.
            var hook = new KeyboardHook(hwnd, new[] { play }, path);
            // Every pairing of the two unified keys' variants is registered, four in all.
            Assert.True(Cancel(play, 162, 164));
            Assert.True(Cancel(play, 407, 164));
            Assert.True(Cancel(play, 162, 409));
            Assert.True(Cancel(play, 407, 409));
            // The second cancel of the same pair finds nothing left to cancel.
            Assert.False(Cancel(play, 162, 164));
            // A pair that was never built out of the variants is not registered.
            Assert.False(Cancel(play, 162, 162));
        }

        [Fact]
        public void AddDeleteDeleteAllAndRestoreRoundTrip()
        {
            var hook = new KeyboardHook(hwnd, new[] { play }, path);
            // Adding a hotkey the hook already holds fails.
            Assert.False(hook.addHotKey(play));
            Assert.True(hook.addHotKey(other));
            // A hook with no window and no defaults only reads the registry, showing that other
            // was saved.
            Assert.True(new KeyboardHook(IntPtr.Zero, null, path).getHotKeyInfoList().Any(k => k == other));

            Assert.True(hook.deleteHotKey(other));
            Assert.DoesNotContain(new KeyboardHook(IntPtr.Zero, null, path).getHotKeyInfoList(), k => k == other);
            // Deleting also cancels the native registration.
            Assert.False(Cancel(other, 160, 65));
            Assert.False(hook.deleteHotKey(other));

            var unnamed = new HotKeyInfo(null, false, 7, 0, 0, 0, 0, 66);
            Assert.True(hook.addHotKey(unnamed));
            // A hotkey with a null name is registered but is not saved to the registry.
            Assert.DoesNotContain(new KeyboardHook(IntPtr.Zero, null, path).getHotKeyInfoList(), k => k.id == 7);

            hook.deleteHotKeyAll();
            Assert.Empty(hook.getHotKeyInfoList());
            Assert.Empty(Registry.CurrentUser.OpenSubKey(path).GetSubKeyNames());
            // deleteHotKeyAll cancels the unified variants too.
            Assert.False(Cancel(play, 407, 409));

            // restoreDefault brings back the defaults given to the constructor and registers them
            // again.
            Assert.True(hook.restoreDefault());
            Assert.True(hook.getHotKeyInfoList().Single() == play);
            Assert.True(Cancel(play, 407, 409));
        }
    }
}
