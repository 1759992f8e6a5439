namespace renledor.Helper
{
    /// <summary>
    /// 课件播放方式
    /// </summary>
    public enum PlayMode
    {
        /// <summary>
        /// 播放当前题目
        /// </summary>
        Play,
        /// <summary>
        /// 下一题
        /// </summary>
        Next,
        /// <summary>
        /// 上一题
        /// </summary>
        Previous,
        /// <summary>
        /// 结束
        /// </summary>
        Stop
    }
}
