using System.Collections.Generic;
using System.Text;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 字符串工具。Safe* 方法对 null 不抛异常(得 null)；Cut 类方法从 ref 串中切下一段并返回，余下的留在串中
    /// </summary>
    public static class ExString
    {
        public static string SafeTrim(this string value)
        {
            return value == null ? null : value.Trim();
        }

        public static string SafeToLower(this string value)
        {
            return value == null ? null : value.ToLower();
        }

        public static string SafeToUpper(this string value)
        {
            return value == null ? null : value.ToUpper();
        }

        /// <summary>
        /// 越界部分被截掉而不抛异常，如 "abc".SafeSubstring(1, 10) 得 "bc"
        /// </summary>
        public static string SafeSubstring(this string value, int startIndex, int length)
        {
            if (value == null) return null;
            if (startIndex < 0) startIndex = 0;
            if (startIndex > value.Length) startIndex = value.Length;
            if (length > value.Length - startIndex) length = value.Length - startIndex;
            return value.Substring(startIndex, length < 0 ? 0 : length);
        }

        /// <summary>
        /// 切下前 length 个字符；不足时全部切下，line 变为空串
        /// </summary>
        public static string Cut(ref string line, int length)
        {
            string ret = SafeSubstring(line, 0, length);
            if (ret != null) line = line.Substring(ret.Length);
            return ret;
        }

        /// <summary>
        /// 切下第一个 separator 之前的部分，line 留下其后的部分；没有 separator 时全部切下，line 变为 null。
        /// 如 line="1,2,3" 得 "1"，line 为 "2,3"
        /// </summary>
        public static string SafeCut(ref string line, string separator)
        {
            if (line == null) return null;
            int idx = line.IndexOf(separator, System.StringComparison.Ordinal);
            string ret = idx < 0 ? line : line.Substring(0, idx);
            line = idx < 0 ? null : line.Substring(idx + separator.Length);
            return ret;
        }

        /// <summary>
        /// 同 SafeCut，分隔符以字符码给出，如 32 为空格
        /// </summary>
        public static string SafeCut_Left(ref string line, int separatorCode)
        {
            return SafeCut(ref line, ((char)separatorCode).ToString());
        }

        /// <summary>
        /// 切下第一段数字，line 留下其后的部分；没有数字得 null，line 不变。如 "5:2" 得 "5"，line 为 ":2"
        /// </summary>
        public static string TryCutNum_First(ref string line)
        {
            if (line == null) return null;
            int start = 0;
            while (start < line.Length && !char.IsDigit(line[start])) start++;
            if (start == line.Length) return null;
            int end = start;
            while (end < line.Length && char.IsDigit(line[end])) end++;
            string ret = line.Substring(start, end - start);
            line = line.Substring(end);
            return ret;
        }

        /// <summary>
        /// 切下最后一段数字，line 留下其前的部分；没有数字得 null，line 不变。如 ":2" 得 "2"，line 为 ":"
        /// </summary>
        public static string TryCutNum_Ends(ref string line)
        {
            if (line == null) return null;
            int end = line.Length;
            while (end > 0 && !char.IsDigit(line[end - 1])) end--;
            if (end == 0) return null;
            int start = end;
            while (start > 0 && char.IsDigit(line[start - 1])) start--;
            string ret = line.Substring(start, end - start);
            line = line.Substring(0, start);
            return ret;
        }

        /// <summary>
        /// 只留下数字、小数点与负号，如 "12元.5" 得 "12.5"
        /// </summary>
        public static string CutNumberString(this string value)
        {
            if (value == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
                if (char.IsDigit(c) || c == '.' || c == '-') sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// 以 separator 连接各项(null 项按空串)；list 为 null 得 null
        /// </summary>
        public static string Combination<T>(string separator, IEnumerable<T> list)
        {
            return list == null ? null : string.Join(separator, list);
        }

        public static string Join(string separator, IEnumerable<string> list)
        {
            return Combination(separator, list);
        }

        /// <summary>
        /// Web 服务传来的文本只以 \n 换行，换成 Windows 的 \r\n
        /// </summary>
        public static string WSStringToWinString(string value)
        {
            return value == null ? null : value.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        /// <summary>
        /// 截断或右补空格成正好 length 位(null 按空串)，用作定长排序键
        /// </summary>
        public static string ToUniform(this string value, int length)
        {
            return (SafeSubstring(value, 0, length) ?? "").PadRight(length);
        }

        /// <summary>
        /// 按 separator 分开，各段去首尾空白并去掉空段；null 得 null
        /// </summary>
        public static IList<string> SplitAndTrim(this string value, string separator)
        {
            if (value == null) return null;
            List<string> list = new List<string>();
            foreach (string item in value.Split(new string[] { separator }, System.StringSplitOptions.None))
                if (item.Trim().Length > 0) list.Add(item.Trim());
            return list;
        }

        /// <summary>
        /// 16 位 MD5：UTF-8 字节的 MD5 的第 5 至 12 字节，写成 16 个大写十六进制字符
        /// </summary>
        public static string GetMD5_16(this string value)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return System.BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? "")), 4, 8).Replace("-", "");
        }

        /// <summary>
        /// 左侧以 fill 补足到 length 位，如 100.ToUniform_LFill(8, ' ') 得 "     100"
        /// </summary>
        public static string ToUniform_LFill(this int value, int length, char fill)
        {
            return value.ToString().PadLeft(length, fill);
        }
    }

    public static class ExStringCode
    {
        /// <summary>
        /// 下一个编码：last 为空得 seed，否则末尾数字加一并保持位数，如 "列001" 得 "列002"，"列999" 得 "列1000"；
        /// 末尾没有数字时补 "1"
        /// </summary>
        public static string GetNextStringCode(string last, string seed)
        {
            if (string.IsNullOrEmpty(last)) return seed;
            int start = last.Length;
            while (start > 0 && char.IsDigit(last[start - 1])) start--;
            if (start == last.Length) return last + "1";
            string num = last.Substring(start);
            return last.Substring(0, start) + (long.Parse(num) + 1).ToString().PadLeft(num.Length, '0');
        }
    }

    public static class ExSequence
    {
        public static string GetNextStringCode(string last, string seed)
        {
            return ExStringCode.GetNextStringCode(last, seed);
        }
    }
}
