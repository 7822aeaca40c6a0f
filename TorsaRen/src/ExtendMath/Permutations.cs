/*
 * Lists every ordering of an int array by swap-based backtracking. permlist fixes position k by
 * swapping each later element into it, recurses on k+1, then swaps back. A copy is recorded once
 * only the last position remains. n elements give n! arrays, and repeated values give repeated
 * orderings.
 */
using System.Collections.Generic;

namespace TorsaRen.ExtendMath
{
    /// <summary>
    /// 全排列
    /// </summary>
    public static class Permutations
    {
        private static void permlist(int[] data, int k, IList<int[]> result)
        {
            if (k == data.Length - 1)
            {
                // A clone is needed because data keeps being permuted after this point.
                result.Add(data.Clone() as int[]);
            }
            else
            {
                for (int i = k; i <= data.Length - 1; i++)
                {

                    Swap(ref data[k], ref data[i]);

                    permlist(data, k + 1, result);

                    // Swapping back restores data, so the next i starts from the same order.
                    Swap(ref data[k], ref data[i]);
                }
            }
        }

        /// <summary>
        /// 交换这2个数据
        /// </summary>
        private static void Swap(ref int a, ref int b)
        {
            var t = a;
            a = b;
            b = t;
        }

        /// <summary>
        /// 全排序 算法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static IList<int[]> GetPermutations(int[] data)
        {
            IList<int[]> result = new List<int[]>();

            // An empty array gives an empty list, because the loop never runs.
            permlist(data, 0, result);

            return result;
        }
    }
}
