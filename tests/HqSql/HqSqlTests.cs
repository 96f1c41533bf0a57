/*
 * Runs the ZM9 settings code against a TDS server in-process, whose data sits in a SQLite hq.db in
 * a per-test temp folder. The constructor starts the server, sets the static StartParam values and
 * gives the till a fresh copy of the shipped item.db. J17 saves through FrmSetting and reads the
 * head-office rows back directly. J2 saves through SettingManager, swaps in an empty local
 * database, and expects the settings to come back from the head office. Dispose clears SqlClient's
 * connection pools before stopping the server.
 */
using System;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Front.Tests.Common;
using HqSqlServer;
using ViceDisplay;
using Xunit;

namespace Front.Tests.HqSql
{
    /// <summary>
    /// The ZM9 edition's settings against the head-office stand-in on a free loopback port, with
    /// StartParam set as Program.Main sets it and a fresh copy of the shipped (empty) item.db.
    /// </summary>
    public class HqSqlTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hqsql-" + Guid.NewGuid().ToString("N"));
        private readonly TdsServer _server;

        public HqSqlTests()
        {
            Directory.CreateDirectory(_dir);
            // Port 0 lets the server take a free port, which is then read from _server.Port for
            // the connection string.
            _server = new TdsServer(0, Path.Combine(_dir, "hq.db"));
            _server.Start();
            StartParam.ProductVer = ProductVerType.ZM9;
            StartParam.IniFilePath = Path.Combine(_dir, "zm9.ini");
            StartParam.XmlFilePath = Path.Combine(_dir, "ViceSetting.xml");
            // The short connect timeout makes a server that is not answering fail the test quickly
            // instead of hanging it.
            StartParam.ServerConnStr = "Server=127.0.0.1," + _server.Port + ";Database=hq;User Id=sa;Password=x;Connect Timeout=2";
            StartParam.BranchNo = "01";
            StartParam.StockNo = "01";
            StartParam.PosId = "2";
            StartParam.OperId = "1001";
            LocalDb("item.db");
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            _server.Stop();
        }

        /// <summary>Points the till at a fresh copy of the shipped local database.</summary>
        private void LocalDb(string name)
        {
            string path = Path.Combine(_dir, name);
            // File.Copy throws if the target exists, so each name can be used once per test; J2
            // therefore switches to a second name.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "item.db"), path);
            StartParam.LocalConnStr = "Data Source=" + path + ";Emulator=True;Encoding=UTF8;";
        }

        [Fact]
        public void J17_Save_ReachesHeadOffice_AndSaysSaved()
        {
            using (ModalWatcher modal = new ModalWatcher())
            using (FrmSetting frm = new FrmSetting())
            {
                frm.Show();
                Application.DoEvents();
                ((CheckBox)frm.Controls.Find("chbDouble", true)[0]).Checked = true;
                ((CheckBox)frm.Controls.Find("chbFullScreen", true)[0]).Checked = true;
                ((Button)frm.Controls.Find("btnSave", true)[0]).PerformClick();
                // WaitFor pumps messages for up to five seconds until the save's box has been
                // recorded.
                Assert.True(modal.WaitFor(() => modal.Messages.Count > 0));
                Assert.Equal("保存成功！", modal.Messages.Last());
            }
            using (SQLiteConnection hq = new SQLiteConnection("Data Source=" + Path.Combine(_dir, "hq.db")))
            {
                hq.Open();
                // The rows are read under branch_no '2', the value StartParam.PosId holds, and are
                // sorted by id. group_concat then gives "id=value/oper" joined by ";", with oper
                // 1001 from OperId on every row.
                SQLiteCommand cmd = new SQLiteCommand("select group_concat(sys_var_id || '=' || sys_var_value || '/' || oper_id, ';') from " +
                    "(select * from t_sys_system where branch_no = '2' order by sys_var_id)", hq);
                Assert.Equal("device_display_item_pic=0/1001;device_double_FullScreen=1/1001;device_double_module=1/1001", cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void J2_EmptyLocalDb_LoadsWhatWasSavedAtHeadOffice()
        {
            SettingManager m = SettingManager.GetSettingManager();
            // The second save updates the rows the first one inserted.
            Assert.Equal(0, m.SaveSetting(new SettingParam { IsFullScreenPlay = true }));
            // The second save sets full screen back to false, so the reload must see vice and item
            // pictures on and full screen off.
            Assert.Equal(0, m.SaveSetting(new SettingParam { IsUseVice = true, IsUseItemPic = true }));
            // The new local database holds no settings, so GetSetting can only return what the
            // head office stored.
            LocalDb("item-new.db");
            SettingParam p = m.GetSetting();
            Assert.True(p.IsUseVice);
            Assert.True(p.IsUseItemPic);
            Assert.False(p.IsFullScreenPlay);
        }
    }
}
