/*
 * Generic business layer that hands every create, read, list and paging call unchanged to the
 * data-access object it was built with, so SQL building and row mapping all live in the DAL. A
 * subclass picks the entity type and the DAL interface and passes in a concrete DAL.
 */
using System.Collections.Generic;
using System.Data;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.Model;

namespace RaltaRex.BaseClass.BLL
{
    /// <summary>
    /// 业务层基类：经由 IDAL 接口调用数据访问层
    /// </summary>
    public class BaseBLL<T, TDal> where T : ModelBase, new() where TDal : IBaseDAL<T>
    {
        /// <summary>
        /// Set once by the constructor and shared by every call; subclasses use it to reach DAL
        /// members beyond IBaseDAL.
        /// </summary>
        protected readonly TDal dal;

        public BaseBLL(TDal dal) { this.dal = dal; }

        public int InsertInfo(T model) { return dal.InsertInfo(model); }
        public bool UpdateInfo(T model) { return dal.UpdateInfo(model); }
        public bool DeleteInfo(int id) { return dal.DeleteInfo(id); }
        public T GetInfo(int id) { return dal.GetInfo(id); }
        public List<T> GetListInfo(int top, string where, string order) { return dal.GetListInfo(top, where, order); }
        public DataTable GetListInfo(int top, string fields, string where, string order) { return dal.GetListInfo(top, fields, where, order); }
        /// <summary>
        /// The DAL overwrites recordCount with the total number of matching rows, not the size of
        /// this page.
        /// </summary>
        public DataTable GetPagingInfo(int pageSize, int pageIndex, string fields, string where, string order, ref int recordCount)
        {
            return dal.GetPagingInfo(pageSize, pageIndex, fields, where, order, ref recordCount);
        }
    }
}
