using System.Drawing;
using System.Globalization;
using System.Resources;

namespace GalriNex.Properties
{
    /// <summary>The plug-in's images (Resources.resx; a resource name has '-' where the property has '_').</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("GalriNex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, CultureInfo.CurrentUICulture);
        }

        internal static Bitmap 取消_1 { get { return GetBitmap("取消-1"); } }

        internal static Bitmap 语音关闭_01 { get { return GetBitmap("语音关闭-01"); } }

        internal static Bitmap 语音打开_02 { get { return GetBitmap("语音打开-02"); } }

        internal static Bitmap 核销 { get { return GetBitmap("核销"); } }

        internal static Bitmap 付款码 { get { return GetBitmap("付款码"); } }

        internal static Bitmap 关闭 { get { return GetBitmap("关闭"); } }

        internal static Bitmap 键盘按钮2 { get { return GetBitmap("键盘按钮2"); } }

        internal static Bitmap 扫描f6 { get { return GetBitmap("扫描f6"); } }

        internal static Bitmap win_close { get { return GetBitmap("win_close"); } }
    }
}
