namespace TorsaRen.Hzpy
{
    /// <summary>
    /// 按拼音查找汉字文本
    /// </summary>
    public interface IHzPyConvert
    {
        /// <summary>
        /// key 是否为 text 中连续若干字的拼音：每个字取全拼或声母(首字母，zh/ch/sh 亦可)
        /// </summary>
        bool IsKnowTheHz(string text, string key);
    }
}
