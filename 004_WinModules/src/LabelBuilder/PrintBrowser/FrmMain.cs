/*
 * Builds the label-printing window: a tool panel across the top, a scrollable print setup panel on
 * the left and a preview browser on the right, separated by a one-pixel line. On load it restores
 * the last print setup from a JSON file in an AppCache folder beside the executable. It then
 * fetches that setup's label by id and shows the result in the setup panel. On closing it
 * serializes the setup panel's current data back to the same file, so the next window starts from
 * it.
 */
namespace WinModules.LabelBuilder.PrintBrowser
{
    public class FrmMain : Microsoft.WinControls.Base.FlatDefaultBase
    {
        public ToolPanel toolpanel;
        public PrintSetup setup;
        public PreviewBrowser browser;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel bannerTop;
        private Microsoft.WinControls.LineSpeator split02;

        public FrmMain()
        {
            this.InitializeComponent();
            this.IsDisabledMove = true;
        }

        public Microsoft.WinControls.Designers.CacheDao.Label.LabelProxyBase LabelProxy { get; set; }

        public object PrintList { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // InitFace must run before InitData, since InitData calls methods on setup, which
            // stays null until InitFace creates it.
            this.InitFace();
            this.InitData();
        }

        private void frmMain_formClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on every close and overwrites the cache file, so the last window closed decides
            // what the next one restores.
            this.CacheSetup();
        }

