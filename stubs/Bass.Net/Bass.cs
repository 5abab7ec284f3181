// Stand-in for the BASS audio library and its .NET wrapper (Bass.Net, with the BASS_FX add-on),
// which no package registry serves. It is a plain audio engine with one default output device and
// makes no sound: streams open from a file path or an http address (read whole), a WAV header
// gives their byte rate and length, any other format fails as a format without its plug-in does
// (handle 0), and a playing channel's position moves with the clock, faster by its tempo.
// Only the members that the program calls are here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Un4seen.Bass
{
    public enum BASSInit { BASS_DEVICE_CPSPEAKERS = 0x400 }

    [Flags]
    public enum BASSFlag
    {
        BASS_SAMPLE_FLOAT = 0x100,
        BASS_STREAM_PRESCAN = 0x20000,
        BASS_STREAM_DECODE = 0x200000,
        BASS_FX_FREESOURCE = 0x10000
    }

    public enum BASSActive { BASS_ACTIVE_STOPPED = 0, BASS_ACTIVE_PLAYING = 1, BASS_ACTIVE_PAUSED = 3 }

    public enum BASSConfig { BASS_CONFIG_GVOL_STREAM = 5 }

    public enum BASSAttribute { BASS_ATTRIB_TEMPO = 0x10000 }

    public enum BASSSync { }

    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

    public delegate void DOWNLOADPROC(IntPtr buffer, int length, IntPtr user);

    public class BASS_DEVICEINFO
    {
        public string name;
        public bool IsDefault;

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>The registration the wrapper is given; it unlocks nothing here.</summary>
    public static class BassNet
    {
        public static string Email { get; private set; }
        public static string RegistrationKey { get; private set; }

        public static void Registration(string email, string registrationKey)
        {
            Email = email;
            RegistrationKey = registrationKey;
        }
    }

    /// <summary>Raises Tick every Interval milliseconds, on a pool thread, from Start until Stop.</summary>
    public class BASSTimer
    {
        private readonly Timer timer;

        public int Interval { get; set; } = 50;

        public event EventHandler Tick;

        public BASSTimer()
        {
            timer = new Timer(state => Tick?.Invoke(this, EventArgs.Empty));
        }

        public void Start()
        {
            timer.Change(Interval, Interval);
        }

        public void Stop()
        {
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }

    public static class Bass
    {
        private class Channel
        {
            public long length;
            public int byteRate;
            public bool decode;
            public bool tempo;
            public float tempoPercent;
            public Channel source;
            public bool playing;
            public bool paused;
            public long start;
            public readonly Stopwatch clock = new Stopwatch();
            public readonly List<SYNCPROC> syncs = new List<SYNCPROC>();

            /// <summary>The position in bytes; a playing channel that reaches its end stops.</summary>
            public long Position
            {
                get
                {
                    long position = start + (long)(clock.Elapsed.TotalSeconds * byteRate * (1 + tempoPercent / 100));
                    if (position >= length)
                    {
                        position = length;
                        clock.Reset();
                        start = length;
                        playing = false;
                    }
                    return position;
                }
                set
                {
                    start = Math.Max(0, Math.Min(value, length));
                    if (playing) clock.Restart(); else clock.Reset();
                }
            }
        }

        private static readonly object locker = new object();
        private static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
        private static int lastHandle;
        private static int device = -2;
        private static int streamVolume = 10000;

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            // Only -1 and 0 are accepted here and both select device 0, whereas in BASS device 0
            // is the no-sound device and 1 and above are real output devices.
            if (device < -1 || device > 0) return false;
            Bass.device = 0;
            return true;
        }

        public static bool BASS_Stop()
        {
            // This stub stops nothing and only reports whether init has run, unlike BASS, which
            // stops the output and pauses every channel.
            return device != -2;
        }

        public static bool BASS_Free()
        {
            lock (locker)
            {
                channels.Clear();
            }
            bool was = device != -2;
            device = -2;
            return was;
        }

        /// <summary>No plug-in exists here, so none loads.</summary>
        public static int BASS_PluginLoad(string file)
        {
            return 0;
        }

        public static BASS_DEVICEINFO BASS_GetDeviceInfo(int index)
        {
            // Index 0 is given as the default device here, whereas in BASS device 0 is always the
            // no-sound device.
            return index == 0 ? new BASS_DEVICEINFO { name = "默认设备", IsDefault = true } : null;
        }

        public static BASS_DEVICEINFO[] BASS_GetDeviceInfos()
        {
            return new[] { BASS_GetDeviceInfo(0) };
        }

        public static int BASS_GetConfig(BASSConfig option)
        {
            // The option is ignored: here every option reads, and BASS_SetConfig below writes, the
            // one stream volume, while BASS keeps each option separately.
            return streamVolume;
        }

        public static bool BASS_SetConfig(BASSConfig option, int value)
        {
            streamVolume = Math.Max(0, Math.Min(10000, value));
            return true;
        }

        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
        {
            byte[] data;
            try
            {
                // The offset and length arguments are ignored and the whole file is read, unlike
                // BASS, which opens only the given part.
                data = File.ReadAllBytes(file);
            }
            catch
            {
                return 0;
            }
            return create(data, flags);
        }

        public static int BASS_StreamCreateURL(string url, int offset, BASSFlag flags, DOWNLOADPROC proc, IntPtr user)
        {
            byte[] data;
            try
            {
                using (WebClient client = new WebClient())
                {
                    // The download callback and offset are ignored, and the call returns only once
                    // the download has finished, unlike BASS, which passes the downloaded data to
                    // that callback as it arrives.
                    data = client.DownloadData(url);
                }
            }
            catch
            {
                return 0;
            }
            return create(data, flags);
        }

        /// <summary>Reads a RIFF WAVE header: the byte rate from "fmt ", the length from "data".</summary>
        private static int create(byte[] data, BASSFlag flags)
        {
            if (device == -2 || data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                return 0;
            }
            int byteRate = 0;
            long length = -1;
            for (int at = 12; at + 8 <= data.Length;)
            {
                string id = Encoding.ASCII.GetString(data, at, 4);
                int size = BitConverter.ToInt32(data, at + 4);
                if (id == "fmt " && at + 20 <= data.Length) byteRate = BitConverter.ToInt32(data, at + 16);
                if (id == "data") { length = Math.Min(size, data.Length - at - 8); break; }
                at += 8 + size + (size & 1);
            }
            if (byteRate <= 0 || length < 0) return 0;
            return add(new Channel { length = length, byteRate = byteRate, decode = (flags & BASSFlag.BASS_STREAM_DECODE) != 0 });
        }

        private static int add(Channel channel)
        {
            lock (locker)
            {
                channels[++lastHandle] = channel;
                return lastHandle;
            }
        }

        private static Channel get(int handle)
        {
            lock (locker)
            {
                Channel channel;
                return channels.TryGetValue(handle, out channel) ? channel : null;
            }
        }

        public static bool BASS_StreamFree(int handle)
        {
            Channel channel = get(handle);
            if (channel == null) return false;
            lock (locker)
            {
                channels.Remove(handle);
                if (channel.source != null)
                {
                    foreach (var pair in channels)
                    {
                        if (pair.Value == channel.source) { channels.Remove(pair.Key); break; }
                    }
                }
            }
            return true;
        }

        /// <summary>Wraps a decode stream in a playable tempo stream (the BASS_FX add-on).</summary>
        internal static int tempoCreate(int handle, BASSFlag flags)
        {
            Channel source = get(handle);
            if (source == null || !source.decode) return 0;
            return add(new Channel
            {
                length = source.length,
                byteRate = source.byteRate,
                tempo = true,
                source = (flags & BASSFlag.BASS_FX_FREESOURCE) != 0 ? source : null
            });
        }

        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            Channel c = get(handle);
            if (c == null || c.decode || device == -2) return false;
            lock (c)
            {
                long position = restart ? 0 : c.Position;
                c.playing = true;
                c.paused = false;
                c.Position = position;
            }
            return true;
        }

        public static bool BASS_ChannelPause(int handle)
        {
            Channel c = get(handle);
            if (c == null) return false;
            lock (c)
            {
                long position = c.Position;
                if (!c.playing) return false;
                c.playing = false;
                c.paused = true;
                c.Position = position;
            }
            return true;
        }

        public static bool BASS_ChannelStop(int handle)
        {
            Channel c = get(handle);
            if (c == null) return false;
            lock (c)
            {
                long position = c.Position;
                c.playing = false;
                c.paused = false;
                c.Position = position;
            }
            return true;
        }

        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            Channel c = get(handle);
            if (c == null) return BASSActive.BASS_ACTIVE_STOPPED;
            lock (c)
            {
                // Reading the position stops a channel that has reached its end.
                long position = c.Position;
                return c.playing ? BASSActive.BASS_ACTIVE_PLAYING : c.paused ? BASSActive.BASS_ACTIVE_PAUSED : BASSActive.BASS_ACTIVE_STOPPED;
            }
        }

        public static long BASS_ChannelGetLength(int handle)
        {
            Channel c = get(handle);
            return c == null ? -1 : c.length;
        }

        public static long BASS_ChannelGetPosition(int handle)
        {
            Channel c = get(handle);
            if (c == null) return -1;
            lock (c)
            {
                return c.Position;
            }
        }

        public static bool BASS_ChannelSetPosition(int handle, long pos)
        {
            Channel c = get(handle);
            if (c == null || pos < 0 || pos > c.length) return false;
            lock (c)
            {
                c.Position = pos;
            }
            return true;
        }

        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            Channel c = get(handle);
            if (c == null || pos < 0) return -1;
            return (double)pos / c.byteRate;
        }

        public static long BASS_ChannelSeconds2Bytes(int handle, double pos)
        {
            Channel c = get(handle);
            if (c == null || pos < 0) return -1;
            return (long)(pos * c.byteRate);
        }

        public static int BASS_ChannelGetDevice(int handle)
        {
            return get(handle) == null ? -1 : device;
        }

        /// <summary>Keeps the sync; no event of this stand-in raises it.</summary>
        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
        {
            Channel c = get(handle);
            if (c == null || proc == null) return 0;
            lock (c)
            {
                // The sync type and param are ignored, and the handle returned is only the count
                // of syncs on this channel.
                c.syncs.Add(proc);
                return c.syncs.Count;
            }
        }

        /// <summary>The tempo, in percent, is an attribute of tempo streams alone.</summary>
        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            Channel c = get(handle);
            // The attribute argument is ignored, so any attribute sets the tempo here.
            if (c == null || !c.tempo || value < -95 || value > 5000) return false;
            lock (c)
            {
                long position = c.Position;
                c.tempoPercent = value;
                c.Position = position;
            }
            return true;
        }

        public static bool BASS_ChannelGetAttribute(int handle, BASSAttribute attrib, ref float value)
        {
            Channel c = get(handle);
            if (c == null || !c.tempo) return false;
            value = c.tempoPercent;
            return true;
        }

        /// <summary>WAV streams carry no ID3v1 tags.</summary>
        public static string[] BASS_ChannelGetTagsID3V1(int handle)
        {
            return null;
        }
    }
}

namespace Un4seen.Bass.AddOn.Fx
{
    public static class BassFx
    {
        public static int BASS_FX_TempoCreate(int channel, BASSFlag flags)
        {
            return Bass.tempoCreate(channel, flags);
        }
    }
}
