/*
 * Drives the customer display in the same process: each test stores a SettingParam in the
 * SettingManager, has DisplayManager build and show the form, then feeds it screen commands
 * through ExecutCmd and reads back the labels, pictures and panels. A command is either the
 * dictionary a controller data class builds through its non-public GetData, or a hand-made key and
 * value such as leave_sell. Every Send pumps the message loop so the form's updates land before
 * the asserts. StartParam and the managers are static, so the constructor resets the fields the
 * tests change and Dispose closes the form between tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ViceController;
using ViceDisplay;
using Xunit;

namespace Front.Tests.ViceScreen
{
    /// <summary>
    /// The customer screen as ViceDisplay runs it: DisplayManager creates the form on the second
    /// screen for show_vice and hands it each screen command through ExecutCmd, as _receiveRun does;
    /// the commands are built by the controller's own data classes.
    /// </summary>
    public class ViceScreenTests : IDisposable
    {
        /// <summary>
        /// The three control characters split the sell_list payload: C1 goes between a row's
        /// fields, C2 between rows, and C3 between the rows block and the fields after it.
        /// </summary>
        private static readonly char C1 = (char)1, C2 = (char)2, C3 = (char)3;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vicescreen-" + Guid.NewGuid().ToString("N"));
        private readonly DisplayManager _dm = DisplayManager.GetDisplayManager();
        /// <summary>
        /// Set by Show and used by every control lookup, so the control helpers only work after
        /// Show has run.
        /// </summary>
        private FrmDisplayBase _frm;

        public ViceScreenTests()
        {
            Directory.CreateDirectory(_dir);
            // SecurityOnline is static and J8 sets it, so it is cleared here for every other test;
            // the settings file is kept in this test's own directory.
            StartParam.ProductVer = ProductVerType.HBPOSEV9;
            StartParam.XmlFilePath = Path.Combine(_dir, "ViceSetting.xml");
            StartParam.SecurityOnline = null;
        }

        public void Dispose()
        {
            // Closes the form Show opened; the pumped events let the close finish before the next
            // test builds another.
            _dm.CloseVice();
            Application.DoEvents();
        }

        private string Picture(string name, int width, int height)
        {
            // Writes a blank PNG of the given size; the tests pick distinct sizes so the size of a
            // PictureBox's image tells which file it loaded, e.g. 10×7 for the first idle picture
            // and 20×9 for the next.
            string path = Path.Combine(_dir, name);
            using (Bitmap bmp = new Bitmap(width, height))
            {
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static Size ResourceSize(string name)
        {
            // Reads a bitmap from the display assembly's own resources; its size is the reference
            // for the built-in fallback, logo and QR images.
            return ((Bitmap)new ResourceManager("ViceDisplay.Properties.Resources", typeof(FrmDisplayBase).Assembly).GetObject(name)).Size;
        }

        /// <summary>show_vice: the settings as loaded, then Init and Show(0).</summary>
        private FrmDisplayBase Show(SettingParam setting)
        {
            // The setting is put in place directly instead of being loaded from the XML file; the
            // previous form is closed so Init and Show build a new one for this setting, and Show
            // must return 0. The newest open FrmDisplayBase becomes the form under test.
            SettingManager.GetSettingManager().Setting = setting;
            _dm.CloseVice();
            _dm.Init();
            Assert.Equal(0, _dm.Show(0));
            _frm = Application.OpenForms.OfType<FrmDisplayBase>().Last();
            return _frm;
        }

        private void Send(BaseData data, int cmdType = 1)
        {
            // Calls the data class's non-public GetData to get the same key and value commands the
            // controller would send, then sends them as one command.
            Dictionary<string, string> cmds = (Dictionary<string, string>)typeof(BaseData).GetMethod("GetData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, null);
            Send(cmds, cmdType);
        }

        private void Send(Dictionary<string, string> cmds, int cmdType = 1)
        {
            // Screen 0 and command type 1 unless given; DoEvents lets the form process what
            // ExecutCmd changed before the test reads it.
            _dm.ExecutCmd(new ViceCmd { CmdType = cmdType, ScreenId = 0, Cmds = cmds });
            Application.DoEvents();
        }

        private void Send(string key, string value = "")
        {
            Send(new Dictionary<string, string> { { key, value } });
        }

        private T C<T>(string name) where T : Control
        {
            // Searches the whole control tree; a missing name throws from the [0] index, which
            // fails the test.
            return (T)_frm.Controls.Find(name, true)[0];
        }

        private string Text(string name)
        {
            return C<Control>(name).Text;
        }

        private bool Shown(string name)
        {
            Control c = C<Control>(name);
            // A control counts as shown only if it is visible and its direct parent is the form or
            // is itself visible; only one level up is checked.
            return c.Visible && (c.Parent == _frm || c.Parent.Visible);
        }

        [Theory]
        [InlineData(false, typeof(FrmDisplay1607))]
        [InlineData(true, typeof(FrmDisplayItemList1607))]
        public void J2_ShowVice_OpensTheFormOnTheSecondScreen(bool showItemList, Type form)
        {
            Show(new SettingParam { IsShowItemList = showItemList });
            // Needs a non-primary screen, since First throws without one; the form must fill that
            // screen's bounds exactly.
            Screen second = Screen.AllScreens.First(s => !s.Primary);
            Assert.IsType(form, _frm);
            Assert.True(_frm.Visible);
            Assert.Equal(second.Bounds, _frm.Bounds);
        }

        [Fact]
        public void J4_SellData_ShowsTheLine_AndNoPicForAMissingPicture()
        {
            Show(new SettingParam { IsShowItemList = false, IsUseItemPic = true });
            Send(new SellData { ItemName = "苹果", ItemQty = "2", ItemPrice = "3.50", ItemAmt = "7.00", TotalAmt = "7.00", ItemPicPath = Picture("apple.png", 10, 7) });
            Assert.Equal(new[] { "苹果", "2", "3.50", "7.00", "7.00" }, new[] { Text("lblItemName"), Text("lblItemQty"), Text("lblItemPrice"), Text("lblItemAmt"), Text("lblTotalAmt") });
            Assert.True(Shown("picItem") && Shown("plItemInfo"));
            Assert.Equal(new Size(10, 7), C<PictureBox>("picItem").Image.Size);

            // The second line names a file that does not exist; the picture box must fall back to
            // the no_pic resource instead of keeping the apple.
            Send(new SellData { ItemName = "梨", ItemPicPath = Path.Combine(_dir, "none.jpg") });
            Assert.Equal("梨", Text("lblItemName"));
            Assert.Equal(ResourceSize("no_pic"), C<PictureBox>("picItem").Image.Size);
        }

        [Fact]
        public void J5_SellList_DrawsTheRowsWithTheCurrentOne_TotalsAndPicture()
        {
            Show(new SettingParam { IsShowItemList = true, IsUseItemPic = true });
            // Two rows of six fields each; the first has an empty third field, the second has 特
            // there. After the rows come 1, 3, 9.00 and a picture path; the asserts read 3 as the
            // total quantity, 9.00 as the total amount and expect the 12×5 pear picture.
            // enter_sell goes in the same command.
            string rows = string.Join(C2.ToString(), "001" + C1 + "苹果" + C1 + C1 + "2" + C1 + "3.50" + C1 + "7.00",
                "002" + C1 + "梨" + C1 + "特" + C1 + "1" + C1 + "2.00" + C1 + "2.00");
            Send(new Dictionary<string, string> { { "sell_list", rows + C3 + "1" + C3 + "3" + C3 + "9.00" + C3 + Picture("pear.png", 12, 5) }, { "enter_sell", "" } });
            Assert.Equal("9.00", Text("lblTotalAmt"));
            Assert.Equal("3", Text("lblTotalQty"));
            Assert.Equal(new Size(12, 5), C<PictureBox>("picItem").Image.Size);
            Panel list = C<Panel>("plList");
            using (Bitmap bmp = new Bitmap(list.Width, list.Height))
            {
                // The panel is rendered to a bitmap: the pixel at (2, 52) must carry the
                // current-row colour and the one at (2, 2) must not, so the highlight sits away
                // from the top of the list.
                list.DrawToBitmap(bmp, new Rectangle(0, 0, list.Width, list.Height));
                Assert.Equal(Color.FromArgb(209, 218, 240).ToArgb(), bmp.GetPixel(2, 52).ToArgb());
                Assert.NotEqual(Color.FromArgb(209, 218, 240).ToArgb(), bmp.GetPixel(2, 2).ToArgb());
            }
        }

        [Fact]
        public void J6_EndSell_ReturnsToTheIdleScreen()
        {
            Show(new SettingParam { IsShowItemList = false, IsUseItemPic = true });
            Send(new SellData { ItemName = "苹果", TotalAmt = "7.00" });
            Send(new VipData { VipId = "V001" });
            // leave_sell has an empty value; afterwards the idle picture returns, the item,
            // picture and member panels are hidden and the item name and total are cleared.
            Send("leave_sell");
            Assert.True(Shown("picPlay"));
            Assert.False(Shown("plItemInfo") || Shown("picItem") || Shown("plVip"));
            Assert.Equal("", Text("lblItemName") + Text("lblTotalAmt"));
        }

        [Fact]
        public void J7_VipData_IsShown()
        {
            Show(new SettingParam { IsShowItemList = false });
            Send(new VipData { VipId = "V001", VipName = "张三", VipAcc = "100.00" });
            Assert.True(Shown("plVip"));
            Assert.Equal(new[] { "V001", "张三", "100.00" }, new[] { Text("lblVipId"), Text("lblVipName"), Text("lblVipAcc") });
        }

        [Fact]
        public void J8_PayData_ShowsTheAmounts_TheDueInTheSafetyLabel()
        {
            // Set before Show; the last assert expects this spacing, angle and colour on the
            // due-amount label.
            StartParam.SecurityOnline = new ClientParamSecurityOnline { AmountInterferenceLineSpacing = 9, AmountInterferenceLineAngle = 30, AmountInterferenceLineRGB = Color.Blue };
            Show(new SettingParam { IsShowItemList = false });
            Send(new PayData { TotalAmt = "12.50", RecAmt = "20.00", PreAmt = "0.00", RealAmt = "12.50", OddAmt = "7.50" });
            SafetyAmountLabel due = C<SafetyAmountLabel>("salPayTotal");
            Assert.True(Shown("salPayTotal"));
            Assert.Equal("12.50", due.GetSafetyAmountText());
            Assert.Equal(new[] { "20.00", "0.00", "12.50", "7.50" }, new[] { Text("lblPayRec"), Text("lblPayPre"), Text("lblPayReal"), Text("lblPayOdd") });
            Assert.Equal(new object[] { 9, 30, Color.Blue }, new object[] { due.InterferenceLineSpace, due.InterferenceLineAngle, due.ForeColor });
        }

        [Fact]
        public void J9_EndPay_LeavesThePayView()
        {
            Show(new SettingParam { IsShowItemList = false });
            Send(new PayData { TotalAmt = "12.50" });
            Send("leave_pay");
            Assert.False(Shown("plPay"));
            Assert.Equal("", C<SafetyAmountLabel>("salPayTotal").GetSafetyAmountText());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void J10_WeightInfo_FillsTheWeightBox_WhenTheSettingIsOn(bool showWeightInfo)
        {
            Show(new SettingParam { IsShowItemList = false, ShowWeightInfo = showWeightInfo });
            // Values are shown with three decimals, so 0.05 becomes 0.050 and 4.32 becomes 4.320.
            // The labels are filled whether or not the setting is on; only the box's visibility
            // follows ShowWeightInfo. IsZeroPosition is never set and must read false.
            Send(new WeightInfoData { IsWeighingStable = true, HasTareWeight = true, NetWeight = 1.234m, TareWeight = 0.05m, Amount = 4.32m });
            WeightInfoBoxControl box = C<WeightInfoBoxControl>("wibWeight");
            Assert.Equal(showWeightInfo, Shown("wibWeight"));
            Assert.Equal(new[] { "1.234", "0.050", "4.320" }, new[] { Text("lblWeighingNetWeightValue"), Text("lblWeighingTareValue"), Text("lblWeighingAmountValue") });
            Assert.True(box.IsWeighingStable && !box.IsZeroPosition && box.HasTareWeight);
        }

        [Fact]
        public void J11_BaseSend_ExtraKeysReachTheForm()
        {
            Show(new SettingParam { IsShowItemList = true });
            // A bare BaseData with extra keys: vip_name matches a form command and fills the
            // member name, while the unknown key must not break the command.
            BaseData data = new BaseData();
            data.SetOtherData("vip_name", "李四");
            data.SetOtherData("no_such_key", "x");
            Send(data);
            Assert.Equal("李四", Text("lblVipName"));
        }

        [Fact]
        public void J16_IdleScreen_PlaysPictures_SkipsVideos_ScrollsAdverts()
        {
            // The play list holds two pictures with a video between them whose file is never
            // created; the advert and welcome text are plain strings.
            Show(new SettingParam
            {
                IsShowItemList = false,
                PlayPicSpeed = 1,
                PlayFileList = new List<string> { Picture("p1.png", 10, 7), Path.Combine(_dir, "movie.mp4"), Picture("p2.png", 20, 9) },
                AdvertList = new List<string> { "本店新品上市" },
                WelcomeMsg = "欢迎光临测试店"
            });
            PictureBox play = C<PictureBox>("picPlay");
            Label advert = C<Label>("lblAdvert");
            Assert.Equal(new Size(10, 7), play.Image.Size);
            Assert.Equal("本店新品上市", advert.Text);
            Assert.Equal("欢迎光临测试店", Text("lblWelcome"));
            Assert.Equal(ResourceSize("evmetor_logo"), C<PictureBox>("picLogo").Image.Size);
            Assert.Equal(ResourceSize("qr_code"), C<PictureBox>("picQRCode").Image.Size);
            // The loop pumps messages for 1.5 seconds so the play and scroll timers can fire; by
            // then the second picture (20×9) must be showing, so the video entry was passed over,
            // and the advert must have moved left.
            int left = advert.Left;
            DateTime end = DateTime.Now.AddSeconds(1.5);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.Equal(new Size(20, 9), play.Image.Size);
            Assert.True(advert.Left < left);
        }
    }
}
