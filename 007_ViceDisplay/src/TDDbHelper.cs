/*
 * Reads and writes tenant-scoped key/value parameters in the local SQLite table SysParms, using
 * the connection string and branch number from StartParam. Loading builds one parameterised SELECT
 * with an IN list and turns the rows into a dictionary. Saving runs one INSERT OR REPLACE per
 * entry inside a single transaction, so a batch is stored whole or not at all. The server-side
 * methods do no database work: one always returns an empty dictionary and the other always returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace ViceDisplay
{
    public class TDDbHelper : IDbHelper
    {
        #region IDbHelper 成员

        /// <summary>
        /// 从服务端数据库加载参数，由于不考虑联网采集，保留为空方法
        /// </summary>
        /// <param name="paramNameList"></param>
        /// <returns></returns>
        public Dictionary<string, string> LoadParamFromServerDb(List<string> paramNameList)
        {
            // Always empty, so callers get no server values and must rely on the local database.
            Dictionary<string, string> result = new Dictionary<string, string>();
            return result;
        }

        /// <summary>
        /// 从本地数据库加载参数
        /// </summary>
        /// <param name="paramNameList"></param>
        /// <returns></returns>
        public Dictionary<string, string> LoadParamFromLocalDb(List<string> paramNameList)
        {
            var dt = new DataTable();
            Dictionary<string, string> result = new Dictionary<string, string>();

            // A null or empty name list skips the query, since an empty IN list could not be
            // built; the result is then an empty dictionary.
            if (paramNameList != null && paramNameList.Count > 0)
            {
                try
                {
                    using (var connx = new SQLiteConnection(StartParam.LocalConnStr))
                    {
                        connx.Open();
                        using (SQLiteCommand command = connx.CreateCommand())
                        {
                            var sqlStr = new StringBuilder();
                            // Every name gets its own numbered placeholder rather than being
                            // spliced into the SQL; for two names the text ends "KeyId in
                            // (@KeyId_0,@KeyId_1)".
                            sqlStr.Append("select * from SysParms where TenantId = @TenantId and KeyId in (");
                            int index = 0;
                            foreach (var name in paramNameList)
                            {
                                sqlStr.Append("@KeyId_");
                                sqlStr.Append(index);
                                sqlStr.Append(",");
                                command.Parameters.Add(new SQLiteParameter("@KeyId_" + index.ToString(), name));
                                index++;
                            }
                            // Drops the comma left after the last placeholder, which is why the
                            // list must be non-empty.
                            sqlStr.Remove(sqlStr.Length - 1, 1);
                            sqlStr.Append(")");

                            command.CommandTimeout = 30000;
                            command.CommandText = sqlStr.ToString();

                            // BranchNo must parse as a long; if it does not, the exception is
                            // caught below, logged, and an empty dictionary is returned.
                            command.Parameters.Add(new SQLiteParameter("@TenantId", long.Parse(StartParam.BranchNo)));
                            var da = new SQLiteDataAdapter(command);
                            da.Fill(dt);
                        }
                    }

                    string key, value;
                    foreach (DataRow dr in dt.Rows)
                    {
                        key = SISString.TryToString(dr["KeyId"], string.Empty);
                        value = SISString.TryToString(dr["KeyValue"], string.Empty);
                        // Rows with an empty KeyId are skipped, and if a key appears twice the
                        // first row read wins.
                        if (!string.IsNullOrEmpty(key) && !result.ContainsKey(key))
                        {
                            result.Add(key, value);
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any failure, whether connecting, querying or parsing, is logged and
                    // swallowed, so callers cannot tell an error apart from no matching rows.
                    LogWriter.WriteErrLog(err);
                }
            }

            return result;
        }

        /// <summary>
        /// 保存参数到服务端数据库
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        public bool SaveParamToServerDb(Dictionary<string, string> paramData)
        {
            // Always false: nothing is sent to a server.
            bool result = false;

            return result;
        }

        /// <summary>
        /// 保存参数到本地数据库
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        public bool SaveParamToLocalDb(Dictionary<string, string> paramData)
        {
            bool result = false;
            SQLiteTransaction objectTran = null;
            SQLiteConnection sqlconn = null;
            SQLiteCommand command = null;

            try
            {
                sqlconn = new SQLiteConnection(StartParam.LocalConnStr);
                sqlconn.Open();
                command = sqlconn.CreateCommand();
                // All inserts share this transaction, so a failure on any entry undoes the entries
                // already written in this call.
                objectTran = sqlconn.BeginTransaction();
                command.Connection = sqlconn;
                command.Transaction = objectTran;

                int i = 0;
                long TenantId = long.Parse(StartParam.BranchNo);

                // An empty dictionary commits nothing and still returns true; a null one throws,
                // is rolled back and returns false.
                foreach (var item in paramData)
                {
                    command.CommandText = GetInsertSqlForLocalDb(i);
                    var para = GetParameteForLocalDb(item.Key, item.Value, TenantId, i);

                    // The command object is reused, so the previous entry's parameters must be
                    // cleared before the new ones are added.
                    command.Parameters.Clear();
                    foreach (var p in para)
                    {
                        command.Parameters.Add(p);
                    }
                    command.ExecuteNonQuery();

                    i++;
                }

                objectTran.Commit();

                result = true;
            }
            catch (Exception err)
            {
                if (objectTran != null)
                {
                    try
                    {
                        // A failing rollback is ignored so that the original error is still the
                        // one logged.
                        objectTran.Rollback();
                    }
                    catch (Exception)
                    { }
                }
                LogWriter.WriteErrLog(err);
            }
            finally
            {
                try
                {
                    sqlconn.Close();
                    sqlconn.Dispose();
                }
                catch (Exception)
                { }
            }

            return result;
        }

        private string GetInsertSqlForLocalDb(int index)
        {
            var sb = new StringBuilder();
            sb.Append("INSERT OR REPLACE INTO SysParms (TenantId,KeyId,KeyValue) ");
            sb.Append("values (@TenantId{0},@KeyId{0},@KeyValue{0}) ");
            return string.Format(sb.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// Names must stay in step with GetInsertSqlForLocalDb, or the command would find no value
        /// for its placeholders.
        /// </summary>
        private SQLiteParameter[] GetParameteForLocalDb(string keyId, string keyValue, long tenantId, int index)
        {
            SQLiteParameter[] parameters ={
                           new SQLiteParameter("@TenantId_"+ index.ToString(),tenantId), 
                           new SQLiteParameter("@KeyId_"+ index.ToString(),keyId),  
                           new SQLiteParameter("@KeyValue_"+ index.ToString(),keyValue)             
                       };

            return parameters;
        }

        #endregion
    }
}
