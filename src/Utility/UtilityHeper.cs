using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utility
{
    /// <summary>
    /// 通用工具方法
    /// </summary>
    public static class UtilityHeper
    {
        /// <summary>
        /// 开票软件按GBK计算字节长度（一个中文字符占2个字节）
        /// </summary>
        private static readonly Encoding GbkEncoding = Encoding.GetEncoding(936);

        /// <summary>
        /// GB2312一级汉字（按拼音排序）各声母的起始区位码
        /// </summary>
        private static readonly int[] SpellAreaStart = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481 };
        private const string SpellLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";
        private const int SpellAreaEnd = 55289;

        /// <summary>
        /// 系统盘根目录，如“C:\”
        /// </summary>
        public static string CurPcSysDisk
        {
            get
            {
                string sysDrive = Environment.GetEnvironmentVariable("SystemDrive");
                return string.IsNullOrEmpty(sysDrive) ? "C:\\" : sysDrive.TrimEnd('\\') + "\\";
            }
        }

        /// <summary>
        /// 当前进程是否以管理员身份运行
        /// </summary>
        public static bool IsAdministrator()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// 按GBK字节数截取字符串，不拆开半个汉字
        /// </summary>
        public static string cutSubstringByBytes(string str, int maxBytes)
        {
            if (string.IsNullOrEmpty(str)) { return str; }
            int byteCnt = 0;
            int i = 0;
            for (; i < str.Length; i++)
            {
                int charBytes = GbkEncoding.GetByteCount(str.Substring(i, 1));
                if (byteCnt + charBytes > maxBytes) { break; }
                byteCnt += charBytes;
            }
            return str.Substring(0, i);
        }

        /// <summary>
        /// 获取汉字拼音首字母简码（英文字母、数字保留并转为大写）
        /// </summary>
        public static string GetSpellCode(string str)
        {
            StringBuilder spell = new StringBuilder();
            foreach (char ch in str ?? "")
            {
                if (ch < 128)
                {
                    if (char.IsLetterOrDigit(ch)) { spell.Append(char.ToUpper(ch)); }
                    continue;
                }
                byte[] bytes = GbkEncoding.GetBytes(ch.ToString());
                if (bytes.Length != 2) { continue; }
                int areaCode = bytes[0] * 256 + bytes[1];
                if (areaCode < SpellAreaStart[0] || areaCode > SpellAreaEnd) { continue; }
                int index = SpellAreaStart.Length - 1;
                while (areaCode < SpellAreaStart[index]) { index--; }
                spell.Append(SpellLetters[index]);
            }
            return spell.ToString();
        }

        /// <summary>
        /// 获取汉字拼音首字母简码
        /// </summary>
        public static string GetChsFirstCode(string str)
        {
            return GetSpellCode(str);
        }

        /// <summary>
        /// 删除XML中不允许出现的控制字符及其十六进制/十进制字符引用
        /// </summary>
        public static string ReplaceHexadecimalSymbols(string txt)
        {
            string r = "[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]|&#x0*([0-8bBcCeEfF]|1[0-9a-fA-F]);|&#0*([0-8]|1[1-2]|1[4-9]|2[0-9]|3[01]);";
            return Regex.Replace(txt, r, "");
        }

        /// <summary>
        /// 开启表格双缓冲，避免刷新时闪烁
        /// </summary>
        public static void SetDgvDispNoFlash(ref DataGridView dgv)
        {
            PropertyInfo pi = typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, true, null);
        }

        /// <summary>
        /// 是否为数字（可带符号和小数）
        /// </summary>
        public static bool IsNumeric(string str)
        {
            return str != null && Regex.IsMatch(str, "^[-+]?\\d+(\\.\\d+)?$");
        }

        /// <summary>
        /// 是否全部为数字（不限长度，可用于19位税收分类编码）
        /// </summary>
        public static bool IsInt(string str)
        {
            return str != null && Regex.IsMatch(str, "^\\d+$");
        }

        /// <summary>
        /// 文件是否正被其他程序占用
        /// </summary>
        public static bool IsFileOccupied(string filePath)
        {
            try
            {
                using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                return File.Exists(filePath);
            }
        }
    }
}
