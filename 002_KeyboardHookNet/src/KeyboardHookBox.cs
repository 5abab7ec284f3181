/*
 * Lets the user edit a set of hotkeys, each a name with up to five key codes, a flag that merges
 * left and right modifier keys, and a local or global mode. Rows come from keyboardHook into
 * hotKeyList and are shown one per list item. Selecting a row loads its codes into five drop-downs
 * whose items follow keyboardKeys order. Changes to the drop-downs, check box and radio buttons
 * are written straight back to that row in hotKeyList. The hook only sees them when the apply
 * button clears its hotkeys and adds every row again. listViewFresh rebuilds the display text and
 * reselects the prior row, which through the selection handler reloads the editing controls.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace KeyboardHookNet
{
   
        internal partial class KeyboardHookBox : Form
        {


        /// <summary>
        /// Working rows being edited; list item index equals array index, and every handler relies
        /// on that to find the row for the selected item.
        /// </summary>
        HotKeyInfo[] hotKeyList;


        /// <summary>
        /// 所有键码列表
        /// </summary>
        public static List<KeyValuePair<string, int>> keyboardKeys = new List<KeyValuePair<string, int>>
        {
            new KeyValuePair<string, int>("无", 0),

            new KeyValuePair<string, int>("左Ctrl", 162),
            new KeyValuePair<string, int>("右Ctrl", 407),
            new KeyValuePair<string, int>("左Shift", 160),
            new KeyValuePair<string, int>("右Shift", 405),
            new KeyValuePair<string, int>("左Alt", 164),
            new KeyValuePair<string, int>("右Alt", 409),
            new KeyValuePair<string, int>("左Windows", 335),
            new KeyValuePair<string, int>("右Windows", 336),

            new KeyValuePair<string, int>("0", 48),
            new KeyValuePair<string, int>("1", 49),
            new KeyValuePair<string, int>("2", 50),
            new KeyValuePair<string, int>("3", 51),
            new KeyValuePair<string, int>("4", 52),
            new KeyValuePair<string, int>("5", 53),
            new KeyValuePair<string, int>("6", 54),
            new KeyValuePair<string, int>("7", 55),
            new KeyValuePair<string, int>("8", 56),
            new KeyValuePair<string, int>("9", 57),

            new KeyValuePair<string, int>("A", 65),
            new KeyValuePair<string, int>("B", 66),
            new KeyValuePair<string, int>("C", 67),
            new KeyValuePair<string, int>("D", 68),
            new KeyValuePair<string, int>("E", 69),
            new KeyValuePair<string, int>("F", 70),
            new KeyValuePair<string, int>("G", 71),
            new KeyValuePair<string, int>("H", 72),
            new KeyValuePair<string, int>("I", 73),
            new KeyValuePair<string, int>("J", 74),
            new KeyValuePair<string, int>("K", 75),
            new KeyValuePair<string, int>("L", 76),
            new KeyValuePair<string, int>("M", 77),
            new KeyValuePair<string, int>("N", 78),
            new KeyValuePair<string, int>("O", 79),
            new KeyValuePair<string, int>("P", 80),
            new KeyValuePair<string, int>("Q", 81),
            new KeyValuePair<string, int>("R", 82),
            new KeyValuePair<string, int>("S", 83),
            new KeyValuePair<string, int>("T", 84),
            new KeyValuePair<string, int>("U", 85),
            new KeyValuePair<string, int>("V", 86),
            new KeyValuePair<string, int>("W", 87),
            new KeyValuePair<string, int>("X", 88),
            new KeyValuePair<string, int>("Y", 89),
            new KeyValuePair<string, int>("Z", 90),

            new KeyValuePair<string, int>("F1", 112),
            new KeyValuePair<string, int>("F2", 113),
            new KeyValuePair<string, int>("F3", 114),
            new KeyValuePair<string, int>("F4", 115),
            new KeyValuePair<string, int>("F5", 116),
            new KeyValuePair<string, int>("F6", 117),
            new KeyValuePair<string, int>("F7", 118),
            new KeyValuePair<string, int>("F8", 119),
            new KeyValuePair<string, int>("F9", 120),
            new KeyValuePair<string, int>("F10", 121),
            new KeyValuePair<string, int>("F11", 122),
            new KeyValuePair<string, int>("F12", 123),

            new KeyValuePair<string, int>("退格", 8),    // backspace
            new KeyValuePair<string, int>("Tab", 9),        // tab
            new KeyValuePair<string, int>("回车", 13),      // return|enter
            new KeyValuePair<string, int>("暂停", 19),      // pause
            new KeyValuePair<string, int>("Esc", 27),       // escape
            new KeyValuePair<string, int>("空格", 32),      // space
            new KeyValuePair<string, int>("上翻页", 277),   // page_up
            new KeyValuePair<string, int>("下翻页", 278),   // page_down
            new KeyValuePair<string, int>("行首", 280),     // home
            new KeyValuePair<string, int>("行尾", 279),     // end
            new KeyValuePair<string, int>("左光标", 281),   // left
            new KeyValuePair<string, int>("上光标", 282),     // up
            new KeyValuePair<string, int>("右光标", 283),   // right
            new KeyValuePair<string, int>("下光标", 284),  // down
            new KeyValuePair<string, int>("插入", 289),    // insert
            new KeyValuePair<string, int>("删除", 290),    // delete

            new KeyValuePair<string, int>(";", 186),
            new KeyValuePair<string, int>("=", 187),
            new KeyValuePair<string, int>(",", 188),
            new KeyValuePair<string, int>("-", 189),
            new KeyValuePair<string, int>(".", 190),
            new KeyValuePair<string, int>("/", 191),
            new KeyValuePair<string, int>("`", 192),
            new KeyValuePair<string, int>("[", 219),
            new KeyValuePair<string, int>("]", 221),
            new KeyValuePair<string, int>("\\", 220),
            new KeyValuePair<string, int>("'", 222),
        };


        /// <summary>
        /// Source of the rows at construction and after restoring defaults, and target of every row
        /// on apply.
        /// </summary>
        KeyboardHook keyboardHook;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before any handler can fire.
        /// </summary>
        public KeyboardHookBox(KeyboardHook keyboardHook)
        {
            InitializeComponent();
            this.keyboardHook = keyboardHook;
            this.hotKeyList = this.keyboardHook.getHotKeyInfoList();
        }

        /// <summary>
        /// 窗体载入时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyboardHookBox_Load(object sender, EventArgs e)
        {
            // Items are added in table order, so a box's SelectedIndex is also the index into
            // keyboardKeys; both comboBoxKey_SelectedIndexChanged and
            // listView1_SelectedIndexChanged depend on that match.
            foreach (KeyValuePair<String, int> k
                in KeyboardHookBox.keyboardKeys)
            {
                comboBoxKey1.Items.Add(k.Key);
                comboBoxKey2.Items.Add(k.Key);
                comboBoxKey3.Items.Add(k.Key);
                comboBoxKey4.Items.Add(k.Key);
                comboBoxKey5.Items.Add(k.Key);
            }
            // Index 0 is the "无" entry with code 0; the list has no selection yet, so
            // comboBoxKey_SelectedIndexChanged returns without writing to any row.
            comboBoxKey1.SelectedIndex = comboBoxKey2.SelectedIndex = comboBoxKey3.SelectedIndex = comboBoxKey4.SelectedIndex = comboBoxKey5.SelectedIndex = 0;

            // With at least one row, this selects row 0, which loads its keys into the controls.
            listViewFresh();
        }


        /// <summary>
        /// Rebuilds every list item from hotKeyList and restores the previous selection by
        /// position.
        /// </summary>
        private void listViewFresh()
        {
            // Stays 0 when nothing is selected, so the first row is chosen on the first fill.
            int selected_index = 0;

            if (listView1.SelectedItems.Count > 0)
            {
                selected_index = listView1.SelectedItems[0].Index;
            }

            // Clearing removes the selection; listView1_SelectedIndexChanged then sees no selected
            // item and returns.
            listView1.Items.Clear();

            List<ListViewItem> ListViewItemList = new List<ListViewItem>();

            foreach (HotKeyInfo hotKeyInfn in hotKeyList)
            {
                ListViewItem l = new ListViewItem();
                l.Text = hotKeyInfn.name;
                string[] keysStr = {
                    hotKeyInfn.key1 + "",
                    hotKeyInfn.key2 + "",
                    hotKeyInfn.key3 + "",
                    hotKeyInfn.key4 + "",
                    hotKeyInfn.key5 + ""
                };
                for (int i = 0; i < keysStr.Length; i++)
                {
                    // Matches on the code's text and takes the first hit; a code missing from the
                    // table keeps its plain number as display text.
                    int j = KeyboardHookBox.keyboardKeys.FindIndex(k => k.Value.ToString() == keysStr[i]);
                    if (j >= 0)
                    {
                        // Entries 1 to 8 are the left and right modifier keys, whose names start
                        // with a one-character side prefix; Substring(1) drops it, so "左Ctrl"
                        // shows as "Ctrl".
                        if (j > 0 && j < 9 && hotKeyInfn.unifiedLeftAndRightFunctionKeys)
                        {
                            keysStr[i] = KeyboardHookBox.keyboardKeys[j].Key.Substring(1);
                        }
                        else
                        {
                            keysStr[i] = KeyboardHookBox.keyboardKeys[j].Key;
                        }
                    }
                }
                // Only codes above 0 appear, and each of the first four adds a trailing "+";
                // key1=162, key2=65 and the rest 0 give "左Ctrl+A+".
                string key = string.Format("{0}{1}{2}{3}{4}",
                    hotKeyInfn.key1 > 0 ? (keysStr[0] + "+") : "",
                    hotKeyInfn.key2 > 0 ? (keysStr[1] + "+") : "",
                    hotKeyInfn.key3 > 0 ? (keysStr[2] + "+") : "",
                    hotKeyInfn.key4 > 0 ? (keysStr[3] + "+") : "",
                    hotKeyInfn.key5 > 0 ? (keysStr[4] + "") : "");
                // Trims the trailing "+" left when key5 is 0, turning "左Ctrl+A+" into "左Ctrl+A"; a
                // row with all codes 0 gives an empty string, which the length check lets through.
                if (key.Length > 0 && key.Substring(key.Length - 1, 1) == "+")
                {
                    key = key.Substring(0, key.Length - 1);
                }
                l.SubItems.Add(key);
                ListViewItemList.Add(l);
            }

            if (ListViewItemList.Count > 0)
                listView1.Items.AddRange(ListViewItemList.ToArray());
            
            // The old index can fall outside the list, for example after restoring defaults
            // returns fewer rows, and then nothing is selected; setting Selected raises
            // listView1_SelectedIndexChanged, which reloads the editing controls.
            if (selected_index < listView1.Items.Count)
            {
                listView1.Items[selected_index].Selected = true;
                listView1.Items[selected_index].Focused = true;
            }
            // Moves input focus to the list.
            listView1.Select();
        }


        /// <summary>
        /// 确定 点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOkNoClose_Click(object sender, EventArgs e)
        {
            // Needs a selected row, even though every row is applied.
            if (listView1.SelectedItems.Count <= 0)
                return;

            // Deleting first keeps the rows from being added on top of the hook's previous set;
            // the hook ends up with one add per array entry.
            keyboardHook.deleteHotKeyAll();
            for (int i = 0; i < hotKeyList.Length; ++i)
            {
                keyboardHook.addHotKey(hotKeyList[i]);
            }

            MessageBox.Show("设置成功！", "恭喜", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Redraws the hotkey column from the applied rows.
            listViewFresh();
        }

        /// <summary>
        /// 更改下拉列表时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns during Load, before any row is selected; MultiSelect is off, so at most one
            // item is selected.
            if (hotKeyList.Length == 0 || listView1.SelectedItems.Count < 1 ||
                hotKeyList.Length < listView1.SelectedItems.Count)
                return;

            if (comboBoxKey1.SelectedIndex >= 0)
            {
                // Whichever box changed, every box is written back, so the selected row always
                // matches all five boxes.
                hotKeyList[listView1.SelectedItems[0].Index].key1 = KeyboardHookBox.keyboardKeys[comboBoxKey1.SelectedIndex].Value;
            }
            if (comboBoxKey2.SelectedIndex >= 0)
            {
                hotKeyList[listView1.SelectedItems[0].Index].key2 = KeyboardHookBox.keyboardKeys[comboBoxKey2.SelectedIndex].Value;
            }
            if (comboBoxKey3.SelectedIndex >= 0)
            {
                hotKeyList[listView1.SelectedItems[0].Index].key3 = KeyboardHookBox.keyboardKeys[comboBoxKey3.SelectedIndex].Value;
            }
            if (comboBoxKey4.SelectedIndex >= 0)
            {
                hotKeyList[listView1.SelectedItems[0].Index].key4 = KeyboardHookBox.keyboardKeys[comboBoxKey4.SelectedIndex].Value;
            }
            if (comboBoxKey5.SelectedIndex >= 0)
            {
                hotKeyList[listView1.SelectedItems[0].Index].key5 = KeyboardHookBox.keyboardKeys[comboBoxKey5.SelectedIndex].Value;
            }
        }

        /// <summary>
        /// 点击统一左右功能键复选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxUnifiedLeftAndRightFunctionKeys_Click(object sender, EventArgs e)
        {
            // Guards against an empty list, no selection, or an item index outside hotKeyList.
            if (hotKeyList.Length == 0 || listView1.SelectedItems.Count < 1 || listView1.SelectedItems[0].Index < 0 ||
                hotKeyList.Length <= listView1.SelectedItems[0].Index)
                return;
            // Click is not raised when listView1_SelectedIndexChanged sets Checked in code, so
            // loading a row never writes back here; the merged names appear at the next
            // listViewFresh.
            hotKeyList[listView1.SelectedItems[0].Index].unifiedLeftAndRightFunctionKeys = checkBoxUnifiedLeftAndRightFunctionKeys.Checked;
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNo_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Escape before the focused control does.
        /// </summary>
        private void KeyboardHookBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void buttonRestoreDefault_Click(object sender, EventArgs e)
        {
            // Anything but Yes leaves hotkeys and edits untouched.
            if (MessageBox.Show("确认要恢复到默认热键吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            keyboardHook.restoreDefault(null);

            // Re-reads the rows after the reset, dropping any edits that were never applied.
            this.hotKeyList = this.keyboardHook.getHotKeyInfoList();
            listViewFresh();

            MessageBox.Show("恢复默认设置成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Returns focus to the list after the message box.
            listView1.Select();
            listView1.Focus();

        }

        /// <summary>
        /// Loads the selected row's codes, flag and mode into the editing controls.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
                return;
            // Item index doubles as the row index into hotKeyList.
            int n = listView1.SelectedItems[0].Index;

            int[] key = {
                hotKeyList[n].key1,
                hotKeyList[n].key2,
                hotKeyList[n].key3,
                hotKeyList[n].key4,
                hotKeyList[n].key5
            };
            // keyId entries stay -1 (no choice shown) when a code is not in the table.
            int[] keyId = { -1, -1, -1, -1, -1 };
            // Linear search for each code; the first matching table index wins.
            for (int i = 0; i < keyId.Length; ++i)
            {
                for (int j = 0; j < KeyboardHookBox.keyboardKeys.Count; ++j)
                {
                    if (KeyboardHookBox.keyboardKeys[j].Value == key[i])
                    {
                        keyId[i] = j;
                        break;
                    }
                }
            }
            // Each change raises comboBoxKey_SelectedIndexChanged and writes all five boxes back
            // to this row, while boxes not yet set still hold the previous row's values; so the
            // row is put back as it was once all five are set. A box with no choice is skipped
            // by that handler, so a code that was not in the table is kept.
            HotKeyInfo row = hotKeyList[n];
            comboBoxKey1.SelectedIndex = keyId[0];
            comboBoxKey2.SelectedIndex = keyId[1];
            comboBoxKey3.SelectedIndex = keyId[2];
            comboBoxKey4.SelectedIndex = keyId[3];
            comboBoxKey5.SelectedIndex = keyId[4];
            hotKeyList[n] = row;
            // Setting Checked in code does not raise the Click handler, so the row's flag is not
            // rewritten.
            checkBoxUnifiedLeftAndRightFunctionKeys.Checked = hotKeyList[n].unifiedLeftAndRightFunctionKeys;

            // Setting either radio raises radioButtonLocal_CheckedChanged, which writes the same
            // isLocal value back to row n, since it is already selected.
            if (hotKeyList[n].isLocal)
            {
                radioButtonLocal.Checked = true;
            }
            else
            {
                radioButtonOverallLocal.Checked = true;
            }

        }

        /// <summary>
        /// Refreshing on focus makes edits from the drop-downs and check box show in the hotkey
        /// column when the user returns to the list.
        /// </summary>
        private void listView1_Enter(object sender, EventArgs e)
        {
            listViewFresh();

        }

        /// <summary>
        /// Only this radio button has a handler; checking the global button unchecks this one and
        /// raises this event too, so both choices reach isLocal.
        /// </summary>
        private void radioButtonLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (hotKeyList.Length == 0 || listView1.SelectedItems.Count < 1 || listView1.SelectedItems[0].Index < 0 ||
                hotKeyList.Length <= listView1.SelectedItems[0].Index)
                return;

            hotKeyList[listView1.SelectedItems[0].Index].isLocal = radioButtonLocal.Checked;
        }

    }
}
