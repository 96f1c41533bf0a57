// Stand-in for the head-office database behind the SQL Server that 007_ViceDisplay's DbHelper
// uses: the table t_sys_system (the columns DbHelper reads and writes, one row per
// (branch_no, sys_var_id)) kept in a SQLite file. The statements arrive as DbHelper sends them and
// are run for real against that file: a plain statement, or the T-SQL
// "if exists(<select>) begin <statement> end else begin <statement> end".
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace HqSqlServer
{
    /// <summary>What one statement gave: the rows it selected (Columns is null when it selected none) or the rows it changed.</summary>
    public class StatementResult
    {
        public string[] Columns;
        public List<string[]> Rows = new List<string[]>();
        public int RowsAffected;
    }

    /// <summary>One client connection's session on the store, with its open transaction.</summary>
    public sealed class SysSystemStore : IDisposable
    {
        private static readonly Regex IfExists = new Regex(
            @"^\s*if\s+exists\s*\((?<cond>.*?)\)\s*begin\b(?<then>.*?)\bend\s+else\s+begin\b(?<else>.*?)\bend\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly SQLiteConnection _conn;
        private SQLiteTransaction _tran;

        /// <summary>Creates the store file and its table when missing.</summary>
        public static void Create(string path)
        {
            using (SysSystemStore s = new SysSystemStore(path))
            using (SQLiteCommand cmd = s._conn.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS t_sys_system (sys_var_id VARCHAR(50) NOT NULL, sys_var_name VARCHAR(100), " +
                    "sys_var_value VARCHAR(500), is_changed VARCHAR(2), sys_var_desc VARCHAR(200), sys_ver_flag VARCHAR(2), " +
                    "sys_inited VARCHAR(2), memo VARCHAR(200), branch_no VARCHAR(20) NOT NULL, oper_id VARCHAR(20), " +
                    "PRIMARY KEY (branch_no, sys_var_id))";
                cmd.ExecuteNonQuery();
            }
        }

        public SysSystemStore(string path)
        {
            _conn = new SQLiteConnection("Data Source=" + path + ";Default Timeout=10");
            _conn.Open();
        }

        public void Begin()
        {
            _tran = _conn.BeginTransaction();
        }

        public void Commit()
        {
            _tran.Commit();
            _tran = null;
        }

        public void Rollback()
        {
            _tran.Rollback();
            _tran = null;
        }

        /// <summary>Runs one statement with its named parameters (names with their '@').</summary>
        public StatementResult Execute(string sql, IList<KeyValuePair<string, string>> parameters)
        {
            Match m = IfExists.Match(sql);
            if (m.Success)
            {
                bool exists;
                using (SQLiteCommand cmd = Command(m.Groups["cond"].Value, parameters))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    exists = r.Read();
                }
                sql = m.Groups[exists ? "then" : "else"].Value;
            }
            StatementResult result = new StatementResult();
            using (SQLiteCommand cmd = Command(sql, parameters))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                if (r.FieldCount > 0)
                {
                    result.Columns = new string[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        result.Columns[i] = r.GetName(i);
                    }
                    while (r.Read())
                    {
                        string[] row = new string[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            row[i] = r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture);
                        }
                        result.Rows.Add(row);
                    }
                    result.RowsAffected = result.Rows.Count;
                }
                else
                {
                    result.RowsAffected = r.RecordsAffected;
                }
            }
            return result;
        }

        private SQLiteCommand Command(string sql, IList<KeyValuePair<string, string>> parameters)
        {
            SQLiteCommand cmd = _conn.CreateCommand();
            cmd.Transaction = _tran;
            cmd.CommandText = sql;
            foreach (KeyValuePair<string, string> p in parameters)
            {
                cmd.Parameters.Add(new SQLiteParameter(p.Key, (object)p.Value ?? DBNull.Value));
            }
            return cmd;
        }

        public void Dispose()
        {
            if (_tran != null)
            {
                _tran.Rollback();
            }
            _conn.Dispose();
        }
    }
}
