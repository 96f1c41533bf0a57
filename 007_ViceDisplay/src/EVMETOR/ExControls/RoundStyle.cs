namespace EVMETOR.ExControls
{
    /// <summary>
    /// 圆角样式
    /// </summary>
    public enum RoundStyle
    {
        None = 0,
        All = 1,
    }
}
