using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Front.Tests.Common;
using ViceController;
using ViceDisplay;
using Xunit;

namespace Front.Tests.ViceScreen
{
    /// <summary>
    /// The mended gaps on the customer screen's paths: settings saved reach the next show_vice,
    /// Save keeps what the dialog has no control for, the debug start, and the start codes.
    /// </summary>
    public class ViceGapTests : IDisposable
    {
        private static readonly string SelfName = Type.GetType("Mono.Runtime") != null ? "mono-sgen" : Process.GetCurrentProcess().ProcessName;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vicegap-" + Guid.NewGuid().ToString("N"));
        private readonly ModalWatcher _modal = new ModalWatcher();

        public ViceGapTests()
        {
            Directory.CreateDirectory(_dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "item.db"), Path.Combine(_dir, "item.db"));
            StartParam.ServerConnStr = "Server=localhost,1;Database=hq;User Id=sa;Password=x;Connect Timeout=1";
            StartParam.BranchNo = "01";
            StartParam.PosId = "2";
            StartParam.LocalConnStr = "Data Source=" + Path.Combine(_dir, "item.db") + ";Emulator=True;Encoding=UTF8;";
            StartParam.XmlFilePath = Path.Combine(_dir, "ViceSetting.xml");
            StartParam.IniFilePath = Path.Combine(_dir, "zm9.ini");
        }

        public void Dispose()
        {
            _modal.Dispose();
            ViceManager.GetViceManager().Close();
        }

        [Fact]
        public void G3_SavedSettings_ReachTheNextShowVice()
        {
            StartParam.ProductVer = ProductVerType.HBPOSEV9;
            SettingManager sm = SettingManager.GetSettingManager();
            sm.Setting = null;
            sm.LoadSetting();
            Assert.True(sm.Setting.IsShowItemList);
            Assert.Equal(0, sm.SaveSetting(new SettingParam { IsShowItemList = false, WelcomeMsg = "新欢迎语" }));
            sm.LoadSetting();
            Assert.False(sm.Setting.IsShowItemList);
            Assert.Equal("新欢迎语", sm.Setting.WelcomeMsg);
        }

        [Theory]
        [InlineData(ProductVerType.HBPOSEV9)]
        [InlineData(ProductVerType.ZM9)]
        public void G4_Save_KeepsTheBackground_AndTheWeightTick(ProductVerType ver)
        {
            StartParam.ProductVer = ver;
            SettingManager sm = SettingManager.GetSettingManager();
            sm.SaveSetting(new SettingParam { BkgPicPath = "/pic/bkg.png" });
            using (FrmSetting frm = new FrmSetting())
            {
                frm.Show();
                Application.DoEvents();
                ((CheckBox)frm.Controls.Find("chbWeight", true)[0]).Checked = true;
                ((Button)frm.Controls.Find("btnSave", true)[0]).PerformClick();
                Assert.True(_modal.WaitFor(() => _modal.Messages.Count > 0));
            }
            SettingParam stored = sm.GetSetting();
            Assert.Equal("/pic/bkg.png", stored.BkgPicPath);
            Assert.True(stored.ShowWeightInfo);
        }

        /// <summary>
        /// Program.Main as the till starts it: the debug edition opens the start-parameter editor
        /// first, and a securityOnline the display cannot parse still lets it come up. Each case
        /// registers its own service URI (posId), since a URI stays registered in the process.
        /// </summary>
        [Theory]
        [InlineData("DEBUG", "", true, "31")]
        [InlineData("HBPOSEV9", "mypassword", false, "32")]
        public void G5_G9_Start_ReachesTheMainForm(string edition, string securityOnline, bool debugEditor, string posId)
        {
            bool editorShown = false, mainShown = false;
            _modal.OnForm = f =>
            {
                if (f is FrmDebugStartParam)
                {
                    editorShown = true;
                    ((Button)f.Controls.Find("btnConfirm", true)[0]).PerformClick();
                }
                else if (f is FrmMain)
                {
                    mainShown = true;
                    typeof(FrmMain).GetMethod("Exit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { "" });
                }
            };
            MethodInfo main = typeof(FrmMain).Assembly.GetType("ViceDisplay.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // The display process holds no channel of its own before FrmMain opens one; the till's
            // client channel, opened in this process by other tests, is set aside meanwhile.
            IChannel till = ChannelServices.GetChannel("unix");
            if (till != null)
            {
                ChannelServices.UnregisterChannel(till);
            }
            try
            {
                main.Invoke(null, new object[] { new[] { edition, "Server=localhost,1", "01", "01", posId, "1001",
                    Process.GetCurrentProcess().Id.ToString(), SelfName, Guid.NewGuid().ToString(), "0", securityOnline } });
            }
            finally
            {
                if (till != null)
                {
                    ChannelServices.RegisterChannel(till, false);
                }
            }
            Assert.Equal(debugEditor, editorShown);
            Assert.True(mainShown);
            Assert.NotNull(StartParam.SecurityOnline);
        }

        /// <summary>
        /// A display that cannot be launched gives 4; spaces around the till's names do not break
        /// the channel.
        /// </summary>
        [Theory]
        [InlineData(true, "2", 4)]
        [InlineData(false, " 2 ", 0)]
        public void G6_G7_InitVice_Codes(bool brokenExe, string posId, int code)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (brokenExe)
            {
                dir = _dir;
                File.WriteAllText(Path.Combine(dir, "ViceDisplay.exe"), "not a program");
            }
            string err;
            Assert.Equal(code, ViceManager.GetViceManager().InitVice(dir, "HBPOSEV9", "Server=localhost,1", " 01", "01", posId, "1001",
                Process.GetCurrentProcess().Id, SelfName + " ", false, out err, ""));
        }
    }
}
