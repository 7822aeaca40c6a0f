/*
 * Stores named query-condition sets for each user and each owner key. WhereRemItem holds one saved
 * set, and ToEntity turns it into a storage entity with Where converted to XML by
 * WhereListConvert. WhereRemImpl binds one user id to an IWhereRemProvider and filters by key
 * locally. WhereRemBuf wraps any IWhereRem: it loads each key's list once, and after each write it
 * updates that cached list.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 一组保存的查询条件
    /// </summary>
    [Serializable]
    public class WhereRemItem
    {
        public string Name { get; set; }

        /// <summary>
        /// 所属窗口/控件的键(ControlRem.GetControlHashCode)
        /// </summary>
        public string Key { get; set; }

        public bool IsDefault { get; set; }

        public int MaxResultIdx { get; set; }

        public int PageSize { get; set; }

        public WhereList Where { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public EnWhereRemItem ToEntity()
        {
            // PageSize is not carried into the entity.
            return new EnWhereRemItem
            {
                Key = Key,
                Name = Name,
                IsDefault = IsDefault,
                MaxResultIdx = MaxResultIdx,
                Where = WhereListConvert.ListToString(Where)
            };
        }
    }

    /// <summary>
    /// 某用户的查询条件存储
    /// </summary>
    public interface IWhereRem
    {
        IList<WhereRemItem> ListWhereRemItems(string key);
        KeyText<bool> Save(WhereRemItem item);
        void Delete(string key, string name);
        KeyText<bool> SetDefault(string key, string name);
    }

    /// <summary>
    /// 按用户提供查询条件存储
    /// </summary>
    public interface IWhereRemProvider
    {
        IWhereRem GetWhereRem(string userId);
        IList<WhereRemItem> ListWhereRemItems(string userId);
        IList<WhereRemItem> ListWhereRemItems(string userId, string key);
        KeyText<bool> Save(string userId, WhereRemItem value);
        void Delete(string userId, string key, string name);
        KeyText<bool> SetDefault(string userId, string key, string name);
        void ClearWhereRem(string userId);
    }

    /// <summary>
    /// 把一个用户的调用转给IWhereRemProvider。按键过滤在本地做：客户端的提供者只能列出用户的全部条件。
    /// </summary>
    public class WhereRemImpl : IWhereRem
    {
        private readonly IWhereRemProvider _provider;
        private readonly string _userId;

        public WhereRemImpl(IWhereRemProvider provider, string userId)
        {
            _provider = provider;
            _userId = userId;
        }

        public IList<WhereRemItem> ListWhereRemItems(string key)
        {
            // Every call fetches all of the user's items; the key comparison is ordinal, and a
            // null key matches only null.
            var all = _provider.ListWhereRemItems(_userId);
            var result = new List<WhereRemItem>();
            // A null result from the provider gives an empty list.
            if (all != null)
                foreach (var item in all)
                    if (item.Key == key)
                        result.Add(item);
            return result;
        }

        public KeyText<bool> Save(WhereRemItem item) => _provider.Save(_userId, item);

        public void Delete(string key, string name) => _provider.Delete(_userId, key, name);

        public KeyText<bool> SetDefault(string key, string name) => _provider.SetDefault(_userId, key, name);
    }

    /// <summary>
    /// IWhereRem 的缓存：每个键只读一次，写操作转给内部存储后同步缓存
    /// </summary>
    public class WhereRemBuf : IWhereRem
    {
        private readonly IWhereRem _inner;
        /// <summary>
        /// Cache keyed by owner key, with null mapped to "", so a null key and an empty key share
        /// one entry.
        /// </summary>
        private readonly Dictionary<string, List<WhereRemItem>> _buf = new Dictionary<string, List<WhereRemItem>>();

        public WhereRemBuf(IWhereRem inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Loads lazily on the first request for a key and copies the inner list, so later edits
        /// never touch the inner store's list. The returned list is the cached one itself, which
        /// the write methods edit in place.
        /// </summary>
        private List<WhereRemItem> Get(string key)
        {
            List<WhereRemItem> items;
            if (!_buf.TryGetValue(key ?? "", out items))
            {
                var list = _inner.ListWhereRemItems(key);
                items = list == null ? new List<WhereRemItem>() : new List<WhereRemItem>(list);
                _buf[key ?? ""] = items;
            }
            return items;
        }

        public IList<WhereRemItem> ListWhereRemItems(string key)
        {
            // Callers get a copy of the list, but the item objects are shared, so SetDefault's
            // changes show through them.
            return new List<WhereRemItem>(Get(key));
        }

        public KeyText<bool> Save(WhereRemItem item)
        {
            // The cache changes only when the inner store reports success. Removing by name before
            // adding keeps a single entry even when Get has just loaded a list that already
            // contains the saved item.
            var result = _inner.Save(item);
            if (result != null && result.Key)
            {
                var items = Get(item.Key);
                items.RemoveAll(i => i.Name == item.Name);
                items.Add(item);
            }
            return result;
        }

        public void Delete(string key, string name)
        {
            // The cache is updated after the inner delete returns; if that call throws, the cache
            // is left unchanged.
            _inner.Delete(key, name);
            Get(key).RemoveAll(i => i.Name == name);
        }

        public KeyText<bool> SetDefault(string key, string name)
        {
            var result = _inner.SetDefault(key, name);
            if (result != null && result.Key)
                foreach (var i in Get(key))
                    i.IsDefault = i.Name == name;
            return result;
        }
    }
}
