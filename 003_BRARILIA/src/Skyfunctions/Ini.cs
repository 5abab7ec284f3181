/*
 * Stores settings in UTF-8 text files of bracketed section headers followed by key=value lines,
 * matching section and key names without regard to case. Every public call takes the one shared
 * lock, parses the whole file into an ordered list of sections, and answers from or edits that
 * list. Write and Delete rewrite the whole file before the lock is released, so calls within this
 * process never interleave. A missing file reads as having no sections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Skyfunctions {
	/// <summary>
	/// ini 文件读写：“[节]”下是“键=值”行，节名与键名不分大小写
	/// </summary>
	public static class Ini {
		/// <summary>
		/// The player's timers write from other threads while the window reads.
		/// </summary>
		private static readonly object locker = new object();

		/// <summary>
		/// Items keep file order and may repeat a key; lookups use the first match, and a repeated
		/// section header becomes a second section that find never reaches.
		/// </summary>
		private class Section {
			public string name;
			public List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
		}

		private static List<Section> load(string file) {
			List<Section> sections = new List<Section>();
			if (!File.Exists(file)) {
				return sections;
			}
			Section section = null;
			// Lines before the first header are dropped, as are blank lines, lines starting with
			// ';' and lines whose first '=' is at index 0; the split is at the first '=', so "a =
			// b=c" gives key "a" and value "b=c".
			foreach (string raw in File.ReadAllLines(file, Encoding.UTF8)) {
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]")) {
					section = new Section { name = line.Substring(1, line.Length - 2).Trim() };
					sections.Add(section);
				} else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";")) {
					int eq = line.IndexOf('=');
					section.items.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
				}
			}
			return sections;
		}

		/// <summary>
		/// The file is rebuilt only from the parsed sections, so comments, skipped lines and
		/// original spacing are lost on every write; lines end in CRLF and no BOM is written.
		/// </summary>
		private static void save(string file, List<Section> sections) {
			StringBuilder sb = new StringBuilder();
			foreach (Section section in sections) {
				sb.Append('[').Append(section.name).Append("]\r\n");
				foreach (var item in section.items) {
					sb.Append(item.Key).Append('=').Append(item.Value).Append("\r\n");
				}
			}
			File.WriteAllText(file, sb.ToString(), new UTF8Encoding(false));
		}

		private static Section find(List<Section> sections, string section) {
			return sections.FirstOrDefault(s => string.Equals(s.name, section, StringComparison.OrdinalIgnoreCase));
		}

		private static int indexOf(Section section, string key) {
			return section.items.FindIndex(i => string.Equals(i.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// 读取值，节或键不存在时返回默认值
		/// </summary>
		public static string Read(string file, string section, string key, string defaultValue) {
			lock (locker) {
				Section s = find(load(file), section);
				int i = s == null ? -1 : indexOf(s, key);
				return i < 0 ? defaultValue : s.items[i].Value;
			}
		}

		/// <summary>
		/// 写入值，文件、节或键不存在时创建
		/// </summary>
		public static void Write(string file, string section, string key, string value) {
			lock (locker) {
				List<Section> sections = load(file);
				Section s = find(sections, section);
				if (s == null) {
					s = new Section { name = section };
					sections.Add(s);
				}
				// A null value is stored as an empty string, and a replaced key keeps its position
				// but takes the caller's spelling of the key.
				var item = new KeyValuePair<string, string>(key, value ?? "");
				int i = indexOf(s, key);
				if (i < 0) {
					s.items.Add(item);
				} else {
					s.items[i] = item;
				}
				save(file, sections);
			}
		}

		/// <summary>
		/// 删除键；key 为 null 时删除整个节
		/// </summary>
		public static void Delete(string file, string section, string key) {
			lock (locker) {
				List<Section> sections = load(file);
				Section s = find(sections, section);
				// A missing section or key returns without rewriting the file.
				if (s == null) {
					return;
				}
				if (key == null) {
					sections.Remove(s);
				} else {
					int i = indexOf(s, key);
					if (i < 0) {
						return;
					}
					s.items.RemoveAt(i);
				}
				save(file, sections);
			}
		}

		/// <summary>
		/// 所有节名，文件不存在时为空数组
		/// </summary>
		public static string[] ReadNames(string file) {
			lock (locker) {
				return load(file).Select(s => s.name).ToArray();
			}
		}

		/// <summary>
		/// 一个节的所有键值：[n,0] 为键，[n,1] 为值
		/// </summary>
		public static string[,] ReadSections(string file, string section) {
			lock (locker) {
				Section s = find(load(file), section);
				int n = s == null ? 0 : s.items.Count;
				string[,] result = new string[n, 2];
				for (int i = 0; i < n; i++) {
					result[i, 0] = s.items[i].Key;
					result[i, 1] = s.items[i].Value;
				}
				return result;
			}
		}
	}
}