        private void toolbar_itemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            string name = e.ClickedItem.Name;
            switch (name)
            {
                case "tbbZoom":
                case "tbbReduce":
                    break;
                //退出
                case "tbbExit":
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards to the tool panel, so it throws if called before InitFace has created
        /// toolpanel.
        /// </summary>
        public void SetEnabled() { this.toolpanel.SetEnabled(); }

        private void InitFace()
        {
            //toolpanel
            ToolPanel toolpanel_ = this.toolpanel = new ToolPanel(this);
            toolpanel_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerTop.Controls.Add(toolpanel_);
            //setup
            PrintSetup setup_ = this.setup = new PrintSetup(this);
            setup_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaLeft.Controls.Add(setup_);
            // Scrolls when the window, with its tool bar shown, is lower than the panel's blocks.
            setup_.AutoScrollMinSize = new System.Drawing.Size(0, setup_.Padding.Vertical + System.Linq.Enumerable.Sum(System.Linq.Enumerable.Cast<System.Windows.Forms.Control>(setup_.Controls), x => x.Height));
            //browser
            PreviewBrowser browser_ = this.browser = new PreviewBrowser();
            browser_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Controls.Add(browser_);
            // Called after the panels exist.
            this.SetEnabled();
        }

        private void InitData()
        {
            //初始化标签数据
            Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData cacheEntry = this.GetCacheSetup();
            // Null when the file is missing, empty or does not parse, and then the setup panel
            // keeps its own values. InitPaper is scheduled either way.
            if (cacheEntry != null)
            {
                this.setup.ShowData(cacheEntry);
            }
            Microsoft.WinControls.Common.UIAssistor.AsyncCall(this.setup, "InitPaper", null, 300);
        }

        private void CacheSetup()
        {
            string settingsString = Microsoft.AjaxJsonEx.JsonTool.Serialize(this.setup.GetData());
            Microsoft.Common.IO.WriteStrToFileForUTF8(this.GetCacheFileName(), settingsString, false, true);
        }

        private Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData GetCacheSetup()
        {
            string filename = this.GetCacheFileName();
            if (!System.IO.File.Exists(filename))
            {
                return null;
            }
            Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData entity = null;
            string jsonString = Microsoft.Common.IO.ReadStrFromFile(filename);
            if (string.IsNullOrEmpty(jsonString) == false)
            {
                var sd = new Microsoft.AjaxJsonEx.ScriptData(jsonString);
                entity = sd.GetObject(typeof(Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData), false) as Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData;
            }
            if (entity != null)
            {
                // Only ids above 0 are looked up. If the lookup yields null, the id is set back to
                // 0 so the restored setup carries no label, e.g. a cached id 42 whose lookup fails
                // becomes 0 with LabelData null.
                if (entity.LabelSetupData != null && entity.LabelSetupData.LabelId > 0)
                {
                    //装配标签数据
                    Microsoft.WinControls.Designers.CacheDao.Label.LabelData PrintdSumData = this.SelectData_Label(entity.LabelSetupData.LabelId);
                    entity.LabelSetupData.LabelData = PrintdSumData;
                    if (PrintdSumData == null)
                    {
                        entity.LabelSetupData.LabelId = 0;
                    }
                }
            }
            return entity;
        }

        /// <summary>
        /// Creates the AppCache folder when absent, so writing after a first run without a cache
        /// does not fail. Every window shares the one fixed file name.
        /// </summary>
        private string GetCacheFileName()
        {
            //缓存
            string path = Microsoft.WinControls.Common.AppTool.GetRunPath() + "\\AppCache";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            string filename = path + "\\label_new_setup.txt";
            return filename;
        }

        //装配标签数据
        private Microsoft.WinControls.Designers.CacheDao.Label.LabelData SelectData_Label(long _labelId)
        {
            Microsoft.WinControls.Designers.CacheDao.Label.LabelData PrintdSumData = null;
            try
            {
                // The finally block hides this wait bar on every exit path, including the early
                // return and a caught exception.
                Microsoft.WinControls.Common.ControlExtension.ShowWaitBar(this.bannerWork, true);
                var query = new Microsoft.WinControls.Designers.CacheDao.Label.LabelQuery();
                query.LabelId = _labelId;
                var result = new Microsoft.WinControls.Designers.CacheDao.Label.LabelDao().SelectById(query);
                // A non-empty error message hides the form, shows the error and returns null,
                // which makes GetCacheSetup reset the label id.
                if (string.IsNullOrEmpty(result.ErrMessage) == false)
                {
                    this.Visible = false;
                    WinModules.Common.AssistTool.UIAssistorEx.ShowError(result);
                    return null;
                }
                PrintdSumData = result.Data;
                // If this call throws, the data assigned above is still returned after the message
                // box. An exception before that assignment returns null.
                this.setup.SetDefaultBarCodeFormat(PrintdSumData);
            }
            catch (System.Exception error)
            {
                System.Windows.Forms.MessageBox.Show(error.Message, "系统错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                Microsoft.WinControls.Common.ControlExtension.HideWaitBar(this.bannerWork, true);
            }
            return PrintdSumData;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is laid out in reverse of the order the panels are added. bannerTop takes the
        /// top first, then areaLeft the left, then split02 beside it, and areaRight fills the rest,
        /// so reordering the Add calls changes the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.areaLeft = new System.Windows.Forms.Panel();
            this.areaRight = new System.Windows.Forms.Panel();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.split02 = new Microsoft.WinControls.LineSpeator();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.baseHeadPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.Location = new System.Drawing.Point(1, 1);
            this.baseHeadPanel.Size = new System.Drawing.Size(1006, 35);
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Location = new System.Drawing.Point(1, 36);
            this.baseBodyPanel.Size = new System.Drawing.Size(1006, 693);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Location = new System.Drawing.Point(906, 0);
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.SystemColors.Control;
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 40);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(284, 653);
            this.areaLeft.TabIndex = 0;
            // 
            // areaRight
            // 
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(285, 40);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(721, 653);
            this.areaRight.TabIndex = 1;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.Controls.Add(this.split02);
            this.bannerWork.Controls.Add(this.areaLeft);
            this.bannerWork.Controls.Add(this.bannerTop);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(1, 36);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(1006, 693);
            this.bannerWork.TabIndex = 5;
            // 
            // split02
            // 
            this.split02.Direction = Microsoft.WinControls.SplitLineDirection.Vertical;
            this.split02.Dock = System.Windows.Forms.DockStyle.Left;
            this.split02.LineColorA = System.Drawing.Color.LightGray;
            this.split02.LineColorB = System.Drawing.Color.White;
            this.split02.LinePattern = null;
            this.split02.Location = new System.Drawing.Point(284, 40);
            this.split02.Name = "split02";
            this.split02.OffsetLength = 0;
            this.split02.ShadowColor = System.Drawing.Color.Silver;
            this.split02.ShadowType = Microsoft.WinControls.SplitShadowType.Frame;
            this.split02.ShadowWidth = 0;
            this.split02.Size = new System.Drawing.Size(1, 653);
            this.split02.TabIndex = 51;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.White;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1006, 40);
            this.bannerTop.TabIndex = 2;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.bannerWork);
            this.Name = "FrmMain";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印标签";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_formClosing);
            this.Controls.SetChildIndex(this.baseHeadPanel, 0);
            this.Controls.SetChildIndex(this.baseBodyPanel, 0);
            this.Controls.SetChildIndex(this.bannerWork, 0);
            this.baseHeadPanel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
