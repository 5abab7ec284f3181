/*
 * Writes a mono PCM WAV file with 8000 one-byte samples per second, all zero bytes, and returns
 * its path.
 */
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>Writes a silent 8 kHz, 8-bit mono WAV file.</summary>
    public static class Wav
    {
        public static string Write(string path, double seconds)
        {
            // Truncates to whole samples: 0.5 s gives 4000 data bytes, so the RIFF size is 4036.
            int size = (int)(8000 * seconds);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + size); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // The fmt chunk is 16 bytes: PCM, one channel, 8000 Hz, 8000 bytes per second,
                // one-byte blocks and 8 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(size); w.Write(new byte[size]);
            }
            return path;
        }
    }
}
