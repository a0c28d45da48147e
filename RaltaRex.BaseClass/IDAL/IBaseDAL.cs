/*
 * The contract each table's DAL implements and that BaseBLL calls through. It covers CRUD by ID,
 * lookup by any column, lists and paging, plus the raw SQL helpers that table-specific queries
 * build on.
 */
using System.Collections.Generic;
using System.Data;

namespace RaltaRex.BaseClass.IDAL
{
    /// <summary>
    /// 每张表的数据访问接口
    /// </summary>
    public interface IBaseDAL<T>
    {
        int InsertInfo(T model);
        bool UpdateInfo(T model);
        bool DeleteInfo(int id);
        T GetInfo(int id);
        /// <summary>
        /// Returns the first row whose column equals key, or the type's default when none match.
        /// </summary>
        T GetInfoBy(string column, object key);
        List<T> GetListInfo(int top, string where, string order);
        DataTable GetListInfo(int top, string fields, string where, string order);
        /// <summary>
        /// recordCount receives the total number of matching rows.
        /// </summary>
        DataTable GetPagingInfo(int pageSize, int pageIndex, string fields, string where, string order, ref int recordCount);
        object ExecuteScalar(string sql, params object[] args);
        int ExecuteNonQuery(string sql, params object[] args);
        DataTable Query(string sql, params object[] args);
    }
}
