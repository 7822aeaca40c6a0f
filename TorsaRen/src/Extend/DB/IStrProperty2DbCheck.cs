using System.Collections.Generic;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 对 插入/更改 属性值的统一检查接口
    /// </summary>
    public interface IStrProperty2DbCheck
    {
        /// <summary>
        /// 自动(Cut)所有属性
        /// </summary>
        void StringPropertyAutoCut<T>(T value);
        /// <summary>
        /// 自动(Cut)指定属性
        /// </summary>
        void StringPropertyAutoCut<T>(T value, string[] properties);
        /// <summary>
        /// 自动(Cut)所有属性
        /// </summary>
        void StringPropertyAutoCut<T>(IList<T> values);
        /// <summary>
        /// 自动(Cut)指定属性
        /// </summary>
        void StringPropertyAutoCut<T>(IList<T> values, string[] properties);


        /// <summary>
        /// 检查所有属性
        /// </summary>
        KeyText<bool> StringPropertyCheck<T>(T value);
        /// <summary>
        /// 检查指定属性
        /// </summary>
        KeyText<bool> StringPropertyCheck<T>(T value, string[] properties);
    }
}
