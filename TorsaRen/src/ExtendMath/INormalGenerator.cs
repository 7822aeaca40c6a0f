namespace TorsaRen.ExtendMath
{
    /// <summary>
    /// Random source; both bounds of Next are inclusive, unlike System.Random.Next.
    /// </summary>
    interface INormalGenerator
    {
        /// <summary>
        /// 返回一个[0.0,1.0)的随机浮点数
        /// </summary>
        /// <returns>随机浮点数</returns>
        double NextDouble();
        /// <summary>
        /// 返回一个[minValue,maxValue]的随机整数
        /// </summary>
        /// <param name="minValue">最小值（含）</param>
        /// <param name="maxValue">最大值（含）</param>
        /// <returns>随机整数值</returns>
        int Next(int minValue, int maxValue);
    }
}
