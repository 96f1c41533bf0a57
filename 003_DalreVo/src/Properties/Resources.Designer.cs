using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DalreVo.Properties
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("DalreVo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return (Bitmap)obj;
        }

        internal static Bitmap cose_0 { get { return GetBitmap("cose-0"); } }

        internal static Bitmap 交易商户框 { get { return GetBitmap("交易商户框"); } }

        internal static Bitmap 付款码 { get { return GetBitmap("付款码"); } }

        internal static Bitmap 关闭 { get { return GetBitmap("关闭"); } }

        internal static Bitmap 取消 { get { return GetBitmap("取消"); } }

        internal static Bitmap 取消_0 { get { return GetBitmap("取消-0"); } }

        internal static Bitmap 微信_取消 { get { return GetBitmap("微信-取消"); } }

        internal static Bitmap 微信_取消_正常 { get { return GetBitmap("微信_取消_正常"); } }

        internal static Bitmap 微信_小键盘_取消 { get { return GetBitmap("微信-小键盘-取消"); } }

        internal static Bitmap 微信_手工核销 { get { return GetBitmap("微信-手工核销"); } }

        internal static Bitmap 微信_确定 { get { return GetBitmap("微信-确定"); } }

        internal static Bitmap 微信_返回 { get { return GetBitmap("微信-返回"); } }

        internal static Bitmap 微信支付 { get { return GetBitmap("微信支付"); } }

        internal static Bitmap 微信支付0 { get { return GetBitmap("微信支付0"); } }

        internal static Bitmap 微信支付logo { get { return GetBitmap("微信支付logo"); } }

        internal static Bitmap 支付宝_手工核销0402 { get { return GetBitmap("支付宝-手工核销0402"); } }

        internal static Bitmap 支付宝输入框支付2019_4_2 { get { return GetBitmap("支付宝输入框支付2019-4-2"); } }

        internal static Bitmap 核销 { get { return GetBitmap("核销"); } }

        internal static Bitmap 确定 { get { return GetBitmap("确定"); } }

        internal static Bitmap 语音关闭_01 { get { return GetBitmap("语音关闭-01"); } }

        internal static Bitmap 语音打开_02 { get { return GetBitmap("语音打开-02"); } }

        internal static Bitmap 输入框支付 { get { return GetBitmap("输入框支付"); } }

        internal static Bitmap 输入框核销 { get { return GetBitmap("输入框核销"); } }

        internal static Bitmap 返回 { get { return GetBitmap("返回"); } }

        internal static Bitmap 键盘 { get { return GetBitmap("键盘"); } }

        internal static Bitmap 键盘1 { get { return GetBitmap("键盘1"); } }

        internal static Bitmap 键盘2 { get { return GetBitmap("键盘2"); } }

        internal static Bitmap 键盘按钮2 { get { return GetBitmap("键盘按钮2"); } }
    }
}
