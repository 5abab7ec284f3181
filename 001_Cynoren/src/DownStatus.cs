/*
 * States a download task passes through, from queued to finished or failed.
 */
namespace Cynoren {
    /// <summary>
    /// 状态枚举
    /// </summary>
    public enum DownStatus
    {
        Start,
        GetLength,
        DownLoad,
        End,
        Error,
        Wait,
        NoStart
    }
}
