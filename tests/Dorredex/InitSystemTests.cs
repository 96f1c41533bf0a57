/*
 * Checks GInit.InitSystem against a DorreDex.ini written beside the running program and the
 * arguments placed in GParam.InArgs. A good run returns 1, fills the static GParam fields and
 * rewrites PayFlag to 0. Bad arguments or bad ini values return -1, leave an ErrMsg prefix, and
 * show at most one message box, which ModalWatcher records and dismisses. Dispose removes the ini
 * after each test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using dorredex;
using Front.Tests.Common;
using Xunit;

namespace Front.Tests.Dorredex
{
    public class InitSystemTests : IDisposable
    {
        // GInit reads DorreDex.ini beside the running program.
        static readonly string IniPath = Path.Combine(Application.StartupPath, "DorreDex.ini");

        /// <summary>
        /// dropKey leaves out one key's line: "CusName" drops "CusName=示例超市". The trailing "=" in
        /// the match keeps "PayAmt" from also dropping "PayFlag".
        /// </summary>
        static void WriteIni(string posOpState, string aliFlowNo, string demoFlag, string dropKey = null, string payAmt = "12.50")
        {
            string[] lines =
            {
                "[DorreDex]", "AppName=DorreDex", "DemoFlag=" + demoFlag, "CusName=示例超市", "BranchNo=0001",
                "PosOpState=" + posOpState, "FlowNo=1001", "AliFlowNo=" + aliFlowNo, "PayAmt=" + payAmt, "PayFlag=1",
            };
            File.WriteAllLines(IniPath, Array.FindAll(lines, l => dropKey == null || !l.StartsWith(dropKey + "=")));
        }

        public void Dispose()
        {
            File.Delete(IniPath);
        }

        [Theory]
        [InlineData("127.0.0.1", "1", "", "1", "127.0.0.1", true)]
        [InlineData("", "0", "2026121322001400001234", "0", "pay.payhost.example", false)]
        [InlineData("WWW.PayHost.example", "1", "", "2", "pay.payhost.example", false)]
        public void InitSystem_FourArgsGoodIni_Returns1FillsGParamAndClearsPayFlag(string host, string posOpState, string aliFlowNo, string demoFlag, string expectedHost, bool expectedDemo)
        {
            WriteIni(posOpState, aliFlowNo, demoFlag);
            GParam.InArgs = new[] { host, " 2088102146225135 ", "md5key", "00001234" };

            Assert.Equal(1, GInit.InitSystem());

            Assert.Equal(expectedHost, GParam.WCFIP);
            Assert.Equal("2088102146225135", GParam.UserPID);
            Assert.Equal("md5key", GParam.MD5Key);
            Assert.Equal("00001234", GParam.LockNo);
            Assert.Equal(expectedDemo, GParam.IsDemo);
            Assert.Equal("示例超市", GParam.Cus_Name);
            Assert.Equal(posOpState, GParam.PosOpStateStr);
            Assert.Equal(aliFlowNo, GParam.AliFlowNo);
            Assert.Equal(12.50m, GParam.PayAmt);
            // After a successful start, the PayFlag=1 written above must read 0 in the file.
            Assert.Contains("PayFlag=0", File.ReadAllText(IniPath));
        }

        /// <summary>
        /// With three arguments, startup fails with no box. Each ini fault (missing CusName,
        /// PosOpState 2, "12.5元" as amount, PosOpState 0 with no AliFlowNo) shows one box and
        /// shares one ErrMsg prefix.
        /// </summary>
        [Theory]
        [InlineData(3, "1", "", null, "12.50", null, "初始化支付宝服务失败")]
        [InlineData(4, "1", "", "CusName", "12.50", "CusName为空", "非正常交易参数")]
        [InlineData(4, "2", "", null, "12.50", "PosOpState不正常", "非正常交易参数")]
        [InlineData(4, "1", "", null, "12.5元", " PayAmt 转换时出错", "非正常交易参数")]
        [InlineData(4, "0", "", null, "12.50", "PosOpStateStr=0 时，AliFlowNo空", "非正常交易参数")]
        public void InitSystem_BadInput_ReturnsMinus1WithTheCodesMessage(int argCount, string posOpState, string aliFlowNo, string dropKey, string payAmt, string box, string errMsg)
        {
            WriteIni(posOpState, aliFlowNo, "0", dropKey, payAmt);
            string[] args = { "127.0.0.1", "2088102146225135", "md5key", "00001234" };
            // Resizing to 3 drops the lock number; 4 keeps all arguments.
            Array.Resize(ref args, argCount);
            GParam.InArgs = args;

            long rc;
            ModalWatcher boxes;
            // Answer null makes the watcher press each box's default button once it is laid out.
            using (boxes = new ModalWatcher { Answer = null })
                rc = GInit.InitSystem();

            Assert.Equal(-1, rc);
            Assert.StartsWith(errMsg, GParam.ErrMsg);
            Assert.Equal(box == null ? new string[0] : new[] { box }, boxes.Messages);
        }
    }
}
