/*
 * Wraps registry access under HKEY_CURRENT_USER. EnumSubKey works on SubKey, while read, write and
 * delete each take their own keyPath relative to the root. Every call opens and disposes its own
 * key handle.
 */
using System;
using Microsoft.Win32;

namespace KeyboardHookNet
{
    /// <summary>
    /// 注册表操作
    /// </summary>
    public class Register
    {
        /// <summary>
        /// 注册表根键
        /// </summary>
        public enum RegDomain
        {
            CurrentUser
        }

        /// <summary>
        /// 注册表值的类型
        /// </summary>
        public enum RegValueKind
        {
            String,
            DWord
        }

        /// <summary>
        /// 子键路径，从根键算起
        /// </summary>
        public string SubKey { get; set; }

        /// <summary>
        /// 根键；CurrentUser 是唯一用到的
        /// </summary>
        private readonly RegistryKey root;

        public Register(string subKey, RegDomain domain)
        {
            SubKey = subKey;
            // The root is CurrentUser whatever domain is passed.
            root = Registry.CurrentUser;
        }

        /// <summary>
        /// 列出 SubKey 下的子键名；SubKey 不存在时返回 null
        /// </summary>
        public string[] EnumSubKey()
        {
            // OpenSubKey opens read-only and yields null for a missing path, so a caller gets null
            // instead of an exception.
            using (RegistryKey key = root.OpenSubKey(SubKey))
            {
                return key == null ? null : key.GetSubKeyNames();
            }
        }

        /// <summary>
        /// 读取值；不存在时返回 null
        /// </summary>
        public object ReadRegeditKey(string name, string keyPath)
        {
            using (RegistryKey key = root.OpenSubKey(keyPath))
            {
                // GetValue also yields null for a missing value name.
                return key == null ? null : key.GetValue(name);
            }
        }

        /// <summary>
        /// 写入值，键不存在时创建
        /// </summary>
        public void WriteRegeditKey(string name, string value, RegValueKind kind, string keyPath)
        {
            // CreateSubKey opens the key writable and creates any missing levels of the path.
            using (RegistryKey key = root.CreateSubKey(keyPath))
            {
                if (kind == RegValueKind.DWord)
                {
                    // A non-numeric string throws FormatException and one outside int range throws
                    // OverflowException; "1" is stored as DWORD 1.
                    key.SetValue(name, Convert.ToInt32(value), RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue(name, value, RegistryValueKind.String);
                }
            }
        }

        /// <summary>
        /// 删除子键及其下所有子键
        /// </summary>
        public void DeleteSubKey(string keyPath)
        {
            // The false argument makes a missing key a no-op instead of an error.
            root.DeleteSubKeyTree(keyPath, false);
        }
    }
}
