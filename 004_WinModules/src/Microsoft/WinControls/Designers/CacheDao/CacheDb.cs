using System;
using System.Data.SQLite;
using Microsoft.Common;
using System.IO;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Designers.CacheDao
{
    /// <summary>
    /// The designers' local cache database: a SQLite file, AppCache/cache.db beside the program
    /// unless DbFile names another. Each open runs the schema AppCache/cache.sql shipped beside
    /// the program (CREATE TABLE IF NOT EXISTS), so a new file gets its tables.
    /// </summary>
    public static class CacheDb
    {
        private static string m_dbFile;

        public static string DbFile
        {
            get { return m_dbFile ?? Path.Combine(Path.Combine(AppTool.GetRunPath(), "AppCache"), "cache.db"); }
            set { m_dbFile = value; }
        }

        public static SQLiteConnection Open()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DbFile)));
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + DbFile);
            conn.Open();
            using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(Path.Combine(AppTool.GetRunPath(), "AppCache"), "cache.sql")), conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        /// <summary>
        /// Runs the work on an open connection; an error comes back in the result (ErrKey "DbError").
        /// </summary>
        public static void Run<T>(SQLResult<T> _result, Action<SQLiteConnection> _work)
        {
            try
            {
                using (SQLiteConnection conn = Open())
                {
                    _work(conn);
                }
            }
            catch (Exception ex)
            {
                _result.ErrKey = "DbError";
                _result.ErrMessage = ex.Message;
            }
        }

        /// <summary>
        /// A command of the SQL with its parameters, given as name, value, name, value...
        /// </summary>
        public static SQLiteCommand Command(SQLiteConnection _conn, string _sql, params object[] _nameValues)
        {
            SQLiteCommand cmd = new SQLiteCommand(_sql, _conn);
            for (int i = 0; i + 1 < _nameValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)_nameValues[i], _nameValues[i + 1]);
            }
            return cmd;
        }
    }
}
