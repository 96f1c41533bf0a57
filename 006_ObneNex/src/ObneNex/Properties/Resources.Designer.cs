using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ObneNex.Properties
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
                    ResourceManager temp = new ResourceManager("ObneNex.Properties.Resources", typeof(Resources).Assembly);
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

        internal static Bitmap 支付宝0_1_ { get { return GetBitmap("支付宝0(1)"); } }

        internal static Bitmap 支付宝_确定 { get { return GetBitmap("支付宝-确定"); } }

        internal static Bitmap 支付宝_取消 { get { return GetBitmap("支付宝-取消"); } }

        internal static Bitmap 支付宝_取消_正常 { get { return GetBitmap("支付宝_取消_正常"); } }

        internal static Bitmap 支付宝1 { get { return GetBitmap("支付宝1"); } }

        internal static Bitmap 语音关闭_01 { get { return GetBitmap("语音关闭-01"); } }

        internal static Bitmap 语音打开_02 { get { return GetBitmap("语音打开-02"); } }

        internal static Bitmap 键盘按钮2 { get { return GetBitmap("键盘按钮2"); } }

        internal static Bitmap 取消 { get { return GetBitmap("取消"); } }

        internal static Bitmap 关闭 { get { return GetBitmap("关闭"); } }

        internal static Bitmap 核销 { get { return GetBitmap("核销"); } }

        internal static Bitmap 交易商户框 { get { return GetBitmap("交易商户框"); } }

        internal static Bitmap 返回 { get { return GetBitmap("返回"); } }

        internal static Bitmap 付款码 { get { return GetBitmap("付款码"); } }
    }
}
