/*
 * Labels are stored in the local cache database through CacheDb. Each public method makes a result
 * and hands CacheDb.Run a delegate that works on a freshly opened connection and fills
 * result.Data. Any exception thrown inside the delegate comes back as ErrKey "DbError" instead of
 * being thrown to the caller. Every read goes through Read, which maps the columns in the order
 * that Columns fixes. The paper is written as JSON and parsed back on read.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// The labels of the local cache database (table t_label; the paper is kept as JSON).
    /// Errors come back in ErrMessage.
    /// </summary>
    public class LabelDao
    {
        /// <summary>
        /// The column order here fixes the reader indexes in Read (0 id, 1 name, 2 paper), so
        /// change both together.
        /// </summary>
        private const string Columns = "SELECT label_id, label_name, paper_data FROM t_label";

        /// <summary>
        /// The label of that id; Data is null when there is none.
        /// </summary>
        public SQLResult<LabelData> SelectById(LabelQuery _query)
        {
            SQLResult<LabelData> result = new SQLResult<LabelData>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                // An unknown id gives an empty list, so Data is null while ErrKey stays unset,
                // which tells "none" apart from a database error.
                List<LabelData> list = Read(CacheDb.Command(conn, Columns + " WHERE label_id = @id", "@id", _query.LabelId));
                result.Data = list.Count > 0 ? list[0] : null;
            });
            return result;
        }

        public SQLResult<List<LabelData>> SelectList()
        {
            SQLResult<List<LabelData>> result = new SQLResult<List<LabelData>>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                // An empty table gives an empty list, not a null Data.
                result.Data = Read(CacheDb.Command(conn, Columns + " ORDER BY label_id"));
            });
            return result;
        }

        public SQLResult<LabelData> Insert(LabelData _label)
        {
            SQLResult<LabelData> result = new SQLResult<LabelData>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                // LastInsertRowId is read on the same connection right after the insert, so it is
                // this row's id. The caller's object is updated in place and returned, with IsNew
                // cleared so its next save goes to Update.
                CacheDb.Command(conn, "INSERT INTO t_label (label_name, paper_data) VALUES (@name, @paper)",
                    "@name", _label.LabelName, "@paper", JsonTool.Serialize(_label.PaperData)).ExecuteNonQuery();
                _label.LabelId = conn.LastInsertRowId;
                _label.IsNew = false;
                result.Data = _label;
            });
            return result;
        }

        public SQLResult<LabelData> Update(LabelData _label)
        {
            SQLResult<LabelData> result = new SQLResult<LabelData>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                int count = CacheDb.Command(conn, "UPDATE t_label SET label_name = @name, paper_data = @paper WHERE label_id = @id",
                    "@name", _label.LabelName, "@paper", JsonTool.Serialize(_label.PaperData), "@id", _label.LabelId).ExecuteNonQuery();
                // Zero rows means no label has that id, for example one still at id 0 that was
                // never inserted. Data is still set below, so callers must check ErrKey rather
                // than Data.
                if (count == 0)
                {
                    result.ErrKey = "ValidateLabel";
                    result.ErrMessage = "标签不存在！";
                }
                result.Data = _label;
            });
            return result;
        }

        public SQLResult<object> Delete(LabelQuery _query)
        {
            SQLResult<object> result = new SQLResult<object>();
            CacheDb.Run(result, delegate (SQLiteConnection conn)
            {
                // Data is the number of rows deleted: 1 for an existing id, 0 for an unknown one,
                // which is not reported as an error.
                result.Data = CacheDb.Command(conn, "DELETE FROM t_label WHERE label_id = @id", "@id", _query.LabelId).ExecuteNonQuery();
            });
            return result;
        }

        /// <summary>
        /// Must run inside a CacheDb.Run delegate, because it executes on the caller's still-open
        /// connection.
        /// </summary>
        private static List<LabelData> Read(SQLiteCommand _cmd)
        {
            List<LabelData> list = new List<LabelData>();
            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    LabelData label = new LabelData();
                    label.LabelId = reader.GetInt64(0);
                    label.LabelName = reader.GetString(1);
                    // A NULL column and JSON that parses to null both fall back to a new
                    // PaperData, so a read label never has a null paper.
                    label.PaperData = (reader.IsDBNull(2) ? null : JsonTool.Deserialize<PaperData>(reader.GetString(2), typeof(PaperData), false)) ?? new PaperData();
                    list.Add(label);
                }
            }
            return list;
        }
    }
}
