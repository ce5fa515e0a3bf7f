/*
 * Manages seller records in the "xfxx" table of the SQLite database at
 * SQLiteHelper.SysConfDbFullName: adding one from the text boxes, deleting grid rows by id from a
 * button or a context menu, importing rows from Excel and exporting the grid to Excel. The
 * xfmcOuputTb combo box items and its autocomplete list mirror the stored seller names, so add,
 * delete and import update the database first and then patch or rebuild both lists. SellerInfoDgv
 * holds the last query result, and delete and export refuse to act while it is empty. The
 * context-menu handler selects the clicked row before its menu item deletes whatever is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Loading;
using MessageBoxExHelper;
using SQLiteUtil;
using ExcelHelper;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {


        /// <summary>
        /// Inserts one seller built from the seven text boxes, rejecting an empty or already stored
        /// name, then adds the name to the combo box and its autocomplete list so it can be picked
        /// without reloading the table.
        /// </summary>
        private void AddSellerInfoBtn_Click(object sender, EventArgs e)
        {
            if (xsfmcTb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "销售方名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                xsfmcTb.Focus();
                return;
            }
            // The duplicate check uses only the trimmed name, so two sellers may share a tax
            // number or any other field.
            if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "xfxx",
                "xfmc", xsfmcTb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "销售方名称已存在！\r\n请确认！", "添加失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xsfmcTb.Focus();
                return;
            }
            //构建参数
            SliteMultItems[] sliteUpdItem = new SliteMultItems[7];
            // Every item is an exact match, and the column order set below is the same order the
            // Excel import uses for columns A to G.
            for (int i = 0; i < sliteUpdItem.Length; i++)
            {
                sliteUpdItem[i] = new SliteMultItems();
                sliteUpdItem[i].fFuzzyQuery = false;
            }
            sliteUpdItem[0].name = "xfmc";
            sliteUpdItem[0].val = xsfmcTb.Text.Trim();
            sliteUpdItem[1].name = "xfsh";
            sliteUpdItem[1].val = xsfshTb.Text.Trim();
            sliteUpdItem[2].name = "xfdzdh";
            sliteUpdItem[2].val = xsfdzdhTb.Text.Trim();
            sliteUpdItem[3].name = "xfyhzh";
            sliteUpdItem[3].val = xsfyhzhTb.Text.Trim();
            sliteUpdItem[4].name = "kpr";
            sliteUpdItem[4].val = xsfkprTb.Text.Trim();
            sliteUpdItem[5].name = "skr";
            sliteUpdItem[5].val = xsfskrTb.Text.Trim();
            sliteUpdItem[6].name = "fhr";
            sliteUpdItem[6].val = xsffhrTb.Text.Trim();
            //写入数据Sqlite数据库中
            if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "xfxx", sliteUpdItem))
            {
                // The combo box is updated only after the insert succeeds, so it never lists a
                // name the database rejected.
                xfmcOuputTb.Items.Add(xsfmcTb.Text.Trim());
                xfmcOuputTb.Refresh();
                // Unbinding the grid drops the old query result, which does not contain the new
                // row; the user has to query again to see it.
                SellerInfoDgv.DataSource = null;
                label47.Visible = true;
                xfmcOuputTb.AutoCompleteCustomSource.Add(xsfmcTb.Text.Trim());
                xfmcOuputTb.AutoCompleteSource = AutoCompleteSource.CustomSource;

                if (MessageBoxEx.Show(this, "添加成功！\r\n是否马上使用？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The new name was just appended, so the last index selects it before
                    // switching to ConvPage.
                    xfmcOuputTb.SelectedIndex = xfmcOuputTb.Items.Count - 1;
                    MainTabCtrl.SelectedTab = ConvPage;
                    return;
                }
            }
            else
            {
                MessageBoxEx.Show(this, "添加失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



        /// <summary>
        /// Deletes the selected grid rows from xfxx, matching each on the id held in the row's
        /// first cell, and removes each deleted name from the combo box and its autocomplete list.
        /// </summary>
        private void DelSellerInfoBtn_Click(object sender, EventArgs e)
        {
            if (SellerInfoDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请查询后再删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (SellerInfoDgv.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "请选中要删除的行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            ///当前选中行数
            int SelectedRowCnt = SellerInfoDgv.SelectedRows.Count;
            int OkDelCnt = 0;
            SliteMultItems sliteWhereItem = new SliteMultItems();
            sliteWhereItem.name = "id";
            sliteWhereItem.fFuzzyQuery = false;
            while (SelectedRowCnt > 0)
            {
                SelectedRowCnt--;
                sliteWhereItem.val = SellerInfoDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
                if (SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName,
                  "xfxx", new SliteMultItems[] { sliteWhereItem }))
                {
                    try
                    {
                        // The name is read before RemoveAt below, while the row still exists; the
                        // empty catch keeps an error here from stopping the row removal and the
                        // count.
                        string sellerName = SellerInfoDgv.SelectedRows[0].Cells["xfmc"].Value.ToString().Trim();
                        if (xfmcOuputTb.Items.Contains(sellerName))
                        {
                            xfmcOuputTb.Items.Remove(sellerName);
                        }
                        xfmcOuputTb.AutoCompleteCustomSource.Remove(sellerName);
                    }
                    catch
                    {
                    }
                    // Removing the row also takes it out of SelectedRows, so the next selected row
                    // becomes index 0 for the next pass.
                    SellerInfoDgv.Rows.RemoveAt(SellerInfoDgv.SelectedRows[0].Index);
                    OkDelCnt++;
                }
            }
            xfmcOuputTb.AutoCompleteSource = AutoCompleteSource.CustomSource;
            if (OkDelCnt > 0)
            {
                MessageBoxEx.Show(this, "已成功删除" + OkDelCnt.ToString() + "条记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The entry boxes and combo text are cleared after any deletion, since they may
                // still show a seller that was deleted.
                xsfmcTb.Clear();
                xsfshTb.Clear();
                xsfyhzhTb.Clear();
                xsfdzdhTb.Clear();
                xsfkprTb.Clear();
                xsfskrTb.Clear();
                xsffhrTb.Clear();
                xfmcOuputTb.Text = "";
                xfmcOuputTb.Refresh();
            }
        }

        /// <summary>
        /// Imports sellers from an Excel file whose first seven headers match the required names,
        /// skipping rows with an empty tax number or an already stored name, then rebuilds the
        /// combo box from the whole table and reports counts.
        /// </summary>
        private void ImportSellerInfoBtn_Click(object sender, EventArgs e)
        {
            // Keys are the column letters shown to the user; values are the header texts checked,
            // in this order, against column positions 0 to 6.
            Dictionary<string, string> excelHeader = new Dictionary<string, string>(){
                {"A","销售方名称"},{"B","销售方税号"},{"C","地址电话"},{"D","开户行及账号"},{"E","开票人"},{"F","收款人"},{"G","复核人"}
            };
            string excelHeaderTxt = "";
            foreach (KeyValuePair<string, string> item in excelHeader)
            {
                excelHeaderTxt += item.Key + "列为" + item.Value + "\r\n";
            }
            MessageBoxEx.Show(this, "所选的Excel格式购方文件需要满足以下要求：\r\n" + excelHeaderTxt, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            string ExcelFile = string.Empty;
            using (OpenFileDialog theDiag = new OpenFileDialog())
            {
                theDiag.Multiselect = false;
                theDiag.Title = "请选择导入文件";
                theDiag.Filter = "Excel购方信息文件|*.xls;*.xlsx;";
                if (theDiag.ShowDialog() == DialogResult.OK)
                {
                    ExcelFile = theDiag.FileName;
                }
                else
                {
                    // Cancelling returns before the Excel helper or any counter is used.
                    StopUserProdCodeOpeTis();
                    return;
                }
            }
            //成功导入记录数
            int InputOkNum = 0;
            //已存在的记录数
            int RepeateProdCnt = 0;
            //写入数据库失败计数器
            int InsetDat2DbErrCnt = 0;
            //定义写入参数
            //构建参数
            SliteMultItems[] inputItems = new SliteMultItems[7];
            // One array is reused for every row; each of the seven fields is overwritten before
            // each insert.
            for (int i = 0; i < inputItems.Length; i++)
            {
                inputItems[i] = new SliteMultItems();
            }

            ExcelHelp myexcel = null;
            try
            {
                // Creating the Excel helper can throw, and in that case the import stops before a
                // file is read.
                myexcel = new ExcelHelp();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OpTipsLabTssl.Text = "";
                return;
            }
            DataTable dt = new DataTable();
            try
            {
                // The import runs in the delegate passed to ShowLoading, and the code after this
                // call reads the counters the delegate sets, so it relies on the delegate having
                // finished by then.
                LoadingHelper.ShowLoading("正在导入数据...", this, delegate(object o)
                {
                    dt = myexcel.ExcelToTable(ExcelFile);
                    int index = 0;
                    foreach (KeyValuePair<string, string> item in excelHeader)
                    {
                        // Headers are compared by position and only the first seven columns are
                        // checked; the return exits only this delegate.
                        if (!dt.Columns[index].ColumnName.Trim().Equals(item.Value))
                        {
                            MessageBoxEx.Show(this, "Excel数据格式不对！\r\n" +
                                item.Key + "列的表头名称与要求的表头名称不符！\r\n导入要求的列头名称为“" + item.Value + "”，所选的Excel列头名称为“" +
                                dt.Columns[index].ColumnName + "”\r\n请确认！", "导入失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dt.Dispose();
                            myexcel.Dispose();
                            return;
                        }
                        index++;
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A row with an empty column B (tax number) is skipped and counted
                        // nowhere.
                        if (!dt.Rows[i][1].ToString().Trim().Equals(string.Empty))
                        {
                            //根据销售方名称判断是否存在
                            if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "xfxx", "xfmc", dt.Rows[i][0].ToString().Trim()))
                            {
                                // A name already in the table is counted and skipped; the stored
                                // record is never updated.
                                RepeateProdCnt++;
                            }
                            else
                            {
                                //销售方名称
                                inputItems[0].name = "xfmc";
                                inputItems[0].val = dt.Rows[i][0].ToString().Trim();
                                //销售方税号
                                inputItems[1].name = "xfsh";
                                inputItems[1].val = dt.Rows[i][1].ToString().Trim();
                                //地址电话
                                inputItems[2].name = "xfdzdh";
                                inputItems[2].val = dt.Rows[i][2].ToString().Trim();
                                //开户行及账号
                                inputItems[3].name = "xfyhzh";
                                inputItems[3].val = dt.Rows[i][3].ToString().Trim();
                                //开票人
                                inputItems[4].name = "kpr";
                                inputItems[4].val = dt.Rows[i][4].ToString().Trim();
                                //收款人
                                inputItems[5].name = "skr";
                                inputItems[5].val = dt.Rows[i][5].ToString().Trim();
                                //复核人
                                inputItems[6].name = "fhr";
                                inputItems[6].val = dt.Rows[i][6].ToString().Trim();
                                //写入数据Sqlite数据库中
                                if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "xfxx", inputItems))
                                {
                                    InputOkNum++;
                                    // Resetting on success makes the counter measure consecutive
                                    // failures only.
                                    InsetDat2DbErrCnt = 0;
                                }
                                else
                                {
                                    ///防止一直写入不成功，这里增加写入是否异常的检测计数器
                                    ///当连续写入异常超过五次时，终止导入
                                    InsetDat2DbErrCnt++;
                                    // For example, fail, fail, success, then six failures in a row
                                    // stops the loop at the sixth, with one row imported.
                                    if (InsetDat2DbErrCnt > 5)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }, null);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // dt starts as an empty table, so this only fires if ExcelToTable returned null.
            if (dt == null)
            {
                MessageBoxEx.Show(this, "表格中没有有效数据！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (InputOkNum > 0)
            {
                try
                {
                    // The list is rebuilt from the whole table with an empty first entry, taking
                    // each name from column index 1 of the returned records.
                    xfmcOuputTb.Items.Clear();
                    xfmcOuputTb.Items.Add("");
                    DataTable tdt = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "xfxx");
                    if (tdt != null && tdt.Rows.Count > 0)
                    {
                        for (int cnt = 0; cnt < tdt.Rows.Count; cnt++)
                        {
                            xfmcOuputTb.Items.Add(tdt.Rows[cnt][1].ToString());
                            xfmcOuputTb.AutoCompleteCustomSource.Add(tdt.Rows[cnt][1].ToString());
                        }
                        xfmcOuputTb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    }
                }
                catch
                {
                }
                xfmcOuputTb.Refresh();
                MessageBoxEx.Show(this, "成功导入" + InputOkNum.ToString() + "条数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (InsetDat2DbErrCnt > 0)
            {
                // Reached only when nothing was imported, so every attempted insert failed and the
                // counter holds that failure count, at most six.
                MessageBoxEx.Show(this, "数据导入出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (RepeateProdCnt > 0)
            {
                // Duplicates are reported on their own, after whichever message above was shown.
                MessageBoxEx.Show(this, "文件中有" + RepeateProdCnt.ToString() + "条数据与系统中数据重复，无法导入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Exports the current grid to an Excel file named with a timestamp, refusing when no query
        /// result is shown.
        /// </summary>
        private void OutputSellerInfoBtn_Click(object sender, EventArgs e)
        {
            if (SellerInfoDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请查询后再操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The timestamp runs to the second as 14 digits, so exports made in different seconds
            // get different names.
            string filename = "销售方数据导出" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
            ExcelHelp myexcel = new ExcelHelp();
            myexcel.DataGridViewExportExcel(filename, "销售方信息", SellerInfoDgv, 1,
                SellerInfoDgv.ColumnCount - 1, "Arial", 10);
            ///销毁资源
            myexcel.Dispose();
        }

        private void SellerInfoDgv_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Selecting the row under the cursor first makes the context-menu delete act on that
            // row, not on an earlier selection. A header or an empty area (row -1) gets no menu.
            if (e.RowIndex < 0)
            {
                return;
            }
            SellerInfoDgv.Rows[e.RowIndex].Selected = true;
            // The menu opens at the cursor's screen position taken from Control.MousePosition.
            SellerMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        /// <summary>
        /// Deletes the selected rows for the context menu: a row whose delete succeeds is removed,
        /// and a row whose delete fails is unselected and kept.
        /// </summary>
        private void SellerDelTsmi_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo,
               MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            ///当前操作成功条数
            int ok_cnt = 0;
            //当前操作的销售方名称
            string now_item_name = "";
            //构建参数
            SliteMultItems sliteWhereItem = new SliteMultItems();
            sliteWhereItem.name = "id";
            // This value is replaced inside the loop before it is used, but reading
            // SelectedRows[0] here needs at least one selected row, which the context-menu handler
            // provides.
            sliteWhereItem.val = SellerInfoDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
            // This loop ends only when the selection is empty. Each successful delete removes a
            // selected row, and a failed one unselects it, so SelectedRows shrinks on every pass.
            while (SellerInfoDgv.SelectedRows.Count > 0)
            {
                sliteWhereItem.val = SellerInfoDgv.SelectedRows[0].Cells["id"].Value.ToString().Trim();
                if (SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName,
                 "xfxx", new SliteMultItems[] { sliteWhereItem }))
                {
                    //获取操作的销售方名称
                    now_item_name = SellerInfoDgv.SelectedRows[0].Cells["xfmc"].Value.ToString().Trim();
                    //从开票快捷菜单中删除掉
                    try
                    {
                        // Unlike the button handler, the autocomplete entry is removed only when
                        // the combo box also held the name.
                        if (xfmcOuputTb.Items.Contains(now_item_name))
                        {
                            xfmcOuputTb.Items.Remove(now_item_name);
                            xfmcOuputTb.AutoCompleteCustomSource.Remove(now_item_name);
                        }
                    }
                    catch
                    {
                    }
                    //删除DataGridView中被选中行
                    SellerInfoDgv.Rows.RemoveAt(SellerInfoDgv.SelectedRows[0].Index);
                    ok_cnt++;
                }
                else
                {
                    // A failed delete leaves the row in the grid and out of ok_cnt, and
                    // unselecting it lets the loop move on.
                    SellerInfoDgv.SelectedRows[0].Selected = false;
                }
            }
            xfmcOuputTb.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // The entry boxes and combo text are cleared only when something was deleted, as in
            // the button handler.
            if (ok_cnt > 0)
            {
                MessageBoxEx.Show(this, "已成功删除" + ok_cnt.ToString() + "条记录", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                xsfmcTb.Clear();
                xsfshTb.Clear();
                xsfyhzhTb.Clear();
                xsfdzdhTb.Clear();
                xsfkprTb.Clear();
                xsfskrTb.Clear();
                xsffhrTb.Clear();
                xfmcOuputTb.Text = "";
                xfmcOuputTb.Refresh();
            }
        }
    }
}
