using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// The named print setups of the local cache database (table t_print_setup; the setup is kept
    /// as JSON without the label, which is read again by its id). Errors come back in ErrMessage.
    /// </summary>
    public class PrintSetupDao
    {
        /// <summary>
        /// The setups of the tenant and branch, by name, each with its label as stored now.
        /// </summary>
        public SQLResult<List<PrintSetupData>> SelectList(long _tenantId, long _branchId)
        {
            SQLResult<List<PrintSetupData>> result = new SQLResult<List<PrintSetupData>>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                result.Data = new List<PrintSetupData>();
                SQLiteCommand cmd = CacheDb.Command(conn, "SELECT setup_id, setup_data FROM t_print_setup WHERE tenant_id = @tenant AND branch_id = @branch ORDER BY setup_name",
                    "@tenant", _tenantId, "@branch", _branchId);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        PrintSetupData setup = JsonTool.Deserialize<PrintSetupData>(reader.GetString(1), typeof(PrintSetupData), false);
                        if (setup == null)
                            continue;
                        setup.SetupId = reader.GetInt64(0);
                        if (setup.LabelSetupData.LabelId > 0)
                            setup.LabelSetupData.LabelData = new LabelDao().SelectById(new LabelQuery { LabelId = setup.LabelSetupData.LabelId }).Data;
                        result.Data.Add(setup);
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Stores a new setup under its name; the name must be new for the tenant and branch.
        /// </summary>
        public SQLResult<PrintSetupData> Insert(PrintSetupData _data)
        {
            SQLResult<PrintSetupData> result = new SQLResult<PrintSetupData>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                if (IsNameUsed(conn, _data))
                {
                    result.ErrKey = "ValidateSetupName";
                    result.ErrMessage = "配置名称已存在！";
                    return;
                }
                CacheDb.Command(conn, "INSERT INTO t_print_setup (tenant_id, branch_id, setup_name, setup_data) VALUES (@tenant, @branch, @name, @data)",
                    "@tenant", _data.TenantId, "@branch", _data.BranchId, "@name", _data.SetupName, "@data", ToJson(_data)).ExecuteNonQuery();
                _data.SetupId = conn.LastInsertRowId;
                result.Data = _data;
            });
            return result;
        }

        /// <summary>
        /// Stores the setup over the one of its SetupId.
        /// </summary>
        public SQLResult<PrintSetupData> Update(PrintSetupData _data)
        {
            SQLResult<PrintSetupData> result = new SQLResult<PrintSetupData>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                int count = CacheDb.Command(conn, "UPDATE t_print_setup SET setup_name = @name, setup_data = @data WHERE setup_id = @id",
                    "@name", _data.SetupName, "@data", ToJson(_data), "@id", _data.SetupId).ExecuteNonQuery();
                if (count == 0)
                {
                    result.ErrKey = "ValidateSetup";
                    result.ErrMessage = "打印配置不存在，请先新增！";
                }
                result.Data = _data;
            });
            return result;
        }

        private static bool IsNameUsed(SQLiteConnection _conn, PrintSetupData _data)
        {
            object count = CacheDb.Command(_conn, "SELECT COUNT(*) FROM t_print_setup WHERE tenant_id = @tenant AND branch_id = @branch AND setup_name = @name",
                "@tenant", _data.TenantId, "@branch", _data.BranchId, "@name", _data.SetupName).ExecuteScalar();
            return Convert.ToInt64(count) > 0;
        }

        /// <summary>
        /// The setup's JSON; the label is left to its own table (its id stays).
        /// </summary>
        private static string ToJson(PrintSetupData _data)
        {
            PrintSetupData copy = (PrintSetupData)Serial.Copy(_data);
            copy.LabelSetupData.LabelData = null;
            return JsonTool.Serialize(copy);
        }
    }
}
