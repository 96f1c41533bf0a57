/*
 * Settings dialog for the second display: on load it reads a SettingParam from the settings
 * manager into the check boxes, the dwell-time box, the play-list and advert grids and the text
 * boxes, and the grid buttons add, remove and reorder rows. Save builds a new SettingParam from
 * the controls, passes it to SaveSetting, maps the integer result to a message and, for some
 * results, pushes the item-list flag through CmdShipper. The sParam field is shared between Load
 * and Save: Save copies the background picture path from it, so Load must have run first. Closing
 * the form raises FrmClosedEvent with an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ViceController;
using System.Reflection;

namespace ViceDisplay
{
    /// <summary>
    /// 设置界面
    /// </summary>
    public partial class FrmSetting : Form
    {
        /// <summary>
        /// Obtained once in the constructor and used by both Load (GetSetting) and Save
        /// (SaveSetting).
        /// </summary>
        SettingManager sManager;
        /// <summary>
        /// Settings as read in Load; Save reads only BkgPicPath from it, because no control on this
        /// form edits that value.
        /// </summary>
        SettingParam sParam;
        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmSetting()
        {
            InitializeComponent();
            sManager = SettingManager.GetSettingManager();
        }
        /// <summary>
        ///  界面关闭触发事件
        /// </summary>
        public event Action<String> FrmClosedEvent;
        /// <summary>
        /// 窗体关闭事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Raised with an empty string on every close, whether by the exit button or the
            // window's close box.
            if (FrmClosedEvent != null)
            {
                FrmClosedEvent("");
            }
        }
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSetting_Load(object sender, EventArgs e)
        {
            // Loading happens on each Load, so the controls always start from the stored settings,
            // not from edits made before a previous close.
            sParam = sManager.GetSetting();
            // For this product version the dual-screen box is locked, but it still shows the
            // stored value and Save still writes its Checked state back.
            if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
            {
                chbDouble.Enabled = false;
            }
            chbDouble.Checked = sParam.IsUseVice;
            chbWeight.Checked = sParam.ShowWeightInfo;
            chbShowItemPic.Checked = sParam.IsUseItemPic;
            chbFullScreen.Checked = sParam.IsFullScreenPlay;
            chbShowItemList.Checked = sParam.IsShowItemList;
            // NumericUpDown throws if the value lies outside its Minimum and Maximum (0.5 to 300
            // as set in the designer), so the stored dwell time must fall in that range for Load
            // to finish.
            numSpeed.Value = sParam.PlayPicSpeed;
            List<string> playList = sParam.PlayFileList;
            // Numbering counts only kept entries: for a stored list "a", " ", "b" the rows become
            // 1 "a" and 2 "b", because blank or null items are skipped and the rest are trimmed.
            int index = 1;
            dgvPlay.Rows.Clear();
            foreach (string list in playList)
            {
                if (list == null || String.IsNullOrEmpty(list.Trim()))
                {
                    continue;
                }
                dgvPlay.Rows.Add(index, list.Trim());
                index++;
            }
            List<string> advertList = sParam.AdvertList;
            int index1 = 1;
            // Advert texts are loaded the same way as the play list: blank entries are dropped and
            // the numbers run 1..n over the rows that remain.
            dgvAdvert.Rows.Clear();
            foreach (string a in advertList)
            {
                if (a == null || String.IsNullOrEmpty(a.Trim()))
                {
                    continue;
                }
                dgvAdvert.Rows.Add(index1, a.Trim());
                index1++;
            }
            txtWelcome.Text = sParam.WelcomeMsg;
            txtQR_Code.Text = sParam.QRCodePath;
            txtLogo.Text = sParam.LogoPath;
            //获取版本号
            try
            {
                // The version label shows the assembly's description attribute; if it is absent or
                // reading it throws, the label keeps its designer text.
                object[] attributes = typeof(Program).Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true);
                if (attributes != null && attributes.Length > 0)
                {
                    AssemblyDescriptionAttribute objAttribute = attributes[0] as AssemblyDescriptionAttribute;
                    if (objAttribute != null)
                    {
                        lblVer.Text = objAttribute.Description;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_playAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Multiple files may be picked at once; each is checked with CheckVideoOrPic, and
            // rejected files are counted only so that one summary message appears after the loop.
            ofd.Filter = SISString.VideoAndPicFormat;
            ofd.Multiselect = true;  
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                bool hint = false;
                foreach (string filename in ofd.FileNames)
                {
                    if (SISString.CheckVideoOrPic(filename))
                    {
                        // The new number is RowCount + 1 at the time of adding, so appended rows
                        // continue the 1..n sequence; the current cell then moves to the new row
                        // so it is selected for up and down moves.
                        dgvPlay.Rows.Add(new object[] { (dgvPlay.RowCount + 1).ToString(), filename });
                        dgvPlay.CurrentCell = dgvPlay[0, dgvPlay.RowCount - 1];
                    }
                    else
                    {
                        hint = true;
                    }
                }
                if (hint)
                {
                    MessageBox.Show("部分格式不符合要求的文件未加入列表中！");
                }
            }
        }
        /// <summary>
        /// 删除措施
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_playDel_Click(object sender, EventArgs e)
        {
            if (dgvPlay.CurrentRow != null)
            {
                // A row whose number cell is empty is left alone.
                if (SISString.TryToString(dgvPlay.CurrentRow.Cells["index"].Value, "") == "")
                    return;
                // Removing a row leaves a gap in the numbers, so every remaining row is renumbered
                // from 1; for rows 1,2,3 with row 2 removed, the old row 3 becomes 2.
                dgvPlay.Rows.Remove(dgvPlay.CurrentRow);
                if (dgvPlay.Rows.Count > 0)
                {
                    int i = 1;
                    foreach (DataGridViewRow r in dgvPlay.Rows)
                    {
                        r.Cells["index"].Value = i;
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// 播放列表图片上移事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_playUp_Click(object sender, EventArgs e)
        {
            // Up moves only the file path: the number cells stay in place so numbering remains
            // 1..n top to bottom.
            if (dgvPlay.CurrentRow == null)
                return;
            // The first row (index 0) cannot move up.
            if (dgvPlay.Rows.IndexOf(dgvPlay.CurrentRow) <= 0)
                return;
            if (SISString.TryToString(dgvPlay.CurrentRow.Cells["index"].Value, "") == "")
                return;
            if (SISString.TryToString(dgvPlay.CurrentRow.Cells["filePath"].Value, "") == "")
                return;
            string filepath = SISString.TryToString(dgvPlay.CurrentRow.Cells["filePath"].Value, "");
            // Swap the paths of the current row and the row above, e.g. rows 1 A, 2 B, 3 C with
            // row 3 current become 1 A, 2 C, 3 B.
            dgvPlay.CurrentRow.Cells["filePath"].Value = dgvPlay.Rows[dgvPlay.CurrentRow.Index - 1].Cells["filePath"].Value;
            dgvPlay.Rows[dgvPlay.CurrentRow.Index - 1].Cells["filePath"].Value = filepath;
            // The current cell follows the moved path to the row above, so repeated clicks keep
            // moving the same file upward.
            dgvPlay.CurrentCell = dgvPlay[0, dgvPlay.CurrentRow.Index - 1];

        }
        /// <summary>
        /// 播放列表图片下移事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_playDown_Click(object sender, EventArgs e)
        {
            if (dgvPlay.CurrentRow == null)
                return;
            // The last row cannot move down; the next check also stops the move when the row below
            // has no number.
            if (dgvPlay.Rows.IndexOf(dgvPlay.CurrentRow) == dgvPlay.RowCount - 1)
                return;
            if (SISString.TryToString(dgvPlay.Rows[dgvPlay.CurrentRow.Index + 1].Cells["index"].Value, "") == "")
                return;
            if (SISString.TryToString(dgvPlay.CurrentRow.Cells["filePath"].Value, "") == "")
                return;
            string filepath = dgvPlay.CurrentRow.Cells["filePath"].Value.ToString();
            // Mirror of the up move: paths are exchanged with the row below and the numbers are
            // untouched.
            dgvPlay.CurrentRow.Cells["filePath"].Value = dgvPlay.Rows[dgvPlay.CurrentRow.Index + 1].Cells["filePath"].Value;
            dgvPlay.Rows[dgvPlay.CurrentRow.Index + 1].Cells["filePath"].Value = filepath;
            // Selection follows the moved path to the row below so the next click moves it again.
            dgvPlay.CurrentCell = dgvPlay[0, dgvPlay.CurrentRow.Index + 1];

        }
        /// <summary>
        /// 广告列表添加按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_advertAdd_Click(object sender, EventArgs e)
        {
            // Adds a numbered row with empty text for the user to type into the editable advert
            // column (up to 500 characters); rows left empty are dropped on save.
            dgvAdvert.Rows.Add(new object[] { (dgvAdvert.RowCount + 1).ToString(),"" });
            dgvAdvert.CurrentCell = dgvAdvert[0, dgvAdvert.RowCount - 1];
        }
        /// <summary>
        /// 广告列表删除按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_advertDel_Click(object sender, EventArgs e)
        {
            if (dgvAdvert.CurrentRow != null)
            {
                // As for the play list, only numbered rows are removed, and the remaining rows are
                // renumbered from 1.
                if (SISString.TryToString(dgvAdvert.CurrentRow.Cells["flow_no"].Value, "") == "")
                    return;
                dgvAdvert.Rows.Remove(dgvAdvert.CurrentRow);
                if (dgvAdvert.Rows.Count > 0)
                {
                    int i = 1;
                    foreach (DataGridViewRow r in dgvAdvert.Rows)
                    {
                        r.Cells["flow_no"].Value = i;
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// 广告列表上移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_advertUp_Click(object sender, EventArgs e)
        {
            if (dgvAdvert.CurrentRow == null)
                return;
            // The top row cannot move up, and a row with empty advert text is not moved.
            if (dgvAdvert.Rows.IndexOf(dgvAdvert.CurrentRow) <= 0)
                return;
            if (SISString.TryToString(dgvAdvert.CurrentRow.Cells["flow_no"].Value, "") == "")
                return;
            if (SISString.TryToString(dgvAdvert.CurrentRow.Cells["advert"].Value, "") == "")
                return;
            string advert = SISString.TryToString(dgvAdvert.CurrentRow.Cells["advert"].Value, "");
            // Only the advert text is swapped with the row above; flow_no numbers keep their
            // positions.
            dgvAdvert.CurrentRow.Cells["advert"].Value = dgvAdvert.Rows[dgvAdvert.CurrentRow.Index - 1].Cells["advert"].Value;
            dgvAdvert.Rows[dgvAdvert.CurrentRow.Index - 1].Cells["advert"].Value =advert;
            // Selection moves with the text so repeated clicks keep lifting the same advert.
            dgvAdvert.CurrentCell = dgvAdvert[0, dgvAdvert.CurrentRow.Index - 1];
        }
        /// <summary>
        /// 广告列表下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_advertDown_Click(object sender, EventArgs e)
        {
            if (dgvAdvert.CurrentRow == null)
                return;
            // The bottom row cannot move down, nor can a row with empty text or one whose next row
            // has no number.
            if (dgvAdvert.Rows.IndexOf(dgvAdvert.CurrentRow) == dgvAdvert.RowCount - 1)
                return;
            if (SISString.TryToString(dgvAdvert.Rows[dgvAdvert.CurrentRow.Index + 1].Cells["flow_no"].Value, "") == "")
                return;
            if (SISString.TryToString(dgvAdvert.CurrentRow.Cells["advert"].Value, "") == "")
                return;
            string advert = dgvAdvert.CurrentRow.Cells["advert"].Value.ToString();
            // Exchange texts with the next row, then move the current cell down with it.
            dgvAdvert.CurrentRow.Cells["advert"].Value = dgvAdvert.Rows[dgvAdvert.CurrentRow.Index + 1].Cells["advert"].Value;
            dgvAdvert.Rows[dgvAdvert.CurrentRow.Index + 1].Cells["advert"].Value =advert;
            dgvAdvert.CurrentCell = dgvAdvert[0, dgvAdvert.CurrentRow.Index + 1];
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while saving and is re-enabled in finally, whatever
                // SaveSetting returns or throws.
                btnSave.Enabled = false;
                // A new object is filled from the controls; the field loaded in Load is not
                // changed by saving, and gives the background picture, which has no control.
                SettingParam sParam = new SettingParam();
                sParam.IsUseVice = chbDouble.Checked;
                sParam.ShowWeightInfo = chbWeight.Checked;
                sParam.IsUseItemPic = chbShowItemPic.Checked;
                sParam.IsFullScreenPlay = chbFullScreen.Checked;
                sParam.IsShowItemList = chbShowItemList.Checked;
                // The dwell time is stored as the control's decimal value, e.g. 1.5 for one and a
                // half seconds.
                sParam.PlayPicSpeed = numSpeed.Value;
                List<string> playlist = new List<string>();
                if (dgvPlay.Rows != null)
                {
                    // Paths are collected in grid row order, so the order set with the up and down
                    // buttons is the saved play order; empty cells are skipped.
                    foreach (DataGridViewRow dr in dgvPlay.Rows)
                    {
                        if (dr.Cells["filePath"] == null)
                            continue;
                        string filePath = SISString.TryToString(dr.Cells["filePath"].Value, "");
                        if (filePath != "")
                        {
                            playlist.Add(filePath);
                        }
                    }
                }
                sParam.PlayFileList = playlist;
                List<string> advertlist = new List<string>();
                if (dgvAdvert.Rows != null)
                {
                    // Advert texts are collected the same way; rows added but never filled in are
                    // not saved.
                    foreach (DataGridViewRow dr in dgvAdvert.Rows)
                    {
                        if (dr.Cells["advert"] == null)
                            continue;
                        string filePath = SISString.TryToString(dr.Cells["advert"].Value, "");
                        if (filePath != "")
                        {
                            advertlist.Add(filePath);
                        }
                    }
                }
                sParam.AdvertList = advertlist;
                // The welcome text box limits input to 14 characters; an empty QR or logo path
                // chosen with the default buttons is saved as an empty string.
                sParam.WelcomeMsg = txtWelcome.Text;
                sParam.QRCodePath = txtQR_Code.Text;
                sParam.LogoPath = txtLogo.Text;
                sParam.BkgPicPath = this.sParam.BkgPicPath;

                int result = sManager.SaveSetting(sParam);
                // For these product versions only success (0) or failure is reported; any non-zero
                // result gives the plain failure message.
                if ((int)StartParam.ProductVer == (int)ProductVerType.TDLS
                    || (int)StartParam.ProductVer == (int)ProductVerType.TDCY
                    || (int)StartParam.ProductVer == (int)ProductVerType.HBPOSEV9
                    || (int)StartParam.ProductVer == (int)ProductVerType.EBEAUTY5
                    || (int)StartParam.ProductVer == (int)ProductVerType.ISSYYTPROV3
                    || (int)StartParam.ProductVer == (int)ProductVerType.STOREV8
                 || (int)StartParam.ProductVer == (int)ProductVerType.SXPOS8
                 || (int)StartParam.ProductVer == (int)ProductVerType.ESHOP5)
                {
                    if (result == 0)
                    {
                        MessageBox.Show("保存成功！");
                        // The item-list flag is sent as 1 or 0 only after a successful save in
                        // this branch.
                        CmdShipper.SetShowItemListFlag(sParam.IsShowItemList ? 1 : 0);
                    }
                    else
                    {
                        MessageBox.Show("保存失败！");
                    }
                }
                else
                {
                    // Other product versions get a message per result code; codes 0, 2 and 3 still
                    // send the item-list flag, while 4, 6 and 7 report that saving the lists
                    // failed and send nothing.
                    if (result == 0)
                    {
                        MessageBox.Show("保存成功！");
                        CmdShipper.SetShowItemListFlag(sParam.IsShowItemList ? 1 : 0);
                    }
                    else if (result == 2)
                    {
                        MessageBox.Show("保存到本地数据库时失败,请先进入POS销售界面使程序生成本地数据库后再设置双屏!\r\n当你断网进入POS时程序将读不到基础设置！");
                        CmdShipper.SetShowItemListFlag(sParam.IsShowItemList ? 1 : 0);
                    }
                    else if (result == 3)
                    {
                        // Per its message, code 3 means the headquarters database write failed, so
                        // the basic settings will be restored when the POS next starts online.
                        MessageBox.Show("保存到总部数据库时失败;\r\n当你联网进入POS时\r\n你的基础设置将被还原！");
                        CmdShipper.SetShowItemListFlag(sParam.IsShowItemList ? 1 : 0);
                    }
                    else if (result == 4)
                    {
                        MessageBox.Show("保存播放列表、广告列表失败！");
                    }
                    else if (result == 6)
                    {
                        MessageBox.Show("保存到本地数据库时失败,请先进入POS销售界面使程序生成本地数据库后再设置双屏!\r\n当你断网进入POS时程序将读不到基础设置！\r\n保存播放列表、广告列表失败;");
                    }
                    else if (result == 7)
                    {
                        MessageBox.Show("保存到总部数据库时失败;\r\n当你联网进入POS时\r\n你的基础设置将被还原！\r\n保存播放列表、广告列表失败;");
                    }
                    else if (result == 1)
                    {
                        // Per its message, code 1 means the parameter passed was null; any code
                        // not matched above gives the generic failure message.
                        MessageBox.Show("保存失败！原因：参数为null.");
                    }
                    else
                    {
                        MessageBox.Show("保存失败！");
                    }
                }
            }
            catch (Exception e1)
            {
                // Any exception from building or saving is logged and shown as a failed save; the
                // finally block still re-enables the button.
                LogWriter.WriteErrLog(e1);
                MessageBox.Show("保存失败！");
            }
            finally
            {
                btnSave.Enabled = true;
            }
        }
        /// <summary>
        /// 退出界面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which fires FrmClosedEvent; unsaved edits are discarded.
            Close();
        }
        /// <summary>
        /// 选择二维码路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQRSel_Click(object sender, EventArgs e)
        {
            // Disabled while the dialog is open and re-enabled in finally, even if loading the
            // chosen image throws.
            btnQRSel.Enabled = false;
            try{
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = SISString.PicFormat;  
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string path = ofd.FileName;
                // Loading the image checks that the file is a readable picture; if it throws, the
                // catch shows a message and the text box keeps its old path.
                Image img = Image.FromFile(path);
                txtQR_Code.Text = path;
            }
            }
            catch (Exception )
            {
                MessageBox.Show("选择的不是图片文件或图片已损坏！");
            }
            finally
            {
                btnQRSel.Enabled = true;
            }
        }
        /// <summary>
        /// 选择Logo路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogoSel_Click(object sender, EventArgs e)
        {
            // Same flow as the QR selection: pick one picture, load it to check it, then store its
            // path.
            btnLogoSel.Enabled = false;
            try{
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = SISString.PicFormat;  
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string path = ofd.FileName;
                // An unreadable or non-image file throws here, so txtLogo is only updated for a
                // file that loads as an image.
                Image img = Image.FromFile(path);
                txtLogo.Text = path;
            }
            }
            catch (Exception )
            {
                MessageBox.Show("选择的不是图片文件或图片已损坏！");
            }
            finally
            {
                btnLogoSel.Enabled = true;
            }
        }
        /// <summary>
        /// 重写窗体消息处理方法，禁用窗体移动功能
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 0xA1 is the Win32 non-client left-button-down message and WParam 2 is the caption
            // hit-test, so presses on the title bar are dropped and the window cannot be dragged;
            // all other messages pass to the base handler.
            if (m.Msg == 0XA1)//禁用窗体移动功能
            {
                if (m.WParam.ToInt32() == 2) return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Clears the QR path; the read-only text box can only be emptied through this button.
        /// </summary>
        private void btnDefaultQRSel_Click(object sender, EventArgs e)
        {
            txtQR_Code.Text = string.Empty;
        }

        /// <summary>
        /// Clears the logo path in the same way, so an empty logo path is saved.
        /// </summary>
        private void btnDefaultLogo_Click(object sender, EventArgs e)
        {
            txtLogo.Text = string.Empty;
        }

    }
}
