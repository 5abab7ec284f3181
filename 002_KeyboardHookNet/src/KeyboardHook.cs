/*
 * Manages multi-key hot keys through a native keyboard-hook DLL, keeping an in-memory list of
 * HotKeyInfo entries that mirrors a registry store, one subkey per entry id, under the current
 * user. The constructor loads stored entries, or restores the defaults when none are stored, and
 * registers each with the DLL against the given window handle. addHotKey, deleteHotKey,
 * deleteHotKeyAll and restoreDefault keep the list, the registry and the DLL registrations in
 * step. Entries flagged unifiedLeftAndRightFunctionKeys are expanded into every left/right variant
 * before registering or cancelling. The static init and release install and remove one hook that
 * all instances share.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace KeyboardHookNet
{
    /// <summary>
    /// 键盘钩子。
    /// </summary>
    public class KeyboardHook
    {
        #region property
        /// <summary>
        /// The message transferred by DLL
        /// </summary>
        public const int WM_KEYBOARDHOOK = 1030;
        /// <summary>
        /// Hook handle shared by every instance; only init and release change it.
        /// </summary>
        private static IntPtr hHook = IntPtr.Zero;
        /// <summary>
        /// Window that registered hot keys report to; when zero, registration is skipped while the
        /// list and registry are still updated.
        /// </summary>
        private readonly IntPtr hwnd = IntPtr.Zero;
        /// <summary>
        /// Fallback set used by restoreDefault when called without an argument, including on a
        /// first start with nothing stored.
        /// </summary>
        private readonly HotKeyInfo[] defaultHotKeyInfo = null;
        /// <summary>
        /// In-memory mirror of the registry store; readData appends to it without clearing, so it
        /// must be emptied before re-reading.
        /// </summary>
        private List<HotKeyInfo> hotKeyList = new List<HotKeyInfo>();
        private Register regedit;

        /// <summary>
        /// KeyboardHookBox
        /// </summary>
        private KeyboardHookBox keyboardBox = null;
        #endregion

        #region DLL Function
        /// <summary>
        /// In DLL:Setting hook to keyboard
        /// </summary>
        [DllImport("KeyboardHook.dll")]
        static extern IntPtr SetKeyboardHook();

        /// <summary>
        /// In DLL:Unsheath hook to keyboard
        /// </summary>
        /// <param name="hHook">last handle return by doing SetKeyboardHook()</param>
        [DllImport("KeyboardHook.dll")]
        static extern bool UnKeyboardHook(IntPtr hHook);

        /// <summary>
        /// Remove a registered hot key.
        /// </summary>
        /// <param name="hwnd">Message reception window or component</param>
        /// <param name="id">Hot key identifier.</param>
        /// <param name="intervalTime">Registration:interval time，No response to the same quick key within the interval</param>
        /// <param name="longPressTime">long-click response time</param>
        /// <param name="processingMethod">processing method</param>
        /// <param name="waitProcessingMethod">Combined into the wrong hot key processing method</param>
        /// <param name="key1">shortcut key</param>
        /// <param name="key2">shortcut key</param>
        /// <param name="key3">shortcut key</param>
        /// <param name="key4">shortcut key</param>
        /// <param name="key5">shortcut key</param>
        /// <param name="isLocal">bool：Whether it is a local hot key</param>
        [DllImport("KeyboardHook.dll")]
        static extern bool HotKeyCancellation(IntPtr hwnd, int id, int intervalTime, int longPressTime, int processingMethod, int waitProcessingMethod, int key1, int key2 = 0, int key3 = 0, int key4 = 0, int key5 = 0, bool isLocal = false);

        /// <summary>
        /// Registered hot key
        /// </summary>
        /// <param name="hwnd">Message reception window or component</param>
        /// <param name="id">Hot key identifier.</param>
        /// <param name="intervalTime">Registration:interval time，No response to the same quick key within the interval</param>
        /// <param name="longPressTime">long-click response time</param>
        /// <param name="processingMethod">processing method</param>
        /// <param name="waitProcessingMethod">Combined into the wrong hot key processing method</param>
        /// <param name="key1">shortcut key</param>
        /// <param name="key2">shortcut key</param>
        /// <param name="key3">shortcut key</param>
        /// <param name="key4">shortcut key</param>
        /// <param name="key5">shortcut key</param>
        /// <param name="isLocal">bool：Whether it is a local hot key</param>
        [DllImport("KeyboardHook.dll")]
        static extern bool HotKeyRegistration(IntPtr hwnd, int id, int intervalTime, int longPressTime, int processingMethod, int waitProcessingMethod, int key1, int key2 = 0, int key3 = 0, int key4 = 0, int key5 = 0, bool isLocal = false);
        #endregion

        #region 成员方法
        /// <summary>
        /// 创建一个类。
        /// </summary>
        /// <param name="hwnd">窗体的句柄</param>
        public KeyboardHook(IntPtr hwnd, HotKeyInfo[] defaultHotKeyInfo = null, string regKeyPath = "")
        {
            // Default store path is SOFTWARE\<process name>\HotKeyList under the current user,
            // e.g. SOFTWARE\MyApp\HotKeyList for a process named MyApp.
            if (string.IsNullOrEmpty(regKeyPath))
            {
                regKeyPath = @"SOFTWARE\" + Process.GetCurrentProcess().ProcessName + @"\HotKeyList";
            }
            // regedit, hwnd and defaultHotKeyInfo must all be set before readDataAndAdd, since
            // reading can fall through to restoreDefault and registration checks hwnd.
            regedit = new Register(regKeyPath, Register.RegDomain.CurrentUser);
            this.hwnd = hwnd;//记录窗体的句柄
            this.defaultHotKeyInfo = defaultHotKeyInfo;
            readDataAndAdd();
        }
        #region --快捷键操作---------
        /// <summary>
        /// 向所有已经注册的按键序列中，增加一组按键序列
        /// </summary>
        /// <param name="hotKeyInfo">增加的按键序列</param>
        public bool addHotKey(HotKeyInfo hotKeyInfo)
        {
            //注册一个快捷键
            if (hotKeyList.FindIndex(info => info == hotKeyInfo) >= 0)
            {
                // Duplicates, as judged by HotKeyInfo's == operator, are rejected without
                // registering or writing anything.
                return false;
            }
            else
            {
                // The entry is stored and persisted even when registration is skipped for a zero
                // hwnd or all-zero keys; writeData rewrites every listed entry, not just the new
                // one.
                hotKeyList.Add(hotKeyInfo);
                HotKeyRegistration(hotKeyInfo);
                writeData(hotKeyList.ToArray());
                return true;
            }
        }

        /// <summary>
        /// 注册快捷键
        /// </summary>
        /// <param name="hotKeyInfo"></param>
        private void HotKeyRegistration(HotKeyInfo hotKeyInfo)
        {
            if (hwnd == IntPtr.Zero)
            {
                return;
            }
            // All five keys zero means an empty combination; it is never registered, and the
            // delete methods skip such entries too.
            if (hotKeyInfo.key1 == 0 && hotKeyInfo.key2 == 0 && hotKeyInfo.key3 == 0 && hotKeyInfo.key4 == 0 && hotKeyInfo.key5 == 0)
            {
                return;
            }
            // One entry may expand into several variants, each registered under the same id; the
            // DLL's return values are not checked.
            List<HotKeyInfo> list = getLeftAndRightFunctionKeys(hotKeyInfo);
            for (int i = 0; i < list.Count; i++)
            {
                HotKeyRegistration(hwnd, list[i].id, list[i].intervalTime, list[i].longPressTime, list[i].processingMethod, list[i].waitProcessingMethod, list[i].key1, list[i].key2, list[i].key3, list[i].key4, list[i].key5, list[i].isLocal);//注册快捷键
            }
        }

        /// <summary>
        /// 注册所有快捷键
        /// </summary>
        private void HotKeyRegistrationAll()
        {
            if (hwnd == IntPtr.Zero)
            {
                return;
            }
            // Same per-entry steps as the single-entry overload, applied to the whole list.
            for (int i = 0; i < hotKeyList.Count; i++)
            {
                if (hotKeyList[i].key1 == 0 && hotKeyList[i].key2 == 0 && hotKeyList[i].key3 == 0 && hotKeyList[i].key4 == 0 && hotKeyList[i].key5 == 0)
                {
                    continue;
                }
                List<HotKeyInfo> list = getLeftAndRightFunctionKeys(hotKeyList[i]);
                for (int j = 0; j < list.Count; j++)
                {
                    HotKeyRegistration(hwnd, list[j].id, list[j].intervalTime, list[j].longPressTime, list[j].processingMethod, list[j].waitProcessingMethod, list[j].key1, list[j].key2, list[j].key3, list[j].key4, list[j].key5, list[j].isLocal);//注册快捷键
                }
            }
        }

        /// <summary>
        /// 删除一个快捷键
        /// </summary>
        /// <param name="hotKeyInfo"></param>
        public bool deleteHotKey(HotKeyInfo hotKeyInfo)
        {
            // Entries with no keys report success without being looked up or removed, matching
            // that they were never registered.
            if (hotKeyInfo.key1 == 0 && hotKeyInfo.key2 == 0 && hotKeyInfo.key3 == 0 && hotKeyInfo.key4 == 0 && hotKeyInfo.key5 == 0)
            {
                return true;
            }
            // Lookup uses the same == comparison as addHotKey.
            int index = hotKeyList.FindIndex(info => info == hotKeyInfo);
            if (index < 0)
            {
                return false;
            }
            //删除一个已经注册的快捷键
            bool flag = false;

            // flag keeps only the last variant's cancellation result, so the return value reflects
            // that call alone.
            List<HotKeyInfo> list = getLeftAndRightFunctionKeys(hotKeyInfo);
            for (int j = 0; j < list.Count; j++)
            {
                flag = HotKeyCancellation(list[j]);//反注册快捷键
            }
            // The entry is dropped from the list and the registry whatever the DLL returned.
            hotKeyList.RemoveAt(index);
            // The removed entry's subkey is deleted, and writeData rewrites the entries that
            // remain.
            regedit.DeleteSubKey(regedit.SubKey + @"\" + hotKeyInfo.id.ToString());
            writeData(hotKeyList.ToArray());
            return flag;
        }

        /// <summary>
        /// 删除所有快捷键
        /// </summary>
        public void deleteHotKeyAll()
        {
            // Only DLL registrations are cancelled here; the hook installed by init stays in
            // place.
            foreach (HotKeyInfo item in hotKeyList)
            {
                if (item.key1 == 0 && item.key2 == 0 && item.key3 == 0 && item.key4 == 0 && item.key5 == 0)
                {
                    continue;
                }
                //删除一个已经注册的快捷键
                List<HotKeyInfo> list = getLeftAndRightFunctionKeys(item);
                for (int j = 0; j < list.Count; j++)
                {
                    HotKeyCancellation(list[j]);//反注册快捷键
                }

            }
            hotKeyList.Clear();
            // Every subkey under the store is removed, including ones not in the list; a null from
            // EnumSubKey is treated as an empty store.
            string[] subKeyList = regedit.EnumSubKey();
            if (subKeyList != null)
            {
                foreach (string item in subKeyList)
                {
                    regedit.DeleteSubKey(regedit.SubKey + @"\" + item);//删除此子目录
                }
            }
        }

        /// <summary>
        /// 删除快捷键
        /// </summary>
        /// <param name="hotKeyInfo"></param>
        private bool HotKeyCancellation(HotKeyInfo hotKeyInfo)
        {
            // hwnd is passed as stored, with no zero check as in registration.
            return HotKeyCancellation(hwnd, hotKeyInfo.id, hotKeyInfo.intervalTime, hotKeyInfo.longPressTime, hotKeyInfo.processingMethod, hotKeyInfo.waitProcessingMethod, hotKeyInfo.key1, hotKeyInfo.key2, hotKeyInfo.key3, hotKeyInfo.key4, hotKeyInfo.key5, hotKeyInfo.isLocal);//反注册快捷键
        }

        /// <summary>
        /// 获取所有的快捷键信息
        /// </summary>
        public HotKeyInfo[] getHotKeyInfoList()
        {
            // Returns a new array, so adding or removing elements in it does not change the
            // managed list.
            return hotKeyList.ToArray();
        }
        #endregion

        #region --ShowingBox menzbers----------
        /// <summary>
        /// Reuses a live box by bringing it forward; a new one is created only when none exists or
        /// the last one was disposed.
        /// </summary>
        public void show()
        {
            if (keyboardBox == null || keyboardBox.IsDisposed)
            {
                keyboardBox = new KeyboardHookBox(this);
                keyboardBox.Show();
            }
            else
            {
                keyboardBox.Activate();
            }
        }

        /// <summary>
        /// Always discards any open box and opens a fresh one, so the dialog starts from the
        /// current state.
        /// </summary>
        public void showDialog()
        {
            if (keyboardBox != null && !keyboardBox.IsDisposed)
            {
                keyboardBox.Close();
                keyboardBox.Dispose();
            }
            keyboardBox = new KeyboardHookBox(this);
            keyboardBox.ShowDialog();
        }
        #endregion --ShowingBox menzbers----------

        #region --注册表操作-------------------------------------
        private void readDataAndAdd() {
            // On a first start readData restores the defaults, which registers them already.
            if (!readData() || this.hotKeyList.Count < 1)
            {
                return;
            }
            // Registers each loaded entry; reached only when stored entries were found, since the
            // restore path registers on its own.
            foreach (HotKeyInfo item in this.hotKeyList)
            {
                this.HotKeyRegistration(item); //注册快捷键
            }
        }
        /// <summary>
        /// False when there were no stored hot keys and the defaults were restored and registered.
        /// </summary>
        private bool readData()
        {
            // Each subkey under the store holds one entry; null from EnumSubKey is taken to mean
            // nothing was ever stored.
            string[] subKeyList = regedit.EnumSubKey();
            if (subKeyList == null)
            {// 没有索引信息，读取/恢复默认值
                restoreDefault();
                return false;
            }
            foreach (string item in subKeyList)
            {
                // Path that each value is read from, e.g. <store>\5 for id 5.
                string keyPath = regedit.SubKey + @"\" + item;
                try
                {
                    // Any failure reading or converting a value, such as a missing one, drops only
                    // that entry and the loop continues.
                    HotKeyInfo hotKeyInfo = new HotKeyInfo();
                    hotKeyInfo.name = regedit.ReadRegeditKey("name", keyPath).ToString();
                    hotKeyInfo.id = Convert.ToInt32(regedit.ReadRegeditKey("id", keyPath));
                    hotKeyInfo.intervalTime = Convert.ToInt32(regedit.ReadRegeditKey("intervalTime", keyPath));
                    hotKeyInfo.key1 = Convert.ToInt32(regedit.ReadRegeditKey("key1", keyPath));
                    hotKeyInfo.key2 = Convert.ToInt32(regedit.ReadRegeditKey("key2", keyPath));
                    hotKeyInfo.key3 = Convert.ToInt32(regedit.ReadRegeditKey("key3", keyPath));
                    hotKeyInfo.key4 = Convert.ToInt32(regedit.ReadRegeditKey("key4", keyPath));
                    hotKeyInfo.key5 = Convert.ToInt32(regedit.ReadRegeditKey("key5", keyPath));
                    hotKeyInfo.longPressTime = Convert.ToInt32(regedit.ReadRegeditKey("longPressTime", keyPath));
                    hotKeyInfo.processingMethod = Convert.ToInt32(regedit.ReadRegeditKey("processingMethod", keyPath));
                    hotKeyInfo.waitProcessingMethod = Convert.ToInt32(regedit.ReadRegeditKey("waitProcessingMethod", keyPath));
                    // Flags are stored as 1 or 0; any other stored text reads as false.
                    hotKeyInfo.unifiedLeftAndRightFunctionKeys = regedit.ReadRegeditKey("unifiedLeftAndRightFunctionKeys", keyPath).ToString() == "1" ? true : false;
                    hotKeyInfo.isLocal = regedit.ReadRegeditKey("isLocal", keyPath).ToString() == "1" ? true : false;
                    hotKeyList.Add(hotKeyInfo);
                }
                catch
                {
                }
            }
            // Returns true even when every subkey failed to load and the list stays empty.
            return true;
        }

        private void writeData(HotKeyInfo[] hotKeyInfo = null)
        {
            // Nothing is written for null or empty input; existing subkeys are left untouched.
            if (hotKeyInfo==null || hotKeyInfo.Length < 1) {
                return;
            }

            foreach (HotKeyInfo item in hotKeyInfo) {
                // Entries with an empty name are not written, so they do not survive a restart,
                // nor restoreDefault, which keeps only what it reads back.
                if (!string.IsNullOrEmpty(item.name))
                {
                    // Subkeys are named by id, so two entries with the same id share one subkey
                    // and the later write wins.
                    string keyPath = regedit.SubKey + @"\" + item.id.ToString();
                    //注册表的ID值
                    regedit.WriteRegeditKey("id", item.id.ToString(), Register.RegValueKind.DWord, keyPath);
                    //快捷键的名字
                    regedit.WriteRegeditKey("name", item.name, Register.RegValueKind.String, keyPath);
                    //虚拟键值的键盘绑定组合  
                    regedit.WriteRegeditKey("key1", item.key1.ToString(), Register.RegValueKind.DWord, keyPath);
                    regedit.WriteRegeditKey("key2", item.key2.ToString(), Register.RegValueKind.DWord, keyPath);
                    regedit.WriteRegeditKey("key3", item.key3.ToString(), Register.RegValueKind.DWord, keyPath);
                    regedit.WriteRegeditKey("key4", item.key4.ToString(), Register.RegValueKind.DWord, keyPath);
                    regedit.WriteRegeditKey("key5", item.key5.ToString(), Register.RegValueKind.DWord, keyPath);
                    //间隔时间 
                    regedit.WriteRegeditKey("intervalTime", item.intervalTime.ToString(), Register.RegValueKind.DWord, keyPath);
                    //长按响应时间
                    regedit.WriteRegeditKey("longPressTime", item.longPressTime.ToString(), Register.RegValueKind.DWord, keyPath);
                    //快捷键触发后处理方式
                    regedit.WriteRegeditKey("processingMethod", item.processingMethod.ToString(), Register.RegValueKind.DWord, keyPath);
                    //没有组合到快捷键触发前的处理方式 
                    regedit.WriteRegeditKey("waitProcessingMethod", item.waitProcessingMethod.ToString(), Register.RegValueKind.DWord, keyPath);
                    //设置统一处理左右控制键
                    regedit.WriteRegeditKey("unifiedLeftAndRightFunctionKeys", item.unifiedLeftAndRightFunctionKeys?"1":"0", Register.RegValueKind.DWord, keyPath);
                    //是否是局部热键
                    regedit.WriteRegeditKey("isLocal", item.isLocal ? "1" : "0", Register.RegValueKind.DWord, keyPath);
                }
            }
        }
        #endregion

        /// <summary>
        /// Expands one entry into its left/right variants. Key positions matching either member of
        /// a left/right pair are collected, with index holding the key position and index2 the
        /// pair. Each true/false assignment from BinaryCombination then picks left (true) or right
        /// (false) for every matched position, giving 2^n entries for n matched keys.
        /// </summary>
        private List<HotKeyInfo> getLeftAndRightFunctionKeys(HotKeyInfo hotKeyInfo) {
            List<HotKeyInfo> list = new List<HotKeyInfo>();
            // Without the flag the entry is used as is, in a one-element list.
            if (!hotKeyInfo.unifiedLeftAndRightFunctionKeys)
            {
                list.Add(hotKeyInfo);
                return list;
            }
            int[] keys = new int[] { hotKeyInfo.key1, hotKeyInfo.key2, hotKeyInfo.key3, hotKeyInfo.key4, hotKeyInfo.key5 };
            // Values at the same index form one left/right pair; no value appears in two pairs, so
            // each key matches at most once.
            int[] leftKey = new int[] { 162, 160, 335, 164 };
            int[] rightKey = new int[] { 407, 405, 336, 409 };
            List<int> index = new List<int>();
            List<int> index2 = new List<int>();
            for (int i = 0; i < keys.Length; i++)
            {
                for (int j = 0; j < leftKey.Length; j++)
                {
                    if (keys[i] == leftKey[j] || keys[i] == rightKey[j])
                    {
                        index.Add(i);
                        index2.Add(j);
                    }
                }
            }
            // No matched key means no variants; the entry itself is returned.
            if (index2.Count == 0)
            {
                list.Add(hotKeyInfo);
                return list;
            }
            // Example: key1 = 162 and key2 = 65 give index [0] and index2 [0];
            // BinaryCombination(1) yields [F] then [T], so key1 becomes 407 and then 162,
            // producing two entries with the same id and key2 unchanged.
            BinaryCombination binCom = new BinaryCombination(index2.Count);
            foreach (bool[] item in binCom)
            {
                // keyList is the keys array itself, not a copy; this works because each pass
                // rewrites every matched position and the int values are copied into a new
                // HotKeyInfo.
                int[] keyList = keys;
                for (int j = 0; j < index2.Count; j++)
                {
                    if (item[j])
                    {
                        keyList[index[j]] = leftKey[index2[j]];
                    }
                    else
                    {
                        keyList[index[j]] = rightKey[index2[j]];
                    }
                }
                // Each variant carries over the entry's id and other settings; the flagged entry
                // itself is not in the result.
                list.Add(new HotKeyInfo(hotKeyInfo.name, false, hotKeyInfo.id, hotKeyInfo.intervalTime, hotKeyInfo.longPressTime, hotKeyInfo.processingMethod, hotKeyInfo.waitProcessingMethod,
                    keyList[0], keyList[1], keyList[2], keyList[3], keyList[4], hotKeyInfo.isLocal));
            }
            if (list.Count == 0)
            {
                list.Add(hotKeyInfo);
                return list;
            }

            return list;
        }

        /// <summary>
        /// 设定恢复默认值
        /// </summary>
        /// <param name="hotKeyInfo"></param>
        public bool restoreDefault(HotKeyInfo[] hotKeyInfo=null ) {
            // Without an argument the constructor-supplied defaults are used; if both are null
            // nothing is changed and false is returned.
            if (hotKeyInfo==null) {
                hotKeyInfo = defaultHotKeyInfo;
            }
            if (hotKeyInfo == null)
            {
                return false;
            }
            // Order matters: deleteHotKeyAll cancels registrations and empties both the list and
            // the store, so the read-back in readDataAndAdd neither duplicates entries nor keeps
            // old subkeys.
            deleteHotKeyAll();
            writeData(hotKeyInfo);
            readDataAndAdd();
            return true;
        }

        /// <summary>
        /// 静态方法：初始化键盘hook
        /// </summary>
        public static void init()
        {
            // Any previous hook is removed before a new one is installed, so repeated init calls
            // leave only one handle held.
            if (hHook != IntPtr.Zero)
            {
                UnKeyboardHook(hHook);
            }
            hHook = SetKeyboardHook();//键盘监控安装
        }

        /// <summary>
        /// 静态方法：释放键盘hook
        /// </summary>
        public static void release()
        {
            // The handle is passed even if init was never called, then reset to zero so a later
            // init does not unhook it again.
            UnKeyboardHook(hHook);//键盘监控卸载
            hHook = IntPtr.Zero;
        }
        #endregion
    }
}
