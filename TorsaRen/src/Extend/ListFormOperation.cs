namespace TorsaRen.Extend
{
    /// <summary>
    /// How a list form is used: browsing, picking one or many records, or full management.
    /// </summary>
    public enum ListFormOperation
    {
        /// <summary>
        /// 只用于查看数据
        /// </summary>
        Query = 0,
        /// <summary>
        /// 返回一条数据记录
        /// </summary>
        SingleSelect,
        /// <summary>
        /// 返回多条数据记录
        /// </summary>
        MultiSelect,
        /// <summary>
        /// 可用于管理数据
        /// </summary>
        Manage
    }
}
