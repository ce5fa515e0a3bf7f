/*
 * Shows up to 1000 rows of the ImportRes table in a read-only grid and lets the user load
 * import-result or write-back files by hand. Each chosen file is turned into text by
 * ParseInvoImpResHelper.ProcSingleResFile; SaveImpRes splits that text into one record per
 * document number and inserts each into ImportRes, after which the grid is reloaded. SaveImpRes is
 * public and static, so the live result popup stores results the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MessageBoxExHelper;
using SQLiteUtil;

namespace EleInvoiceListHelper
{
    /// <summary>
    /// 电子发票导入结果查看：显示ImportRes表中的记录，可手工读取开票软件的导入结果/回写文件
    /// </summary>
    public class QryImpResFrm : Form
    {
        /// <summary>
        /// Maps line prefixes to ImportRes columns. Both 开具结果 and 失败原因 land in ImportRetMsg, so a
        /// document carrying both gets the two texts joined by "：", e.g. "开具失败：" followed by the
        /// reason.
        /// </summary>
        private static readonly Dictionary<string, string> ResLineFields = new Dictionary<string, string>
        {
            { "开票日期：", "InvoDate" },
            { "开具结果：", "ImportRetMsg" },
            { "失败原因：", "ImportRetMsg" },
            { "发票类型：", "InvoType" },
            { "发票代码：", "InvoCode" },
            { "发票号码：", "InvoNo" },
            { "发票校验码：", "InvoCheckCode" },
            { "发票备注：", "InvoNote" },
        };

        private readonly DataGridView resDgv;

        public QryImpResFrm()
        {
            Text = "电子发票导入结果";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(900, 500);
            Font = new Font("微软雅黑", 9F);
            resDgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            Panel btnPanel = new Panel { Dock = DockStyle.Top, Height = 42 };
            Button readFileBtn = new Button { Text = "手工读取", Location = new Point(8, 6), Size = new Size(100, 30) };
            readFileBtn.Click += ReadFileBtn_Click;
            btnPanel.Controls.Add(readFileBtn);
            Controls.Add(resDgv);
            Controls.Add(btnPanel);
            Load += (s, e) => LoadImpRes();
        }

        private void LoadImpRes()
        {
            DataTable dt = SQLiteHelper.GetTopCntRec(SQLiteHelper.SysConfDbFullName, "ImportRes", 1000);
            resDgv.DataSource = dt;
            // Headers are assigned by position, so they assume the ImportRes column order starting
            // with id; extra columns keep their own names and surplus header texts are ignored.
            string[] headers = { "id", "发票文件名", "结果代码", "开具结果", "单据号", "开票日期", "发票类型", "发票代码", "发票号码", "校验码", "备注", "二维码" };
            for (int i = 0; i < resDgv.Columns.Count && i < headers.Length; i++)
            {
                resDgv.Columns[i].HeaderText = headers[i];
            }
            resDgv.Columns[0].Visible = false;
        }

        private void ReadFileBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "选择导入结果/回写文件";
                dlg.Filter = "导入结果/回写文件|*.txt;*.xml";
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) { return; }
                int recCnt = 0;
                try
                {
                    // An exception in any file stops the remaining files, but records already
                    // inserted stay and are counted; the grid is reloaded and the count shown
                    // either way.
                    foreach (string fileName in dlg.FileNames)
                    {
                        FileInfo file = new FileInfo(fileName);
                        recCnt += SaveImpRes(file, ParseInvoImpResHelper.ProcSingleResFile(file));
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(this, "读取导入结果文件出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                LoadImpRes();
                MessageBoxEx.Show(this, "读取到" + recCnt + "条开具结果！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 将ParseInvoImpResHelper解析出的文本按单据保存到ImportRes表，返回保存的记录数
        /// </summary>
        public static int SaveImpRes(FileInfo resFile, string resText)
        {
            List<Dictionary<string, string>> recs = new List<Dictionary<string, string>>();
            Dictionary<string, string> rec = null;
            string invoFileName = resFile.Name;
            // Lines are split on CRLF with blank lines dropped. A "单据号：" line opens a new record
            // and later field lines attach to it; lines before the first document number are
            // ignored, except "发票文件名：", which is honoured anywhere.
            foreach (string line in resText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("单据号："))
                {
                    rec = new Dictionary<string, string> { { "ImportDocNo", line.Substring("单据号：".Length) } };
                    recs.Add(rec);
                }
                else if (line.StartsWith("发票文件名："))
                {
                    invoFileName = line.Substring("发票文件名：".Length);
                }
                else if (rec != null)
                {
                    foreach (KeyValuePair<string, string> kv in ResLineFields)
                    {
                        if (!line.StartsWith(kv.Key)) { continue; }
                        string val = line.Substring(kv.Key.Length);
                        rec[kv.Value] = rec.ContainsKey(kv.Value) ? rec[kv.Value] + "：" + val : val;
                        // ImportRetCode is "1" only when the result text is exactly 开具成功; any
                        // other result text gives "0".
                        if (kv.Key == "开具结果：") { rec["ImportRetCode"] = val == "开具成功" ? "1" : "0"; }
                        break;
                    }
                }
            }
            foreach (Dictionary<string, string> item in recs)
            {
                // Set after parsing, so the last 发票文件名 line applies to every record of the file;
                // without such a line the result file's own name is used.
                item["InvoImportFileName"] = invoFileName;
                List<SliteMultItems> items = new List<SliteMultItems>();
                foreach (KeyValuePair<string, string> kv in item)
                {
                    items.Add(new SliteMultItems { name = kv.Key, val = kv.Value });
                }
                // Each record inserts only the keys it collected, so fields missing from the text
                // are left out of the insert.
                SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "ImportRes", items.ToArray());
            }
            // The count equals the number of document-number lines, each inserted as one row.
            return recs.Count;
        }
    }
}
