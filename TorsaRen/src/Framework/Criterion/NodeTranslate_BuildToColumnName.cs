namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 所获Bind对应数据库列名
    /// </summary>
    /// <param name="bind">指定的绑定名</param>
    /// <returns>返回列名，并应去掉前后可能存在的列表达符</returns>
    public delegate string DlgBindToFieldName(string bind);
}
