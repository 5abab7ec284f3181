using System;

namespace Cynoren
{
    /// <summary>
    /// 下载消息：DownLoadFile 与 FileDownHelper 发出，DownloadBox 显示
    /// </summary>
    public class DownMsg
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int Id;
        /// <summary>
        /// 状态
        /// </summary>
        public DownStatus Tag;
        /// <summary>
        /// 文件总大小（字节）
        /// </summary>
        public long Length;
        /// <summary>
        /// 已下载大小（字节）
        /// </summary>
        public long Size;
        /// <summary>
        /// 速度：一次约0.9秒的计时内下载的字节数
        /// </summary>
        public long Speed;
        /// <summary>
        /// 剩余计时次数，-1 表示未知
        /// </summary>
        public long Surplus;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMessage;

        private string surplusInfo;

        /// <summary>
        /// 剩余时间：发送方设定的文字（“完成”、“未知”），否则由 Surplus 换算
        /// </summary>
        public string SurplusInfo
        {
            get
            {
                if (surplusInfo != null)
                {
                    return surplusInfo;
                }
                // Surplus counts timer ticks of 0.9 s.
                return TimeSpan.FromSeconds(Math.Round(Surplus * 0.9)).ToString(@"hh\:mm\:ss");
            }
            set { surplusInfo = value; }
        }

        /// <summary>
        /// 文件总大小（可读）
        /// </summary>
        public string LengthInfo { get { return FileDownHelper.GetFileSize(Length); } }

        /// <summary>
        /// 已下载大小（可读）
        /// </summary>
        public string SizeInfo { get { return FileDownHelper.GetFileSize(Size); } }

        /// <summary>
        /// 每秒速度（可读）
        /// </summary>
        public string SpeedInfo { get { return FileDownHelper.GetFileSize(Speed / 0.9) + "/s"; } }

        /// <summary>
        /// 下载百分比
        /// </summary>
        public double Progress
        {
            get
            {
                if (Length == 0) return 0;
                if (Length == Size) return 100;
                return Math.Round((double)Size / (double)Length * 100.0, 2);
            }
        }
    }
}
