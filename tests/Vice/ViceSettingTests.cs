/*
 * Exercises FrmSetting and SettingManager over fresh copies of item.db and AppData/cloudpos.db in
 * a per-test temp folder, with a head-office connection string aimed at localhost port 1 that
 * fails within a second. Each test first calls Edition to choose the product version and its local
 * database, then opens the dialog or stores settings directly. Save presses the save button and
 * returns the latest text recorded by the shared ModalWatcher, which closes every box with OK.
 * Stored and Store read and write through SettingManager, so tests can arrange and check settings
 * without the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Front.Tests.Common;
using ViceDisplay;
using Xunit;

namespace Front.Tests.Vice
{
    /// <summary>
    /// The settings dialog as ViceDisplay opens it for show_setting, over a fresh copy of the
    /// shipped local databases; the head office is not reachable here.
    /// </summary>
    public class ViceSettingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vice-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Created before any dialog opens, so every form the tests open counts as new to the
        /// watcher.
        /// </summary>
        private readonly ModalWatcher _modal = new ModalWatcher();
        private FrmSetting _frm;

        public ViceSettingTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "AppData"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(bin, "item.db"), Path.Combine(_dir, "item.db"));
            File.Copy(Path.Combine(bin, "AppData", "cloudpos.db"), Path.Combine(_dir, "AppData", "cloudpos.db"));
            // Port 1 with a one-second timeout makes every head-office call fail fast; J23 relies
            // on that failure.
            StartParam.ServerConnStr = "Server=localhost,1;Database=hq;User Id=sa;Password=x;Connect Timeout=1";
            StartParam.BranchNo = "01";
            StartParam.PosId = "2";
            StartParam.OperId = "1001";
            StartParam.XmlFilePath = Path.Combine(_dir, "ViceSetting.xml");
            StartParam.IniFilePath = Path.Combine(_dir, "zm9.ini");
        }

        public void Dispose()
        {
            if (_frm != null)
            {
                _frm.Dispose();
            }
            _modal.Dispose();
        }

        private void Edition(ProductVerType ver)
        {
            StartParam.ProductVer = ver;
            // TDLS uses the copied AppData/cloudpos.db, and every other edition uses item.db, as
            // in _dir/AppData/cloudpos.db for TDLS.
            StartParam.LocalConnStr = "Data Source=" + Path.Combine(_dir, ver == ProductVerType.TDLS ? "AppData/cloudpos.db" : "item.db") + ";Emulator=True;Encoding=UTF8;";
        }

        private FrmSetting Open()
        {
            _frm = new FrmSetting();
            _frm.Show();
            Application.DoEvents();
            return _frm;
        }

        private T C<T>(string name) where T : Control
        {
            // Find searches nested controls too; [0] throws if the name is absent.
            return (T)_frm.Controls.Find(name, true)[0];
        }

        private void Click(string button)
        {
            C<Button>(button).PerformClick();
            Application.DoEvents();
        }

        private void SelectRow(string grid, int row)
        {
            DataGridView dgv = C<DataGridView>(grid);
            // Column 1 holds the entry's text; making a cell current selects its row for the move
            // and delete buttons.
            dgv.CurrentCell = dgv[1, row];
        }

        private string Save()
        {
            Click("btnSave");
            // Messages piles up over the whole test, so the newest one belongs to this save.
            Assert.True(_modal.WaitFor(() => _modal.Messages.Count > 0));
            return _modal.Messages.Last();
        }

        private string Query(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection(StartParam.LocalConnStr))
            {
                conn.Open();
                return Convert.ToString(new SQLiteCommand(sql, conn).ExecuteScalar());
            }
        }

        private static SettingParam Stored()
        {
            return SettingManager.GetSettingManager().GetSetting();
        }

        private static void Store(SettingParam p)
        {
            // SaveSetting returns 0 on success; any other value fails the arrangement.
            Assert.Equal(0, SettingManager.GetSettingManager().SaveSetting(p));
        }

        [Fact]
        public void J3_Dialog_ShowsTheStoredValues()
        {
            Edition(ProductVerType.HBPOSEV9);
            Store(new SettingParam { IsUseItemPic = true, IsFullScreenPlay = true, WelcomeMsg = "欢迎光临", PlayFileList = new List<string> { "/pic/a.jpg" } });
            Open();
            Assert.True(C<CheckBox>("chbShowItemPic").Checked);
            Assert.True(C<CheckBox>("chbFullScreen").Checked);
            Assert.Equal("欢迎光临", C<TextBox>("txtWelcome").Text);
            Assert.Equal("/pic/a.jpg", C<DataGridView>("dgvPlay")[1, 0].Value);
        }

        /// <summary>
        /// ZM9 cannot reach the head office and gets the failure text, yet still writes the local
        /// t_sys_system row. TDLS writes SysParms for tenant 1. HBPOSEV9 has no table to check,
        /// only the XML file and the stored setting.
        /// </summary>
        [Theory]
        [InlineData(ProductVerType.ZM9, "保存到总部数据库时失败;\r\n当你联网进入POS时\r\n你的基础设置将被还原！", "select sys_var_value from t_sys_system where branch_no='2' and sys_var_id='device_double_module'")]
        [InlineData(ProductVerType.TDLS, "保存成功！", "select KeyValue from SysParms where TenantId=1 and KeyId='device_double_module'")]
        [InlineData(ProductVerType.HBPOSEV9, "保存成功！", null)]
        public void J17_Save_WritesTheEditionsStores_AndSaysSo(ProductVerType ver, string message, string sql)
        {
            Edition(ver);
            Open();
            C<CheckBox>("chbDouble").Checked = true;
            C<CheckBox>("chbShowItemPic").Checked = true;
            Assert.Equal(message, Save());
            Assert.True(File.Exists(StartParam.XmlFilePath));
            Assert.True(Stored().IsUseItemPic);
            if (sql != null)
            {
                Assert.Equal("1", Query(sql));
            }
        }

        [Fact]
        public void J18_PlayList_MoveUpAndDelete_AreSaved()
        {
            Edition(ProductVerType.HBPOSEV9);
            Store(new SettingParam { PlayFileList = new List<string> { "/pic/a.jpg", "/pic/b.png", "/pic/c.mp4" } });
            Open();
            // Moving row 2 up turns a, b, c into a, c, b. Deleting row 0 then leaves c, b, the
            // saved list.
            SelectRow("dgvPlay", 2);
            Click("btn_playUp");
            SelectRow("dgvPlay", 0);
            Click("btn_playDel");
            Save();
            Assert.Equal(new[] { "/pic/c.mp4", "/pic/b.png" }, Stored().PlayFileList);
        }

        [Fact]
        public void J19_AdvertList_AddedTextIsSaved_BlankRowsAreNot()
        {
            Edition(ProductVerType.HBPOSEV9);
            Open();
            Click("btn_advertAdd");
            C<DataGridView>("dgvAdvert")[1, 0].Value = "今日特价";
            // The second add leaves an empty row, which the save must skip.
            Click("btn_advertAdd");
            Save();
            Assert.Equal(new[] { "今日特价" }, Stored().AdvertList);
        }

        [Fact]
        public void J20_DefaultLogo_ClearsThePath_AndWelcomeTextIsSaved()
        {
            Edition(ProductVerType.HBPOSEV9);
            Store(new SettingParam { LogoPath = "/pic/logo.png", QRCodePath = "/pic/qr.png" });
            Open();
            // PerformClick does nothing on a button that cannot be selected, so its tab is shown
            // first.
            C<TabControl>("tabControl1").SelectedIndex = 1;
            Click("btnDefaultLogo");
            C<TextBox>("txtWelcome").Text = "欢迎";
            Save();
            SettingParam p = Stored();
            // The default logo clears the logo path to null but leaves the QR path alone.
            Assert.Null(p.LogoPath);
            Assert.Equal("/pic/qr.png", p.QRCodePath);
            Assert.Equal("欢迎", p.WelcomeMsg);
        }

        [Fact]
        public void J21_Exit_ClosesWithoutSaving()
        {
            Edition(ProductVerType.HBPOSEV9);
            Open();
            bool closed = false;
            // Cancelling must raise FrmClosedEvent. The missing XML file shows that the edited
            // welcome text was not saved.
            _frm.FrmClosedEvent += s => closed = true;
            C<TextBox>("txtWelcome").Text = "欢迎";
            Click("btnCancel");
            Assert.True(closed);
            Assert.False(File.Exists(StartParam.XmlFilePath));
        }

        [Fact]
        public void J23_LoadError_IsLoggedUnderViceErrLog()
        {
            Edition(ProductVerType.ZM9);
            // The error log is named by today's date under ViceErrLog; deleting it first means any
            // SqlException found comes from this load.
            string log = Path.Combine(Application.StartupPath, "ViceErrLog", DateTime.Now.ToString("yyyyMMdd") + ".log");
            File.Delete(log);
            Stored();
            Assert.Contains("System.Data.SqlClient.SqlException", File.ReadAllText(log));
        }
    }
}
