using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 联机安全方案参数
    /// </summary>
    public class ClientParamSecurityOnline
    {
        /// <summary>
        /// 金额刷新干扰线颜色
        /// </summary>
        public Color? AmountInterferenceLineRGB { get; set; }

        /// <summary>
        /// 金额刷新干扰线粗细
        /// </summary>
        public int AmountInterferenceLineWeight { get; set; } = 1;

        /// <summary>
        /// 金额刷新干扰线间隔，该间隔也是角度精度的基础
        /// </summary>
        public int AmountInterferenceLineSpacing { get; set; } = 15;

        /// <summary>
        /// 金额刷新干扰线倾斜角度
        /// </summary>
        public int AmountInterferenceLineAngle { get; set; } = 45;

        /// <summary>
        /// 应付金额刷新礼盒消失概率
        /// </summary>
        public int AmountPointDisappearChance { get; set; } = 5;

        /// <summary>
        /// 数据干扰比例，如100则和实际数据取余得到干扰比例
        /// </summary>
        public int DisplayAmountRatio { get; set; }
    }

}
