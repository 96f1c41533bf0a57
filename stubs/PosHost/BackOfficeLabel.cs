// Back-office stand-in, label job: opens the module's label designer (LabelManage.FrmMain) as the
// back office does, in manage mode or in "edit" mode on one label, with a concrete LabelProxyBase
// over the module's local cache database (LabelDao), and prints the Result.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Designers.CacheDao;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Newtonsoft.Json;
using WinModules.Common.AssistTool;
using WinModules.LabelBuilder.AppFace.Child.Grid;

namespace PosHost
{
    static class BackOfficeLabel
    {
        /// <summary>
        /// label [manage|edit] [labelId] [cache.db]: edit opens the stored label of that id, or a new
        /// one when there is none.
        /// </summary>
        public static int Run(string _mode, string _labelId, string _dbFile)
        {
            if (_dbFile != "")
                CacheDb.DbFile = _dbFile;
            WinModules.LabelBuilder.LabelManage.FrmMain frm = new WinModules.LabelBuilder.LabelManage.FrmMain();
            frm.Proxy = new BackOfficeLabelProxy();
            if (_mode == "edit")
            {
                long id;
                long.TryParse(_labelId, out id);
                SQLResult<LabelData> stored = new LabelDao().SelectById(new LabelQuery { LabelId = id });
                frm.Caller = "edit";
                frm.IsOnlyShowCloseButton = true;
                frm.InitLabelData = stored.Data ?? new LabelData { IsNew = true, LabelName = "新标签", PaperData = new PaperData() };
            }
            DialogResult result = UIAssistorEx.ShowDialog(frm, UIAssistorEx.MaskForm);
            Console.WriteLine("Result={0}", result);
            Console.WriteLine(JsonConvert.SerializeObject(frm.Result));
            return result == DialogResult.OK ? 0 : 1;
        }
    }

    /// <summary>
    /// The back office's label data: the goods fields a label can print, and the labels of the
    /// local cache database.
    /// </summary>
    public class BackOfficeLabelProxy : LabelProxyBase
    {
        public override SQLResult<List<FieldElementConfigData>> GetDesignerFields()
        {
            List<FieldElementConfigData> fields = new List<FieldElementConfigData>
            {
                Field("品名", "ItemName", DesignerElementType.TextElement, DesignerElementPresentType.Text),
                Field("货号", "ItemNo", DesignerElementType.TextElement, DesignerElementPresentType.Text),
                Field("单位", "Unit", DesignerElementType.TextElement, DesignerElementPresentType.Text),
                Field("类别", "Category", DesignerElementType.TextElement, DesignerElementPresentType.Text),
                Field("品牌", "Brand", DesignerElementType.TextElement, DesignerElementPresentType.Text),
                Field("售价", "Price", DesignerElementType.TextElement, DesignerElementPresentType.Square),
                Field("售价(圆)", "Price", DesignerElementType.TextElement, DesignerElementPresentType.Circle),
                Field("条码", "ItemNo", DesignerElementType.BarcodeElement, DesignerElementPresentType.BarCode),
            };
            return new SQLResult<List<FieldElementConfigData>> { Data = fields };
        }

        static FieldElementConfigData Field(string _name, string _field, DesignerElementType _type, DesignerElementPresentType _present)
        {
            return new FieldElementConfigData { DisplayName = _name, FieldName = _field, DesignerType = _type, PresentType = _present };
        }

        public override SQLResult<LabelPresentData> GetPresent()
        {
            GridPresentData present = new GridPresentData { DataObjectType = typeof(LabelData), PrimaryKeyField = "LabelId" };
            present.Columns.Add(new GridColumnStyle { FieldName = "LabelId", HeaderText = "编号", Width = 60, ReadOnly = true });
            present.Columns.Add(new GridColumnStyle { FieldName = "LabelName", HeaderText = "标签名称", Width = 200, ReadOnly = true });
            return new SQLResult<LabelPresentData> { Data = new LabelPresentData { ListPresent = present } };
        }

        public override SQLResult<List<LabelData>> Select(LabelQuery _query)
        {
            return new LabelDao().SelectList();
        }

        public override SQLResult<LabelData> Insert(LabelData _label)
        {
            return new LabelDao().Insert(_label);
        }

        public override SQLResult<LabelData> Update(LabelData _label)
        {
            return new LabelDao().Update(_label);
        }

        public override SQLResult<object> Delete(LabelQuery _query)
        {
            return new LabelDao().Delete(_query);
        }
    }
}
