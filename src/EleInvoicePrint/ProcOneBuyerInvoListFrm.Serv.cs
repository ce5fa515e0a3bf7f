/*
 * Talks to a remote server for three things: a notice, the newest tax classification code version,
 * and a periodic license check. Every request goes through PostToServ as a form POST that carries
 * the assembly version. The notice is cached in a local file so the last good copy can still be
 * shown when the server is unreachable. The static helpers take the controls they update as
 * arguments, so both main forms can use them; the private instance methods just pass this form's
 * controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using HttpWebRequestHelper;
using MessageBoxExHelper;
using Utility;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Page names are appended directly to this base address, so it must end with a slash.
        /// </summary>
        private const string ServUrl = "http://www.auth-server.example/PcSoft/";

        internal static string SoftVer
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// 向服务器的页面提交表单，返回响应正文（公告、编码版本、智能编码、软件更新共用）
        /// </summary>
        internal static string PostToServ(string page, Dictionary<string, string> form)
        {
            string respHtml;
            // A fresh CookieContainer on each call means no cookies carry over between requests.
            MyHttpWebRequest.SendRequest(ServUrl + page, MyHttpWebRequest.EnumReqMethod.POST, form, new CookieContainer(),
                "application/x-www-form-urlencoded; charset=utf-8", out respHtml);
            return respHtml;
        }

        /// <summary>
        /// 获取公告（保存为notice.xml）：滚动显示公告内容，并设定“访问网站|使用教程|360误报处理”的链接地址；
        /// 服务器无法访问时使用上次保存的公告
        /// </summary>
        private void getNoticeFromServ()
        {
            ShowNoticeFromServ(TipsLabel, linkLabel6);
        }

        /// <summary>
        /// 获取并显示公告（两个主窗体共用：滚动提示标签，以及链接标签“访问网站|使用教程|360误报处理”，没有时为null）
        /// </summary>
        internal static void ShowNoticeFromServ(Label TipsLabel, LinkLabel linkLabel6)
        {
            try
            {
                string notice = PostToServ("GetNotice.php", new Dictionary<string, string> { { "softVer", SoftVer } });
                // Parsing first means a response that is not well-formed XML throws before the
                // file is written, so the last good notice is kept.
                new XmlDocument().LoadXml(notice);
                File.WriteAllText(NoticeFilePath, notice);
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   获取公告失败：" + ex.Message);
            }
            // If the fetch failed and nothing was ever saved, the label and links are left as they
            // were.
            if (!File.Exists(NoticeFilePath))
            {
                return;
            }
            try
            {
                XmlDocument noticeDoc = new XmlDocument();
                noticeDoc.Load(NoticeFilePath);
                XmlNode textNode = noticeDoc.SelectSingleNode("notice/text");
                if (textNode != null && textNode.InnerText.Trim().Length > 0)
                {
                    // Three spaces are appended after the trimmed text.
                    TipsLabel.Text = textNode.InnerText.Trim() + "   ";
                }
                if (linkLabel6 == null)
                {
                    return;
                }
                // Clearing first keeps repeated calls from stacking duplicate links.
                linkLabel6.Links.Clear();
                foreach (XmlNode linkNode in noticeDoc.SelectNodes("notice/link"))
                {
                    // A link node without a name attribute throws here; the outer catch logs it,
                    // and links added before it stay.
                    string linkName = linkNode.Attributes["name"].Value;
                    // Only the first occurrence is linked. For example, label text "A|B|C" with
                    // name "B" gives start 2 and length 1; names not found in the label are
                    // skipped.
                    int start = linkLabel6.Text.IndexOf(linkName);
                    if (start >= 0)
                    {
                        linkLabel6.Links.Add(start, linkName.Length, linkNode.InnerText.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   公告文件读取失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取最新的税收分类编码版本号，与软件设定的版本号不同时提示更新
        /// </summary>
        private void getGoodsTaxCodeTabVerServ()
        {
            ChkGoodsTaxCodeTabVer(this, BmbbhTb);
        }

        /// <summary>
        /// 检查税收分类编码版本号（两个主窗体共用）
        /// </summary>
        internal static void ChkGoodsTaxCodeTabVer(Form owner, TextBox BmbbhTb)
        {
            string newVer;
            try
            {
                newVer = PostToServ("GetTaxCodeTabVer.php", new Dictionary<string, string> { { "softVer", SoftVer } }).Trim();
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   获取税收分类编码版本号失败：" + ex.Message);
                return;
            }
            // An empty reply, or one equal to the trimmed text box value, means no prompt.
            if (newVer.Length == 0 || newVer == BmbbhTb.Text.Trim())
            {
                return;
            }
            if (MessageBoxEx.Show(owner, "最新的税收分类编码版本号为“" + newVer + "”，软件当前设定为“" + BmbbhTb.Text.Trim() + "”！\r\n是否更新为最新版本号？",
                "税收分类编码版本号", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The text box is updated before saving, so it shows the new value even when
                // writing ssbmbbh to the config file fails.
                BmbbhTb.Text = newVer;
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ssbmbbh", newVer))
                {
                    MessageBoxEx.Show(owner, "税收分类编码版本号自动保存出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 定时向授权服务器验证授权；验证未通过时记录并在状态栏显示（服务器要求注销授权时确认注销）
        /// </summary>
        private void ChkUserLoginStateTimer_Tick(object sender, EventArgs e)
        {
            ChkUserLoginState(CurLoginUserEmailTssl);
        }

        /// <summary>
        /// 验证授权并在状态栏显示结果（两个主窗体共用）
        /// </summary>
        internal static void ChkUserLoginState(ToolStripStatusLabel CurLoginUserEmailTssl)
        {
            bool fHasDel = false;
            bool fAuthOk = false;
            try
            {
                // fHasDel is an out value from the server check; when set, the server-side auth
                // info is updated.
                fAuthOk = CommWithServ.ChkAuthInfo(SoftVer, Program.CurPcKeyId, keyid, Program.CurPcPubIp, out fHasDel);
                if (fHasDel)
                {
                    CommWithServ.UpdateServAuthInfo(SoftVer, Program.CurPcKeyId, keyid, Program.CurPcPubIp);
                }
                // An empty message means the check passed; otherwise the message tells a revoked
                // license apart from a failed check.
                Program.ErrMsgChkLoginStat = fAuthOk ? "" : (fHasDel ? "授权已注销" : "授权验证未通过");
            }
            catch (Exception ex)
            {
                Program.ErrMsgChkLoginStat = "授权验证失败：" + ex.Message;
            }
            // The status label is only written on failure, so a passing check leaves its current
            // text alone.
            if (!fAuthOk)
            {
                CurLoginUserEmailTssl.Text = "未登录（" + Program.ErrMsgChkLoginStat + "）";
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   " + Program.ErrMsgChkLoginStat);
            }
        }

        /// <summary>
        /// 读取加密锁存储区中的字符串（授权模板）
        /// </summary>
        private static short readstringex(ref string outStr, int addr, string hKey, string lKey)
        {
            // Reads from the device at DevicePath into outStr and returns the call's short status
            // code.
            return mSoftkey.ReadString(ref outStr, addr, hKey, lKey, DevicePath);
        }
    }
}
