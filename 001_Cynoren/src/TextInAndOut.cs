/*
 * Reads and overwrites whole text files for the download list: TextIn returns an empty string for
 * a missing file, and Textout replaces the content.
 */
using System.IO;

namespace Cynoren {
    class TextInAndOut {
        static object locko = new object();
        public static string  TextIn(string filePath)
        {
            string text = "";
            if (File.Exists(filePath))
            {
                StreamReader strm = new StreamReader(filePath);
                text = strm.ReadToEnd();
                strm.Close();
                strm.Dispose();
            }
            return text;
        }
		
		/// <summary>
		/// One static lock serializes writes across threads; the path is returned unchanged.
		/// </summary>
		public static string Textout(string filePath, string data)
        {
            lock (locko)
            {
                StreamWriter strm = new StreamWriter(filePath, false);
                strm.Write(data);
                strm.Close();
                strm.Dispose();
            }
            return filePath;
        }
    }
}
