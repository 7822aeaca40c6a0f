namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 实体之间的关系种类
    /// </summary>
    public enum EntityRelationKind
    {
        /// <summary>
        /// The default of zero is not a real relation kind.
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// 班级的班主任
        /// </summary>
        SquadManger = 1,
        /// <summary>
        /// 教学场所的管理员
        /// </summary>
        ClassroomManger = 2,
        /// <summary>
        /// 设备的管理员
        /// </summary>
        ResourceManger = 3,
        /// <summary>
        /// 区域包括的子一级区域 或 班级
        /// </summary>
        AreaLsn = 4,
        /// <summary>
        /// 教师所在的教研室
        /// </summary>
        GroupMember = 5
    }

}
