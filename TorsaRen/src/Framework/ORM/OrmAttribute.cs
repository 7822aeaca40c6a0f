using System;

namespace TorsaRen.Framework.ORM
{
    /// <summary>
    /// 实体对应的表；表名缺省为类名，字段名缺省为 FieldDefaultPrefix + 属性名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class OrmEntityAttribute : Attribute
    {
        public string TableName { get; set; }
        public string FieldDefaultPrefix { get; set; }
    }

    /// <summary>
    /// 属性与字段映射的基类
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class OrmPropertyAttribute : Attribute
    {
        public string FieldName { get; set; }
        public string Title { get; set; }
        public int Sequence { get; set; }
        public bool Index { get; set; }
    }

    /// <summary>
    /// 主键（Int64 自增，0 表示未保存）
    /// </summary>
    public class OrmPKAttribute : OrmPropertyAttribute
    {
    }

    public enum OrmValueKind
    {
        Default = 0,
        Memo,
        TextLarge,
        String_Maxsize,
        Date,
        UTCTime
    }

    /// <summary>
    /// 普通字段
    /// </summary>
    public class OrmValueAttribute : OrmPropertyAttribute
    {
        /// <summary>
        /// 字符串长度
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// 不允许空
        /// </summary>
        public bool InterdictNull { get; set; }
        /// <summary>
        /// 显示宽度
        /// </summary>
        public int Width { get; set; }
        public OrmValueKind ValueKind { get; set; }
    }

    /// <summary>
    /// 外键，指向 JoinToEntity 的主键
    /// </summary>
    public class OrmJoinKeyAttribute : OrmPropertyAttribute
    {
        public Type JoinToEntity { get; set; }
    }

    /// <summary>
    /// 经外键 JoinKeyPropertyName 取来的关联实体属性 JoinToPropertyName（只读）
    /// </summary>
    public class OrmJoinValueAttribute : OrmPropertyAttribute
    {
        public string JoinKeyPropertyName { get; set; }
        public string JoinToPropertyName { get; set; }
    }

    /// <summary>
    /// ORM 实体信息管理（标记）
    /// </summary>
    public interface IOrmInfoMng
    {
    }
}
