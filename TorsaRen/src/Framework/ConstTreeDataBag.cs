using System;
using System.Collections.Generic;

namespace TorsaRen.Framework
{
    /// <summary>
    /// 描述（枚举常量 的树型结构）
    /// </summary>
    class ConstTreeDataBag
    {
        /// <summary>
        /// 描述（枚举常量 的树型结构）类
        /// </summary>
        public Type ConstTreeType { get; set; }
        /// <summary>
        /// 描述 （树根）
        /// </summary>
        public ConstTreeNode Root { get; set; }
        /// <summary>
        /// 类型值与成员名称 字典
        /// </summary>
        public IDictionary<int, ConstTreeNode> DescriptionDict_Leaf { get; set; }
        /// <summary>
        /// 类型与其成员 字典
        /// </summary>
        public IDictionary<Type, ConstTreeNode> DescriptionDict_Branch { get; set; }
    }
}
