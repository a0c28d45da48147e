/*
 * Generic MariaDB access for one entity type. Every call opens a fresh connection from the
 * "RaltaRex" connection string, binds arguments as @p0, @p1, … in order, and disposes the
 * connection before returning. Inserts and updates write only the columns the caller set on the
 * model. Reads map result columns back onto same-named properties through ToList.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using MySqlConnector;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.Model;

namespace RaltaRex.BaseClass.DAL
{
    /// <summary>
    /// MariaDB 上的通用数据访问：表名即实体名去掉前缀 M；where、order 片段按调用者给出的原样拼入
    /// </summary>
    public class BaseDAL<T> : IBaseDAL<T> where T : ModelBase, new()
    {
        /// <summary>
        /// The table name is the model class name without its first letter, quoted with backticks:
        /// MUser gives `User` and Mplayer gives `player`.
        /// </summary>
        protected readonly string table = "`" + typeof(T).Name.Substring(1) + "`";

        /// <summary>
        /// The caller owns the returned open connection and must dispose it; each public helper
        /// does this with using.
        /// </summary>
        static MySqlConnection Open()
        {
            var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["RaltaRex"].ConnectionString);
            conn.Open();
            return conn;
        }

        static MySqlCommand Command(MySqlConnection conn, string sql, object[] args)
        {
            var cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        public object ExecuteScalar(string sql, params object[] args)
        {
            using (var conn = Open())
                return Command(conn, sql, args).ExecuteScalar();
        }

        public int ExecuteNonQuery(string sql, params object[] args)
        {
            using (var conn = Open())
                return Command(conn, sql, args).ExecuteNonQuery();
        }

        /// <summary>
        /// The table is fully loaded from the reader before the reader and the connection are
        /// disposed, so the result stays usable afterwards.
        /// </summary>
        public DataTable Query(string sql, params object[] args)
        {
            using (var conn = Open())
            using (var reader = Command(conn, sql, args).ExecuteReader())
            {
                var dt = new DataTable();
                dt.Load(reader);
                return dt;
            }
        }

        /// <summary>
        /// An empty or null where adds nothing, so every row is selected.
        /// </summary>
        static string Where(string where) { return string.IsNullOrEmpty(where) ? "" : " where " + where; }
        /// <summary>
        /// 未给排序的列表取最新的行
        /// </summary>
        static string Order(string order) { return " order by " + (string.IsNullOrEmpty(order) ? "ID desc" : order); }
        /// <summary>
        /// Empty or null fields selects every column with *.
        /// </summary>
        static string Fields(string fields) { return string.IsNullOrEmpty(fields) ? "*" : fields; }

        /// <summary>
        /// 调用者设置过的列，ID 与 CreateTime 由数据库维护
        /// </summary>
        static List<string> SetColumns(T model)
        {
            // Only keys present in the values dictionary count as set, so a property left
            // unassigned is not written at all, while one assigned 0 or null is written.
            return model.values.Keys.Where(k => k != "ID" && k != "CreateTime").ToList();
        }

        public int InsertInfo(T model)
        {
            var cols = SetColumns(model);
            string sql = "insert into " + table + " (" + string.Join(",", cols.Select(c => "`" + c + "`")) + ") values ("
                + string.Join(",", cols.Select((c, i) => "@p" + i)) + "); select last_insert_id();";
            try { return Convert.ToInt32(ExecuteScalar(sql, cols.Select(c => model.values[c]).ToArray())); }
            catch (MySqlException) { return 0; }
        }

        public bool UpdateInfo(T model)
        {
            var cols = SetColumns(model);
            // A model with nothing set except ID has nothing to write, so it returns false without
            // touching the database.
            if (cols.Count == 0) return false;
            var args = cols.Select(c => model.values[c]).ToList();
            args.Add(model.ID);
            // The ID parameter comes after the column values: with two set columns the SQL ends
            // "where ID=@p2".
            string sql = "update " + table + " set " + string.Join(",", cols.Select((c, i) => "`" + c + "`=@p" + i)) + " where ID=@p" + cols.Count;
            return ExecuteNonQuery(sql, args.ToArray()) > 0;
        }

        public bool DeleteInfo(int id)
        {
            return ExecuteNonQuery("delete from " + table + " where ID=@p0", id) > 0;
        }

        public T GetInfo(int id)
        {
            return GetInfoBy("ID", id);
        }

        public T GetInfoBy(string column, object key)
        {
            // The column name goes into backticks while the key is bound as @p0. With no match the
            // list is empty and the result is null.
            return ToList(Query("select * from " + table + " where `" + column + "`=@p0 limit 1", key)).FirstOrDefault();
        }

        public List<T> GetListInfo(int top, string where, string order)
        {
            // Passing empty fields selects every column, so ToList can fill every matching
            // property.
            return ToList(GetListInfo(top, "", where, order));
        }

        public DataTable GetListInfo(int top, string fields, string where, string order)
        {
            return Query("select " + Fields(fields) + " from " + table + Where(where) + Order(order) + " limit @p0", top);
        }

        public DataTable GetPagingInfo(int pageSize, int pageIndex, string fields, string where, string order, ref int recordCount)
        {
            // The count runs as its own query before the page is fetched, using the same where
            // text.
            recordCount = Convert.ToInt32(ExecuteScalar("select count(*) from " + table + Where(where)));
            // The page index is one-based: pageSize 10 with pageIndex 3 skips 20 rows, and a
            // pageIndex of 0 or 1 skips none.
            return Query("select " + Fields(fields) + " from " + table + Where(where) + Order(order) + " limit @p0 offset @p1",
                pageSize, Math.Max(pageIndex - 1, 0) * pageSize);
        }

        /// <summary>
        /// 行转实体：读出的每一列都算作已设置，改后整行写回
        /// </summary>
        public static List<T> ToList(DataTable dt)
        {
            var list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                var model = new T();
                foreach (DataColumn col in dt.Columns)
                {
                    // Columns without a property of exactly the same name, such as aliases, are
                    // ignored.
                    var prop = typeof(T).GetProperty(col.ColumnName);
                    if (prop == null) continue;
                    object v = row[col];
                    var type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    // DBNull becomes null. A DateTime read into a string property, such as
                    // ModifyTime, is turned into text with DateTime.ToString(). Any other value is
                    // converted to the property's type, or to the inner type for nullable
                    // properties.
                    prop.SetValue(model, v == DBNull.Value ? null : type == typeof(string) && v is DateTime ? ((DateTime)v).ToString() : Convert.ChangeType(v, type));
                }
                list.Add(model);
            }
            return list;
        }
    }
}
