/*
 * Maintains the local product table (spbm) behind a product tax-code grid, and checks and
 * configures invoice data in the same form. Rows can be edited in bulk or one cell at a time, and
 * paired columns are kept consistent. A cell edit starts in ProdTaxCodeDgv_CellBeginEdit, which
 * saves the old value in ProdTaxCodeDgvCellValBak and lays the ProdCodeDgvCb drop-down over the
 * cell. ProdTaxCodeDgv_CellEndEdit then compares against that saved value before writing to the
 * database, and every successful write reloads the in-memory GoodsInfoDatTab. Text changes in the
 * lookup boxes are debounced through timers that share the QryProdTaxCodeDelay counter. The rest
 * saves option checkboxes to the XML config, marks suspect tax codes in the invoice preview grid,
 * and backs up or restores the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.Common;
using System.Data.SQLite;
using System.Threading;
using System.Web;
using NPOI;
using NPOI.HSSF;
using NPOI.XSSF;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Newtonsoft.Json;
using SQLiteUtil;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Applies the tax rate, zero-rate type and preferential-policy fields chosen at the top of
        /// the form to every selected grid row, writing each row to spbm by id. Checks run in
        /// order: the grid must have rows, some rows must be selected, a rate must be chosen, and a
        /// policy type is required when the policy flag is "是". Then a confirmation dialog shows
        /// the values.
        /// </summary>
        private void ChgSlvTsmi_Click(object sender, EventArgs e)
        {
            if (ProdTaxCodeDgv.RowCount == 0)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请先查询后，再执行更新！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (ProdTaxCodeDgv.SelectedRows.Count == 0)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请选择需要更新税率的商品行！\r\n可同时选择多行！\r\n单击表格左上角单元格可以全选！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (bmglSlvCb.Text == "")
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请在上方选择变更后的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (bmglSlvCb.Text == "" && SpxxLsllxComb.Text == "")
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请选择合适的零税率类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SpxxSfsyyhzcComb.Text == "是" && SpxxYhzclxCb.Text == "")
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请指定优惠政策类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Builds the summary for the confirmation dialog, one line per field, showing "空" for
            // any empty field.
            string StrChuLiuSuiLv = "";
            if (SpxxLsllxComb.Text != "")
            {
                StrChuLiuSuiLv = "零税率类型：" + SpxxLsllxComb.Text;
            }
            else
            {
                StrChuLiuSuiLv = "零税率类型：空";
            }
            if (SpxxSfsyyhzcComb.Text != "")
            {
                StrChuLiuSuiLv = StrChuLiuSuiLv + "\r\n享受优惠政策：" + SpxxSfsyyhzcComb.Text;
            }
            else
            {
                StrChuLiuSuiLv = StrChuLiuSuiLv + "\r\n享受优惠政策：空";
            }
            if (SpxxYhzclxCb.Text != "")
            {
                StrChuLiuSuiLv = StrChuLiuSuiLv + "\r\n优惠政策类型：" + SpxxYhzclxCb.Text;
            }
            else
            {
                StrChuLiuSuiLv = StrChuLiuSuiLv + "\r\n优惠政策类型：空";
            }
            if (MessageBoxExHelper.MessageBoxEx.Show(this, "即将把选中的商品税率和优惠政策信息替换为以下信息：\r\n税率：" + bmglSlvCb.Text + "\r\n" + StrChuLiuSuiLv + "\r\n是否继续？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            // Counts only rows whose database update returned true; this count decides which final
            // message is shown and whether the cache is reloaded.
            Int32 ChgCt = 0;// 实际更新成功记录数
            ProcSetpTspb.Maximum = ProdTaxCodeDgv.SelectedRows.Count;
            ProcSetpTspb.Minimum = ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
            // The same four name/value pairs are reused for every row. Names are set once here,
            // and values are refilled before each update.
            SQLiteUtil.SliteMultItems[] SliteMultItemsArr = new SQLiteUtil.SliteMultItems[4]; // 修改的参数数组
            for (Int32 M = 0; M < SliteMultItemsArr.Length; M++) // 实例化所有参数
            {
                SliteMultItemsArr[M] = new SQLiteUtil.SliteMultItems();
            }
            SliteMultItemsArr[0].name = "slv"; // 修改税率
            SliteMultItemsArr[1].name = "sfxsyhzc"; // 修改是否享受优惠政策
            SliteMultItemsArr[2].name = "yhzclx";// 修改优惠政策类型
            SliteMultItemsArr[3].name = "lslbs";// 修改零税率值
            decimal slvVal = 0;
            if (bmglSlvCb.Text != "")
            {
                // Drops the last character of the rate text and converts percent to a fraction,
                // e.g. "13%" gives "13", then 13, then 0.13. If parsing fails, TryParse leaves
                // slvVal at 0.
                decimal.TryParse(bmglSlvCb.Text.Substring(0, bmglSlvCb.Text.Length - 1), out slvVal);
                slvVal = slvVal / 100;
            }
            for (Int32 i = 0; i < ProdTaxCodeDgv.SelectedRows.Count; i++) // 循环修改为指定税率
            {
                // Blocks the UI thread for 1 ms per row, so 500 selected rows add at least half a
                // second.
                System.Threading.Thread.Sleep(1);
                // Progress bar Maximum is the selected-row count, so Value i + 1 ends exactly at
                // Maximum.
                ProcSetpTspb.Value = (i + 1);
                // Columns 5 to 8 hold rate, policy flag, policy type and zero-rate type, compared
                // as trimmed text. A row already holding all four values is skipped and not
                // counted.
                if ((ProdTaxCodeDgv.SelectedRows[i].Cells[5].Value).ToString().Trim() != (slvVal).ToString()
                    || (ProdTaxCodeDgv.SelectedRows[i].Cells[6].Value).ToString().Trim() != SpxxSfsyyhzcComb.Text.Trim()
                    || (ProdTaxCodeDgv.SelectedRows[i].Cells[7].Value).ToString().Trim() != SpxxYhzclxCb.Text.Trim()
                    || (ProdTaxCodeDgv.SelectedRows[i].Cells[8].Value).ToString().Trim() != SpxxLsllxComb.Text.Trim()) // 对应列和设定值不等时才更新，相等就没必要浪费时间再更新一次了
                {
                    //需要修改的数据值
                    SliteMultItemsArr[0].val = (slvVal).ToString();
                    SliteMultItemsArr[1].val = SpxxSfsyyhzcComb.Text.Trim();
                    SliteMultItemsArr[2].val = SpxxYhzclxCb.Text.Trim();
                    SliteMultItemsArr[3].val = SpxxLsllxComb.Text.Trim();
                    // The key is the id in column 0. Grid cells are rewritten only when the update
                    // returns true, so the grid never shows a value the database refused.
                    if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm"
                        , "id", ProdTaxCodeDgv.SelectedRows[i].Cells[0].Value.ToString().Trim()
                        , SliteMultItemsArr))
                    {
                        ChgCt++;
                        // 把界面上对应行的内容更新一下
                        ProdTaxCodeDgv.SelectedRows[i].Cells[5].Value = (slvVal).ToString();
                        ProdTaxCodeDgv.SelectedRows[i].Cells[6].Value = SpxxSfsyyhzcComb.Text.Trim();
                        ProdTaxCodeDgv.SelectedRows[i].Cells[7].Value = SpxxYhzclxCb.Text.Trim();
                        ProdTaxCodeDgv.SelectedRows[i].Cells[8].Value = SpxxLsllxComb.Text.Trim();
                    }
                }
            }
            ProcSetpTspb.Minimum = ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = false;
            if (ChgCt > 0)
            {
                // 把内存中保存的商品变量也更新一下
                try
                {
                    // Reloads the whole spbm table into the cache after any change. An exception
                    // is swallowed and leaves the previous table in place.
                    GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
                }
                catch (Exception)
                { }
                MessageBoxExHelper.MessageBoxEx.Show(this, "成功更新" + (ChgCt).ToString() + "条商品的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reached both when every selected row already matched and when every update returned
            // false.
            MessageBoxExHelper.MessageBoxEx.Show(this, "没有需要更新的商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the warning on every key press in this box without setting e.Handled.
        /// </summary>
        private void xfsh_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            MessageBoxExHelper.MessageBoxEx.Show(this, "请在“" + xsfxx.Text + "”界面添加销售方信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        /// <summary>
        /// Same warning as the handler above, raised from this box.
        /// </summary>
        private void xfdzdh_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            MessageBoxExHelper.MessageBoxEx.Show(this, "请在“" + xsfxx.Text + "”界面添加销售方信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        /// <summary>
        /// Same warning again, for this box.
        /// </summary>
        private void xfyhzh_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            MessageBoxExHelper.MessageBoxEx.Show(this, "请在“" + xsfxx.Text + "”界面添加销售方信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        /// <summary>
        /// Filters keys typed into the rate box: digits, backspace (code 8) and '.' pass, and
        /// everything else is swallowed. A dot is then checked again against the current text.
        /// </summary>
        private void bmgl_slv_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.')
            {
                // A dot cannot be the first character.
                if (bmglSlvCb.Text.Length <= 0)
                {
                    e.Handled = true;
                    return;
                }
                float tmpVal, oldVal;
                bool ftryOldVal = false;
                ftryOldVal = float.TryParse(bmglSlvCb.Text, out oldVal);
                // Tests the text as it would read with the dot appended. "12" becomes "12.", which
                // parses, so the key passes; "12.5" becomes "12.5.", which fails while the old
                // text parses, so the key is swallowed.
                if (!float.TryParse((bmglSlvCb.Text + e.KeyChar.ToString()), out tmpVal))
                {
                    if (ftryOldVal)
                    {
                        e.Handled = true;
                        return;
                    }
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Asks before closing. Only an OK answer sets fUserCloseWindform; Cancel keeps the form
        /// open.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBoxExHelper.MessageBoxEx.Show(this, "确定关闭软件？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                e.Cancel = true;
            else
                fUserCloseWindform = true;
        }
        /// <summary>
        /// Ignored while fInitializing is set. Otherwise each change resets the shared delay
        /// counter and restarts timer6, so the query runs only once typing pauses.
        /// </summary>
        private void Ssflmc_lb_TextChanged(object sender, EventArgs e)
        {
            if (fInitializing)
                return;
            QryProdTaxCodeDelay = 0;
            this.timer6.Enabled = true;
            this.timer6.Start();
            return;
        }

        /// <summary>
        /// Resets the same QryProdTaxCodeDelay counter used by timer12 and starts timer11. Typing
        /// here therefore also restarts timer12's wait if it is running.
        /// </summary>
        private void BmglTaxClassNameTb_TextChanged(object sender, EventArgs e)
        {
            QryProdTaxCodeDelay = 0;
            this.timer11.Enabled = true;
            this.timer11.Start();
            return;
        }
        /// <summary>
        /// Pre-increment means the body runs on the ninth tick after the last reset (counter 9 &gt;
        /// 8). The timer then stops until the next text change.
        /// </summary>
        private void timer11_Tick(object sender, EventArgs e)
        {
            if (++QryProdTaxCodeDelay > 8)
            {
                this.timer11.Stop();
                QryProdTaxCodeDelay = 0;
                // An empty box closes any open lookup popup instead of querying.
                if (BmglTaxClassNameTb.Text.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                QryProdClassCodeObj = QryProdClassCodeObjEnum.TAX_CLASS_NAME_TB;
                // A new popup is built only when none exists or the last one was disposed. The
                // FormClosed handler is attached once per instance.
                if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                {
                    QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                    QueryProdTaxCodeForm.Owner = this;
                    QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                    // Converts the box's top-left corner to screen coordinates and places the
                    // popup directly under the box.
                    Point p = this.BmglTaxClassNameTb.PointToScreen(new Point(0, 0));
                    QueryProdTaxCodeForm.Location = new Point(p.X, p.Y + BmglTaxClassNameTb.Height);
                    QueryProdTaxCodeForm.ShowInTaskbar = false;
                    QueryProdTaxCodeForm.FormClosed += QueryProdTaxCodeForm_FormClosed;
                }
                // The popup is shown only when the query returns true. Otherwise it is closed and
                // disposed, so the next run creates a fresh one.
                if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(BmglTaxClassNameTb.Text.Trim()))
                {
                    QueryProdTaxCodeForm.Show();
                }
                else
                {
                    QueryProdTaxCodeForm.Close();
                    QueryProdTaxCodeForm.Dispose();
                }
                return;
            }
        }

        /// <summary>
        /// Restarts the lookup of the class name for the typed product code. The counter reset
        /// means the wait always counts from the latest keystroke.
        /// </summary>
        private void bmgl_spbm_tb_TextChanged(object sender, EventArgs e)
        {
            timer12.Enabled = true;
            timer12.Start();
            QryProdTaxCodeDelay = 0;
        }
        private void timer12_Tick(object sender, EventArgs e)
        {
            // Post-increment compares the old value, so the body runs on the twelfth tick (11 >
            // 10).
            if (this.QryProdTaxCodeDelay++ > 10)
            {
                this.QryProdTaxCodeDelay = 0;
                this.timer12.Stop();
                //根据商品编码查询分类名
                String strTaxClassName = "";
                if (this.bmgl_spbm_tb.Text.Trim() == "")
                {
                    return;
                }
                SliteMultItems MultCondArr = new SliteMultItems();
                MultCondArr.name = "spbm";
                // Codes are stored as 19 characters, so the input is right-padded with '0', e.g.
                // "1010101" becomes "1010101000000000000". fFuzzyQuery false asks for that exact
                // value.
                MultCondArr.val = this.bmgl_spbm_tb.Text.Trim().PadRight(19, '0');
                MultCondArr.fFuzzyQuery = false;
                DataTable tmpResultSet = null;
                try
                {
                    // A query exception is swallowed and treated as no match.
                    tmpResultSet = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", new SliteMultItems[] { MultCondArr });
                }
                catch (Exception)
                { }
                if (tmpResultSet != null && tmpResultSet.Rows.Count > 0)
                {
                    // Takes column index 2 of the first matching row as the class name.
                    strTaxClassName = tmpResultSet.Rows[0][2].ToString();
                }
                // The handler is detached while the text is set, so filling in the name does not
                // start timer11 and open the name-lookup popup. "***" is shown when nothing was
                // found.
                this.BmglTaxClassNameTb.TextChanged -= new System.EventHandler(BmglTaxClassNameTb_TextChanged);
                BmglTaxClassNameTb.Text = (strTaxClassName.Trim() == "" ? "***" : strTaxClassName.Trim());
                this.BmglTaxClassNameTb.TextChanged += new System.EventHandler(BmglTaxClassNameTb_TextChanged);
                return;
            }
        }
        /// <summary>
        /// Puts cellValue into the combo: the selection is cleared first, a null value empties the
        /// text, and any other value becomes the text. The matching item is then selected if one
        /// exists, and an unmatched value stays as plain text.
        /// </summary>
        private void comfirmComboBoxValue(ComboBox com, String cellValue)
        {
            //用传进来的值在枚举箱子里查一遍，看是否能查到。已查到的话则执行相应选中操作。
            com.SelectedIndex = -1;
            if (cellValue == null)
            {
                com.Text = "";
                return;
            }
            com.Text = cellValue;
            foreach (Object o in com.Items)
            {
                if ((string)o == cellValue)
                    com.SelectedItem = o;
            }
            return;
        }

        //列表单元格编辑结束事件
        private void ProdTaxCodeDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // ProdTaxCodeDgvCellValBak is set by CellBeginEdit. An unchanged trimmed value returns
            // before any database write.
            if (ProdTaxCodeDgvCellValBak == ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim())
            {
                //未修改
                return;
            }
            // The row's database key comes from the "id" column of the current row.
            String StrActiveId = ProdTaxCodeDgv.CurrentRow.Cells["id"].Value.ToString().Trim();
            //查询数据库，把老值和新值都赋上去
            SQLiteUtil.SliteMultItems singleItem = new SQLiteUtil.SliteMultItems();
            // The grid column name is used as the spbm column name, so the two must match for the
            // update to hit the right field.
            singleItem.name = ProdTaxCodeDgv.Columns[e.ColumnIndex].Name;
            singleItem.val = ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim();
            // 专门校验信息
            if (singleItem.name == "ssbm")
            {
                // 商品税收编码，必须为数字
                if (string.IsNullOrEmpty(singleItem.val) || !Utility.UtilityHeper.IsInt(singleItem.val))
                {
                    // On invalid input nothing is written, and the new text stays in the cell.
                    MessageBox.Show("请正确填写商品税收分类编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Linked columns are adjusted only after the main write succeeds. The follow-up writes
            // reuse singleItem, and their results are not checked.
            if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem }))
            {
                // The edited value, trimmed, drives the linked-column rules below.
                String StrSlvItemVal = ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim(); // 本次修改的值，按所改的列联动调整相关列
                if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "slv")
                {
                    //把零税率标识设空
                    if (StrSlvItemVal != "0")
                    {
                        // Any rate other than the exact text "0" clears the zero-rate type. The
                        // check is on text, so "0.00" counts as non-zero here.
                        ProdTaxCodeDgv.CurrentRow.Cells["lslbs"].Value = "";
                        singleItem.name = "lslbs";
                        singleItem.val = "";
                        SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem });
                    }
                }
                else if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "lslbs")
                {
                    //有零税率标识时把税率改为0
                    if (StrSlvItemVal != "")
                    {
                        // Any non-empty zero-rate type forces the rate to "0" in both the grid and
                        // the database.
                        ProdTaxCodeDgv.CurrentRow.Cells["slv"].Value = "0";
                        singleItem.name = "slv";
                        singleItem.val = "0";
                        SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem });
                    }
                }
                else if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "sfxsyhzc")
                {
                    // 如果选否，把优惠类型跟随清空
                    if (StrSlvItemVal != "是")
                    {
                        // Any value other than "是", including empty, clears the policy type.
                        ProdTaxCodeDgv.CurrentRow.Cells["yhzclx"].Value = "";
                        singleItem.name = "yhzclx";
                        singleItem.val = "";
                        SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem });
                    }
                }
                else if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "yhzclx")
                {
                    // 如果优惠类型为空，把是否享受优惠政策设为否
                    if (string.IsNullOrEmpty(StrSlvItemVal))
                    {
                        // An empty policy type sets the policy flag to "否", the reverse of the
                        // rule above.
                        ProdTaxCodeDgv.CurrentRow.Cells["sfxsyhzc"].Value = "否";
                        singleItem.name = "sfxsyhzc";
                        singleItem.val = "否";
                        SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem });
                    }
                }

            }
            // Hides the overlay drop-down shown by CellBeginEdit once a changed value has been
            // processed.
            ProdCodeDgvCb.Visible = false;
            //更新内存中的变量
            try
            {
                // Reloads the product cache from spbm after the edit. A failure leaves the old
                // table in place.
                GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch (Exception)
            { }
        }

        private void ProdTaxCodeDgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Saves the trimmed starting value so CellEndEdit can tell whether anything changed.
            ProdTaxCodeDgvCellValBak = ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim();
            if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "slv" || 
                ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "sfxsyhzc" ||
                ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "yhzclx" ||
                ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "lslbs")
            {
                // Only these four columns get the overlay drop-down, and its item list is rebuilt
                // for each edit.
                ProdCodeDgvCb.Items.Clear();
                // A single-space item for choosing a blank value. CellEndEdit trims cell values,
                // so a space that reaches the cell is treated as empty.
                ProdCodeDgvCb.Items.Add(" ");
                if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "slv")
                {
                    //计算税率并添加下拉项，步长0.01
                    decimal BuchangVal;
                    BuchangVal = 0;
                    // Fourteen rates from 0 to 0.13 in steps of 0.01. Decimal addition keeps two
                    // decimal places, so the items read "0", "0.01" … "0.10" … "0.13".
                    for (Int32 Loop = 0; Loop < 14; Loop++)
                    {
                        ProdCodeDgvCb.Items.Add(BuchangVal.ToString());
                        BuchangVal += (decimal)0.01;
                    }
                }
                else if(ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "sfxsyhzc")
                {
                    ProdCodeDgvCb.Items.Add("是");
                    ProdCodeDgvCb.Items.Add("否");
                }
                else if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "yhzclx")
                {
                    ProdCodeDgvCb.Items.Add("免税");
                    ProdCodeDgvCb.Items.Add("不征税");
                }
                else if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "lslbs")
                {
                    ProdCodeDgvCb.Items.Add("免税");
                    ProdCodeDgvCb.Items.Add("不征税");
                    ProdCodeDgvCb.Items.Add("普通零税率");
                }
                //取当前单元格位置、大小，并在此位置打开下拉选择框
                DataGridViewCell CurPos = ProdTaxCodeDgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Sizes and places the drop-down over the cell's displayed rectangle, clipped to
                // the visible part of the cell.
                System.Drawing.Rectangle CurPosRect = ProdTaxCodeDgv.GetCellDisplayRectangle(CurPos.ColumnIndex, CurPos.RowIndex, true);
                ProdCodeDgvCb.Location = CurPosRect.Location;
                ProdCodeDgvCb.Size = CurPosRect.Size;
                if (CurPos.Value != null)
                {
                    // Preselects the cell's current value through comfirmComboBoxValue.
                    this.comfirmComboBoxValue(ProdCodeDgvCb, CurPos.Value.ToString().Trim());
                }
                ProdCodeDgvCb.Visible = true;
            }
            return;
        }

        private void OtherSettingBtn_Click(object sender, EventArgs e)
        {
            // Writes twelve settings one at a time under config/ in the software XML. The first
            // failure shows a message and stops, and settings written before it stay saved.
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ChkPersonInfo", ChkPersonInfo_cb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ExpMultiXmlFile", MultiXmlFileCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowProdCntNull", this.AllowProdCntNullCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowProdPriceNull", this.AllowProdPriceNullCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Unlike its neighbours, this setting stores the combo's text rather than a checkbox
            // state. The checkbox settings are stored as "True" or "False".
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "CntMultiPriceAndAmntDiff", this.ProdCntMultiPriceAndAmntMistakeCb.Text.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ProdAmntForce2DecPoint", this.ProdAmntForce2DecPointCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "PurchFlag", this.SgfpCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SkipGoodsInfoLenChk", this.SkipGoodsInfoLenChkCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "JumpOilCodeTaxTip", this.JumpOilCodeTaxTipCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "EleListCanOv2k", this.EleListCanOv2kCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileAddCustName", this.InvoFileAddCustNameCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "EleInvoImpResDisp", this.EleInvoImpResDispCb.Checked.ToString()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MessageBoxExHelper.MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Restarts the delay timer that saves the maximum invoice amount, with its counter reset
        /// to 0.
        /// </summary>
        private void FpXeMcCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //金额修改
            SaveInvoMaxAmntDly = 0;
            SaveInvoMaxAmntDlyTimer.Enabled = true;
            SaveInvoMaxAmntDlyTimer.Start();
            bool hasCust = true;
            // A selected name found among the FpxeDic keys fills in its preset amount and locks
            // the amount box.
            foreach (KeyValuePair<string, string> xeKv in FpxeDic)
            {
                if (FpXeMcCb.SelectedItem.ToString() == xeKv.Key)
                {
                    FpxeValTb.Text = xeKv.Value;
                    hasCust = false;
                    FpxeValTb.Enabled = false;
                    break;
                }
            }
            // A name not in the dictionary is treated as a custom entry: the amount box is
            // unlocked, cleared and focused.
            if (hasCust)
            {
                FpxeValTb.Enabled = true;
                FpxeValTb.Text = "";
                FpxeValTb.Focus();
            }
        }

        private void ColNoCB_fpxeHs_TextChanged(object sender, EventArgs e)
        {
            // Any text change in this combo empties the preview grid completely: data source, rows
            // and columns.
            this.InvoProdListPrevDgv.DataSource = null;
            this.InvoProdListPrevDgv.RowCount = 0;
            this.InvoProdListPrevDgv.ColumnCount = 0;
        }
        //检查商品税收分类编码，标出错误编码、石油类编码和大类编码
        private void 查找石油类商品编码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Separate counters for oil-type codes, parent-category codes and malformed codes.
            // Each row adds to at most one of them.
            int SilutTaxClassCt = 0;
            int BigTaxClassCt = 0;
            int wrongCt = 0;
            String TCode;
            Boolean HasItem = false;
            // Loads the whole tax classification table once, and the rows below are filtered in
            // memory against it.
            DataTable tmpCheck = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab");
            //去掉末尾的0后再加上 01 或 99 能查到编码的，判断为大类税收分类编码

            string[] EndTaxTag = { "01", "99"};

            ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount;
            ProcSetpTspb.Minimum = ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
            for (int i = 0; i < InvoProdListPrevDgv.RowCount; i++)
            {
                ProcSetpTspb.Value = (i + 1);
                // Lets the form repaint and the progress bar advance while the loop runs on the UI
                // thread.
                Application.DoEvents();
                System.Threading.Thread.Sleep(2);
                HasItem = false;
                // Column 8 of the preview grid holds the tax code, and a null cell is read as "".
                TCode = InvoProdListPrevDgv.Rows[i].Cells[8].Value == null ? "" : InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString().Trim();
                // Marked red when the code is non-numeric, contains a dot, or is shorter than 3 or
                // longer than 19 characters. An empty cell has length 0, so it is marked red and
                // counted as wrong.
                if (!isNumberic(TCode) || TCode.Contains(".") || TCode.Length < 3 || TCode.Length > 19)
                {
                    HasItem = true;
                    ++wrongCt;
                    InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = Color.Red;
                }
                else if (TCode.StartsWith("10701"))
                {
                    // Codes starting with "10701" are marked sea green and counted as oil-type.
                    HasItem = true;
                    ++SilutTaxClassCt;
                    InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = Color.SeaGreen;
                }
                else
                {
                    //去除末尾的“0”
                    string preCode = TCode.TrimEnd(new char[] { '0' });

                    // Trailing zeros are trimmed and each suffix is tried with and without an
                    // extra "0", padded to 19 characters. For "1090500000000000000" the prefix is
                    // "10905" and the first lookups are "1090501000000000000" or
                    // "1090500100000000000". Any hit means the code has sub-codes, so the cell is
                    // marked fuchsia.
                    foreach (string s in EndTaxTag)
                    {
                        DataRow[] tmp = null;
                        try
                        {
                            // The filter is built by string concatenation. A Select exception is
                            // swallowed, and that suffix counts as not found.
                            tmp = tmpCheck.Select("spbm='" + (preCode + s).PadRight(19, '0') + "' or spbm='" + (preCode + "0" + s).PadRight(19, '0') + "'");
                        }
                        catch (Exception)
                        {
                        }
                        if (tmp != null && tmp.Length > 0)
                        {
                            HasItem = true;
                            InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = Color.Fuchsia;
                            ++BigTaxClassCt;
                            break;
                        }
                    }
                }
                // Unflagged rows with a code are set back to white, clearing any colour left from
                // an earlier check.
                if (!HasItem && TCode != "")
                {
                    InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = Color.White;
                }
            }
            // Resets and hides the progress bar once every row has been checked.
            ProcSetpTspb.Maximum = 0;
            ProcSetpTspb.Minimum = ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = false;
            // With nothing flagged, an information box is shown and no warning is built.
            if (SilutTaxClassCt == 0 && BigTaxClassCt == 0 && wrongCt == 0)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "未检测不可用商品编码！\r\n本功能检测仅为辅助检查，具体请以开票软件导入结果为准！", "辅助检查提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            String SilutTaxClassMsg = "";
            // Each non-zero count adds its own paragraph, joined by line breaks, and the
            // paragraphs appear in the order red, green, fuchsia.
            if (wrongCt > 0)
            {
                SilutTaxClassMsg = "检测到编码中有" + wrongCt.ToString() + "行商品的税收分类编码是错误编码！\r\n请检查税收编码列标识为红色背景的单元格！";
            }

            if (SilutTaxClassCt > 0)
            {
                SilutTaxClassMsg = (SilutTaxClassMsg == "" ? "" : SilutTaxClassMsg + "\r\n");
                SilutTaxClassMsg += "检测到编码中有" + SilutTaxClassCt.ToString() + "行商品的税收分类编码是石油类！\r\n请检查税收编码列标识为绿色背景的单元格！";
            }
            if (BigTaxClassCt > 0)
            {
                SilutTaxClassMsg = (SilutTaxClassMsg == "" ? "" : SilutTaxClassMsg + "\r\n");
                SilutTaxClassMsg += "检测到编码中有" + BigTaxClassCt.ToString() + "行商品的税收分类编码为大类商品编码！\r\n请检查税收编码列标识为紫色背景的单元格！";
            }
            MessageBoxExHelper.MessageBoxEx.Show(this, SilutTaxClassMsg + "\r\n避免导入开票软件失败，建议修改！", "辅助检查提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void fpqd_PreviewDGV_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Shows the preview context menu at the mouse position for data cells; header cells
            // have a negative index and are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                InvoDatPreviewCMS.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void fpqd_PreviewDGV_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // Same menu for the row header area, skipped for the column header row.
            if (e.RowIndex >= 0)
            {
                InvoDatPreviewCMS.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void fpqd_PreviewDGV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Opens the menu on a right click in a data cell unless that cell is being edited.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right && !this.InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
            {
                this.InvoDatPreviewCMS.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }
        private void BakupDbBtn_Click(object sender, EventArgs e)
        {
            // Passes this form as the owner of the dialogs.
            BakupDb(this);
        }

        /// <summary>
        /// 数据库备份，两个主窗体共用
        /// </summary>
        internal static void BakupDb(Form owner)
        {
            // 备份本地 rec 数据库文件
            string TargetPath = "";
            // An empty or whitespace-only path means the user cancelled, and the method returns
            // without backing up.
            TargetPath = SelectPath(owner, "请选择数据库备份路径");
            if (TargetPath.Trim().Length > 0)
            {
                TargetPath = TargetPath.Trim();
            }
            else
            {
                return;
            }
            Boolean fStatus = false;
            try
            {
                // Backs up the database named by SysConfDbName with extension ".rec" into the
                // chosen folder. An exception's message is shown as a failure, and a false result
                // gets the plain failure message.
                fStatus = SQLiteUtil.SQLiteHelper.DbBackup(SQLiteHelper.SysConfDbName, ".rec", TargetPath);
            }
            catch (System.Exception ex)
            {
                MessageBoxExHelper.MessageBoxEx.Show(owner, "备份失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (fStatus)
            {
                MessageBoxExHelper.MessageBoxEx.Show(owner, "备份成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxExHelper.MessageBoxEx.Show(owner, "备份失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void RecoveryDbBtn_Click(object sender, EventArgs e)
        {
            // Passes this form as the owner of the dialogs.
            RecoveryDb(this);
        }

        /// <summary>
        /// 数据库还原，两个主窗体共用
        /// </summary>
        internal static void RecoveryDb(Form owner)
        {
            // Asks for confirmation first, because the restore cannot be undone; "No" returns
            // before any file is chosen.
            if (MessageBoxExHelper.MessageBoxEx.Show(owner, "恢复数据库操作为不可逆操作，确定要恢复？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            String tmpStr_filter = "";
            tmpStr_filter = "数据库备份文件|*.rec";
            // Only .rec files are offered, and an empty result means the dialog was cancelled.
            String sYSConfDbFullPath = SelectFile(owner, "选择数据库文件", tmpStr_filter);
            if (sYSConfDbFullPath.Equals(String.Empty))
            {
                return;
            }
            Boolean fStatus = false;
            String extErrMsg = "";
            try
            {
                // An exception is caught and its message is appended to the failure text. fStatus
                // stays false in that case.
                fStatus = SQLiteUtil.SQLiteHelper.DbRecovery(SQLiteHelper.SysConfDbFullName, "gfxx", sYSConfDbFullPath);
            }
            catch (System.Exception ex)
            {
                extErrMsg = "\r\n" + ex.Message;
            }
            if (fStatus)
            {
                MessageBoxExHelper.MessageBoxEx.Show(owner, "操作成功,软件即将自动重启！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On success the UI thread's message loop is ended, Program.mutex is closed, and
                // Application.Restart starts a new instance that opens the restored database.
                Application.ExitThread();
                Program.mutex.Close();
                Application.Restart();
            }
            else
            {
                MessageBoxExHelper.MessageBoxEx.Show(owner, "操作失败！" + extErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
