/*
 * Small always-on-top window in the bottom-right corner of the primary screen's working area that
 * watches a result folder through FileListenerServer. For each new .txt or .xml file it waits
 * briefly, parses the file and saves it with QryImpResFrm.SaveImpRes on the UI thread, then
 * appends the text, or an error line, to the box and activates itself. Closing the form stops the
 * listener.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EleInvoiceListHelper
{
    /// <summary>
    /// 电子发票导入结果实时提示窗体：监测导入结果/回写文件夹，新文件解析后显示并保存到ImportRes表
    /// </summary>
    public class TipsPopupFrm : Form
    {
        private readonly TextBox resTb;
        private FileListenerServer listener;

        public TipsPopupFrm(string resultDir)
        {
            Text = "电子发票导入结果 - " + resultDir;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(420, 300);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            resTb = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = Color.White };
            Controls.Add(resTb);

            // Only the creation callback is supplied; the other three handlers are passed as null.
            listener = new FileListenerServer(resultDir, ResFileCreated, null, null, null);
            listener.Start();
            FormClosed += (s, e) =>
            {
                listener.Stop();
                listener = null;
            };
        }

        private void ResFileCreated(object sender, FileSystemEventArgs e)
        {
            FileInfo file = new FileInfo(e.FullPath);
            // The extension is compared in upper case, so .Txt or .Xml files also qualify.
            string ext = file.Extension.ToUpper();
            if (ext != ".TXT" && ext != ".XML") { return; }
            // 等待开票软件写完文件；解析和保存在界面线程中依次进行（数据库连接不能同时使用）
            Thread.Sleep(300);
            BeginInvoke(new Action(() =>
            {
                string resText;
                try
                {
                    resText = ParseInvoImpResHelper.ProcSingleResFile(file);
                    QryImpResFrm.SaveImpRes(file, resText);
                }
                catch (Exception ex)
                {
                    // On failure the error text replaces the parsed text, so every file still
                    // leaves a line in the box.
                    resText = file.Name + " 读取失败：" + ex.Message + "\r\n";
                }
                resTb.AppendText(resText);
                Activate();
            }));
        }
    }
}
