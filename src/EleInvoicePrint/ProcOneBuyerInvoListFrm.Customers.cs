/*
 * Maintains the gfxx table in the system config SQLite database from this form. It adds one record
 * from the five input boxes after checking gfmc and gfjp for duplicates, clears those boxes,
 * deletes the selected grid rows by id, and bulk-imports records from TXT, XML or Excel files.
 * Every path that changes gfxx also updates two in-memory views: the gfmc_output_cb item list and
 * the gfjp_output_tb autocomplete source, whose entries have the form "gfjp|gfmc".
 * ImpBuyerInfoFile is static and takes its owner form and status-bar controls as parameters
 * instead of reading instance fields. ImpBuyerInfoFileProc wraps it and rebuilds the views from a
 * fresh read of gfxx. Imports skip names already in gfxx or seen earlier in the same file, and
 * write in batches through SQLiteInsertDataBulkWay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MessageBoxExHelper;
using SQLiteUtil;

namespace EleInvoicePrint
{
    #region 用户自定义客户信息维护

    /// <summary>
    /// 用户自定义客户信息维护
    /// </summary>
    public partial class ProcOneBuyerInvoListFrm
    {
        // 添加客户信息
        private void button54_Click(object sender, EventArgs e)
        {
            // Trim makes a whitespace-only name count as empty, so no row is added to gfxx without
            // a gfmc value.
            if (gfxxgl_gfmc_tb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "购方名称不能为空！",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                gfxxgl_gfmc_tb.Focus();
                return;
            }
            // 按购方名称检查购方名称是否已存在
            if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "gfxx", "gfmc",
                    gfxxgl_gfmc_tb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "购方名称已存在！\r\n请确认！",
                    "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                gfxxgl_gfmc_tb.Focus();
                return;
            }
            // The gfjp duplicate check runs only when a value was typed; a blank box skips it and
            // gets a code generated from gfmc when the record is built below.
            if (!gfxxgl_gfjp_tb.Text.Trim().Equals(string.Empty))
            {
                // 按购方简拼检查购方简拼是否已存在
                if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "gfxx", "gfjp",
                        gfxxgl_gfjp_tb.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "购方简拼已存在！\r\n请确认！",
                        "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    gfxxgl_gfjp_tb.Focus();
                    return;
                }
            }
            // 从系统配置库中gfxx表组织买方信息
            SliteMultItems[] multItemses = new SliteMultItems[5];
            // There are five entries, one per gfxx column written, each with exact matching. Their
            // order (gfjp at index 0, gfmc at index 1) is relied on when the autocomplete text is
            // built after the insert.
            for (int i = 0; i < multItemses.Length; i++)
            {
                multItemses[i] = new SliteMultItems();
                multItemses[i].fFuzzyQuery = false;
            }
            // 拼音助记码  如数据库中此前存有相同gfjp则后进数据不予插入
            string gfjpTxt = gfxxgl_gfjp_tb.Text.Trim();
            multItemses[0].name = @"gfjp";
            // A blank gfjp falls back to GetSpellCode of the trimmed gfmc text. That stored value
            // is also the left half of the autocomplete entry added below.
            multItemses[0].val = ((gfjpTxt == "") ? Utility.UtilityHeper.GetSpellCode(gfxxgl_gfmc_tb.Text.Trim()) : gfjpTxt); // 获取拼音助记码
            multItemses[1].name = @"gfmc";
            multItemses[1].val = gfxxgl_gfmc_tb.Text.Trim();
            multItemses[2].name = @"gfsh";
            multItemses[2].val = gfxxgl_gfsh_tb.Text.Trim();
            multItemses[3].name = @"gfyhzh";
            multItemses[3].val = gfxxgl_gfyhzh_tb.Text.Trim();
            multItemses[4].name = @"gfdzdh";
            multItemses[4].val = gfxxgl_gfdzdh_tb.Text.Trim();
            try
            {
                // A true result brings three views in line with the new row: the gfmc combo list,
                // the autocomplete source, and BuyerInfoDatTab, which is reloaded whole from gfxx.
                // A false result leaves all of them unchanged.
                if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "gfxx", multItemses))
                {
                    this.gfmc_output_cb.Items.Add(gfxxgl_gfmc_tb.Text.Trim());
                    this.gfmc_output_cb.Refresh();
                    // The grid is emptied after an add, so it no longer shows a result set that
                    // lacks the new row.
                    CustomerDgv.DataSource = null;

                    // Entries take the form gfjp|gfmc. The delete handler removes them by
                    // rebuilding the same string from grid cells 1 and 2, so both places must keep
                    // this format.
                    gfjp_output_tb.AutoCompleteCustomSource.Add(multItemses[0].val + "|" + multItemses[1].val); //加载自动填充信息
                    // AutoCompleteSource is set again after the collection changes, so the box
                    // keeps using the custom list.
                    gfjp_output_tb.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // 重新加载客户数据表
                    this.BuyerInfoDatTab =
                        SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
                    MessageBoxEx.Show(this, "添加成功！",
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBoxEx.Show(this, "添加失败！",
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // A read-only database is recognised only by matching this SQLite message text.
                // Any other exception is shown with its own message after a generic failure line.
                if (ex.Message.Contains(@"attempt to write a readonly database"))
                {
                    MessageBoxEx.Show(this, "添加失败，权限不足！\r\n失败原因：\r\n1、当前电脑登录账号为非管理员账号！\r\n2、软件安装路径为系统盘！\r\n解决方法：\r\n方法1：以管理员账号打开软件！\r\n方法2：将软件安装在C盘以外的路径下！",
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBoxEx.Show(this, "添加失败！\r\n" + ex.Message,
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 清空客户信息输入框
        private void button53_Click(object sender, EventArgs e)
        {
            // Only the five input boxes and the grid are cleared; gfxx and the lists built from it
            // are untouched.
            gfxxgl_gfjp_tb.Clear();
            gfxxgl_gfmc_tb.Clear();
            gfxxgl_gfsh_tb.Clear();
            gfxxgl_gfyhzh_tb.Clear();
            gfxxgl_gfdzdh_tb.Clear();

            if (CustomerDgv.DataSource != null)
            {
                CustomerDgv.DataSource = null;
            }
        }

        // 删除客户
        private void button1_Click(object sender, EventArgs e)
        {
            // A row count of zero means no query has filled the grid, so nothing can be picked for
            // deletion.
            if (CustomerDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请查询后再删除！",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (CustomerDgv.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "请选中要删除的行！",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Answering No returns before any row or database record is touched.
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？",
                    "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            // SelRowCnt fixes the number of loop passes before deleting starts, because
            // SelectedRows shrinks as grid rows are removed.
            int SelRowCnt = CustomerDgv.SelectedRows.Count;
            int DelRowsCnt = 0;
            // One condition object is reused for every delete. Only its val changes per row,
            // giving an exact match on id.
            SliteMultItems multItem = new SliteMultItems();
            multItem.name = @"id";
            multItem.fFuzzyQuery = false;
            // The progress bar advances one step per selected row, from 0 up to SelRowCnt.
            this.ProcSetpTspb.Maximum = SelRowCnt;
            ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Visible = true;
            // Called from the click handler, Invoke runs the loop on the form's own thread and
            // waits for it, so the code after it sees the final DelRowsCnt.
            Invoke(new Action(() =>
            {
                // Each pass works on SelectedRows[0]; removing that grid row moves another
                // selected row into index 0. With three selected rows, SelRowCnt goes 3, 2, 1, 0.
                while (SelRowCnt > 0)
                {
                    this.ProcSetpTspb.Value += 1;
                    --SelRowCnt;
                    // Cell 0 supplies the id value for the delete condition. Cells 1 and 2 are
                    // read below as the gfjp and gfmc texts.
                    multItem.val = CustomerDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
                    if (SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "gfxx", new[]
                        {
                            multItem
                        }))
                    {
                        // The combo item and autocomplete entry are removed before the grid row,
                        // because all three reads use SelectedRows[0], which points at another row
                        // once RemoveAt runs.
                        this.gfmc_output_cb.Items.Remove(CustomerDgv.SelectedRows[0].Cells[2].Value.ToString().Trim());
                        gfjp_output_tb.AutoCompleteCustomSource.Remove(CustomerDgv.SelectedRows[0].Cells[1].Value +
                                                                       "|" +
                                                                       CustomerDgv.SelectedRows[0].Cells[2]
                                                                           .Value);
                        CustomerDgv.Rows.RemoveAt(CustomerDgv.SelectedRows[0].Index);
                        // DelRowsCnt counts only deletes that returned true; it drives the summary
                        // message below.
                        ++DelRowsCnt;
                    }
                }
            }));
            // The progress bar is hidden whether or not anything was deleted.
            this.ProcSetpTspb.Visible = false;
            // Inputs are reset and the lists refreshed only when at least one row went. With zero
            // deletes, no message is shown.
            if (DelRowsCnt > 0)
            {
                MessageBoxEx.Show(this, "已成功删除" + DelRowsCnt + "条记录", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                gfxxgl_gfjp_tb.Clear();
                gfxxgl_gfmc_tb.Clear();
                gfxxgl_gfsh_tb.Clear();
                gfxxgl_gfyhzh_tb.Clear();
                gfxxgl_gfdzdh_tb.Clear();
                this.gfmc_output_cb.Refresh();
                gfjp_output_tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }
        }

        // 导入客户数据文件
        private void button52_Click(object sender, EventArgs e)
        {
            // Before the dialog opens, the user is told which file type suits which invoicing
            // source. The filter then offers .txt, .xml, .xls and .xlsx in one list.
            MessageBoxEx.Show(this,
                "航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\n其他情况请选择Excel格式文件！",
                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            String FileFullName = String.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "请选择导入文件";
            openFileDialog.Filter = "客户编码文件|*.txt;*.xml;*.xls;*.xlsx";
            // Only an OK result passes a path on. Cancel calls StopUserProdCodeOpeTis and returns
            // without importing.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileFullName = openFileDialog.FileName;
                openFileDialog.Dispose();
            }
            else
            {
                openFileDialog.Dispose();
                StopUserProdCodeOpeTis();
                openFileDialog.Dispose();
                return;
            }
            // The chosen path goes to the wrapper, which runs the import and refreshes the lists.
            ImpBuyerInfoFileProc(FileFullName);
        }

        // 导入文件处理
        private void ImpBuyerInfoFileProc(String prodCodeFile)
        {
            int RepeateProdCnt;
            // InputOkNum is the number of rows written to gfxx, or -1 when a failure already
            // showed its own message. RepeateProdCnt receives the number of skipped names.
            int InputOkNum = ImpBuyerInfoFile(this, ProcSetpTspb, OpTipsLabTssl, UserProdCodeOpTips, prodCodeFile, out RepeateProdCnt);
            // A negative result means the error was reported inside the import, so nothing more is
            // shown here.
            if (InputOkNum < 0)
            {
                return;
            }
            // A file containing only duplicates still gets the summary message, reporting zero
            // imported.
            if (InputOkNum > 0 || RepeateProdCnt > 0)
            {
                // The lists are rebuilt only when something new was written; a duplicates-only
                // import leaves them as they were.
                if (InputOkNum > 0)
                {
                    //重新加载购买方货名称
                    try
                    {
                        // The combo list restarts with one empty item and is refilled from a fresh
                        // read of gfxx. It ends with every stored gfmc after a blank first entry.
                        this.gfmc_output_cb.Items.Clear();
                        this.gfmc_output_cb.Items.Add("");
                        this.BuyerInfoDatTab =
                            SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
                        if (BuyerInfoDatTab != null)
                        {
                            // During this rebuild the progress bar advances one step per gfxx row.
                            this.ProcSetpTspb.Maximum = BuyerInfoDatTab.Rows.Count;
                            ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
                            ProcSetpTspb.Visible = true;
                            if (BuyerInfoDatTab.Rows.Count > 0)
                            {
                                for (int i = 0; i < BuyerInfoDatTab.Rows.Count; i++)
                                {
                                    this.ProcSetpTspb.Value += 1;
                                    this.gfmc_output_cb.Items.Add(BuyerInfoDatTab.Rows[i][2].ToString());
                                    // Columns 1 and 2 of each gfxx row supply the gfjp|gfmc pair,
                                    // the same shape used when adding and deleting.
                                    gfjp_output_tb.AutoCompleteCustomSource.Add(BuyerInfoDatTab.Rows[i][1] + "|" +
                                                                                BuyerInfoDatTab.Rows[i][2]); //加载自动填充信息
                                }

                                gfjp_output_tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                            }

                            this.ProcSetpTspb.Visible = false;
                        }
                    }
                    catch
                    {
                    }

                    this.gfmc_output_cb.Refresh();
                }

                MessageBoxEx.Show(this,
                    "成功导入" + InputOkNum + "条数据！\r\n跳过重复数据" + RepeateProdCnt + "条！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Zero imported and zero skipped means no line, row or node in the file met the
                // format rules.
                MessageBoxEx.Show(this, "文件没有符合条件的数据！",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 导入客户编码文件（TXT/XML/Excel）到gfxx表，返回成功导入的条数（出错时为-1），两个主窗体共用
        /// </summary>
        internal static int ImpBuyerInfoFile(Form owner, ToolStripProgressBar ProcSetpTspb, ToolStripStatusLabel OpTipsLabTssl, ToolStripStatusLabel UserProdCodeOpTips, String prodCodeFile, out int repeateCnt)
        {
            // The out value is set at once so every return path, including -1, leaves it defined.
            // The real count is copied only at the common exit.
            repeateCnt = 0;
            int InputOkNum = 0;
            int RepeateProdCnt = 0;
            // InsertCustomerDt is the batch buffer. Its five columns are in the order gfjp, gfmc,
            // gfsh, gfyhzh, gfdzdh, and it is cleared after each bulk write. The target table gfxx
            // is passed to the insert separately from this table's own name.
            DataTable InsertCustomerDt = new DataTable();
            InsertCustomerDt.TableName = "spbm";
            DataColumn aa = new DataColumn();
            aa.ColumnName = "gfjp";
            InsertCustomerDt.Columns.Add(aa);
            aa = new DataColumn();
            aa.ColumnName = "gfmc";
            InsertCustomerDt.Columns.Add(aa);
            aa = new DataColumn();
            aa.ColumnName = "gfsh";
            InsertCustomerDt.Columns.Add(aa);
            aa = new DataColumn();
            aa.ColumnName = "gfyhzh";
            InsertCustomerDt.Columns.Add(aa);
            aa = new DataColumn();
            aa.ColumnName = "gfdzdh";
            InsertCustomerDt.Columns.Add(aa);

            // No is the index of the next row in InsertCustomerDt. It returns to 0 each time a
            // batch is written, to match the cleared table.
            int No = 0;
            // This is one snapshot of gfxx taken before reading the file. Rows inserted by this
            // import are not in it, which is why CurImportBuyerNameList tracks names already seen
            // in this file.
            DataTable BuyerInfoDt = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
            List<String> CurImportBuyerNameList = new List<string>();
            // The branch is chosen by the lower-cased extension alone. Any other extension falls
            // through to the common exit with nothing read, returning 0.
            if (Path.GetExtension(prodCodeFile).Trim().ToLower() == ".txt")
            {
                String[] LineItemAry;
                // A first pass reads the whole file only to size the progress bar. The reader is
                // then closed and the file opened again for the real pass, using the same detected
                // encoding.
                using (StreamReader sr = new StreamReader(prodCodeFile,FileEncoding.EncodingType.GetType(prodCodeFile)))
                {
                    try
                    {
                        // Splitting on '\n' counts one more piece than there are lines when the
                        // text ends in a newline. For example, 120 lines give a Maximum of 121.
                        ProcSetpTspb.Maximum = sr.ReadToEnd().Split('\n').Length;
                        ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
                        ProcSetpTspb.Visible = true;
                    }
                    catch
                    {
                        MessageBoxEx.Show(owner, "导入出错！",
                            "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                }
                // 执行数据导入过程
                if (ProcSetpTspb.Maximum > 0)
                {
                    // Second pass, reading line by line with the encoding detected for this file.
                    StreamReader sr = new StreamReader(prodCodeFile, FileEncoding.EncodingType.GetType(prodCodeFile));
                    String RowItem = String.Empty;
                    String SplitFlag = ",";
                    try
                    {
                        while ((RowItem = sr.ReadLine()) != null)
                        {
                            // This guard keeps Value from going past Maximum.
                            if (ProcSetpTspb.Value < ProcSetpTspb.Maximum)
                            {
                                ProcSetpTspb.Value += 1;
                            }
                            // DoEvents lets the window repaint while this loop runs on the UI
                            // thread. The 3 ms sleep per line adds at least 3 seconds for 1000
                            // lines.
                            System.Windows.Forms.Application.DoEvents();
                            System.Threading.Thread.Sleep(3);
                            // A line containing // anywhere is skipped as a whole.
                            if (!RowItem.Contains("//"))
                            {
                                // The separator is chosen per line: ~~ when the line contains it,
                                // otherwise a comma.
                                if (RowItem.Contains("~~"))
                                {
                                    SplitFlag = "~~";
                                }
                                else
                                {
                                    SplitFlag = ",";
                                }
                                // StringSplitOptions.None keeps empty fields, so positions stay
                                // fixed. A line counts only with exactly 9 fields (8 separators);
                                // any other count is ignored without being counted as a repeat.
                                LineItemAry = RowItem.Split(new string[] {SplitFlag}, StringSplitOptions.None);
                                // 有9个字段
                                if (LineItemAry.Length == 9)
                                {
                                    // Single quotes are doubled so the name fits inside Select's
                                    // quoted literal; for example, A'B becomes 'A''B'.
                                    if (BuyerInfoDt.Select("gfmc='" + LineItemAry[1].Trim().Replace("'", "''") + "'").Length != 0)
                                    {
                                        ++RepeateProdCnt;
                                        continue;
                                    }
                                    else
                                    {
                                        // Names already taken earlier in this file are skipped
                                        // too. The list comparison is exact and case-sensitive.
                                        if (CurImportBuyerNameList.Contains(LineItemAry[1].Trim()))
                                        {
                                            ++RepeateProdCnt;
                                            continue;
                                        }
                                        else
                                        {
                                            CurImportBuyerNameList.Add(LineItemAry[1].Trim());
                                        }
                                    }
                                    // Field mapping: gfjp is generated from field 1, gfmc is field
                                    // 1, gfsh is field 3, gfyhzh is field 5 and gfdzdh is field 4.
                                    // Fields 0, 2, 6, 7 and 8 are not used.
                                    InsertCustomerDt.Rows.Add();
                                    InsertCustomerDt.Rows[No][0] = Utility.UtilityHeper.GetSpellCode(LineItemAry[1].Trim());
                                    InsertCustomerDt.Rows[No][1] = LineItemAry[1].Trim();
                                    InsertCustomerDt.Rows[No][2] = LineItemAry[3].Trim();
                                    InsertCustomerDt.Rows[No][3] = LineItemAry[5].Trim();
                                    InsertCustomerDt.Rows[No][4] = LineItemAry[4].Trim();
                                    ++No;
                                    // A batch is written every 500 rows, or once the progress bar
                                    // has reached its maximum. No resets first, so the next row
                                    // lands at index 0 of the cleared table.
                                    if (No == 500 || ProcSetpTspb.Value == ProcSetpTspb.Maximum)
                                    {
                                        No = 0;
                                        try
                                        {
                                            SQLiteHelper.SQLiteInsertDataBulkWay(
                                                SQLiteHelper.SysConfDbFullName,
                                                "gfxx", InsertCustomerDt);
                                            // InputOkNum grows by the buffered row count, not by
                                            // any value returned from the insert call.
                                            InputOkNum += InsertCustomerDt.Rows.Count;
                                            InsertCustomerDt.Rows.Clear();
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBoxEx.Show(owner, "导入出错！\r\n" + ex.Message,
                                                "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            ProcSetpTspb.Visible = false;
                                            // A failed batch ends the import with -1. Rows from
                                            // earlier batches stay in gfxx.
                                            return -1;
                                        }
                                    }
                                }
                            }
                        }
                        // Leftover rows, fewer than a full batch, are written after the last line.
                        if (No > 0)
                        {
                            No = 0;
                            SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteHelper.SysConfDbFullName,
                                "gfxx", InsertCustomerDt);
                            InputOkNum += InsertCustomerDt.Rows.Count;
                            InsertCustomerDt.Rows.Clear();
                        }
                    }
                    catch
                    {
                        // An exception here, from reading or from the final batch, shows a message
                        // but does not return -1; the method goes on to return the count reached
                        // so far.
                        MessageBoxEx.Show(owner, "导入出错！",
                            "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                }
            }
            // 文件类型是xml的请选择百旺开票数据文件
            else if (Path.GetExtension(prodCodeFile).Trim().ToLower() == ".xml")
            {
                XmlDocument XmlDt = new XmlDocument();
                try
                {
                    // If Load throws, the fallback reads the raw text with the detected encoding,
                    // passes it through ReplaceHexadecimalSymbols, and parses the result with
                    // LoadXml.
                    XmlDt.Load(prodCodeFile);
                }
                catch (Exception ex)
                {
                    string readTxt = "";
                    using (StreamReader sr = new StreamReader(prodCodeFile, FileEncoding.EncodingType.GetType(prodCodeFile)))
                    {
                        //从文件0开始读取（使用二进制流从0开始效果一样）
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        readTxt = sr.ReadToEnd();
                        readTxt = Utility.UtilityHeper.ReplaceHexadecimalSymbols(readTxt);
                    }

                    // Empty text after the clean-up leaves nothing to parse, so the first load
                    // error is reported and -1 returned.
                    if (string.IsNullOrEmpty(readTxt))
                    {
                        MessageBoxEx.Show(owner, "导入出错！\r\n" + ex.Message,
                            "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ProcSetpTspb.Visible = false;
                        return -1;
                    }

                    try
                    {
                        XmlDt.LoadXml(readTxt);
                    }
                    catch (Exception ex2)
                    {
                        MessageBoxEx.Show(owner, "导入出错！\r\n" + ex2.Message,
                            "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ProcSetpTspb.Visible = false;
                        return -1;
                    }
                }
                // Each Row node under Data/KHXX is one customer record. The else branch below runs
                // when SelectNodes gives null.
                var XmlNodeList = XmlDt.SelectNodes("Data/KHXX/Row");
                // These are declared outside the row loop and are reset at the start of each
                // row.
                string gMc = string.Empty;
                String gJm = string.Empty;
                String gBh = string.Empty;
                String gDzDh = string.Empty;
                String gKhhji = string.Empty;
                if (XmlNodeList != null)
                {
                    // The progress bar advances one step per Row node.
                    ProcSetpTspb.Maximum = XmlNodeList.Count;
                    ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
                    ProcSetpTspb.Visible = true;
                    for (int f = 0; f < XmlNodeList.Count; f++)
                    {
                        ProcSetpTspb.Value += 1;
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(3);
                        XmlNode SubNote = XmlNodeList.Item(f);
                        gMc = string.Empty;
                        gJm = string.Empty;
                        gBh = string.Empty;
                        gDzDh = string.Empty;
                        gKhhji = string.Empty;
                        string m = string.Empty;
                        // Attributes are matched by exact, case-sensitive name. Unknown ones are
                        // ignored, and a missing one leaves its field empty.
                        for (int N = 0; N < SubNote.Attributes.Count; ++N)
                        {
                            m = SubNote.Attributes.Item(N).Name.Trim();
                            if (m.Equals("MC"))
                            {
                                gMc = SubNote.Attributes.Item(N).Value;
                            }
                            else if (m.Equals("JM"))
                            {
                                // 有可能导入的数据JM为空   则读取名称转换简码
                                string tmpJm = SubNote.Attributes.Item(N).Value;
                                // A blank JM is replaced by GetChsFirstCode of gMc as read so far.
                                // The TXT and Excel paths use GetSpellCode instead.
                                if (tmpJm.Trim().Length == 0)
                                {
                                    gJm = Utility.UtilityHeper.GetChsFirstCode(gMc);
                                }
                                else
                                {
                                    gJm = tmpJm;
                                }
                            }
                            else if (m.Equals("NSRSBH"))
                            {
                                gBh = SubNote.Attributes.Item(N).Value;
                            }
                            else if (m.Equals("DZ"))
                            {
                                gDzDh = SubNote.Attributes.Item(N).Value;
                            }
                            else if (m.Equals("YHZH"))
                            {
                                gKhhji = SubNote.Attributes.Item(N).Value;
                            }
                        }

                        // Nodes without an MC value are skipped and are not counted as repeats.
                        if (!gMc.Trim().Equals(string.Empty))
                        {
                            // Unlike the TXT path, gMc is compared untrimmed against both gfxx and
                            // the in-file list.
                            if (BuyerInfoDt.Select("gfmc='" + gMc.Replace("'", "''") + "'").Length != 0)
                            {
                                ++RepeateProdCnt;
                                continue;
                            }
                            else
                            {
                                if (CurImportBuyerNameList.Contains(gMc))
                                {
                                    ++RepeateProdCnt;
                                    continue;
                                }
                                else
                                {
                                    CurImportBuyerNameList.Add(gMc);
                                }
                            }

                            InsertCustomerDt.Rows.Add();
                            // XML mapping: gfjp comes from JM or the derived code, gfmc from MC,
                            // gfsh from NSRSBH, gfyhzh from YHZH, and gfdzdh from DZ.
                            InsertCustomerDt.Rows[No][0] = gJm;
                            InsertCustomerDt.Rows[No][1] = gMc;
                            InsertCustomerDt.Rows[No][2] = gBh;
                            InsertCustomerDt.Rows[No][3] = gKhhji;
                            InsertCustomerDt.Rows[No][4] = gDzDh;
                            ++No;
                            // The same 500-row batching and progress-bar test as the TXT branch.
                            if (No == 500 || ProcSetpTspb.Value == ProcSetpTspb.Maximum)
                            {
                                No = 0;
                                try
                                {
                                    SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteHelper.SysConfDbFullName,
                                        "gfxx", InsertCustomerDt);
                                    InputOkNum += InsertCustomerDt.Rows.Count;
                                    InsertCustomerDt.Rows.Clear();
                                }
                                catch (Exception ex)
                                {
                                    MessageBoxEx.Show(owner, "导入出错！\r\n" + ex.Message,
                                        "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    ProcSetpTspb.Visible = false;
                                    return -1;
                                }
                            }
                        }
                    }
                    // The remainder batch is written here. A failure shows a message but does not
                    // return -1.
                    if (No > 0)
                    {
                        No = 0;
                        try
                        {
                            SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteHelper.SysConfDbFullName,
                                "gfxx", InsertCustomerDt);
                            InputOkNum += InsertCustomerDt.Rows.Count;
                            InsertCustomerDt.Rows.Clear();
                        }
                        catch
                        {
                            MessageBoxEx.Show(owner, "导入出错！",
                                "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    // The status tip is stopped before the message. The method then returns 0,
                    // since nothing was read.
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                    MessageBoxEx.Show(owner, "软件无法识别选择的XML格式文件内容格式！\r\n请尝试以其他方式导入！",
                        "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // 文件类型是Excel的请选择Excel类型数据文件
            else if (Path.GetExtension(prodCodeFile).Trim().ToLower() == ".xls" ||
                     Path.GetExtension(prodCodeFile).Trim().ToLower() == ".xlsx")
            {
                /* Excel客户信息导入格式
                 * A列：购方名称
                 * B列：购方纳税人识别号
                 * C列：购方开户行及帐号
                 * D列：购方地址电话
                 */
                ExcelHelper.ExcelHelp myexcel;
                // The first four sheet columns must carry these header texts in this order. The
                // check pairs the dictionary's insertion order with column indexes 0 to 3.
                Dictionary<string, string> excelHeader = new Dictionary<string, string>
                {
                    { "A", "购方名称" },
                    { "B", "购方税号" },
                    { "C", "购方开户行及帐号" },
                    { "D", "购方地址电话" }
                };
                // If ExcelHelp cannot be created, the status label is cleared and the import ends
                // with -1.
                try
                {
                    myexcel = new ExcelHelper.ExcelHelp();
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(owner, ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OpTipsLabTssl.Text = "";
                    return -1;
                }

                // dt starts as an empty table, so finally can dispose it even if the callback
                // never assigns it.
                DataTable dt = new DataTable();
                try
                {
                    // Reading and inserting run inside LoadingHelper.ShowLoading's callback. The
                    // returns in the lambda leave only the callback, so after a header mismatch or
                    // failed batch the method still reaches its end and returns InputOkNum, not
                    // -1.
                    Loading.LoadingHelper.ShowLoading("正在导入数据...", owner, o =>
                    {
                        dt = myexcel.ExcelToTable(prodCodeFile);
                        int tmpColIdx = 0;
                        foreach (var item in excelHeader)
                        {
                            // The check stops at the first header that does not match, and the
                            // message names the column letter, the required text and the text
                            // found.
                            if (!dt.Columns[tmpColIdx].ColumnName.Trim().Equals(item.Value))
                            {
                                MessageBoxEx.Show(owner,
                                    "选择的Excel数据格式不对！\r\n" + item.Key + "列的表头名称与要求的表头名称不符！\r\n导入要求的“" + item.Key +
                                    "”列名称为“" + item.Value + "”！\r\n所选的Excel文件“" + item.Key + "”列名称为“" +
                                    dt.Columns[tmpColIdx].ColumnName + "”\r\n请确认！", "导入失败", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                dt.Dispose();
                                myexcel.Dispose();
                                return;
                            }

                            tmpColIdx++;
                        }
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A row is used only when its column B value is non-blank, while the
                            // duplicate check and gfmc use column A.
                            if (!dt.Rows[i][1].ToString().Trim().Equals(string.Empty))
                            {
                                if (BuyerInfoDt.Select("gfmc='" + dt.Rows[i][0].ToString().Trim().Replace("'", "''") + "'").Length != 0)
                                {
                                    ++RepeateProdCnt;
                                    continue;
                                }
                                else
                                {
                                    if (CurImportBuyerNameList.Contains(dt.Rows[i][0].ToString().Trim()))
                                    {
                                        ++RepeateProdCnt;
                                        continue;
                                    }
                                    else
                                    {
                                        CurImportBuyerNameList.Add(dt.Rows[i][0].ToString().Trim());
                                    }
                                }

                                InsertCustomerDt.Rows.Add();
                                // Excel mapping, all trimmed: gfjp is GetSpellCode of column A,
                                // gfmc is A, gfsh is B, gfyhzh is C, and gfdzdh is D.
                                InsertCustomerDt.Rows[No][0] =
                                    Utility.UtilityHeper.GetSpellCode(dt.Rows[i][0].ToString().Trim());
                                InsertCustomerDt.Rows[No][1] = dt.Rows[i][0].ToString().Trim();
                                InsertCustomerDt.Rows[No][2] = dt.Rows[i][1].ToString().Trim();
                                InsertCustomerDt.Rows[No][3] = dt.Rows[i][2].ToString().Trim();
                                InsertCustomerDt.Rows[No][4] = dt.Rows[i][3].ToString().Trim();
                                ++No;
                                // Batches here hold 100 rows instead of 500. The progress-bar test
                                // is the same as in the other branches, though this branch does
                                // not step the bar.
                                if (No == 100 || ProcSetpTspb.Value == ProcSetpTspb.Maximum)
                                {
                                    No = 0;
                                    try
                                    {
                                        SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteHelper.SysConfDbFullName,
                                            "gfxx", InsertCustomerDt);
                                        InputOkNum += InsertCustomerDt.Rows.Count;
                                        InsertCustomerDt.Rows.Clear();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBoxEx.Show(owner, "导入出错！\r\n" + ex.Message,
                                            "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        ProcSetpTspb.Visible = false;
                                        dt.Dispose();
                                        myexcel.Dispose();
                                        return;
                                    }
                                }
                            }
                        }

                        // Leftover rows below the batch size are written after the last sheet row.
                        if (No > 0)
                        {
                            No = 0;
                            SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteHelper.SysConfDbFullName,
                                "gfxx", InsertCustomerDt);
                            InputOkNum += InsertCustomerDt.Rows.Count;
                            InsertCustomerDt.Rows.Clear();
                        }
                    }, null);
                }
                catch (Exception ex)
                {
                    // Any exception reaching this catch is reported, and the method continues to
                    // the common exit.
                    MessageBoxEx.Show(owner, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    // dt and myexcel are disposed here on every exit from the try, in addition to
                    // the disposals inside the callback.
                    dt.Dispose();
                    myexcel.Dispose();
                }
            }

            // This is the common exit for all three branches: the bar is hidden, the skip count is
            // published through the out parameter, and the number of inserted rows is returned.
            ProcSetpTspb.Visible = false;
            repeateCnt = RepeateProdCnt;
            return InputOkNum;
        }
    }

    #endregion
}
