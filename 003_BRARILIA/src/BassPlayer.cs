/*
 * Wraps the BASS audio library to play local files or HTTP streams through a BASS_FX tempo stream.
 * It also keeps the current album's episode list (pShowList) and the episode now playing (pShow).
 * Init must succeed before any playback. play(string) builds a decoding stream, wraps it in a
 * tempo stream and stores that handle in streamHandle, which every other channel method then
 * reads. A 500 ms BASSTimer started by play() polls the position and, near the end of a track,
 * picks the next episode by playMode; nextPlay and backPlay pick neighbours by the same mode on
 * demand.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Threading;

namespace BRARILIA
{
    public class BassPlayer
    {
        /// <summary>
        /// 专辑列表
        /// </summary>
        public AlbumList[] album_list { get; set; }
        /// <summary>
        /// 当前专辑
        /// </summary>
        public AlbumList album { get; set; }
        /// <summary>
        /// 专辑翻页调用参数
        /// </summary>
        public string album_pageCursor { get; set; }
        /// <summary>
        /// 专辑翻页调用参数
        /// </summary>
        public string album_pageSize { get; set; }
        /// <summary>
        /// 当前专辑电台列表
        /// </summary>
        public List<PlayShow> pShowList { get; set; }       
        /// <summary>
        /// Backing field of pShow; writing it directly skips the endPlayEvent that the setter
        /// raises.
        /// </summary>
        private PlayShow pshow;
        /// <summary>
        /// 当前播放通道句柄
        /// </summary>
        private int streamHandle;
        /// <summary>
        /// 当前播放速度
        /// </summary>
        private float speed;
        /// <summary>
        /// 当前正在播放的电台
        /// </summary>
        public PlayShow pShow
        {
            get { return pshow; }
            // Every assignment, including null or the same show, first raises endPlayEvent so
            // listeners close out the previous episode; nextPlay, backPlay and stop all go through
            // here.
            set
            {
                if (endPlayEvent != null)
                {
                    endPlayEvent(this, null); //开始播放了，结束上一次播放
                }
                pshow = value;
            }
        }
        /// <summary>
        /// 电台翻页调用参数
        /// </summary>
        public string show_pageCursor { get; set; }
        /// <summary>
        /// 电台翻页调用参数
        /// </summary>
        public string show_pageSize { get; set; }
        /// <summary>
        /// 当前窗口路径
        /// </summary>
        public string filePath { get; set; }
        /// <summary>
        /// 开始播放事件
        /// </summary>
        public Action<BassPlayer, object> startPlayEvent { get; set; }
        /// <summary>
        /// 播放结束事件
        /// </summary>
        public Action<BassPlayer, object> endPlayEvent { get; set; }
        /// <summary>
        /// 暂停事件
        /// </summary>
        public Action<BassPlayer, object> pausePlayEvent { get; set; }
        /// <summary>
        /// 停止事件
        /// </summary>
        public Action<BassPlayer, object> stopPlayEvent { get; set; }
        /// <summary>
        /// 播放模式
        /// </summary>
        public PLAYMODE playMode = PLAYMODE.SEQUENTIAL_CIRCULATION;
        /// <summary>
        /// 播放一集后，自动播放下一集的定时器        
        /// </summary>
        public BASSTimer autoNextPlayTimer = new BASSTimer();
        /// <summary>
        /// 播放一集后，自动播放下一集的回调处理方法
        /// </summary>
        private void autoNextPlayTimerTick(object sender, EventArgs e)
        {
            // The end check is skipped while position or length is below 1 second, or while there
            // is no current show or list to step through.
            if (position < 1 ||
                getChannelLength() < 1 ||
                (pShow == null || pShow?.showList == null || pShowList == null || pShowList.Count() < 1)
                )
            {
                return;
            }
            // The end counts as reached within the last second: for a 300 s episode the code below
            // runs once position reaches 299 s.
            if (position < getChannelLength() - 1)
            {
                return;
            }
            // The timer is stopped first so later ticks cannot advance again; play() starts it
            // once the next episode begins.
            autoNextPlayTimer.Stop(); //自动播放下一集
            if (endPlayEvent != null)
            {
                endPlayEvent(this, null); //结束当前播放
            }
            // The current show is found by show_id, not by reference, and entries with a null
            // show_id never match; if it isn't found the timer stays stopped and playback ends.
            int nextIndex = pShowList.FindIndex(p => (p.showList?.show_id != null && p.showList?.show_id == pShow.showList?.show_id)); //下标查找
            if (nextIndex == -1)
            {
                return;
            }
            switch (playMode)
            {
                // SINGLE_PLAY ends after this episode, with the timer left stopped.
                case PLAYMODE.SINGLE_PLAY: //单次播放
                    return;
                case PLAYMODE.RANDOM_PLAY: //随机播放
                    // Any index may be drawn, the current one included; the seed is the current
                    // millisecond, 0 to 999.
                    nextIndex = new Random(DateTime.Now.Millisecond).Next(0, pShowList.Count());
                    break;
                case PLAYMODE.SEQUENTIAL_CIRCULATION: //顺序循环
                    // With 5 shows, index 4 wraps to 0 and index 2 moves to 3.
                    nextIndex = nextIndex >= pShowList.Count() - 1 ? 0 : nextIndex + 1;
                    break;
                case PLAYMODE.SINGLE_CIRCULATION: //单曲循环                    
                    // The index is unchanged, so the same episode is played again from the start.
                    break;
                default: //顺序播放
                    // Plain sequential play stops after the last entry.
                    if (nextIndex >= pShowList.Count() - 1)
                    {
                        return;
                    }
                    nextIndex++;
                    break;
            }
            if (nextIndex < 0 || pShowList == null || nextIndex > pShowList.Count() - 1)
            {
                return;
            }
            // pShow is replaced before the URL is checked, so an episode with no medium URL still
            // becomes the current show even though nothing plays. The field is set, since
            // endPlayEvent has been raised above already.
            pshow = pShowList[nextIndex];
            if (string.IsNullOrEmpty(pShow?.showList?.play_url?.medium))
            {
                return;
            }
            // play(url, true) frees the finished stream, builds a new one and restarts the timer.
            play(pShow?.showList?.play_url?.medium, true);
        }
        /// <summary>
        /// 后退，播放上一集
        /// </summary>
        /// <returns></returns>
        public bool backPlay()
        {
            // Returns false without touching pShow when there is no current show or list.
            if (pShow == null ||
                (pShow?.showList == null || pShowList == null || pShowList.Count() < 1)
                )
            {
                return false;
            }
            // Same lookup by show_id as the timer tick; an unmatched show makes the call return
            // false.
            int backIndex = pShowList.FindIndex(p => (p.showList?.show_id != null && p.showList?.show_id == pShow.showList?.show_id)); //下标查找
            if (backIndex == -1)
            {
                return false;
            }
            switch (playMode)
            {
                // In every mode except RANDOM_PLAY and plain sequential play, stepping back wraps:
                // with 5 shows, index 0 goes to 4.
                case PLAYMODE.SINGLE_PLAY: //单次播放
                    backIndex = backIndex == 0 ? pShowList.Count() - 1 : backIndex - 1;
                    break;
                case PLAYMODE.RANDOM_PLAY: //随机播放
                    backIndex = new Random(DateTime.Now.Millisecond).Next(0, pShowList.Count());
                    break;
                case PLAYMODE.SINGLE_CIRCULATION: //单曲循环
                    backIndex = backIndex == 0 ? pShowList.Count() - 1 : backIndex - 1;
                    break;
                case PLAYMODE.SEQUENTIAL_CIRCULATION: //顺序循环
                    backIndex = backIndex == 0 ? pShowList.Count() - 1 : backIndex - 1;
                    break;
                default: //顺序播放
                    // Plain sequential play refuses to move before the first entry.
                    if (backIndex == 0)
                    {
                        return false;
                    }
                    backIndex--;
                    break;
            }
            if (backIndex < 0 || pShowList == null || backIndex > pShowList.Count() - 1)
            {
                return false;
            }
            // The pShow setter raises endPlayEvent here, before the URL is checked, so a show with
            // no medium URL still becomes current and false is returned.
            pShow = pShowList[backIndex];
            if (string.IsNullOrEmpty(pShow?.showList?.play_url?.medium))
            {
                return false;
            }
            // Returns play's result, which is false when the stream or tempo stream can't be made
            // or the channel fails to start.
            return play(pShow?.showList?.play_url?.medium, true);
        }
        /// <summary>
        /// 前进，播放下一集
        /// </summary>
        /// <returns></returns>
        public bool nextPlay()
        {
            if (pShow == null ||
                (pShow?.showList == null || pShowList == null || pShowList.Count() < 1)
                )
            {
                return false;
            }
            int nextIndex = pShowList.FindIndex(p => (p.showList?.show_id != null && p.showList?.show_id == pShow.showList?.show_id)); //下标查找
            if (nextIndex == -1)
            {
                return false;
            }
            switch (playMode)
            {
                // Unlike the timer tick, SINGLE_PLAY and SINGLE_CIRCULATION advance here too, so a
                // manual skip in these modes moves on, wrapping the last index to 0 (with 5 shows,
                // 4 goes to 0).
                case PLAYMODE.SINGLE_PLAY: //单次播放
                    nextIndex = nextIndex == pShowList.Count() - 1 ? 0 : nextIndex + 1;
                    break;
                case PLAYMODE.RANDOM_PLAY: //随机播放
                    nextIndex = new Random(DateTime.Now.Millisecond).Next(0, pShowList.Count());
                    break;
                case PLAYMODE.SINGLE_CIRCULATION: //单曲循环
                    nextIndex = nextIndex == pShowList.Count() - 1 ? 0 : nextIndex + 1;
                    break;
                case PLAYMODE.SEQUENTIAL_CIRCULATION: //顺序循环
                    nextIndex = nextIndex == pShowList.Count() - 1 ? 0 : nextIndex + 1;
                    break;
                default: //顺序播放
                    // Plain sequential play stops at the last entry and returns false.
                    if (nextIndex == pShowList.Count() - 1)
                    {
                        return false;
                    }
                    nextIndex++;
                    break;
            }
            if (nextIndex < 0 || pShowList == null || nextIndex > pShowList.Count() - 1)
            {
                return false;
            }
            // The setter raises endPlayEvent before the new show's URL is checked.
            pShow = pShowList[nextIndex];
            if (string.IsNullOrEmpty(pShow?.showList?.play_url?.medium))
            {
                return false;
            }
            return play(pShow?.showList?.play_url?.medium, true);
        }
        /// <summary>
        /// 初始化播放器         
        /// </summary>
        /// <param name="device">设备标识 -1表示默认播放设备</param>
        public bool Init(int device = -1)
        {
            // Registers the Bass.Net wrapper before any other BASS call.
            BassNet.Registration("user@mail.example", "REGISTRATION_KEY");
            // Opens the output at 44100 Hz; device -1 is the default device. On failure nothing
            // else is set up, so the timer handler is not attached.
            if (!Bass.BASS_Init(device, 44100, BASSInit.BASS_DEVICE_CPSPEAKERS, IntPtr.Zero))
            {
                return false;
            }
            // Plugins add formats for the stream-creation calls in play(string); their load
            // results are not checked.
            pluginLoad();
            // Each Init resets album to a fresh AlbumList, including the Init that setDevice runs.
            album = new AlbumList();
            autoNextPlayTimer.Interval = 500;
            // setDevice calls Init again, so the handler is taken off before it is subscribed and
            // one tick runs autoNextPlayTimerTick once.
            autoNextPlayTimer.Tick -= new EventHandler(autoNextPlayTimerTick);
            autoNextPlayTimer.Tick += new EventHandler(autoNextPlayTimerTick);
            return true;
        }
        /// <summary>
        /// 加载插件
        /// </summary>
        private void pluginLoad()
        {
            // Each load is independent; a missing plugin only leaves its format unopened.
            Bass.BASS_PluginLoad("bassaac.dll");
            Bass.BASS_PluginLoad("bassape.dll");
            Bass.BASS_PluginLoad("bassflac.dll");
            Bass.BASS_PluginLoad("basshls.dll");
            Bass.BASS_PluginLoad("basswma.dll");
            Bass.BASS_PluginLoad("bassmidi.dll");
            Bass.BASS_PluginLoad("bassenc.dll");
        }
        /// <summary>
        /// 获取音频设备信息   
        /// </summary>
        /// <returns>设备信息</returns>
        public BASS_DEVICEINFO getDeviceInfo(int index)
        {
            return Bass.BASS_GetDeviceInfo(index);
        }
        /// <summary>
        /// 获取音频设备信息数组格式   
        /// </summary>
        /// <returns>设备信息数组</returns>
        public BASS_DEVICEINFO[] getDeviceInfos()
        {
            return Bass.BASS_GetDeviceInfos();
        }
        /// <summary>
        /// 切换音频设备   
        /// </summary>
        public void setDevice(int index)
        {
            // The position is read before free(), which releases the stream it is read from.
            var positionTemp = position;
            this.free();
            // Init's result is not checked; it reopens BASS on the chosen device and attaches the
            // timer handler again.
            this.Init(index);
            if (!string.IsNullOrEmpty(filePath))
            {
                // stop is false because free() has already released the old stream.
                this.play(filePath, false);
                new Thread(() =>
                {
                    // Spins on a background thread until the player in Form1.secPlayer reports
                    // playing and a position of at least 0.1 s, since the seek only takes effect
                    // once playback runs.
                    do { } while (Form1.secPlayer.position < 0.1 || Form1.secPlayer.getPlayState() != BASSActive.BASS_ACTIVE_PLAYING); //设置进度，必须播放后设置
                    // Seeks repeatedly until the position reaches the saved value; a saved value
                    // at or past the channel length skips the seek.
                    while (positionTemp < this.getChannelLength()
                    && position < positionTemp)
                    {
                        position = positionTemp;
                    }
                }).Start();
            }
        }
        /// <summary>
        /// 获取当前音频设备索引
        /// </summary>
        /// <returns>设备索引</returns>
        public int getDevice()
        {
            return Bass.BASS_ChannelGetDevice(streamHandle);
        }
        /// <summary>
        /// 获取当前播放通道时长, 总长物理字节数转换成逻辑秒数       
        /// </summary>
        /// <returns>播放时长，秒</returns>
        public double getChannelLength()
        {
            // Converts the byte length of streamHandle to seconds.
            return Bass.BASS_ChannelBytes2Seconds(streamHandle, Bass.BASS_ChannelGetLength(streamHandle));
        }
        /// <summary>
        /// 播放       
        /// </summary>
        /// <param name="replay">是否从头开始播放</param>
        /// <returns>是否播放状态</returns>
        public bool play(bool replay = false)
        {
            // Returns false when already playing, so startPlayEvent is not raised twice and the
            // channel is not restarted even with replay set.
            if (Bass.BASS_ChannelIsActive(streamHandle) == BASSActive.BASS_ACTIVE_PLAYING)
            {
                return false;
            }
            // replay true restarts from the start; false continues from the current position,
            // which is how pause() resumes.
            bool blg = Bass.BASS_ChannelPlay(streamHandle, replay);
            if (blg)
            {
                if (startPlayEvent != null)
                {
                    startPlayEvent(this, null); //开始播放
                }
                // Each successful start, a resume included, starts the end-of-track timer.
                autoNextPlayTimer.Start(); //开始自动播放下一集定时器
            }
            return blg;
        }
        /// <summary>
        /// 播放       
        /// </summary>
        /// <param name="filePath">播放音频文件的路径或者http流地址</param>
        /// <param name="stop"></param>
        /// <returns>是否播放状态</returns>
        public bool play(string filePath, bool stop = true)
        {
            // filePath is stored before any check, so an empty path also replaces the value
            // setDevice replays.
            this.filePath = filePath;
            if (stop)
            {
                // With stop false the old handle is left alone; setDevice passes false only after
                // free() has released it.
                Bass.BASS_ChannelStop(streamHandle);
                Bass.BASS_StreamFree(streamHandle);
            }
            if (filePath == "" || filePath == null)
            {
                return false;
            }
            // Paths starting with http are opened as network streams, all others as files.
            if (filePath.Substring(0, 4) == "http")
            {
                // Created as a decoding float stream, since BASS_FX builds its tempo stream on top
                // of a decoding channel.
                streamHandle = Bass.BASS_StreamCreateURL(filePath, 0, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN | BASSFlag.BASS_SAMPLE_FLOAT, null, IntPtr.Zero);
            }
            else
            {
                streamHandle = Bass.BASS_StreamCreateFile(filePath, 0, 0, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN | BASSFlag.BASS_SAMPLE_FLOAT);
            }
            // BASS_FX_FREESOURCE ties the source stream to the tempo stream, so freeing
            // streamHandle later frees both.
            int BassTempoHandle = BassFx.BASS_FX_TempoCreate(streamHandle, BASSFlag.BASS_FX_FREESOURCE | BASSFlag.BASS_SAMPLE_FLOAT);
            if (BassTempoHandle != 0)
            {
                // From here streamHandle names the tempo stream; position, speed, sync and state
                // calls all act on it.
                streamHandle = BassTempoHandle;
                // Reapplies the last speed BassSetSpeed accepted; it starts at 0, which is normal
                // tempo.
                BassSetSpeed(speed);
            }
            else
            {
                // If the tempo stream can't be made nothing plays and false is returned.
                return false;
            }
            return play();
        }
        /// <summary>
        /// 停止       
        /// </summary>
        /// <returns>是否停止成功</returns>
        public bool stop()
        {
            // The stream is freed whether or not the stop succeeds; the timer, event and show
            // reset follow only a successful stop.
            var blg = Bass.BASS_ChannelStop(streamHandle);
            Bass.BASS_StreamFree(streamHandle);
            if (blg)
            {
                autoNextPlayTimer.Stop(); //停止自动播放下一集
                if (stopPlayEvent != null)
                {
                    stopPlayEvent(this, null); //停止播放
                }
                // Clearing pShow goes through the setter, so endPlayEvent is raised after
                // stopPlayEvent.
                pShow = null;
            }
            return blg;
        }
        /// <summary>
        /// 控制音量，0-100       
        /// </summary>
        public int volume
        {
            // BASS keeps the global stream volume as 0 to 10000; the getter divides by 100 with
            // integer division and the setter multiplies, so 50 is stored as 5000.
            get { return Bass.BASS_GetConfig(BASSConfig.BASS_CONFIG_GVOL_STREAM) / 100; }
            set
            {
                // Out-of-range values are clamped, not rejected: 120 is stored as 100, -3 as 0.
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }
                Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_GVOL_STREAM, value * 100);
            }
        }
        /// <summary>
        /// 控制通道音乐进度        
        /// </summary>
        /// <returns>返回值秒</returns>
        public double position
        {
            // Converts the byte position of streamHandle to seconds.
            get { return Bass.BASS_ChannelBytes2Seconds(streamHandle, Bass.BASS_ChannelGetPosition(streamHandle)); }
            set
            {
                // The length is truncated to whole seconds, so on a 125.7 s track a request for
                // 130 seeks to 125.
                long lMax = (long)Bass.BASS_ChannelBytes2Seconds(streamHandle, Bass.BASS_ChannelGetLength(streamHandle));
                value = value > lMax ? lMax : value;
                value = value < 0 ? 0 : value;
                Bass.BASS_ChannelSetPosition(streamHandle, Bass.BASS_ChannelSeconds2Bytes(streamHandle, value));
            }
        }
        /// <summary>
        /// 暂停/继续播放
        /// </summary>
        /// <returns>播放状态bool</returns>
        public bool pause()
        {
            bool blg = false;
            // A paused channel resumes through play(), which starts the timer again; the timer is
            // stopped below only when the channel was paused.
            if (Bass.BASS_ChannelIsActive(streamHandle) == BASSActive.BASS_ACTIVE_PAUSED)
            {
                // play() here also raises startPlayEvent.
                blg = play();
            }
            else
            {
                // Any state other than paused goes to BASS_ChannelPause, which returns false when
                // BASS cannot pause the channel.
                blg = Bass.BASS_ChannelPause(streamHandle);
            }
            if (blg)
            {
                if (getPlayState() == BASSActive.BASS_ACTIVE_PAUSED)
                {
                    autoNextPlayTimer.Stop(); //暂停自动播放下一集定时器
                }
                // pausePlayEvent is raised for both pausing and resuming; getPlayState tells the
                // two apart.
                if (pausePlayEvent != null)
                {
                    pausePlayEvent(this, null); //暂停播放
                }
            }
            return blg;
        }
        /// <summary>
        /// 获取通道音频状态播放，暂停       
        /// </summary>
        /// <returns>播放状态bool: BASSActive.BASS_ACTIVE_PLAYING = 1, 播放中; BASSActive.BASS_ACTIVE_PAUSED = 3, 暂停; </returns>
        public BASSActive getPlayState()
        {
            return Bass.BASS_ChannelIsActive(streamHandle);
        }
        /// <summary>
        /// 释放通道,停止播放,释放类使用的资源       
        /// </summary>
        public void free()
        {
            // Shuts down the whole BASS instance, not only the channel; Init must run again before
            // anything can play, as setDevice does.
            Bass.BASS_ChannelStop(streamHandle);
            Bass.BASS_StreamFree(streamHandle);
            Bass.BASS_Stop();
            Bass.BASS_Free();
        }
        /// <summary>
        /// 音频淡入淡出        
        /// </summary>
        /// <param name="dsc">淡入淡出</param>
        /// <returns>原音量</returns>
        private int gradient(bool dsc = true)
        {
            // Steps volume by 5 with 15 ms sleeps on the calling thread. With volume 52, fading
            // out sets 52, 47 and so on down to 7, stopping there; fading in sets 5, 10 and so on
            // up to 50. The original is returned so the caller can restore it.
            int volumeTemp = volume; //原音量
            if (dsc) //淡出
            {
                for (int i = volumeTemp; i >= 5; i -= 5)
                {
                    volume = i;
                    System.Threading.Thread.Sleep(15);
                }
            }
            else //淡入
            {
                for (int i = 5; i <= volumeTemp; i += 5)
                {
                    volume = i;
                    System.Threading.Thread.Sleep(15);
                }
            }
            return volumeTemp;
        }
        /// <summary>
        /// 向指定通道添加反馈, sync.通道状态反馈
        /// </summary>
        /// <param name="type">BASSSync枚举</param>
        /// <param name="param">参数依类型不同</param>
        /// <param name="proc">回调函数est.</param>
        /// <param name="user">系统外部调用委托真实参数</param>
        /// <returns></returns>
        public int BASS_ChannelSetSync(BASSSync type, long param, SYNCPROC proc, System.IntPtr user)
        {
            // The sync is attached to the current streamHandle only; play(string) frees that
            // stream and makes a new one, so the sync has to be set again after each new stream.
            return Bass.BASS_ChannelSetSync(streamHandle, type, param, proc, user);
        }
        /// <summary>
        /// 设置流播放速度       
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool BassSetSpeed(float value)
        {
            // BASS_ATTRIB_TEMPO is a percent change (0 is normal speed, 50 plays 1.5 times as
            // fast); speed is stored only when BASS accepts the value, so play(string) reapplies
            // an accepted one.
            bool blg = Bass.BASS_ChannelSetAttribute(streamHandle, BASSAttribute.BASS_ATTRIB_TEMPO, value);
            if (blg)
            {
                this.speed = value;
            }
            return blg;
        }
        /// <summary>
        /// 获取流播放速度       
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool BassGetSpeed(ref float value)
        {
            // Reads the tempo from the channel itself rather than from the stored speed.
            return Bass.BASS_ChannelGetAttribute(streamHandle, BASSAttribute.BASS_ATTRIB_TEMPO, ref value);
        }
        /// <summary>
        /// Returns the enum member's DescriptionAttribute text when it has exactly one, otherwise
        /// the member name.
        /// </summary>
        public static string getPlayModeDescription(PLAYMODE val)
        {
            object[] attrv = val.GetType().GetMember(val.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attrv != null && attrv.Length == 1)
            {
                var retur = (attrv.Single() as DescriptionAttribute).Description;            //返回枚举值的Description属性
                return retur;
            }
            return val.ToString();
        }
        /// <summary>
        /// test
        /// </summary>
        public void testMethod()
        {
            // The tag result is not used.
            Bass.BASS_ChannelGetTagsID3V1(streamHandle);
        }
    }
}
