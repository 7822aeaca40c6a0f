/*
 * Builds short display strings from lists of entity names and splits user-typed text into a list
 * of distinct trimmed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 名称列表字符拼接与分割
    /// </summary>
    public class EntityNameJoinAndSplit
    {
        /// <summary>
        /// 名称显示
        /// </summary>
        public static string GetBaseDataNameList<T>(IList<T> values)
            where T : IViewEntity
        {
            if (values == null || values.Count == 0) return null;

            string result = values[0].Name;

            for (int i = 1; i < values.Count; i++)
            {
                // At most three names are shown: for five names A to E, i=1 and i=2 add ", B" and
                // ", C", then i=3 appends ",...等(5)" and stops; with three or fewer names no count
                // is added.
                if (i >= 3)
                {
                    result += ",...等(" + values.Count + ")"; break;
                }
                else
                {
                    result += ", " + values[i].Name;
                }

            }

            return result;
        }


        /// <summary>
        /// 输入情况分割
        /// </summary>
        public static void InputValuesSplit(List<string> result, HashSet<string> valuesSet, string values)
        {
            if (string.IsNullOrEmpty(values)) return;

            // Full-width commas and semicolons become ASCII commas, so text typed with either form
            // splits the same way.
            string text = values.Replace('，', ',').Replace("；",",");
            string[] vs = text.Split(new string[] { "\r\n", Environment.NewLine, ",",";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in vs)
            {
                string cur = item.SafeTrim();
                // valuesSet comes from the caller and is filled here too, so a value seen in an
                // earlier call is also skipped, and result keeps first-seen order.
                if (string.IsNullOrEmpty(cur) || valuesSet.Contains(cur)) continue;

                result.Add(cur);
                valuesSet.Add(cur);
            }
        }



    }
}
