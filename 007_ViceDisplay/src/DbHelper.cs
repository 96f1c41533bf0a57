/*
 * Loads and saves named rows of t_sys_system in two stores: a SQL Server database reached through
 * StartParam.ServerConnStr and a SQLite file reached through StartParam.LocalConnStr. Every row is
 * scoped by branch_no, which is bound to StartParam.PosId. The load methods build a parameterized
 * IN list, fill a DataTable and turn the rows into a name-to-value dictionary. The save methods
 * run one upsert per dictionary entry inside a single transaction, with indexed parameter names
 * that the paired SQL and parameter builder helpers must agree on. Failures are logged through
 * LogWriter and come back as an empty dictionary or false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace ViceDisplay
{
    /// <summary>
    /// 数据库帮助，此辅显为带数据库版本，默认支持Sqlite和SqlServer两种数据库。
    /// </summary>
    public class DbHelper : IDbHelper
    {
        /// <summary>
        /// 从服务器数据库加载参数
        /// </summary>
        /// <param name="paramNameList">指定要加载的参数名集</param>
        /// <returns></returns>
        public Dictionary<string, string> LoadParamFromServerDb(List<string> paramNameList)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            // A null or empty name list skips the query and returns an empty dictionary, which
            // also avoids building an invalid "in ()" clause.
            if (paramNameList != null && paramNameList.Count > 0)
            {
                try
                {
                    // The using blocks close the connection before the rows are read, so the
                    // DataTable holds a detached copy of the result.
                    using (SqlConnection dbConn = new SqlConnection(StartParam.ServerConnStr))
                    {
                        dbConn.Open();

                        using (SqlCommand sqlCommand = dbConn.CreateCommand())
                        {
                            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                            sbSql.Append("select * from t_sys_system where branch_no = @branch_no and sys_var_id in (");
                            int paramIndex = 0;
                            // Each name gets its own numbered placeholder. For example, names [A,
                            // B] give "in (@sys_var_id_0,@sys_var_id_1," until the trailing comma
                            // is removed below.
                            foreach (var p in paramNameList)
                            {
                                string paramName = "@sys_var_id_" + paramIndex.ToString();
                                sbSql.Append(paramName);
                                sbSql.Append(",");
                                // A null name is bound as an empty string rather than as a null
                                // parameter value.
                                sqlCommand.Parameters.Add(new SqlParameter(paramName, p ?? string.Empty));
                                paramIndex++;
                            }
                            // Drops the comma left by the last loop pass. The list is non-empty
                            // here, so there is always exactly one to remove.
                            sbSql.Remove(sbSql.Length - 1, 1);
                            sbSql.Append(")");
                            sqlCommand.CommandText = sbSql.ToString();
                            // The branch_no filter takes the POS id from StartParam, the same
                            // value the save methods write into branch_no.
                            sqlCommand.Parameters.Add(new SqlParameter("@branch_no", StartParam.PosId));
                            SqlDataAdapter ada = new SqlDataAdapter(sqlCommand);
                            ada.Fill(dt);
                        }
                    }

                    string sysVarId;
                    string sysVarValue;
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        sysVarId = SISString.TryToString(row["sys_var_id"], string.Empty);
                        sysVarValue = SISString.TryToString(row["sys_var_value"], string.Empty);

                        // Rows with an empty id are skipped. When several rows share an id, only
                        // the first one read is kept, so a duplicate never throws from Add.
                        if (!string.IsNullOrEmpty(sysVarId) && !dicParam.ContainsKey(sysVarId))
                        {
                            dicParam.Add(sysVarId, sysVarValue);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are only logged. The caller gets whatever entries were added before
                    // the failure, which is normally none because a query failure happens before
                    // the row loop.
                    LogWriter.WriteErrLog(ex);
                }
            }
            return dicParam;
        }

        /// <summary>
        /// 从本地数据库加载参数
        /// </summary>
        /// <param name="paramNameList">指定要加载的参数名集</param>
        /// <returns></returns>
        public Dictionary<string,string> LoadParamFromLocalDb(List<string> paramNameList)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            if (paramNameList != null && paramNameList.Count > 0)
            {
                try
                {
                    // Same query shape as the server version, run against the local SQLite file
                    // with SQLite parameter types.
                    using (SQLiteConnection dbConn = new SQLiteConnection(StartParam.LocalConnStr))
                    {
                        dbConn.Open();

                        using (SQLiteCommand sqliteCommand = dbConn.CreateCommand())
                        {
                            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                            sbSql.Append("select * from t_sys_system where branch_no = @branch_no and sys_var_id in (");
                            int paramIndex = 0;
                            foreach (var p in paramNameList)
                            {
                                string paramName = "@sys_var_id_" + paramIndex.ToString();
                                sbSql.Append(paramName);
                                sbSql.Append(",");
                                sqliteCommand.Parameters.Add(new SQLiteParameter(paramName, p ?? string.Empty));
                                paramIndex++;
                            }
                            sbSql.Remove(sbSql.Length - 1, 1);
                            sbSql.Append(")");
                            
                            //sqlite在联合查询的时候耗时太久,database table is locked
                            sqliteCommand.CommandTimeout = 30000;
                            sqliteCommand.CommandText = sbSql.ToString();
                            sqliteCommand.Parameters.Add(new SQLiteParameter("@branch_no", StartParam.PosId));
                            SQLiteDataAdapter ada = new SQLiteDataAdapter(sqliteCommand);
                            ada.Fill(dt);
                        }
                    }

                    string sysVarId;
                    string sysVarValue;
                    // Duplicate and empty ids are handled exactly as in the server load: the first
                    // non-empty id wins.
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        sysVarId = SISString.TryToString(row["sys_var_id"],string.Empty);
                        sysVarValue = SISString.TryToString(row["sys_var_value"],string.Empty);

                        if (!string.IsNullOrEmpty(sysVarId) && !dicParam.ContainsKey(sysVarId))
                        {
                            dicParam.Add(sysVarId, sysVarValue);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure, including a locked database, ends in a logged error and an
                    // empty or partial dictionary.
                    LogWriter.WriteErrLog(ex);
                }
            }
            return dicParam;
        }

        /// <summary>
        /// 保存参数到服务器数据库
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        public bool SaveParamToServerDb(Dictionary<string, string> paramData)
        {
            // res stays false unless Commit is reached, so any exception before that makes the
            // method report failure.
            bool res = false;
            SqlTransaction myTrans = null;
            SqlConnection dbConn = null;
            SqlCommand sqlCommand = null;
            try
            {
                dbConn = new SqlConnection(StartParam.ServerConnStr);
                dbConn.Open();
                sqlCommand = dbConn.CreateCommand();
                // One transaction covers every entry, so the rows are either all written or all
                // rolled back.
                myTrans = dbConn.BeginTransaction();
                sqlCommand.Connection = dbConn;
                sqlCommand.Transaction = myTrans;
                
                // i numbers each entry. The SQL text and the parameter array for that entry are
                // both built with the same i, and their names must match.
                int i = 0;
                string branchNo = StartParam.PosId;
                string operId = StartParam.OperId;

                foreach (var item in paramData)
                {
                    // The text is rebuilt on every pass so that its placeholders carry the current
                    // index. For the third entry, i is 2 and the placeholders become
                    // "@sys_var_id_2" and so on, matching the names that GetParameteForServerDb
                    // makes for index 2.
                    sqlCommand.CommandText = this.GetInsertSqlForServerDb(i);

                    var pars = this.GetParameteForServerDb(item.Key, item.Value, branchNo, operId, i);
                    // The same command object is reused across entries, so clearing leaves only
                    // the current entry's six parameters attached.
                    sqlCommand.Parameters.Clear();
                    foreach (var p in pars)
                    {
                        sqlCommand.Parameters.Add(p);
                    }

                    sqlCommand.ExecuteNonQuery();

                    i++;
                }

                // Commit runs only after every entry has executed. An empty dictionary commits an
                // empty transaction and returns true.
                myTrans.Commit();
                res = true;
            }
            catch (System.Exception ex)
            {
                // A failed rollback is swallowed so that the original exception is the one logged.
                if(myTrans != null)
                {
                    try
                    {
                        myTrans.Rollback();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                LogWriter.WriteErrLog(ex);
            }
            finally
            {
                try
                {
                    // Close and Dispose errors are swallowed so that cleanup cannot replace the
                    // result already decided above.
                    dbConn.Close();
                    dbConn.Dispose();
                }
                catch (System.Exception)
                {
                }
            }
            return res;
        }

        /// <summary>
        /// 获取插入SQL
        /// </summary>
        /// <returns></returns>
        private string GetInsertSqlForServerDb(int index)
        {
            // Builds an update-if-exists-else-insert batch keyed on branch_no and sys_var_id.
            // string.Format replaces every {0} with "_" plus the index; index 3, for example,
            // gives "@sys_var_value_3".
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("if exists(SELECT sys_var_id FROM t_sys_system where branch_no = @branch_no{0} and sys_var_id =@sys_var_id{0}) ");
            sbSql.Append(" begin ");
            // An existing row gets only a new value and oper_id. sys_var_name and memo are written
            // only by the insert branch.
            sbSql.Append("Update t_sys_system set sys_var_value = @sys_var_value{0},oper_id = @oper_id{0} where sys_var_id = @sys_var_id{0} and branch_no = @branch_no{0}");
            sbSql.Append(" end ");
            sbSql.Append("else ");
            sbSql.Append(" begin ");
            sbSql.Append("insert into t_sys_system(sys_var_id,sys_var_name,sys_var_value,memo,branch_no,oper_id");
            sbSql.Append(") values (");
            sbSql.Append("@sys_var_id{0},@sys_var_name{0},@sys_var_value{0},@memo{0},@branch_no{0},@oper_id{0}");
            sbSql.Append(") ");
            sbSql.Append(" end ");
            return string.Format(sbSql.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// 创建SqlServer参数对象
        /// </summary>
        /// <returns></returns>
        private SqlParameter[] GetParameteForServerDb(string sys_var_id,string sys_var_value,string posId,string operId, int index)
        {
            // The names here must use the same "_index" suffix as GetInsertSqlForServerDb. Name
            // and memo are always sent as empty strings.
            string strIndex = index.ToString();
            return new SqlParameter[]{
				new SqlParameter("@sys_var_id_" + strIndex,sys_var_id),
				new SqlParameter("@sys_var_name_" + strIndex, ""),
				new SqlParameter("@sys_var_value_"+ strIndex,sys_var_value),
				new SqlParameter("@memo_"+ strIndex, ""),
			    new SqlParameter("@branch_no_" + strIndex,posId),
                new SqlParameter("@oper_id_" + strIndex,operId)
			};
        }

        /// <summary>
        /// 保存参数到本地数据库
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        public bool SaveParamToLocalDb(Dictionary<string, string> paramData)
        {
            // Same flow as the server save, but against SQLite with a single-statement upsert.
            bool res = false;
            SQLiteTransaction myTrans = null;
            SQLiteConnection dbConn = null;
            SQLiteCommand sqlCommand = null;
            try
            {
                dbConn = new SQLiteConnection(StartParam.LocalConnStr);
                dbConn.Open();
                sqlCommand = dbConn.CreateCommand();
                // All entries share one SQLite transaction, so the entries are committed together
                // as a single write.
                myTrans = dbConn.BeginTransaction();
                sqlCommand.Connection = dbConn;
                sqlCommand.Transaction = myTrans;

                int i = 0;
                string branchNo = StartParam.PosId;
                string operId = StartParam.OperId;

                foreach (var item in paramData)
                {
                    // The index i ties the placeholders in this text to the names built by
                    // GetParameteForLocalDb for the same entry.
                    sqlCommand.CommandText = this.GetInsertSqlForLocalDb(i);

                    var pars = this.GetParameteForLocalDb(item.Key, item.Value, branchNo, operId, i);
                    sqlCommand.Parameters.Clear();
                    foreach (var p in pars)
                    {
                        sqlCommand.Parameters.Add(p);
                    }

                    sqlCommand.ExecuteNonQuery();

                    i++;
                }

                // As on the server side, an empty dictionary commits nothing and still returns
                // true.
                myTrans.Commit();
                res = true;
            }
            catch (System.Exception ex)
            {
                if (myTrans != null)
                {
                    try
                    {
                        myTrans.Rollback();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                LogWriter.WriteErrLog(ex);
            }
            finally
            {
                try
                {
                    dbConn.Close();
                    dbConn.Dispose();
                }
                catch (System.Exception)
                {
                }
            }
            return res;
        }

        /// <summary>
        /// 获取插入SQL
        /// </summary>
        /// <returns></returns>
        private string GetInsertSqlForLocalDb(int index)
        {
            StringBuilder sbSql = new StringBuilder();
            // INSERT OR REPLACE deletes and reinserts a row when the insert would break a
            // uniqueness constraint. The replaced row therefore also gets empty name and memo,
            // unlike the server update path.
            sbSql.Append("INSERT OR REPLACE INTO t_sys_system (sys_var_id,sys_var_name,sys_var_value,memo,branch_no,oper_id) ");
            sbSql.Append("values (@sys_var_id{0},@sys_var_name{0},@sys_var_value{0},@memo{0},@branch_no{0},@oper_id{0}) ");
            return string.Format(sbSql.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// 创建Sqlite参数对象
        /// </summary>
        /// <returns></returns>
        private SQLiteParameter[] GetParameteForLocalDb(string sys_var_id, string sys_var_value, string posId, string operId, int index)
        {
            // The parameter names share the "_index" suffix with GetInsertSqlForLocalDb, so that
            // each of its six placeholders finds a bound value.
            string strIndex = index.ToString();
            return new SQLiteParameter[]{
				new SQLiteParameter("@sys_var_id_" + strIndex,sys_var_id),
				new SQLiteParameter("@sys_var_name_" + strIndex, ""),
				new SQLiteParameter("@sys_var_value_"+ strIndex,sys_var_value),
				new SQLiteParameter("@is_changed_"+ strIndex, "否"),
				new SQLiteParameter("@sys_var_desc_"+ strIndex, DBNull.Value),
                new SQLiteParameter("@sys_ver_flag_"+ strIndex, "1"),
				new SQLiteParameter("@sys_inited_"+ strIndex,DBNull.Value),
				new SQLiteParameter("@memo_"+ strIndex, ""),
			    new SQLiteParameter("@branch_no_" + strIndex,posId),
                new SQLiteParameter("@oper_id_" + strIndex,operId)
			};
        }
    }
}
