using System;
using System.Windows.Forms;

namespace dorredex
{
    static class Program
    {
        /// <summary>
        /// 由 POS 启动：dorredex.exe 服务地址 商户ID 安全校验码 狗号
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            GParam.InArgs = args;
            long rtn = GInit.InitSystem();
            if (rtn != 1)
            {
                MessageBox.Show(GParam.ErrMsg);
            }
            return (int)rtn;
        }
    }
}
