using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// 向文本文件（日志）追加一行；出错时不抛出异常（在catch中调用）
        /// </summary>
        public static void AppendNewData2TxtFile(string fileFullName, string newLine)
        {
            try
            {
                File.AppendAllText(fileFullName, newLine + "\r\n", Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Console.WriteLine("写入日志失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 读取注册表（HKEY_CURRENT_USER）中的值，不存在时返回空字符串
        /// </summary>
        public static string ReadReg(string subKey, string valueName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey))
            {
                object val = key == null ? null : key.GetValue(valueName);
                return val == null ? "" : val.ToString();
            }
        }

        /// <summary>
        /// 写入注册表的值（不存在时创建），fLocalMachine为true时写入HKEY_LOCAL_MACHINE，否则写入HKEY_CURRENT_USER
        /// </summary>
        public static bool ModifyReg(string subKey, string valueName, string value, bool fLocalMachine)
        {
            try
            {
                using (RegistryKey key = (fLocalMachine ? Registry.LocalMachine : Registry.CurrentUser).CreateSubKey(subKey))
                {
                    key.SetValue(valueName, value);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   注册表写入失败：" + ex.Message);
                return false;
            }
        }
    }
}
