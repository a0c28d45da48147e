/*
 * Base for all entities. Property values are stored in a dictionary keyed by property name, so
 * BaseDAL can tell which properties were assigned and write only those columns. Subclass
 * properties call Get and Set with no name argument, and the calling property's name becomes the
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RaltaRex.BaseClass.Model
{
    /// <summary>
    /// 实体基类：记下调用者设置过的属性，UpdateInfo 只写这些列
    /// </summary>
    [Serializable]
    public abstract class ModelBase
    {
        /// <summary>
        /// A key being present means the property was set, even to 0 or null; ToList sets every
        /// column it reads.
        /// </summary>
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object v;
            // An unset or null entry gives default(T), so an unset int reads as 0 without being
            // marked as set.
            return values.TryGetValue(name, out v) && v != null ? (T)v : default(T);
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            // Assigning the same property again overwrites its entry and does not add a new one.
            values[name] = value;
        }

        /// <summary>
        /// ID is stored like any other property but is never written by inserts or updates.
        /// </summary>
        public int ID { get => Get<int>(); set => Set(value); }
    }
}
