/*
 * Manages the customer (buyer) records of the gfxx table in the system config SQLite database:
 * querying, adding, editing in the grid, deleting, importing and exporting them. Every write that
 * changes the table (add, delete, saved grid edit, import with at least one new row) ends with
 * ReloadBuyerInfoDatTab, so the cached BuyerInfoDatTab keeps matching the table. A grid edit needs
 * CellBeginEdit to store the old text in CustomerInfoDgvCellValBak before CellEndEdit hands it to
 * SaveEditedCell. A file import works in two steps: DragEnter stores the dropped paths in
 * DragFilePathArr, and DragDrop checks them with DragSingleFile. Dropped files and the file dialog
 * both end in ImpBuyerInfoFileProc.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MessageBoxExHelper;
using SQLiteUtil;
using Utility;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 客户编码页：客户（购方）信息的查询、添加、表格修改、删除、导入和导出
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 重新加载客户数据表（导入Excel时按购方名称匹配客户信息）
        /// </summary>
        private void ReloadBuyerInfoDatTab()
        {
            // Reloads the whole gfxx table rather than patching the cache, so the cache matches
            // the table after any kind of change.
            BuyerInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
        }

        private void gfxxgl_cx_btm_Click(object sender, EventArgs e)
        {
            DataTable qryRes = null;
            // Unbinding first means an empty or failed query leaves the grid empty. It also raises
            // DataSourceChanged, which shows the import tip label again.
            CustomerDgv.DataSource = null;
            // All four conditions are fuzzy and use the trimmed text of their boxes; they are
            // passed together as one query.
            SliteMultItems[] qryItems = new SliteMultItems[]
            {
                new SliteMultItems { name = "gfmc", val = gfxxgl_gfmc_tb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "gfsh", val = gfxxgl_gfsh_tb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "gfdzdh", val = gfxxgl_gfdzdh_tb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "gfyhzh", val = gfxxgl_gfyhzh_tb.Text.Trim(), fFuzzyQuery = true },
            };
            // qryRes is assigned inside the lambda and read only after ShowLoading returns.
            Loading.LoadingHelper.ShowLoading("正在查询中...", this, (o) =>
            {
                qryRes = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.SysConfDbFullName, "gfxx", qryItems);
            }, null);
            if (qryRes != null && qryRes.Rows.Count > 0)
            {
                // The column setup below indexes columns by name, so the query result must contain
                // id, gfjp, gfmc, gfsh, gfyhzh and gfdzdh; a missing column gives a null column
                // and throws.
                CustomerDgv.DataSource = qryRes.DefaultView;
                UtilityHeper.SetDgvDispNoFlash(ref CustomerDgv);
                CustomerDgv.Columns["id"].Visible = false;
                CustomerDgv.Columns["gfjp"].HeaderText = "名称简拼";
                CustomerDgv.Columns["gfmc"].HeaderText = "购方名称";
                CustomerDgv.Columns["gfsh"].HeaderText = "购方税号";
                CustomerDgv.Columns["gfyhzh"].HeaderText = "开户行及账号";
                CustomerDgv.Columns["gfdzdh"].HeaderText = "地址电话";
                CustomerDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                MessageBoxEx.Show(this, "查询到" + qryRes.Rows.Count.ToString() + "条数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBoxEx.Show(this, "未查询到匹配数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void gfxxgl_gfmc_tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name box runs the same query as the button; the handler never reads
                // its null arguments.
                gfxxgl_cx_btm_Click(null, null);
            }
        }

        // 添加客户信息
        private void button54_Click(object sender, EventArgs e)
        {
            // Only the name is required; tax number, bank account and address may be empty.
            if (gfxxgl_gfmc_tb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "购方名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                gfxxgl_gfmc_tb.Focus();
                return;
            }
            // 按购方名称检查购方名称是否已存在
            if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "gfxx", "gfmc", gfxxgl_gfmc_tb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "购方名称已存在！\r\n请确认！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                gfxxgl_gfmc_tb.Focus();
                return;
            }
            // gfjp is derived from the trimmed name; no id is supplied.
            SliteMultItems[] multItemses =
            {
                new SliteMultItems { name = "gfjp", val = UtilityHeper.GetSpellCode(gfxxgl_gfmc_tb.Text.Trim()) }, // 获取拼音助记码
                new SliteMultItems { name = "gfmc", val = gfxxgl_gfmc_tb.Text.Trim() },
                new SliteMultItems { name = "gfsh", val = gfxxgl_gfsh_tb.Text.Trim() },
                new SliteMultItems { name = "gfyhzh", val = gfxxgl_gfyhzh_tb.Text.Trim() },
                new SliteMultItems { name = "gfdzdh", val = gfxxgl_gfdzdh_tb.Text.Trim() },
            };
            try
            {
                if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "gfxx", multItemses))
                {
                    // The grid is unbound after adding, so the new record appears only after the
                    // next query.
                    CustomerDgv.DataSource = null;
                    ReloadBuyerInfoDatTab();
                    MessageBoxEx.Show(this, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBoxEx.Show(this, "添加失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Only this SQLite error text gets the permission hint; any other exception shows
                // its raw message.
                if (ex.Message.Contains(@"attempt to write a readonly database"))
                {
                    MessageBoxEx.Show(this, "添加失败，权限不足！\r\n失败原因：\r\n1、当前电脑登录账号为非管理员账号！\r\n2、软件安装路径为系统盘！\r\n解决方法：\r\n方法1：以管理员账号打开软件！\r\n方法2：将软件安装在C盘以外的路径下！",
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBoxEx.Show(this, "添加失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 清空客户信息输入框
        private void button53_Click(object sender, EventArgs e)
        {
            gfxxgl_gfmc_tb.Clear();
            gfxxgl_gfsh_tb.Clear();
            gfxxgl_gfyhzh_tb.Clear();
            gfxxgl_gfdzdh_tb.Clear();
            CustomerDgv.DataSource = null;
        }

        // 删除客户
        private void button1_Click(object sender, EventArgs e)
        {
            // An empty grid means no query has been run or the result was cleared. Otherwise the
            // button shares the context menu's confirm and delete path.
            if (CustomerDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请查询后再删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DelCustomerTsmi_Click(sender, e);
        }

        private void CustomerDgv_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // Adjusts the selection before the menu opens, so the delete item works on the row
            // under the mouse or on the existing multi-selection.
            e.ContextMenuStrip = RowMenuStrip(CustomerDgv, e.RowIndex, CustomerCms);
        }

        /// <summary>
        /// 删除选中的客户
        /// </summary>
        private void DelCustomerTsmi_Click(object sender, EventArgs e)
        {
            if (CustomerDgv.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "请选中要删除的行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            // The count is taken once. Each pass deletes the record behind SelectedRows[0] by id
            // and removes that grid row, which moves the next selected row to index 0. Example:
            // three rows selected, all deletes succeed, so three passes remove them in turn. If a
            // delete fails, the row stays at index 0 and the remaining passes use the same id
            // again. The loop still stops after the original count.
            int SelRowCnt = CustomerDgv.SelectedRows.Count;
            int DelRowsCnt = 0;
            SliteMultItems[] DelItems = { new SliteMultItems { name = "id", fFuzzyQuery = false } };
            // Maximum equals the pass count and Value rises once per pass, so the bar reaches
            // Maximum on the last pass without going past it.
            ProcSetpTspb.Maximum = SelRowCnt;
            ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Visible = true;
            while (SelRowCnt-- > 0)
            {
                ProcSetpTspb.Value++;
                DelItems[0].val = CustomerDgv.SelectedRows[0].Cells["id"].Value.ToString().Trim();
                if (SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "gfxx", DelItems))
                {
                    CustomerDgv.Rows.RemoveAt(CustomerDgv.SelectedRows[0].Index);
                    DelRowsCnt++;
                }
            }
            ProcSetpTspb.Visible = false;
            // When nothing was deleted, no reload runs and no message is shown.
            if (DelRowsCnt > 0)
            {
                ReloadBuyerInfoDatTab();
                MessageBoxEx.Show(this, "已成功删除" + DelRowsCnt.ToString() + "条记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // 导入客户数据文件
        private void button52_Click(object sender, EventArgs e)
        {
            MessageBoxEx.Show(this, "航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\n其他情况请选择Excel格式文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            string FileFullName = SelectFile("请选择导入文件", "客户编码文件|*.txt;*.xml;*.xls;*.xlsx");
            // An empty path is taken to mean the dialog was cancelled.
            if (FileFullName.Length == 0)
            {
                StopUserProdCodeOpeTis();
                return;
            }
            ImpBuyerInfoFileProc(FileFullName);
        }

        // 导入文件处理
        private void ImpBuyerInfoFileProc(String prodCodeFile)
        {
            int RepeateProdCnt;
            // The import runs through the static ImpBuyerInfoFile brought in by the using static
            // directive. It returns the number of inserted rows and gives the skipped duplicates
            // through the out value. A negative return means the import was abandoned, and this
            // method then shows nothing.
            int InputOkNum = ImpBuyerInfoFile(this, ProcSetpTspb, OpTipsLabTssl, UserProdCodeOpTips, prodCodeFile, out RepeateProdCnt);
            if (InputOkNum < 0)
            {
                return;
            }
            // Example: 0 inserted and 5 duplicates still reports "0 imported, 5 skipped", with no
            // reload. Only 0 and 0 reports that the file had no usable data.
            if (InputOkNum > 0 || RepeateProdCnt > 0)
            {
                if (InputOkNum > 0)
                {
                    ReloadBuyerInfoDatTab();
                }
                MessageBoxEx.Show(this, "成功导入" + InputOkNum + "条数据！\r\n跳过重复数据" + RepeateProdCnt + "条！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "文件没有符合条件的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 客户编码导出（TXT或XML格式）
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            ExportBuyerCodeFile(this);
        }

        private void CustomerDgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Convert.ToString turns a null or DBNull cell into an empty string, so the stored
            // value is never null.
            CustomerInfoDgvCellValBak = Convert.ToString(CustomerDgv.CurrentCell.Value).Trim();
        }

        /// <summary>
        /// 在表格中修改客户信息后保存到gfxx表
        /// </summary>
        private void CustomerDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The cache is reloaded only when a changed value was actually written.
            if (SaveEditedCell(CustomerDgv, "gfxx", CustomerInfoDgvCellValBak))
            {
                ReloadBuyerInfoDatTab();
            }
        }

        /// <summary>
        /// 表格中修改的单元格保存到数据表中id相同的记录（列名即字段名）；值未改变或保存失败时返回false
        /// </summary>
        private static bool SaveEditedCell(DataGridView grid, string tabName, string cellValBak)
        {
            // Both sides are trimmed before comparing. Example: "abc " edited to "abc" counts as
            // unchanged, so nothing is written and false is returned.
            string fieldVal = Convert.ToString(grid.CurrentCell.Value).Trim();
            if (cellValBak == fieldVal)
            {
                return false;
            }
            string recordId = grid.CurrentRow.Cells["id"].Value.ToString().Trim();
            // The column name is used as the field name, and only that field is written. Editing
            // gfmc therefore leaves the stored gfjp unchanged.
            SliteMultItems[] UpItems = { new SliteMultItems { name = grid.Columns[grid.CurrentCell.ColumnIndex].Name, val = fieldVal } };
            return SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, tabName, "id", recordId, UpItems);
        }

        private void CustomerDgv_DataSourceChanged(object sender, EventArgs e)
        {
            // The import tip shows only while no query result is bound.
            CustomerImpTipLab.Visible = (CustomerDgv.DataSource == null);
        }

        /// <summary>
        /// 客户信息文件拖放操作
        /// </summary>
        private void CustomerDgv_DragDrop(object sender, DragEventArgs e)
        {
            // The pattern is tested against the file extension, including its dot, ignoring case,
            // so ".XLSX" is accepted.
            string filePath = DragSingleFile("(.txt)|(.xml)|(.xls)|(.xlsx)", "所选的文件格式错误！\r\n航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\n其他情况请选择Excel格式文件！");
            if (filePath != null)
            {
                ImpBuyerInfoFileProc(filePath);
            }
        }

        private void CustomerDgv_DragEnter(object sender, DragEventArgs e)
        {
            DragFilesEnter(e);
        }

        private void CustomerDgv_DragLeave(object sender, EventArgs e)
        {
            // Clearing the stored paths keeps a later drop from using files from a drag that left
            // the grid.
            DragFilePathArr = null;
        }

        /// <summary>
        /// 表格的右键菜单：鼠标所在的行未选中时只选中该行，菜单作用于选中的行
        /// </summary>
        private static ContextMenuStrip RowMenuStrip(DataGridView grid, int rowIndex, ContextMenuStrip menu)
        {
            // Right-clicking an unselected row replaces the selection with that row.
            // Right-clicking inside an existing selection keeps all of it, so the menu acts on
            // every selected row.
            if (!grid.Rows[rowIndex].Selected)
            {
                grid.ClearSelection();
                grid.Rows[rowIndex].Selected = true;
            }
            return menu;
        }

        /// <summary>
        /// 拖入文件时记录文件路径
        /// </summary>
        private void DragFilesEnter(DragEventArgs e)
        {
            try
            {
                // Copy is allowed for any dragged data. If the data holds no file list, GetData
                // yields null and DragSingleFile later returns null without a message.
                e.Effect = DragDropEffects.Copy;
                DragFilePathArr = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件拖放出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 放下拖入的文件：只能是一个扩展名符合要求的文件，返回其路径，否则提示并返回null
        /// </summary>
        private string DragSingleFile(string extPattern, string extErrTips)
        {
            // An empty drop returns null silently; only a multi-file drop or a wrong extension
            // shows a warning.
            if (DragFilePathArr == null || DragFilePathArr.Length == 0)
            {
                return null;
            }
            if (DragFilePathArr.Length > 1)
            {
                MessageBox.Show("不要同时拖放多个文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            if (!Regex.IsMatch(Path.GetExtension(DragFilePathArr[0]), extPattern, RegexOptions.IgnoreCase))
            {
                MessageBox.Show(extErrTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return DragFilePathArr[0];
        }
    }
}
