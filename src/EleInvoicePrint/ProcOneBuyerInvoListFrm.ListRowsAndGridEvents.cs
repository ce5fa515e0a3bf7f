/*
 * Event handlers for the invoice list preview grid and its related settings and lookup tables.
 * Several handlers write options straight to the config XML through UpdateXmlNodeVal, and two
 * timers delay saving typed values until the user stops typing. Rows of InvoProdListPrevDgv are
 * kept in a bound DataTable: AddInvoListRowBtn_Click builds that table on first use, and
 * DeleInvoListRowBtn_Click subtracts each removed row from the gTotalImp* running totals. Each
 * rate, policy or zero-rate selection on the preview page clears the grid, so it must be loaded
 * again under the new settings. Cell edits in the customer and seller grids are written back to
 * the SQLite tables at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Diagnostics;
using System.Management;
using System.Web.Security;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using MessageBoxExHelper;
using Newtonsoft.Json.Linq;
using SQLiteUtil;
using System.Linq.Expressions;
using NPOI.SS.Formula.Functions;


namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
//↓↓↓↓↓此处进行开票前税收分类编码匹配函数↓↓↓↓↓↓↓
        private void GetCodeByGoodsTaxCodeTabCb_Click(object sender, EventArgs e)
        {          
            // Stores the checkbox state as "True" or "False" in the GetCodeByGtct config node; a
            // failed write only shows a warning and the checkbox keeps its new state.
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "GetCodeByGtct", GetCodeByGoodsTaxCodeTabCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return;
        }
        private void ExportInvolist2XlsTsmi_Click(object sender, EventArgs e)
        {
            if (InvoProdListPrevDgv.RowCount > 0)
            {
                int newRowCnt = 9;
                // The file name is the fixed prefix plus the current time formatted with this
                // pattern.
                string ExceFileName = "开票清单导出_" + DateTime.Now.ToString("yyyyMMddhhMMss");
                ExcelHelper.ExcelHelp eh = new ExcelHelper.ExcelHelp();
                // Export runs only when the preview grid has rows; with an empty grid the menu
                // item does nothing.
                eh.DataGridViewExportExcel(ExceFileName, "开票清单导出", InvoProdListPrevDgv, 0, newRowCnt, "Arial", 10);
                // The helper is disposed right after the export call returns.
                eh.Dispose();
            }
        }
        //↓↓↓↓↓↓↓↓↓↓↓↓↓↓此处开始手工添加税收分类编码页面的有关函数↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓
        private void SgfpCb_MouseClick(object sender, MouseEventArgs e)
        {
            // The manual-entry hint label is shown exactly while the checkbox is checked.
            SgbzLab.Visible = SgfpCb.Checked;
        }

        private void SpxxLsllxComb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Picking any non-empty zero-rate type forces the rate combo to "0%", so the two
            // selections cannot disagree.
            if (!SpxxLsllxComb.Text.Trim().Equals(""))
            {
                bmglSlvCb.Text = "0%";
            }
        }
        private void bmglSlvCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This is the other half of the coupling above: any rate other than "0%" clears the
            // zero-rate type.
            if (bmglSlvCb.Text != "0%")
            {
                SpxxLsllxComb.Text = "";
            }
        }
        private void SpxxYhzclxCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The "uses preferential policy" combo follows the policy type: "是" when a type is
            // chosen, "否" when it is blank.
            if (SpxxYhzclxCb.Text != "")
            {
                SpxxSfsyyhzcComb.Text = "是";
            }
            else
            {
                SpxxSfsyyhzcComb.Text = "否";
            }
        }
        private void SfsyyhzcChkb_MouseClick(object sender, MouseEventArgs e)
        {
            // Unchecking clears the policy type before the combo is disabled, so a disabled combo
            // never keeps a stale type.
            if (SfsyyhzcChkb.Checked == false)
            {
                YyhzclxComb.Text = "";
            }
            YyhzclxComb.Enabled = SfsyyhzcChkb.Checked;
        }

        //↑↑↑↑↑↑↑↑↑↑↑↑↑↑此处结束手工匹配税收分类编码页面的有关函数↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑

        //↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓此后是开票清单预览界面有关函数↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓
        private void SoftSelSlv_cb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Clearing DataSource, rows and columns empties the preview completely, so rows
            // computed under the old rate are not kept.
            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0;
            if (SoftSelSlv_cb.Text.Trim() == "0%")
            {
                // The zero-rate flag combo is usable only when the rate is "0%"; for any other
                // rate it is blanked and disabled.
                lsvbs_cb.Enabled = true;
            }
            else
            {
                this.lsvbs_cb.Text = "";
                this.lsvbs_cb.Enabled = false;
            }
        }
        private void lsvbs_cb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same reset as the rate handler: the grid is emptied and the zero-rate combo is
            // enabled only for a "0%" rate.
            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0;
            if (SoftSelSlv_cb.Text.Trim() == "0%")
            {
                this.lsvbs_cb.Enabled = true;
            }
            else
            {
                lsvbs_cb.Text = "";
                lsvbs_cb.Enabled = false;
            }
        }
        private void SfsyyhzcChkb_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of this checkbox, including the one also handled by
            // SfsyyhzcChkb_MouseClick, and empties the preview in the same way.
            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0;
            if (SoftSelSlv_cb.Text.Trim() == "0%")
            {
                this.lsvbs_cb.Enabled = true;
            }
            else
            {
                lsvbs_cb.Text = "";
                lsvbs_cb.Enabled = false;
            }
        }
        private void YyhzclxComb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Changing the policy type empties the preview and reapplies the "0%" rule to the
            // zero-rate combo.
            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0;
            if (SoftSelSlv_cb.Text.Trim() == "0%")
            {
                this.lsvbs_cb.Enabled = true;
            }
            else
            {
                lsvbs_cb.Text = "";
                lsvbs_cb.Enabled = false;
            }
        }
        
        private void fpqd_PreviewDGV_DataSourceChanged(object sender, EventArgs e)
        {
            // The chained assignment shows both drag-and-drop hint labels only while no data
            // source is bound.
            label71.Visible = InvoListDragTipLab.Visible = (InvoProdListPrevDgv.DataSource == null);
        }
        private void ManulSaveTaxCodeTsmi_Click(object sender, EventArgs e)
        {
            bool fHaveTaxCodeMistake = false;
            // Any cell in column 8 whose background is not white counts as a code problem;
            // AddInvoListRowBtn_Click paints new rows white, so only rows marked by other code
            // stop this scan.
            for (int i = 0; i < InvoProdListPrevDgv.RowCount; i++)
            {
                if (InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor != Color.White)
                {
                    fHaveTaxCodeMistake = true;
                    break;
                }
            }
            DialogResult SaveRes;

            if (fHaveTaxCodeMistake)
            {
                // With a problem found, Cancel aborts here before the second question is asked.
                SaveRes = MessageBoxEx.Show(this, "当前表格中编码不完整或编码存在错误！\r\n是否继续保存？", "保存编码提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (SaveRes == DialogResult.Cancel)
                {
                    return;
                }
            }
            // As the prompt tells the user, Yes saves the code of every row on the page and No
            // saves only newly added goods codes; Cancel saves nothing.
            SaveRes = MessageBoxEx.Show(this, "若系统中的商品税收分类编码与当前页面的不一致，是否更新？\r\n选择“是”软件将保存本页面全部商品的税收分类编码！\r\n" +
                "选择“否”软件则仅保存本次新增的商品编码！", "保存编码提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (SaveRes == DialogResult.Cancel)
            {
                return;
            }
            if (SaveRes == DialogResult.Yes)
            {
                AutoSaveGoodsTaxCode(true);
            }
            else
            {
                AutoSaveGoodsTaxCode(false);
            }
            MessageBoxEx.Show(this, "已执行保存操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The status tip is cleared only after the save call has returned.
            OpTipsLabTssl.Text = "";
        }
        
        private void AutoUpdateGoodsTaxCodeCb_Click(object sender, EventArgs e)
        {

            // Same pattern as the GetCodeByGtct option, stored under the AutoUpGtc node.
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoUpGtc", AutoUpdateGoodsTaxCodeCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return;
        }

        private void bmbbhSdff_LinkLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed web page with the shell's default handler.
            System.Diagnostics.Process.Start(@"https://mp.weixin.qq.com/s/d_g9y8Sa7ZrSrTqJRjiwCQ");
            return;
        }

        private void SaveSsflbmDlyTimer_Tick(object sender, EventArgs e)
        {
            // Works as a debounce: each tick raises the counter, and on the 16th tick (the first
            // value above 15) the counter is reset, the timer is stopped and the version number is
            // written once.
            if (++SaveGoodsTaxCodeDly > 15)
            {
                SaveGoodsTaxCodeDly = 0;
                SaveSsflbmDlyTimer.Stop();
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ssbmbbh", BmbbhTb.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "税收分类编码版本号自动保存出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return;
        }
        private void SaveInvoMaxAmntDlyTimer_Tick(object sender, EventArgs e)
        {
            // Same debounce as above for the invoice limit: the value is saved on the 16th tick
            // after the timer was last restarted.
            if (++SaveInvoMaxAmntDly > 15)
            {
                SaveInvoMaxAmntDly = 0;
                SaveInvoMaxAmntDlyTimer.Stop();
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fpxe", FpxeValTb.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "发票限额自动保存出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return;
        }

        private void FpxeValTb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each keystroke resets the counter and restarts the timer, so the limit is saved only
            // after 16 ticks with no typing.
            SaveInvoMaxAmntDly = 0;
            SaveInvoMaxAmntDlyTimer.Enabled = true;
            SaveInvoMaxAmntDlyTimer.Start();
        }

        private void ProdTaxCodeDgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Changing e.Value here alters only what the cell shows, not the stored value; for
                // example "A``B" is displayed as "A'B".
                if (e.Value != null && e.Value.ToString().Contains("``"))
                {
                    e.Value = e.Value.ToString().Trim().Replace("``", "'");
                }
            }
        }

        //↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑此前是开票清单预览界面有关函数↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑↑
        private void AddInvoListRowBtn_Click(object sender, EventArgs e)
        {
            // An invoice limit is required before any row can be added; the tooltip stays on the
            // limit box for 6000 ms.
            if (FpxeValTb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请选择发票限额（单张发票可开具的最大不含税金额）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                FpxeValTb.Focus();
                toolTip1.Show("请先设置发票限额", FpxeValTb, 6000);
                return;
            }
            // The table is built only when nothing is bound or the grid has no rows, and this also
            // starts lite mode through fLiteModeExcelFile.
            if (InvoProdListPrevDgv.DataSource == null || InvoProdListPrevDgv.Rows.Count == 0)
            {
                InvoProdListPrevDgv.ColumnCount = 0;
                InvoProdListPrevDgv.DataSource = null;
                fLiteModeExcelFile = true;
                DataTable fph_dt = new DataTable();                
                fph_dt.Columns.Add("税收分类简称");
                // The first column plus the eight default headers give nine bound columns, at
                // indexes 0 to 8.
                for (int i = 0; i < 8; i++)
                {
                    fph_dt.Columns.Add(InvoListDefHeaderNameArr[i]);
                }

                InvoProdListPrevDgv.DataSource = fph_dt;
                string haotsTip = "(含税)";
                // The amount headers at indexes 5 and 6 get a tax-inclusive or tax-exclusive
                // suffix that follows the import radio button; the delete handler reads column 6
                // in the same sense.
                if (NoTaxImpExcelRb.Checked)
                {
                    haotsTip = "(不含税)";
                }                
                InvoProdListPrevDgv.Columns[5].HeaderText += haotsTip;
                InvoProdListPrevDgv.Columns[6].HeaderText += haotsTip;
                // The hidden columns are appended after the generated ones; with nine generated
                // columns they land at indexes 9 to 12, so "se" is index 12, the fallback index
                // used in fpqd_PreviewDGV_CellBeginEdit.
                int DgvNxtCol = InvoProdListPrevDgv.ColumnCount;
                DataGridViewColumn ulDgvCol = new DataGridViewTextBoxColumn();

                ulDgvCol.Name = "sfxsyhzc";
                ulDgvCol.DataPropertyName = "sfxsyhzc";
                ulDgvCol.HeaderText = "使用优惠政策";
                ulDgvCol.Visible = false;
                this.InvoProdListPrevDgv.Columns.Insert(DgvNxtCol, (DataGridViewColumn)ulDgvCol);
                DgvNxtCol++;

                ulDgvCol = new DataGridViewTextBoxColumn();
                ulDgvCol.Name = "yhzclx";
                ulDgvCol.DataPropertyName = "yhzclx";
                ulDgvCol.HeaderText = "优惠政策类型";
                ulDgvCol.Visible = false;
                this.InvoProdListPrevDgv.Columns.Insert(DgvNxtCol, (DataGridViewColumn)ulDgvCol);
                DgvNxtCol++;

                ulDgvCol = new DataGridViewTextBoxColumn();
                ulDgvCol.Name = "lslbs";
                ulDgvCol.DataPropertyName = "lslbs";
                ulDgvCol.HeaderText = "零税率标志";
                ulDgvCol.Visible = false;
                this.InvoProdListPrevDgv.Columns.Insert(DgvNxtCol, (DataGridViewColumn)ulDgvCol);
                DgvNxtCol++;

                ulDgvCol = new DataGridViewTextBoxColumn();
                ulDgvCol.Name = "se";
                ulDgvCol.DataPropertyName = "se";
                ulDgvCol.HeaderText = "税额";
                ulDgvCol.Visible = false;
                this.InvoProdListPrevDgv.Columns.Insert(DgvNxtCol, (DataGridViewColumn)ulDgvCol);
                InvoProdListPrevDgv.RowHeadersWidth = 80;

                InvoProdListPrevDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                InvoProdListPrevDgv.Columns[0].Width = 105;
                InvoProdListPrevDgv.Columns[3].Width = 68;
                InvoProdListPrevDgv.Columns[4].Width = 85;
                InvoProdListPrevDgv.Columns[5].Width = 95;
                InvoProdListPrevDgv.Columns[6].Width = 100;
                InvoProdListPrevDgv.Columns[7].Width = 75;
                InvoProdListPrevDgv.Columns[8].Width = 110;
                // Without sorting, grid row indexes stay in the DataTable's row order, which the
                // index arithmetic in the add and delete handlers relies on.
                for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
                {
                    InvoProdListPrevDgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            if (InvoProdListPrevDgv.Rows.Count > 0)
            {
                // A new row is refused while the last row still has an empty value in column 1;
                // the message gives the 1-based row number.
                if (string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[InvoProdListPrevDgv.Rows.Count - 1].Cells[1].Value.ToString().Trim()))
                {
                    MessageBoxEx.Show(this, "请正确填写第" + InvoProdListPrevDgv.Rows.Count + "行的商品名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            try
            {
                DataTable dt = InvoProdListPrevDgv.DataSource as DataTable;

                DataRow Drw = dt.NewRow();
                // Before anything is added, the row count is the index an appended row will get;
                // for example, with 4 rows the new row is index 4.
                int newRwIdx = dt.Rows.Count;
                //选择中了单行
                if (InvoProdListPrevDgv.SelectedRows.Count == 1)
                {
                    // With exactly one row selected, the new row is inserted directly below it;
                    // for example, selecting row 2 puts the new row at index 3.
                    int insRwIdx = InvoProdListPrevDgv.SelectedRows[0].Index + 1;
                    dt.Rows.InsertAt(Drw, insRwIdx);
                    newRwIdx = dt.Rows.IndexOf(Drw);
                }
                else
                {
                    // With no row or several rows selected, a fresh row is appended, so Drw stays
                    // unused and newRwIdx already points at the appended row.
                    dt.Rows.Add();
                }
                // Setting the same table again makes the grid show the inserted row before its
                // cells are styled.
                InvoProdListPrevDgv.DataSource = dt;
                try
                {
                    // The tax cell of the new grid row starts empty. A failure here is only
                    // logged, so the row is still added.
                    InvoProdListPrevDgv.Rows[newRwIdx].Cells["se"].Value = "";
                }
                catch (Exception errMsg)
                {
                    Console.WriteLine("增加行，税额赋值出错：" + errMsg.Message);
                }

                for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
                {
                    // White marks a row as error-free; ManulSaveTaxCodeTsmi_Click treats any other
                    // colour in column 8 as a problem.
                    InvoProdListPrevDgv.Rows[newRwIdx].Cells[i].Style.BackColor = Color.White;
                }
                InvoProdListPrevDgv.ClearSelection();
                // The grid scrolls to the last row even when the new row was inserted higher up.
                InvoProdListPrevDgv.FirstDisplayedScrollingRowIndex = InvoProdListPrevDgv.Rows.Count - 1;
                fInvoListRowChg = true;
            }
            catch (Exception errMsg)
            {
                MessageBoxEx.Show(this, "新行添加失败！\r\n" + errMsg.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        private void DeleInvoListRowBtn_Click(object sender, EventArgs e)
        {
            if (InvoProdListPrevDgv.SelectedRows.Count > 0)
            {
                decimal curRowSlv = 0.0M;
                decimal curRowHsje = 0.0M;
                decimal.TryParse(FpxeValTb.Text.Trim(), out curRowHsje);
                string chsfcse_tssj = SoftSelSlv_cb.Text.Trim();
                string curRowSlvStr = "";
                decimal curRowCalTaxAmnt = default(decimal);
                decimal curRowCalNoTaxAmnt = default(decimal);
                decimal curRowCalIncTaxAmnt = default(decimal);
                int deleRowIdx = 0;
                // Takes the indexes of the first and last entries in the selection collection,
                // whose order is not guaranteed, to find where row renumbering must start
                // afterwards.
                int MaxDeleRowIdx = InvoProdListPrevDgv.SelectedRows[InvoProdListPrevDgv.SelectedRows.Count - 1].Index;
                int MinDeleRowIdx = InvoProdListPrevDgv.SelectedRows[0].Index;
                int LastDeleRowIdx = 0;
                if (MaxDeleRowIdx > MinDeleRowIdx)
                {
                    // For a contiguous selection listed in rising order, for example 3, 4, 5, this
                    // gives 5 - 3 + 1 = 3, the lowest deleted index.
                    LastDeleRowIdx = MaxDeleRowIdx - InvoProdListPrevDgv.SelectedRows.Count + 1;
                }
                else
                {
                    // When the list runs in falling order, for example 5, 4, 3, the last entry
                    // already holds the lowest index, 3.
                    LastDeleRowIdx = MaxDeleRowIdx;
                }

                // Each pass deletes the first selected row, which also drops it from the
                // selection, so the loop ends once the selection is empty.
                while (InvoProdListPrevDgv.SelectedRows.Count > 0)
                {
                    deleRowIdx = InvoProdListPrevDgv.SelectedRows[0].Index;
                    curRowSlvStr = InvoProdListPrevDgv.Rows[deleRowIdx].Cells[7].Value.ToString().Trim();
                    // Rows marked tax-exempt, non-taxable or ordinary zero rate count as rate 0;
                    // any other text that fails to parse also yields 0 through TryParse.
                    if (!curRowSlvStr.Contains("免税") && !curRowSlvStr.Contains("不征税") && !curRowSlvStr.Contains("不征收") && !curRowSlvStr.Contains("普通零税率"))
                    {
                        decimal.TryParse(curRowSlvStr, out curRowSlv);
                    }
                    else
                    {
                        curRowSlv = 0.0M;
                    }
                    // The rate is applied as a fraction; for example, an exclusive amount of
                    // 100.00 at 0.13 gives tax 13.00 and an inclusive total of 113.00.
                    if (NoTaxImpExcelRb.Checked)//行金额不含税
                    {
                        decimal.TryParse(InvoProdListPrevDgv.Rows[deleRowIdx].Cells[6].Value.ToString().Trim(), out curRowCalNoTaxAmnt);
                        curRowCalNoTaxAmnt = Math.Round(curRowCalNoTaxAmnt, 2, MidpointRounding.AwayFromZero);
                        curRowCalTaxAmnt = Math.Round((curRowCalNoTaxAmnt * curRowSlv), 2, MidpointRounding.AwayFromZero);
                        InvoProdListPrevDgv.Rows[deleRowIdx].Cells["se"].Value = curRowCalTaxAmnt;
                        curRowCalIncTaxAmnt = curRowCalTaxAmnt + curRowCalNoTaxAmnt;//金额合计，含税金额
                    }
                    else
                    {
                        // For inclusive amounts the net value is worked back; for example, 113.00
                        // / 1.13 = 100.00, so the tax is 13.00. Taking the tax as the difference
                        // keeps net plus tax equal to the rounded inclusive amount.
                        decimal.TryParse(InvoProdListPrevDgv.Rows[deleRowIdx].Cells[6].Value.ToString().Trim(), out curRowCalIncTaxAmnt);
                        curRowCalIncTaxAmnt = Math.Round(curRowCalIncTaxAmnt, 2, MidpointRounding.AwayFromZero);
                        curRowCalNoTaxAmnt = Math.Round(curRowCalIncTaxAmnt / (1.00M + curRowSlv), 2, MidpointRounding.AwayFromZero);
                        curRowCalTaxAmnt = curRowCalIncTaxAmnt - curRowCalNoTaxAmnt;
                        InvoProdListPrevDgv.Rows[deleRowIdx].Cells["se"].Value = curRowCalTaxAmnt;
                    }

                    // The row's share is subtracted from all three running totals, which are shown
                    // again after the loop.
                    gTotalImpIncTaxAmnt -= curRowCalIncTaxAmnt;
                    gTotalImpTaxAmnt -= curRowCalTaxAmnt;
                    gTotalImpNoTaxAmnt -= curRowCalNoTaxAmnt;

                    InvoProdListPrevDgv.Rows.RemoveAt(InvoProdListPrevDgv.SelectedRows[0].Index);
                }
                // When the last row is gone, totals are zeroed exactly and the table is unbound,
                // so the next add builds a fresh one.
                if (InvoProdListPrevDgv.Rows.Count == 0)
                {
                    gTotalImpIncTaxAmnt = 0.0M;
                    gTotalImpTaxAmnt = 0.0M;
                    gTotalImpNoTaxAmnt =0.0M;
                    InHsHj_tb.Text = "0.00";
                    InBhsHj_tb.Text = "0.00";
                    InSeHj_tb.Text = "0.00";
                    InvoProdListPrevDgv.DataSource = null;
                    OpTipsLabTssl.Visible = false;
                }
                else
                {
                    InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString();
                    InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString();
                    InSeHj_tb.Text = gTotalImpTaxAmnt.ToString();
                    // Rows after the first deleted position have moved up, so their 1-based header
                    // numbers are rewritten from that index on.
                    for (int i = LastDeleRowIdx; i < InvoProdListPrevDgv.Rows.Count; i++)
                    {
                        InvoProdListPrevDgv.Rows[i].HeaderCell.Value = (i+1).ToString();
                    }
                }
                fInvoListRowChg = true;
            }
            else
            {
                MessageBoxEx.Show(this, "先选择需要删除的行！", "删除提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return;
        }
        
        private void StopChkListBtn_Click(object sender, EventArgs e)
        {
            // CancelAsync only requests a stop, and each worker must notice the request itself; it
            // throws when a worker does not support cancellation, which is why each call is
            // wrapped and any error ignored.
            if (CheckxcelListBgWorker != null)
            {
                try
                {
                    CheckxcelListBgWorker.CancelAsync();
                }
                catch
                { }
            }
            if (InputExcelListBgWorker != null)
            {
                try
                {
                    InputExcelListBgWorker.CancelAsync();
                }
                catch
                { }
            }
        }
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            // Floating controls placed over grid cells would no longer line up after a resize, so
            // they are hidden and any open tax code query window is closed.
            toolTip1.Hide(this);
            GoodsInfoDispLv.Visible = false;
            SlvSelCb.Visible = false;
            ProdCodeDgvCb.Visible = false;
            if (QueryProdTaxCodeForm != null && QueryProdTaxCodeForm.Visible == true)
            {
                QueryProdTaxCodeForm.Visible = false;
                QueryProdTaxCodeForm.Close();
            }
            // Both group boxes take 4/9 of the form width in integer arithmetic; for example, a
            // width of 900 gives 400.
            groupBox6.Width = groupBox2.Width = this.Width * 4 / 9;
        }
        private void fpqd_PreviewDGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!InvoProdListPrevDgv.Visible)
            {
                return;
            }
            // Only the rate column gets the overlay combo, sized to the cell's display rectangle
            // and preset to the cell's current value.
            if (e.ColumnIndex == 7)
            {
                // The combo's change flag is reset each time the overlay opens.
                fFpqdPreviewDgvSlvSelCbChg = false;
                //获取当前单元格实例
                DataGridViewCell cell = InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                Rectangle rect = InvoProdListPrevDgv.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);

                SlvSelCb.Location = rect.Location;
                SlvSelCb.Size = rect.Size;
                if (cell.Value != null)
                {
                    comfirmComboBoxValue(SlvSelCb, cell.Value.ToString().Trim());
                }
                SlvSelCb.Visible = true;
            }
            int DgvIdx = e.RowIndex;
            // CreateCells gives the backup row one cell per grid column; it must run before the
            // copy loop indexes them.
            DgvRowBak.CreateCells(InvoProdListPrevDgv);
            for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
            {
                DgvRowBak.Cells[i].Value = InvoProdListPrevDgv.Rows[DgvIdx].Cells[i].Value;
            }
            Console.WriteLine(DgvRowBak.Cells[6].Value);
            try
            {
                // The as string casts give null for any cell whose value is not a string, for
                // example a decimal tax written during deletion.
                InvoListPrevSlBak = InvoProdListPrevDgv.Rows[DgvIdx].Cells[4].Value as string;
                InvoListPrevDjBak = InvoProdListPrevDgv.Rows[DgvIdx].Cells[5].Value as string;
                InvoListPrevJeBak = InvoProdListPrevDgv.Rows[DgvIdx].Cells[6].Value as string;
                InvoListPrevSlvBak = InvoProdListPrevDgv.Rows[DgvIdx].Cells[7].Value as string;
                InvoListPrevTaxAmntBak = InvoProdListPrevDgv.Rows[DgvIdx].Cells["se"].Value as string;
                // When the "se" lookup yields nothing, the value is read from index 12, which in
                // the layout built by AddInvoListRowBtn_Click is that same column.
                if (string.IsNullOrEmpty(InvoListPrevTaxAmntBak))
                {
                    InvoListPrevTaxAmntBak = InvoProdListPrevDgv.Rows[DgvIdx].Cells[12].Value as string;
                }
                
                Console.WriteLine("InvoProdListPrevDgv.Rows[RowIndex].Cells[se].Value：" + InvoProdListPrevDgv.Rows[DgvIdx].Cells["se"].Value);
            }
            catch (Exception errMsg)
            {
                Console.WriteLine("获取编辑前的单元格值出错：" + errMsg.Message);
            }
            return;
        }
        //↑↑↑↑↑此前是开票清单预览界面有关函数↑↑↑↑↑


        private void SellerInfoDgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Writes the 1-based row number into the row header each time a row's state changes.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);//显示对一个的行号
        }

        /// <summary>
        /// 单元格信息更新相关函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomerDgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Stores the trimmed value from before the edit; the end-edit handler compares against
            // it so unchanged cells cause no database write.
            CustomerInfoDgvCellValBak = CustomerDgv.CurrentCell.Value.ToString().Trim();
            return;
        }
        private void CustomerDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int celIdx = CustomerDgv.CurrentCell.ColumnIndex;
            string recordId = CustomerDgv.CurrentRow.Cells["id"].Value.ToString().Trim();
            string fieldVal = CustomerDgv.CurrentCell.Value.ToString().Trim();
            // The grid column's Name is used as the field name in table "gfxx", and the row is
            // found by its "id" cell; any error is swallowed, so a failed save leaves only the
            // grid changed.
            if (CustomerInfoDgvCellValBak != fieldVal)
            {
                try
                {
                    SQLiteUtil.SliteMultItems[] UpItems = new SQLiteUtil.SliteMultItems[1];
                    UpItems[0] = new SQLiteUtil.SliteMultItems();
                    UpItems[0].name = CustomerDgv.Columns[celIdx].Name;
                    UpItems[0].val = fieldVal;
                    if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx", "id", recordId, UpItems))
                    {
                        Console.WriteLine("自动保存成功");
                    }
                }
                catch
                {
                }
            }
            return;
        }

        private void SellerInfoDgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            SellerInfoDgvCellValBak = SellerInfoDgv.CurrentCell.Value.ToString().Trim();
            return;
        }
        private void SellerInfoDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int celIdx = SellerInfoDgv.CurrentCell.ColumnIndex;
            string recordId = SellerInfoDgv.CurrentRow.Cells["id"].Value.ToString().Trim();
            string fieldVal = SellerInfoDgv.CurrentCell.Value.ToString().Trim();
            // Saves to table "xfxx" by the same name-and-id rule as the customer grid.
            if (SellerInfoDgvCellValBak != fieldVal)
            {
                try
                {
                    SQLiteUtil.SliteMultItems[] UpItems = new SQLiteUtil.SliteMultItems[1];
                    UpItems[0] = new SQLiteUtil.SliteMultItems();
                    UpItems[0].name = SellerInfoDgv.Columns[celIdx].Name;
                    UpItems[0].val = fieldVal;
                    if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "xfxx", "id", recordId, UpItems))
                    {
                        // After a successful save, the seller name list is rebuilt with a blank
                        // first entry followed by column 1 of every seller record.
                        xfmcOuputTb.Items.Clear();
                        xfmcOuputTb.Items.Add("");
                        DataTable dt = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "xfxx");
                        if (dt != null)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                xfmcOuputTb.Items.Add(dt.Rows[i][1].ToString());
                            }
                        }
                        xfmcOuputTb.Text = "";
                        this.xfmcOuputTb.Refresh();
                        // The displayed seller fields are cleared so no values from the record as
                        // it was before the edit remain on screen.
                        SellerTaxNoOutputTb.Text = "";
                        SellerAddrTelOutputTb.Text = "";
                        SellerBakAcctOutputTb.Text = "";                        
                        skr_output_tb.Text = "";
                        fhr_output_tb.Text = "";
                        kpr_output_tb.Text = "";
                    }
                }
                catch
                {
                }
            }
            return;
        }

        private void ProdCodeDgvCb_Leave(object sender, EventArgs e)
        {
            ProdCodeDgvCb.Visible = false;
        }
        private void BuyerInfoDispListBox_Leave(object sender, EventArgs e)
        {
            Control ActCtl = this.ActiveControl;
            Console.WriteLine(ActCtl.Name);
            // The buyer list stays open when focus moves to gfmc_output_cb, so picking from that
            // combo does not hide it.
            if (ActCtl.Name != gfmc_output_cb.Name)
            {
                BuyerInfoDispListBox.Visible = false;
            }
        }
        private void bmgl_spmc_tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same query as the button; the handlers are called with null
                // sender and args.
                QryProdTaxCodeBtn_Click(null, null);
            }         
        }
    
        private void gfxxgl_gfjp_tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                gfxxgl_cx_btm_Click(null, null);
            }
        }

        private void xsfmcTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QrySellerInfoBtn_Click(null, null);
            }
        }
        private void QQPb_Click(object sender, EventArgs e)
        {
            // Opens the contact link with the shell's default handler; if no handler starts, the
            // error text is shown.
            string filePath = "http://wpa.qq.com/msgrd?v=3&uin=10000001&site=qq&menu=yes";

            try
            {
                System.Diagnostics.Process.Start(filePath);
            }
            catch (Exception err)
            {
                MessageBox.Show("QQ启动失败，请手工添加QQ！\r\n" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void QQ2Pb_Click(object sender, EventArgs e)
        {
            // Same as the first contact link, with a different target.
            string filePath = "http://wpa.qq.com/msgrd?v=3&uin=10000002&site=qq&menu=yes";

            try
            {
                System.Diagnostics.Process.Start(filePath);
            }
            catch (Exception err)
            {
                MessageBox.Show("QQ启动失败，请手工添加QQ！\r\n" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void 复制没有编码的商品名称ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> NoTaxCodeProdNameLists = new List<string>();
            for (int i = 0; i < InvoProdListPrevDgv.RowCount; i++)
            {
                // Collects the column 1 names of rows whose column 8 code is empty, skipping names
                // already in the list.
                if (string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString().Trim()) && !NoTaxCodeProdNameLists.Contains(InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString()))
                {
                    NoTaxCodeProdNameLists.Add(InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim());
                }
            }
            if (NoTaxCodeProdNameLists.Count > 0)
            {
                try
                {
                    // The names are joined with CRLF, one per line, so they can be pasted as a
                    // column.
                    Clipboard.SetDataObject(string.Join("\r\n", NoTaxCodeProdNameLists.ToArray()));
                    MessageBoxEx.Show(this, "复制成功！\r\n可在开票软件批量新增商品的输入框中粘贴或者Excel中粘贴！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception err)
                {
                    MessageBoxEx.Show(this, "复制失败！\r\n" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                MessageBoxEx.Show(this, "未找到匹配编码失败的商品行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void linkLabel_MouseEnter(object sender, EventArgs e)
        {
            // Shared by several link labels: sender is cast to LinkLabel, and the colour shifts on
            // hover and returns to blue on leave.
            LinkLabel l = (LinkLabel)sender;
            l.LinkColor = System.Drawing.Color.DeepPink;
        }
        private void linkLabel_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel l = (LinkLabel)sender;
            l.LinkColor = System.Drawing.Color.Blue;
        }
        private void linkLabel7_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed web page; if it cannot start, the error is shown in a plain message
            // box.
            string filePath = "https://bmjc.jss.com.cn/Contents/smartCode/web/index.html#/batch";

            try
            {
                System.Diagnostics.Process.Start(filePath);
            }
            catch (Exception err)
            {
                MessageBox.Show("链接打开失败！\r\n" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void TipsLabel_MouseEnter(object sender, EventArgs e)
        {
            // The scrolling tips pause while the pointer is over the label and resume when it
            // leaves.
            TipsScrollTimer.Stop();
        }
        private void TipsLabel_MouseLeave(object sender, EventArgs e)
        {
            TipsScrollTimer.Start();
        }
    }
}
