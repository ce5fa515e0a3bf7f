/*
 * Handles the result files that the invoicing software writes back after issuing invoices. It gets
 * them by manual selection, by drag and drop, or by a folder listener, saves their records to the
 * ImportRes table, and shows them in qryInputRes_DGV. Every path goes through ReadImpResFile,
 * which parses and saves one file and then reads the saved rows back. The caller then merges those
 * rows into the table already bound to the grid and passes the result to ShowImpRes. The history
 * query, Excel export and row deletion all work on that same bound table. Deletion uses the hidden
 * id column to remove each record from the database first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EleInvoiceListHelper;
using ExcelHelper;
using MessageBoxExHelper;
using SQLiteUtil;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 发票开具查询页：开票软件的开具结果文件（导入结果/回写文件）的读取、保存（ImportRes表）、查询、导出、删除和自动监测
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 自动监测导入结果/回写文件夹
        /// </summary>
        private FileListenerServer FileListener = null;

        /// <summary>
        /// Maps ImportRes column names to display headers. ShowImpRes looks up grid columns by
        /// these keys, so every key must be a column of any table passed to it.
        /// </summary>
        private static readonly Dictionary<string, string> ImpResHeaders = new Dictionary<string, string>
        {
            { "InvoImportFileName", "发票文件名" }, { "ImportRetCode", "结果代码" }, { "ImportRetMsg", "开具结果" }, { "ImportDocNo", "单据号" },
            { "InvoDate", "开票日期" }, { "InvoType", "发票类型" }, { "InvoCode", "发票代码" }, { "InvoNo", "发票号码" },
            { "InvoCheckCode", "校验码" }, { "InvoNote", "备注" }, { "InvoQrCode", "二维码" },
        };

        /// <summary>
        /// 查询历史：按发票号码、开具结果、开具日期、发票类型和发票文件名称查询ImportRes表，条件为空时不限
        /// </summary>
        private void qryInputRes_btm_Click(object sender, EventArgs e)
        {
            // Only the two result texts map to a code; any other combo text gives an empty value,
            // which leaves the result code unfiltered.
            string retCode = InvoInputStat_cb.Text == "开具成功" ? "1" : (InvoInputStat_cb.Text == "开具失败" ? "0" : "");
            // The date range is not part of this query; it is applied afterwards to the returned
            // table through a RowFilter.
            DataTable qryRes = SQLiteHelper.SliteMultCondGetTabRecordBetweenTime(SQLiteHelper.SysConfDbFullName, "ImportRes", "InvoDate", "", "",
                new SliteMultItems { name = "InvoNo", val = qryInvoNo_tb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "ImportRetCode", val = retCode },
                new SliteMultItems { name = "InvoType", val = qryInvoType_cb.Text.Trim() },
                new SliteMultItems { name = "InvoImportFileName", val = InvoFileNameTb.Text.Trim(), fFuzzyQuery = true });
            // The filter runs only when a table came back and at least one of the two date boxes
            // has text; either bound can be given alone.
            if (qryRes != null && (qry_ksrq_tb.Text.Trim().Length > 0 || qry_jsrq_tb.Text.Trim().Length > 0))
            {
                // 开票日期保存为yyyy-MM-dd，按文本比较日期范围
                List<string> dateConds = new List<string>();
                if (qry_ksrq_tb.Text.Trim().Length > 0) { dateConds.Add("InvoDate >= '" + DtSelStrReplace(qry_ksrq_tb.Text.Trim()) + "'"); }
                if (qry_jsrq_tb.Text.Trim().Length > 0) { dateConds.Add("InvoDate <= '" + DtSelStrReplace(qry_jsrq_tb.Text.Trim()) + "'"); }
                // With both dates given the filter reads "InvoDate >= 'start' AND InvoDate <=
                // 'end'"; with one date it is a single condition.
                qryRes.DefaultView.RowFilter = string.Join(" AND ", dateConds);
                // ToTable copies the filtered rows into a new table, so the grid, later merges and
                // deletions all act on the filtered set.
                qryRes = qryRes.DefaultView.ToTable();
            }
            ShowImpRes(qryRes);
            if (qryRes == null || qryRes.Rows.Count == 0)
            {
                MessageBoxEx.Show(this, "未查询到匹配的开具结果！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 在表格中显示开具结果记录
        /// </summary>
        private void ShowImpRes(DataTable resTab)
        {
            // An empty table is bound as null, so the DataSourceChanged handler shows the drag
            // tips just as it does when there are no results.
            qryInputRes_DGV.DataSource = (resTab == null || resTab.Rows.Count == 0) ? null : resTab;
            if (qryInputRes_DGV.DataSource == null)
            {
                return;
            }
            // The id column stays in the table though hidden, because deletion reads it to find
            // the database record.
            qryInputRes_DGV.Columns["id"].Visible = false;
            qryInputRes_DGV.Columns["InvoQrCode"].Visible = false;
            foreach (KeyValuePair<string, string> header in ImpResHeaders)
            {
                qryInputRes_DGV.Columns[header.Key].HeaderText = header.Value;
            }
            qryInputRes_DGV.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        private void qryInputRes_DGV_DataSourceChanged(object sender, EventArgs e)
        {
            // Both tip labels are visible only while the grid has no data source.
            InvoImpResDrogTipsLab.Visible = InvoImportQryTipsLab.Visible = qryInputRes_DGV.DataSource == null;
        }

        /// <summary>
        /// 读取开具结果文件并保存到ImportRes表，返回读取到的记录（不是开具结果文件时为null）
        /// </summary>
        private static DataTable ReadImpResFile(string resFileName)
        {
            FileInfo resFile = new FileInfo(resFileName);
            // SaveImpRes returns how many records it stored. That count is then used to read back
            // the same number of ImportRes records through GetTopCntRec.
            int recCnt = QryImpResFrm.SaveImpRes(resFile, ParseInvoImpResHelper.ProcSingleResFile(resFile));
            // A count of zero returns null, which callers take to mean the file was not a result
            // file.
            return recCnt == 0 ? null : SQLiteHelper.GetTopCntRec(SQLiteHelper.SysConfDbFullName, "ImportRes", recCnt);
        }

        /// <summary>
        /// 读取多个开具结果文件，把读到的记录加入表格；不是开具结果的文件提示后跳过
        /// </summary>
        private void ReadImpResFiles(IEnumerable<string> resFileNames)
        {
            // New records are added to whatever the grid already shows instead of replacing it.
            DataTable shownRes = qryInputRes_DGV.DataSource as DataTable;
            List<string> skipFiles = new List<string>();
            int recCnt = 0;
            foreach (string resFileName in resFileNames)
            {
                DataTable fileRes = null;
                try
                {
                    fileRes = ReadImpResFile(resFileName);
                }
                catch (Exception ex)
                {
                    AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   开具结果文件读取失败：" + ex.Message);
                }
                if (fileRes == null)
                {
                    skipFiles.Add(Path.GetFileName(resFileName));
                    continue;
                }
                // recCnt adds up only the records from files that were read, so the message below
                // excludes skipped files.
                recCnt += fileRes.Rows.Count;
                if (shownRes == null)
                {
                    // The first table read becomes the shown table when the grid was empty; later
                    // files are merged into it.
                    shownRes = fileRes;
                }
                else
                {
                    shownRes.Merge(fileRes);
                }
            }
            ShowImpRes(shownRes);
            string tips = "读取到" + recCnt + "条开具结果！";
            if (skipFiles.Count > 0)
            {
                tips += "\r\n以下文件不是开票软件的开具结果文件，已跳过：\r\n" + string.Join("\r\n", skipFiles);
            }
            // The icon becomes a warning as soon as any file was skipped.
            MessageBoxEx.Show(this, tips, "提示", MessageBoxButtons.OK, skipFiles.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        /// <summary>
        /// 手工读取开具结果文件（txt、xml，可多选）
        /// </summary>
        private void rdInputResFile_btm_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "选择开票软件开具结果文件或回写文件";
                dlg.Filter = "开具结果/回写文件|*.txt;*.xml";
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ReadImpResFiles(dlg.FileNames);
                }
            }
        }

        private void qryInputRes_DGV_DragEnter(object sender, DragEventArgs e)
        {
            DragFilesEnter(e);
        }

        private void qryInputRes_DGV_DragLeave(object sender, EventArgs e)
        {
            // Clearing the path list when the drag leaves keeps a later drop from reusing stale
            // paths.
            DragFilePathArr = null;
        }

        private void qryInputRes_DGV_DragDrop(object sender, DragEventArgs e)
        {
            if (DragFilePathArr != null && DragFilePathArr.Length > 0)
            {
                ReadImpResFiles(DragFilePathArr);
            }
        }

        private void ExportInputRes_btm_Click(object sender, EventArgs e)
        {
            // RowCount is zero both after a query with no results and after clearing, so export
            // needs rows on screen.
            if (qryInputRes_DGV.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请查询后再操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ExcelHelp myexcel = new ExcelHelp();
            myexcel.DataGridViewExportExcel("发票开具结果" + DateTime.Now.ToString("yyyyMMddHHmmss"), "发票开具结果", qryInputRes_DGV, 1, qryInputRes_DGV.ColumnCount - 2, "Arial", 10);
            myexcel.Dispose();
        }

        /// <summary>
        /// 删除选择的开具结果记录（表格和ImportRes表）
        /// </summary>
        private void DelRecBtn_Click(object sender, EventArgs e)
        {
            if (qryInputRes_DGV.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "请选中要删除的行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBoxEx.Show(this, "确定要删除选中行的开具结果吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            int delCnt = 0;
            // The bound rows are collected into a list before any removal, because removing rows
            // changes SelectedRows while it is being enumerated.
            foreach (DataRow row in qryInputRes_DGV.SelectedRows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList())
            {
                // A row leaves the grid only after its database delete succeeds, so delCnt counts
                // only records removed from both.
                if (SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "ImportRes", new SliteMultItems { name = "id", val = row["id"].ToString() }))
                {
                    row.Table.Rows.Remove(row);
                    delCnt++;
                }
            }
            MessageBoxEx.Show(this, "已成功删除" + delCnt + "条记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ClearQryInputRes_btm_Click(object sender, EventArgs e)
        {
            qryInputRes_DGV.DataSource = null;
        }

        private void qryInputRes_DGV_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // A negative row index is a header cell, which gets no menu.
            if (e.RowIndex < 0)
            {
                return;
            }
            e.ContextMenuStrip = RowMenuStrip(qryInputRes_DGV, e.RowIndex, InvoImportResOpMunuStrip);
        }

        /// <summary>
        /// 查看所选开具结果的发票二维码内容
        /// </summary>
        private void ViewInvoQrCodeTsmi_Click(object sender, EventArgs e)
        {
            if (qryInputRes_DGV.SelectedRows.Count == 0)
            {
                return;
            }
            // Convert.ToString turns a null or DBNull cell into an empty string, so a missing QR
            // code shows the notice instead of failing.
            string qrCode = Convert.ToString(qryInputRes_DGV.SelectedRows[0].Cells["InvoQrCode"].Value).Trim();
            MessageBoxEx.Show(this, qrCode.Length > 0 ? qrCode : "该开具结果没有发票二维码信息！", "发票二维码", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void qry_ksrq_tb_MouseClick(object sender, MouseEventArgs e)
        {
            // The picker is shown over the text box; its CloseUp handler writes the chosen date
            // back and hides it again.
            dateTimePicker1.Visible = true;
            dateTimePicker1.BringToFront();
            dateTimePicker1.Focus();
        }

        private void qry_jsrq_tb_MouseClick(object sender, MouseEventArgs e)
        {
            dateTimePicker3.Visible = true;
            dateTimePicker3.BringToFront();
            dateTimePicker3.Focus();
        }

        private void dateTimePicker1_CloseUp(object sender, EventArgs e)
        {
            // The yyyy-MM-dd format keeps the text comparison in the date filter in chronological
            // order.
            qry_ksrq_tb.Text = dateTimePicker1.Value.ToString("yyyy-MM-dd");
            dateTimePicker1.Visible = false;
        }

        private void dateTimePicker3_CloseUp(object sender, EventArgs e)
        {
            qry_jsrq_tb.Text = dateTimePicker3.Value.ToString("yyyy-MM-dd");
            dateTimePicker3.Visible = false;
        }

        /// <summary>
        /// 实时显示开票软件批量导入结果：勾选后才能自动监测，取消时停止监测
        /// </summary>
        private void EleInvoImpResDispCb_Click(object sender, EventArgs e)
        {
            // Unchecking the box both disables the monitor button and stops any running listener,
            // so no listener outlives the setting.
            ViewEleInvoImpResAutoChkBtn.Enabled = EleInvoImpResDispCb.Checked;
            if (!EleInvoImpResDispCb.Checked)
            {
                StopImpResFileListener();
            }
            SaveCfgVal("EleInvoImpResDisp", EleInvoImpResDispCb.Checked.ToString());
        }

        /// <summary>
        /// 自动监测：开始或停止监测设定的导入结果/回写文件路径
        /// </summary>
        private void ViewEleInvoImpResAutoChkBtn_Click(object sender, EventArgs e)
        {
            // The button toggles: a non-null FileListener means monitoring is on, so a click stops
            // it.
            if (FileListener != null)
            {
                StopImpResFileListener();
                return;
            }
            // Monitoring starts only when the configured folder exists.
            if (ImpResPathTb.Text.Trim().Length == 0 || !Directory.Exists(ImpResPathTb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "请先在“" + SoftSetPage.Text.Trim() + "”界面设定导入结果/回写文件路径！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StartImpResFileListener();
        }

        private void StartImpResFileListener()
        {
            // Only file creation is handled; the other callbacks are passed as null.
            FileListener = new FileListenerServer(ImpResPathTb.Text.Trim(), ImpResFileCreated, null, null, null);
            FileListener.Start();
            ViewEleInvoImpResAutoChkBtn.Text = "停止监测";
        }

        private void StopImpResFileListener()
        {
            // FileListener is set to null after stopping, because the toggle button treats null as
            // stopped.
            if (FileListener != null)
            {
                FileListener.Stop();
                FileListener = null;
            }
            ViewEleInvoImpResAutoChkBtn.Text = "自动监测";
        }

        /// <summary>
        /// 监测到新的开具结果文件：解析并保存，然后在表格中显示
        /// </summary>
        private void ImpResFileCreated(object sender, FileSystemEventArgs e)
        {
            // The extension is upper-cased so that .txt, .TXT and .Xml are all accepted.
            string ext = Path.GetExtension(e.FullPath).ToUpper();
            if (ext != ".TXT" && ext != ".XML")
            {
                return;
            }
            // 等待开票软件写完文件；解析和保存在界面线程中依次进行（数据库连接不能同时使用）
            Thread.Sleep(300);
            // The sleep runs on the thread that raised the event, before the work is queued to the
            // UI thread. BeginInvoke returns at once, so the handler does not wait for parsing to
            // finish.
            BeginInvoke(new Action(() =>
            {
                DataTable fileRes = null;
                try
                {
                    fileRes = ReadImpResFile(e.FullPath);
                }
                catch (Exception ex)
                {
                    AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   开具结果文件读取失败：" + ex.Message);
                }
                // Files that fail to read or hold no result records are ignored silently here,
                // unlike manual reading, which lists them.
                if (fileRes == null)
                {
                    return;
                }
                DataTable shownRes = qryInputRes_DGV.DataSource as DataTable;
                // New records are merged into the shown table so earlier results stay visible;
                // with an empty grid the file's own table is shown.
                if (shownRes != null)
                {
                    shownRes.Merge(fileRes);
                    fileRes = shownRes;
                }
                ShowImpRes(fileRes);
            }));
        }
    }
}
