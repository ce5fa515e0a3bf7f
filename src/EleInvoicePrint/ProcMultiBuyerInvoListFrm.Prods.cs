/*
 * Manages the product tax-code tab of the form: paged queries of the local SQLite table "spbm",
 * adding one product, batch changes to rate and preference fields, deleting rows, inline cell
 * edits, and file import and export. A query first asks QryRecProc for the row count, then for one
 * page; the page links and combo boxes reuse RecQryPara (current page, rows per page, totals) to
 * work out each page's offset. Every handler that changes the table reloads the whole table into
 * GoodsInfoDatTab afterwards and ignores errors from that reload. Typed lookups are delayed by
 * timers that share the QryProdTaxCodeDelay tick counter and open one shared QueryProdTaxCodeForm
 * popup. Imports run on a BackgroundWorker that is created for each import and disposed when it
 * completes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Loading;
using MessageBoxExHelper;
using SQLiteUtil;
using Utility;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 商品编码页：商品税收分类编码的查询、分页、添加、表格修改（税收分类编码查询）、删除、导入和导出
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 查询商品和服务税收分类编码和税编
        /// </summary>
        private void QryProdTaxCodeBtn_Click(object sender, EventArgs e)
        {
            if (ProdTaxCodeDgv.DataSource != null)
            {
                ProdTaxCodeDgv.DataSource = null;
            }
            // All three page links start disabled because the view always opens on page 0; only
            // Next is turned back on below, and only when there is more than one page.
            NextPageLk.Enabled = HomePageLk.Enabled = PrevPageLk.Enabled = false;

            RecQryPara.TotalRecPages = 0;
            RecQryPara.CurDispPage = 0;
            // This first call only counts matching rows and leaves the grid alone; the second call
            // below fills the grid with the first page.
            RecQryPara.TotalRecCnt = QryRecProc(true);
            if (RecQryPara.TotalRecCnt > 0)
            {
                //第一步： 将数据总页数 赋值给 page label
                RecQryPara.TotalRecPages = RecQryPara.TotalRecCnt / RecQryPara.DispRecCntPerPage +
                             (RecQryPara.TotalRecCnt % RecQryPara.DispRecCntPerPage == 0 ? 0 : 1);
                // The line above rounds the page count up. For example, 125 rows at 50 per page
                // gives 125 / 50 = 2 full pages, plus 1 for the remaining 25 rows, so 3 pages.
                if (RecQryPara.TotalRecPages > 1)
                {
                    NextPageLk.Enabled = true;
                }

                //查询记录 第一页
                RecQryPara.CurDispPage = 0;
                // Loads rows 0 to DispRecCntPerPage - 1. The return value is ignored here because
                // the total is already known.
                QryRecProc(false, 0, RecQryPara.DispRecCntPerPage);

                // 填充当前显示的 页码数
                CurPageIndexCb.Items.Clear();
                // The page combo shows 1-based numbers, but its SelectedIndex stays 0-based and
                // equal to CurDispPage, so the paging handlers use SelectedIndex directly as the
                // page number.
                for (int PageIndex = 0; PageIndex < RecQryPara.TotalRecPages; PageIndex++)
                {
                    CurPageIndexCb.Items.Add(PageIndex + 1);
                }

                //设置当前每页显示调集
                if (RecQryPara.DispRecCntPerPage == 0)
                {
                    DispRecCntPerPageCb.SelectedIndex = 0;
                }
                else
                {
                    DispRecCntPerPageCb.Text = RecQryPara.DispRecCntPerPage.ToString();
                }
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
                // fires only on user picks, so no second page query starts here.
                CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;

                TotalInvoRecPagesLab.Text = "页，共" + RecQryPara.TotalRecPages + "页";
                TotalInvoRecCntLab.Text = "共计" + RecQryPara.TotalRecCnt + "条记录";

                QryInvoResDispDgvOpPanel.Visible = true;
                ProdTaxCodeOpTipsLab.Visible = false;
            }
            else 
            {
                // Reached when the count is zero or less. The grid is emptied so no old rows stay
                // on screen, and the paging panel is hidden.
                QryInvoResDispDgvOpPanel.Visible = false;
                ProdTaxCodeOpTipsLab.Visible = true;

                ProdTaxCodeDgv.DataSource = null;
                // The chained assignment sets RowCount to 0 first and then ColumnCount to 0,
                // removing the columns left from the last bound result.
                ProdTaxCodeDgv.ColumnCount = ProdTaxCodeDgv.RowCount = 0;
                QryInvoResDispDgvOpPanel.Visible = false;

                OpTipsLabTssl.Text = "未查到匹配数据";
                MessageBox.Show("未查询到匹配的记录！", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 连续查询count和 query
        /// </summary>
        private int QryRecProc(bool fQryRecCnt, int startIndex = 0, int QryCnt = 0)
        {
            //变量初始化
            decimal slv = 0;

            // The rate combo text ends in a percent sign. The last character is cut off and the
            // rest is parsed and divided by 100, so "13%" becomes 0.13. Text that does not parse
            // leaves slv at 0.
            if (bmglSlvCb.Text != "")
            {
                decimal.TryParse(bmglSlvCb.Text.Substring(0, bmglSlvCb.Text.Length - 1), out slv);
                slv = slv / 100;
            }
            System.Data.DataTable resDbRecTab = new System.Data.DataTable();
            // Eight filter conditions on spbm columns. Name, model, preference flag, preference
            // type and zero-rate type are flagged for fuzzy matching; code, rate and class name
            // are flagged for exact matching.
            SQLiteUtil.SliteMultItems[] qryConds = new SQLiteUtil.SliteMultItems[8];
            for (int i = 0; i < qryConds.Length; i++)
            {
                qryConds[i] = new SQLiteUtil.SliteMultItems();

            }
            qryConds[0].name = "spmc";
            // A single quote becomes two backticks, the same encoding that AddProdTaxCodeBtn_Click
            // stores. This lets typed names match stored ones, and CellFormatting turns the
            // backticks back into quotes on screen.
            qryConds[0].val = bmgl_spmc_tb.Text.Trim().Replace("'", "``");
            qryConds[0].fFuzzyQuery = true;

            qryConds[1].name = "ggxh";
            qryConds[1].val = bmgl_spgg_tb.Text.Trim().Replace("'", "``");
            qryConds[1].fFuzzyQuery = true;

            qryConds[2].name = "ssbm";
            qryConds[2].val = bmgl_spbm_tb.Text.Trim();
            qryConds[2].fFuzzyQuery = false;

            qryConds[3].name = "slv";
            // With no rate chosen, an empty string is passed rather than "0"; otherwise it is the
            // divided value, for example "0.13" for "13%".
            qryConds[3].val = bmglSlvCb.Text == "" ? "" : slv.ToString();
            qryConds[3].fFuzzyQuery = false;

            qryConds[4].name = "ssflmc";
            qryConds[4].val = BmglTaxClassNameTb.Text.Trim();
            qryConds[4].fFuzzyQuery = false;

            qryConds[5].name = "sfxsyhzc";
            qryConds[5].val = SpxxSfsyyhzcComb.Text.Trim();
            qryConds[5].fFuzzyQuery = true;

            qryConds[6].name = "yhzclx";
            qryConds[6].val = SpxxYhzclxCb.Text.Trim();
            qryConds[6].fFuzzyQuery = true;

            qryConds[7].name = "lslbs";
            qryConds[7].val = SpxxLsllxComb.Text.Trim();
            qryConds[7].fFuzzyQuery = true;

            // In count mode the helper's row count is returned as is, and nothing on screen
            // changes.
            if (fQryRecCnt)
            {
                return SQLiteUtil.SQLiteHelper.QryTabRecCnt(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", qryConds);
            }
            else
            {

                // Page mode asks for QryCnt rows starting at row offset startIndex with the same
                // eight conditions. For example, page index 2 at 50 rows per page starts at 100.
                resDbRecTab = SQLiteUtil.SQLiteHelper.MultCondGetRecBtnTimeByPage(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", startIndex, QryCnt, qryConds);
                //呼叫公共函数 展示用户资源请求的结果
                if (resDbRecTab != null && resDbRecTab.Rows.Count > 0)
                {
                    //第一步 DataSource查询的记录
                    ProdTaxCodeDgv.DataSource = resDbRecTab.DefaultView;

                    //设置表格显示不闪烁
                    UtilityHeper.SetDgvDispNoFlash(ref ProdTaxCodeDgv);

                    //第二部设置defaut_rows_header
                    bool fConfOp = false;
                    // Checks that the result has an ssflmc column, found either in the grid header
                    // text or in the DataTable column name. If none is found, the grid is cleared
                    // and -1 is returned.
                    for (int i = 0; i < ProdTaxCodeDgv.ColumnCount; i++)
                    {
                        if (ProdTaxCodeDgv.Columns[i].HeaderText.Contains("ssflmc") ||
                            resDbRecTab.Columns[i].ColumnName.Contains("ssflmc"))
                        {
                            fConfOp = true;
                        }
                        // Every column is made non-sortable, so clicking a header cannot reorder
                        // the rows of the current page.
                        ProdTaxCodeDgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//设置growColumn可否被排序
                    }
                    if (!fConfOp)
                    {
                        ProdTaxCodeDgv.DataSource = null;
                        
                        MessageBoxEx.Show(this, "查询出错", "导入提示",
                                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return -1;
                    }

                    ProdTaxCodeDgv.RowHeadersWidth = 60;
                    // The columns below are looked up by name, so the spbm result must contain id,
                    // spmc, ggxh, ssbm, ssflmc, slv, sfxsyhzc and yhzclx for the indexer to find
                    // them.
                    ProdTaxCodeDgv.Columns["id"].Visible = false;
                    ProdTaxCodeDgv.Columns["spmc"].HeaderText = "商品名称";
                    ProdTaxCodeDgv.Columns["ggxh"].HeaderText = "规格型号";
                    ProdTaxCodeDgv.Columns["ssbm"].HeaderText = "税收编码";
                    ProdTaxCodeDgv.Columns["ssflmc"].HeaderText = "税收分类名称";
                    ProdTaxCodeDgv.Columns["slv"].HeaderText = "税率";                   
                    ProdTaxCodeDgv.Columns["sfxsyhzc"].HeaderText = "是否享受优惠政策";
                    ProdTaxCodeDgv.Columns["yhzclx"].HeaderText = "优惠政策类型";

                    //该列 在旧版本 导入(开票助手导出)读取缺失列 因此会产生异常 
                    if (ProdTaxCodeDgv.Columns.Contains("lslbs"))
                    {
                        ProdTaxCodeDgv.Columns["lslbs"].HeaderText = "零税率类型";
                    }

                    // Rows size to their visible cells and the columns fill the grid width.
                    ProdTaxCodeDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                    ProdTaxCodeDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    ProdTaxCodeDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                    // Returns only the number of rows on this page, not the total number of
                    // matches.
                    return resDbRecTab.Rows.Count;
                }
                else
                {
                    // Zero is returned for a null or empty page result, and the grid keeps
                    // whatever it showed before.
                    return 0;
                }
            }

        }

        /// <summary>
        /// Moves forward one page. The offset is CurDispPage * DispRecCntPerPage, so going from
        /// page index 1 to 2 at 50 rows per page loads rows starting at 100.
        /// </summary>
        private void NextPageLk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HomePageLk.Enabled = true;
            PrevPageLk.Enabled = true;

            RecQryPara.CurDispPage++;
            CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;

            // Next is disabled on the last index, TotalRecPages - 1. With 3 pages that is index 2.
            if (RecQryPara.CurDispPage >= RecQryPara.TotalRecPages - 1)
            {
                NextPageLk.Enabled = false;
            }
            QryRecProc(false, RecQryPara.CurDispPage * RecQryPara.DispRecCntPerPage,
                RecQryPara.DispRecCntPerPage);
        }

        /// <summary>
        /// Moves back one page. Home and Prev are disabled once index 0 is reached, and Next is
        /// always enabled again because a later page now exists.
        /// </summary>
        private void PrevPageLk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NextPageLk.Enabled = true;
            RecQryPara.CurDispPage--;
            CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;
            if (RecQryPara.CurDispPage == 0)
            {
                HomePageLk.Enabled = false;
                PrevPageLk.Enabled = false;
            }
            QryRecProc(false, RecQryPara.CurDispPage * RecQryPara.DispRecCntPerPage,
                RecQryPara.DispRecCntPerPage);
        }

        /// <summary>
        /// Jumps to page 0 with offset 0 and sets the link states to match the first page.
        /// </summary>
        private void HomePageLk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HomePageLk.Enabled = false;
            PrevPageLk.Enabled = false;
            NextPageLk.Enabled = true;
            RecQryPara.CurDispPage = 0;
            CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;
            QryRecProc(false, 0, RecQryPara.DispRecCntPerPage);
        }

        /// <summary>
        /// Handles a page picked by the user from the combo. The link states follow the position:
        /// with 3 pages, picking index 2 disables Next and enables Home and Prev.
        /// </summary>
        private void CurPageIndexCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (CurPageIndexCb.SelectedIndex == RecQryPara.TotalRecPages - 1)
            {
                NextPageLk.Enabled = false;
            }
            else
            {
                NextPageLk.Enabled = true;
            }
            if (CurPageIndexCb.SelectedIndex > 0)
            {
                HomePageLk.Enabled = true;
                PrevPageLk.Enabled = true;
            }
            else
            {
                HomePageLk.Enabled = false;
                PrevPageLk.Enabled = false;
            }
            RecQryPara.CurDispPage = CurPageIndexCb.SelectedIndex;
            QryRecProc(false, RecQryPara.CurDispPage * RecQryPara.DispRecCntPerPage,
                RecQryPara.DispRecCntPerPage);
        }

        private void DispRecCntPerPageCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // If the per-page text does not parse, the count falls back to 50 so the division
            // below never divides by zero from this path.
            if (!int.TryParse(DispRecCntPerPageCb.Text, out RecQryPara.DispRecCntPerPage))
            {
                RecQryPara.DispRecCntPerPage = 50; //Default display rec item counts
            }
            // Example: 125 rows change from 50 per page (3 pages) to 100 per page, giving 125 /
            // 100 = 1 plus 1 for the remainder, so 2 pages.
            int newTotalRecPages = RecQryPara.TotalRecCnt / RecQryPara.DispRecCntPerPage +
             (RecQryPara.TotalRecCnt % RecQryPara.DispRecCntPerPage == 0 ? 0 : 1);

            // Only when the page count changes is the combo's selected index written to the config
            // XML and the page list rebuilt from index 0. When it does not change, the list and
            // CurDispPage are kept as they are.
            if (newTotalRecPages != RecQryPara.TotalRecPages)
            {
                //update 当前选择 每页 还是 50条 默认
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DispRecCntPerPage", DispRecCntPerPageCb.SelectedIndex.ToString());
                
                //旧值赋新
                RecQryPara.TotalRecPages = newTotalRecPages;

                //控制 页标控制
                if (RecQryPara.TotalRecPages > 1)
                {
                    NextPageLk.Enabled = true;
                }
                else
                {
                    NextPageLk.Enabled = PrevPageLk.Enabled = HomePageLk.Enabled = false;
                }
                TotalInvoRecPagesLab.Text = "页，共" + RecQryPara.TotalRecPages + "页";
                // 填充当前显示的 页码数
                CurPageIndexCb.Items.Clear();
                for (int PageIndex = 0; PageIndex < RecQryPara.TotalRecPages; PageIndex++)
                {
                    CurPageIndexCb.Items.Add(PageIndex + 1);
                }
                CurPageIndexCb.SelectedIndex = 0;
                RecQryPara.CurDispPage = 0;
                PrevPageLk.Enabled = HomePageLk.Enabled = false;
            }
            // Either way, the grid reloads from offset 0 with the new page size.
            QryRecProc(false, 0, RecQryPara.DispRecCntPerPage);
        }

        /// <summary>
        /// Clears every filter control, including the rate combo's free text, and unbinds the grid.
        /// </summary>
        private void ClearProdTaxCodeQryRes_Click(object sender, EventArgs e)
        {
            bmgl_spgg_tb.Clear();

            bmgl_spbm_tb.Clear();
            bmgl_spmc_tb.Clear();

            bmglSlvCb.SelectedIndex = -1;
            bmglSlvCb.Text = "";
            BmglTaxClassNameTb.Clear();

            SpxxLsllxComb.SelectedIndex = -1;
            SpxxSfsyyhzcComb.SelectedIndex = -1;
            SpxxYhzclxCb.SelectedIndex = -1;

            if (ProdTaxCodeDgv.DataSource != null)
            {
                ProdTaxCodeDgv.DataSource = null;
            }


            // Unbinding above raises DataSourceChanged, which shows this tips label. Hiding it
            // here afterwards leaves both the label and the paging panel hidden.
            ProdTaxCodeOpTipsLab.Visible = false;
            QryInvoResDispDgvOpPanel.Visible = false;
        }

        // 删除数据库中全部商品税收分类编码库
        private void DelAllProdCodeBtn_Click(object sender, EventArgs e)
        {
            // Asks for confirmation before removing every row of spbm; only Yes goes on.
            if (MessageBoxEx.Show(this, "即将删除数据库中全部商品税收分类编码数据！\r\n如果删除单行商品请查询后选择该行商品鼠标右击删除即可！\r\n全部删除后无法恢复，确定执行？", "删除提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if(SQLiteUtil.SQLiteHelper.SliteMultDelTabAllRecResetId(SQLiteHelper.SysConfDbFullName, "spbm"))
                {
                    // On success the in-memory product table is set to null rather than reloaded,
                    // because the table is now empty.
                    GoodsInfoDatTab = null;
                    MessageBoxEx.Show(this, "删除成功", "删除提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBoxEx.Show(this, "删除失败", "删除提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The grid is cleared and the tips shown whether or not the delete succeeded.
                ProdTaxCodeDgv.DataSource = null;
                ProdTaxCodeOpTipsLab.Visible = true;
                QryInvoResDispDgvOpPanel.Visible = false;
            }
        }

        /// <summary>
        /// Deletes the selected grid rows from spbm one at a time by their id.
        /// </summary>
        private void ProdTaxCodeDelTsmi_Click(object sender, EventArgs e)
        {

            // Needs at least one selected row and a current cell before asking for confirmation.
            if (ProdTaxCodeDgv.SelectedRows.Count == 0 || ProdTaxCodeDgv.CurrentCell == null)
            {
                MessageBoxEx.Show(this, "请选中需要删除的行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }

            int DelRowsCnt = 0;
            bool fRes;      //查询结果
            //开始删除表格中的数据
            SliteMultItems[] item = new SliteMultItems[1];
            for (int i = 0; i < item.Length; i++)
            {
                item[i] = new SliteMultItems();
                item[i].fFuzzyQuery = false;
            }
            item[0].name = "id";
            // The progress bar runs from 0 to the number of selected rows and moves one step per
            // row attempted.
            ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Maximum = ProdTaxCodeDgv.SelectedRows.Count;
            ProcSetpTspb.Visible = true;
            // Invoke called from the UI thread runs the loop at once on that same thread, so it
            // finishes before the code below runs.
            this.Invoke(new Action(() =>
            {
                // Each pass handles SelectedRows[0]. A deleted row is removed from the grid and a
                // failed one is deselected, so the selection shrinks every pass and the loop ends.
                // For example, 3 selected rows with 1 failure make 3 passes and DelRowsCnt ends at
                // 2.
                while (ProdTaxCodeDgv.SelectedRows.Count > 0)
                {
                    // Cell 0 is read as the row id, so id must be the first column of the result.
                    item[0].val = ProdTaxCodeDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
                    fRes = SQLiteUtil.SQLiteHelper.SliteMultCondDelTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName,
                        "spbm", item);
                    if (fRes == true)
                    {
                        ProdTaxCodeDgv.Rows.RemoveAt(ProdTaxCodeDgv.SelectedRows[0].Index);
                        DelRowsCnt++;
                    }
                    else
                    {
                        ProdTaxCodeDgv.SelectedRows[0].Selected = false;
                    }
                    ProcSetpTspb.Value++;
                }
            })
           );
            try
            {
                // Reloads the in-memory product table; a failed reload is swallowed so the result
                // message still appears.
                GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch
            {

            }
            ProcSetpTspb.Visible = false;
            MessageBoxEx.Show(this, "成功删除" + DelRowsCnt + "条商品编码！", "删除提示",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Applies the rate, preference flag, preference type and zero-rate type chosen in the
        /// filter combos to every selected row.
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
            // A preference flag of "是" needs a preference type, the same rule that
            // AddProdTaxCodeBtn_Click enforces.
            if (SpxxSfsyyhzcComb.Text == "是" && SpxxYhzclxCb.Text == "")
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请指定优惠政策类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Builds the confirmation text, showing "空" for each empty field so the user sees
            // which values will be blanked.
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
            Int32 ChgCt = 0;// 实际更新成功记录数
            ProcSetpTspb.Maximum = ProdTaxCodeDgv.SelectedRows.Count;
            ProcSetpTspb.Minimum = ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
            // The four columns written for each changed row; their values are filled in inside the
            // loop.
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
            // The same percent parsing as in QryRecProc, so "9%" is stored as 0.09.
            if (bmglSlvCb.Text != "")
            {
                decimal.TryParse(bmglSlvCb.Text.Substring(0, bmglSlvCb.Text.Length - 1), out slvVal);
                slvVal = slvVal / 100;
            }
            // Uses index-based access, because this loop does not change the selection.
            for (Int32 i = 0; i < ProdTaxCodeDgv.SelectedRows.Count; i++) // 循环修改为指定税率
            {
                System.Threading.Thread.Sleep(1);
                ProcSetpTspb.Value = (i + 1);
                // Cells 5 to 8 are compared by position with the new rate, preference flag,
                // preference type and zero-rate type, so those positions must match the column
                // order of the spbm result. A row whose four values already match is skipped and
                // not counted.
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
                    // Updates by row id. Only after the database write succeeds are the grid cells
                    // set to the new values, so the screen matches without a new query.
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
            // Reloads the in-memory table only when at least one row changed. If all selected rows
            // already matched, the user sees "没有需要更新的商品".
            if (ChgCt > 0)
            {
                // 把内存中保存的商品变量也更新一下
                try
                {
                    GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
                }
                catch (Exception)
                { }
                MessageBoxExHelper.MessageBoxEx.Show(this, "成功更新" + (ChgCt).ToString() + "条商品的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBoxExHelper.MessageBoxEx.Show(this, "没有需要更新的商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Adds one product built from the filter inputs, after checking name, rate, zero-rate
        /// type, preference type and code.
        /// </summary>
        private void AddProdTaxCodeBtn_Click(object sender, EventArgs e)
        {
            if (bmgl_spmc_tb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "商品名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bmgl_spmc_tb.Focus();
                return;
            }
            decimal lslv = new decimal(0);
            if (bmglSlvCb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请选择正确的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bmglSlvCb.Focus();
                return;
            }

            // A rate of exactly "0%" needs a zero-rate type chosen.
            if (bmglSlvCb.Text.Trim().Equals("0%") && this.SpxxLsllxComb.Text == "")
            {
                MessageBoxEx.Show(this, "请选择合适的零税率类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SpxxLsllxComb.Focus();
                return;
            }

            // "13%" is parsed to 13 and divided by 100 to store 0.13.
            decimal.TryParse(bmglSlvCb.Text.Substring(0, bmglSlvCb.Text.Length - 1), out lslv);
            lslv = lslv / 100;
            //"是享受优惠政策"，但没有选择优惠政策类型的情况
            if (SpxxSfsyyhzcComb.Text.Equals("是") && SpxxYhzclxCb.Text.Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请指定“优惠政策类型”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SpxxYhzclxCb.Focus();
                return;
            }

            // An empty code only asks for confirmation; choosing Cancel stops the add and focuses
            // the code box.
            if (bmgl_spbm_tb.Text.Trim().Equals(string.Empty) &&
                MessageBoxEx.Show(this, "软件检测到“商品编码”为空！\r\n是否继续添加？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                bmgl_spbm_tb.Focus();
                return;
            }

            SliteMultItems[] args = new SliteMultItems[8];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = new SliteMultItems();
            }

            // Duplicate check on the exact encoded name plus model. Two products may share a name
            // only if their models differ.
            SliteMultItems[] whereConditionVal = new SliteMultItems[2];
            whereConditionVal[0] = new SliteMultItems();
            whereConditionVal[0].name = "spmc";
            whereConditionVal[0].val = bmgl_spmc_tb.Text.Trim().Replace("'", "``");
            whereConditionVal[0].fFuzzyQuery = false;
            whereConditionVal[1] = new SliteMultItems();
            whereConditionVal[1].name = "ggxh";
            whereConditionVal[1].val = bmgl_spgg_tb.Text.Trim().Replace("'", "``");
            whereConditionVal[1].fFuzzyQuery = false;

            DataTable tab = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.SysConfDbFullName, "spbm", whereConditionVal);
            if (tab != null && tab.Rows.Count > 0)
            {
                MessageBoxEx.Show(this, "添加失败！\r\n该商品名称和规格型号已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tab.Dispose();
                return;
            }

            string ssflmc = "";
            SliteMultItems searchConditionVal = new SliteMultItems();
            searchConditionVal.name = "spbm";
            // The code is padded on the right with zeros to 19 characters before it is looked up
            // in the tax-code database. For example, "1010101" becomes 1010101 followed by twelve
            // zeros.
            searchConditionVal.val = bmgl_spbm_tb.Text.Trim().PadRight(19, '0');

            DataTable spsmtab = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", new SliteMultItems[] { searchConditionVal });
            if (spsmtab != null && spsmtab.Rows.Count > 0)
            {
                // Column 2 of the first matching row is taken as the class name stored in ssflmc.
                ssflmc = spsmtab.Rows[0][2].ToString();
            }
            else
            {
                // A code with no match is stored with the class name "***", the same marker that
                // timer12_Tick puts in the name box.
                ssflmc = "***";
            }

            args[0].name = "spmc";
            args[0].val = bmgl_spmc_tb.Text.Trim().Replace("'", "``");
            args[1].name = "ggxh";
            args[1].val = bmgl_spgg_tb.Text.Trim().Replace("'", "``");
            args[2].name = "ssbm";
            args[2].val = bmgl_spbm_tb.Text.Trim();
            args[3].name = "ssflmc";
            args[3].val = ssflmc;
            args[4].name = "slv";
            args[4].val = lslv.ToString();
            args[5].name = "sfxsyhzc";
            args[5].val = SpxxSfsyyhzcComb.Text.Trim();
            args[6].name = "yhzclx";
            args[6].val = SpxxYhzclxCb.Text.Trim();
            args[7].name = "lslbs";
            args[7].val = SpxxLsllxComb.Text;


            // After a successful insert, the in-memory product table is reloaded and any reload
            // error is swallowed.
            if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "spbm", args))
            {
                try
                {
                    //更新全局表格
                    GoodsInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
                }
                catch
                {
                }
                MessageBoxEx.Show(this, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBoxEx.Show(this, "添加失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows format hints, lets the user pick one .txt, .xls, .xlsx or .xml file, and hands it
        /// to the background import.
        /// </summary>
        private void ImportProdsCodeBtn_Click(object sender, EventArgs e)
        {

            MessageBoxEx.Show(this, "航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\nExcel格式导入时，请按照指定格式准备商品编码文件！", "导入提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            string prodCodeFile = string.Empty;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "请选择导入文件";
            openFileDialog1.Filter = "商品编码文件|*.txt;*.xls;*.xlsx;*.xml";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                prodCodeFile = openFileDialog1.FileName;
                openFileDialog1.Dispose();
            }
            else
            {
                //用户停止选择
                openFileDialog1.Dispose();
                // On cancel the import tips are reset and the method returns without starting a
                // worker.
                StopUserProdCodeOpeTis();
                openFileDialog1.Dispose();
                return;
            }
            StartImpProdCodeFileBkw(prodCodeFile);
        }

        /// <summary>
        /// Starts an import unless one is still running; DragDrop uses the same entry point.
        /// </summary>
        private void StartImpProdCodeFileBkw(string prodCodeFile)
        {
            if (InputUserProdCodeBgWorker != null && InputUserProdCodeBgWorker.IsBusy)
            {
                MessageBoxEx.Show(this, "正在导入数据！\r\n请稍后再试！", "导入提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Turns off the WinForms cross-thread check for the whole process, because
            // InputUserProdCodeFile receives form controls and runs on the worker thread.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            // A fresh worker is built for every import; InputUserProdCodeCompleted disposes it and
            // sets the field back to null.
            InputUserProdCodeBgWorker = new System.ComponentModel.BackgroundWorker();
            if (!InputUserProdCodeBgWorker.IsBusy)
            {
                ImportProdsCodeBtn.Enabled = false;
                InputUserProdCodeBgWorker.WorkerSupportsCancellation = true;
                InputUserProdCodeBgWorker.WorkerReportsProgress = true;

                // The file path reaches the worker as e.Argument through RunWorkerAsync. The
                // worker itself is passed along so the import can report progress and check for
                // cancellation.
                InputUserProdCodeBgWorker.DoWork += (o, e) => InputUserProdCodeFile(this, OverWriteRepeateProdCb, ProcSetpTspb, UserProdCodeOpTips, (BackgroundWorker)o, e);
                // ProgressChanged and RunWorkerCompleted run on the UI thread, because the worker
                // is created and started from the UI thread.
                InputUserProdCodeBgWorker.ProgressChanged += new ProgressChangedEventHandler(InputUserProdCodeProgressChanged);
                InputUserProdCodeBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                   InputUserProdCodeCompleted);
                InputUserProdCodeBgWorker.RunWorkerAsync(prodCodeFile);
            }
        }

        /// <summary>
        /// </summary>
        public void InputUserProdCodeCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Resets the progress bar and re-enables the import button whatever the import's
            // outcome.
            ProcSetpTspb.Visible = false;
            ProcSetpTspb.Value = 0;
            ImportProdsCodeBtn.Enabled = true;

            StopUserProdCodeOpeTis();
            
            InputUserProdCodeBgWorker.CancelAsync();
            InputUserProdCodeBgWorker.Dispose();
            // Setting the field to null lets the busy check in StartImpProdCodeFileBkw pass for
            // the next import.
            InputUserProdCodeBgWorker = null;
            //加载物品编码数据库 物品编码表
            try
            {
                // Reloads the in-memory product table so that rows just imported are included.
                GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch
            { }
        }

        public void InputUserProdCodeProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage is used as an absolute row step rather than a percentage. Values
            // above Maximum are dropped, because setting Value past Maximum throws.
            if (e.ProgressPercentage <= ProcSetpTspb.Maximum)
            {
                ProcSetpTspb.Value = e.ProgressPercentage;
            }
        }

        private void ProdTaxCodeDgv_DataSourceChanged(object sender, EventArgs e)
        {
            Label CodeNullDispLabel = ProdTaxCodeImpTipsLab;
            Label CodeDispLabel = ProdTaxCodeOpTipsLab;
            // Both tip labels are shown exactly when the grid has no data source and hidden
            // otherwise. Handlers that set visibility after changing DataSource override this.
            bool valDisp = (ProdTaxCodeDgv.DataSource == null);
            CodeDispLabel.Visible = (ProdTaxCodeDgv.DataSource == null);
            CodeNullDispLabel.Visible = valDisp;
        }

        /// <summary>
        /// 商品编码文件拖放操作
        /// </summary>
        private void ProdTaxCodeDgv_DragDrop(object sender, DragEventArgs e)
        {
            // The pattern limits drops to the four import extensions; a null path means nothing is
            // imported.
            string filePath = DragSingleFile("(.txt)|(.xml)|(.xls)|(.xlsx)", "所选的文件格式错误！\r\n航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\n选择Excel格式时，请按照指定格式准备商品编码文件！");
            if (filePath != null)
            {
                StartImpProdCodeFileBkw(filePath);
            }
        }

        /// <summary>
        /// Delegates drag-enter handling to DragFilesEnter.
        /// </summary>
        private void ProdTaxCodeDgv_DragEnter(object sender, DragEventArgs e)
        {
            DragFilesEnter(e);
        }

        /// <summary>
        /// Clears the stored drag path array when the drag leaves the grid without a drop.
        /// </summary>
        private void ProdTaxCodeDgv_DragLeave(object sender, EventArgs e)
        {
            DragFilePathArr = null;
        }

        private void ProdTaxCodeDgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Saves the value before editing; CellEndEdit compares against it to skip database
            // writes when nothing changed.
            ProdTaxCodeDgvCellValBak = ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim();
            if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "slv" || 
                ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "sfxsyhzc" ||
                ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "yhzclx" ||
                ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "lslbs")
            {
                // For the four coded columns, an overlay combo replaces free typing. Its first
                // item is a single space, which trims to "" when picked and so clears the cell.
                ProdCodeDgvCb.Items.Clear();
                ProdCodeDgvCb.Items.Add(" ");
                if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "slv")
                {
                    //计算税率并添加下拉项，步长0.01
                    decimal BuchangVal;
                    BuchangVal = 0;
                    // Adds 14 rate choices from "0" in steps of 0.01 up to 0.13.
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
                // The cell's display rectangle is in grid client coordinates; the combo takes that
                // location and size to cover the cell.
                System.Drawing.Rectangle CurPosRect = ProdTaxCodeDgv.GetCellDisplayRectangle(CurPos.ColumnIndex, CurPos.RowIndex, true);
                ProdCodeDgvCb.Location = CurPosRect.Location;
                ProdCodeDgvCb.Size = CurPosRect.Size;
                if (CurPos.Value != null)
                {
                    // Preselects the choice that equals the current cell text, if there is one.
                    this.comfirmComboBoxValue(ProdCodeDgvCb, CurPos.Value.ToString().Trim());
                }
                ProdCodeDgvCb.Visible = true;
            }
            return;
        }

        //列表单元格编辑结束事件
        private void ProdTaxCodeDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A value unchanged after trimming causes no database write.
            if (ProdTaxCodeDgvCellValBak == ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim())
            {
                //未修改
                return;
            }
            // The row is identified by its id cell, looked up by column name rather than position.
            String StrActiveId = ProdTaxCodeDgv.CurrentRow.Cells["id"].Value.ToString().Trim();
            //查询数据库，把老值和新值都赋上去
            SQLiteUtil.SliteMultItems singleItem = new SQLiteUtil.SliteMultItems();
            // The column name is used directly as the spbm field to update.
            singleItem.name = ProdTaxCodeDgv.Columns[e.ColumnIndex].Name;
            singleItem.val = ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim();
            // 专门校验信息
            if (singleItem.name == "ssbm")
            {
                // 商品税收编码，必须为数字
                if (string.IsNullOrEmpty(singleItem.val) || !Utility.UtilityHeper.IsInt(singleItem.val))
                {
                    MessageBox.Show("请正确填写商品税收分类编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Writes the one edited field by id. The follow-up edits below reuse singleItem with a
            // new name and value, and their results are not checked.
            if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem }))
            {
                String StrSlvItemVal = ProdTaxCodeDgv.CurrentCell.Value.ToString().Trim(); // 本次修改的值，按所改的列联动调整相关列
                // A rate other than "0", such as "0.13", blanks the zero-rate type in both the
                // grid and the database.
                if (ProdTaxCodeDgv.Columns[e.ColumnIndex].Name == "slv")
                {
                    //把零税率标识设空
                    if (StrSlvItemVal != "0")
                    {
                        // Setting a cell value from code does not raise CellEndEdit, so these
                        // linked changes do not set off further linked changes.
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
                        // Any zero-rate type forces the rate to "0".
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
                        // Any preference flag other than "是", including an empty one, blanks the
                        // preference type.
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
                        // An emptied preference type sets the preference flag to "否".
                        ProdTaxCodeDgv.CurrentRow.Cells["sfxsyhzc"].Value = "否";
                        singleItem.name = "sfxsyhzc";
                        singleItem.val = "否";
                        SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", StrActiveId, new SQLiteUtil.SliteMultItems[] { singleItem });
                    }
                }

            }
            // The overlay combo is hidden and the in-memory table reloaded even when the database
            // update failed.
            ProdCodeDgvCb.Visible = false;
            //更新内存中的变量
            try
            {
                GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// </summary>
        private void comfirmComboBoxValue(ComboBox com, String cellValue)
        {
            //用传进来的值在枚举箱子里查一遍，看是否能查到。已查到的话则执行相应选中操作。
            com.SelectedIndex = -1;
            // With a null value, the combo is left empty with nothing selected.
            if (cellValue == null)
            {
                com.Text = "";
                return;
            }
            // The text is set first, so a value that is not among the items still shows while
            // SelectedIndex stays -1.
            com.Text = cellValue;
            // Selects an item whose string equals the cell value exactly; every item added in
            // CellBeginEdit is a string.
            foreach (Object o in com.Items)
            {
                if ((string)o == cellValue)
                    com.SelectedItem = o;
            }
            return;
        }

        /// <summary>
        /// 商品税编查询表 单元格选择改变
        /// </summary>
        private void ProdTaxCodeDgv_SelectionChanged(object sender, EventArgs e)
        {
            // Any change of cell closes an open lookup popup.
            if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
            {
                QueryProdTaxCodeForm.Dispose();
            }
            // Pending typed input is dropped and the delay timer stopped, so a lookup never opens
            // for a cell the user has left.
            if (CurCellInputData.Trim() != "")
            {
                CurCellInputData = "";
                // 255 matches neither column 3 nor column 4, so the timer's lookup branches do
                // nothing until new text is typed.
                CurCellColIndex = 255;
                ProdTaxCodeDgvQryTaxCodeTimer.Stop();
            }
            ProdCodeDgvCb.Visible = false;
        }

        private void ProdTaxCodeDgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (index -1) are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Turns the stored double-backtick encoding back into a single quote, for display
                // only; the bound data is not changed.
                if (e.Value.ToString().Contains("``"))
                {
                    e.Value = e.Value.ToString().Trim().Replace("``", "'");
                }
            }
        }

        //商品税收分类编码货币文本框内容变化
        private void ProdTaxCodeDgv_TextChanged(object sender, EventArgs e)
        {
            // Records what was typed and where, for ProdTaxCodeDgvQryTaxCodeTimer_Tick to read
            // when it fires.
            CurCellInputData = (sender as TextBox).Text;
            CurCellColIndex = ProdTaxCodeDgv.CurrentCell.ColumnIndex;
            CurCellRowIndex = ProdTaxCodeDgv.CurrentCell.RowIndex;
            ProdTaxCodeDgvQryTaxCodeTimer.Enabled = true;
            ProdTaxCodeDgvQryTaxCodeTimer.Start();
        }

        //商品税收分类编码表格化编辑框获得焦点，监听货币文本框内容变化事件
        private void ProdTaxCodeDgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The delay counter is reset and the timer stopped each time an editing control
            // appears. The text box is then hooked so each keystroke restarts the timer.
            if (ProdTaxCodeDgv.CurrentCell.RowIndex != -1)
            {
                QryProdTaxCodeDelay = 0;
                ProdTaxCodeDgvQryTaxCodeTimer.Stop();
                (e.Control as TextBox).TextChanged += new EventHandler(this.ProdTaxCodeDgv_TextChanged);
            }
        }

        // 商品税收分类编码表格化控件输入延迟
        private void ProdTaxCodeDgvQryTaxCodeTimer_Tick(object sender, EventArgs e)
        {
            // The prefix increment makes the lookup run on the 11th tick after the counter was
            // last reset. The counter is shared with timer11_Tick and timer12_Tick.
            if (++QryProdTaxCodeDelay > 10)
            {
                QryProdTaxCodeDelay = 0;
                ProdTaxCodeDgvQryTaxCodeTimer.Stop();
                if (CurCellInputData.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    CurCellInputData = "";
                    CurCellColIndex = 255;
                    return;
                }
                // Keeps the edited cell so it can be made current again after the popup steals
                // focus.
                DataGridViewCell curCel = ProdTaxCodeDgv.Rows[CurCellRowIndex].Cells[CurCellColIndex];
                // This tag differs from the one set in timer11_Tick, which tells grid-cell lookups
                // apart from lookups started from the class-name text box.
                QryProdClassCodeObj = QryProdClassCodeObjEnum.PROD_TAX_INFO_DGV;
                int abslocx = 0, abslocy = 0;
                int CurRowIndex = ProdTaxCodeDgv.CurrentCell.RowIndex;
                int CurColIndex = ProdTaxCodeDgv.CurrentCell.ColumnIndex;
                // Column 4 is looked up by class name and column 3 by class code; any other column
                // index does nothing.
                if (CurCellColIndex == 4) //增值税税目名称
                {
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        // The popup's left edge is the cell's left plus the screen X the grid
                        // reports for its own Location; the vertical offset adds the popup height
                        // and the row height to the cell top.
                        abslocx = ProdTaxCodeDgv.GetCellDisplayRectangle(CurColIndex, CurRowIndex, false).Left + ProdTaxCodeDgv.PointToScreen(this.ProdTaxCodeDgv.Location).X;
                        int rowHeight = ProdTaxCodeDgv.CurrentRow.Height;
                        abslocy = ProdTaxCodeDgv.GetCellDisplayRectangle(CurColIndex, CurRowIndex, false).Top + QueryProdTaxCodeForm.Height + rowHeight;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy);

                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    // EndEdit commits the typed text first, which runs CellEndEdit and saves it
                    // before the popup opens.
                    ProdTaxCodeDgv.EndEdit();
                    // The popup is shown only when the query call returns true; otherwise it is
                    // closed and disposed, so the next lookup builds a new one.
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                        QueryProdTaxCodeForm.Activate();
                    }
                    else
                    {
                        QueryProdTaxCodeForm.Close();
                        QueryProdTaxCodeForm.Dispose();
                    }
                    if (ProdTaxCodeDgv.CurrentCell != curCel) { ProdTaxCodeDgv.CurrentCell = curCel; } // Mono raises SelectionChanged (which closes the popup) even for the same cell
                    // Puts the cell back into edit mode without selecting all its text, so typing
                    // can continue where it stopped.
                    ProdTaxCodeDgv.BeginEdit(false);
                }
                else if (CurCellColIndex == 3) //商品税收分类编码
                {
                    // Same popup setup as for column 4, but the lookup is by class code.
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        abslocx = ProdTaxCodeDgv.GetCellDisplayRectangle(CurColIndex, CurRowIndex, false).Left + ProdTaxCodeDgv.PointToScreen(this.ProdTaxCodeDgv.Location).X;
                        int rowHeight = ProdTaxCodeDgv.CurrentRow.Height;
                        abslocy = ProdTaxCodeDgv.GetCellDisplayRectangle(CurColIndex, CurRowIndex, false).Top + QueryProdTaxCodeForm.Height + rowHeight;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy);
                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    ProdTaxCodeDgv.EndEdit();
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassCode(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                        QueryProdTaxCodeForm.Activate();
                    }
                    else
                    {
                        QueryProdTaxCodeForm.Close();
                        QueryProdTaxCodeForm.Dispose();
                    }
                    if (ProdTaxCodeDgv.CurrentCell != curCel) { ProdTaxCodeDgv.CurrentCell = curCel; } // Mono raises SelectionChanged (which closes the popup) even for the same cell
                    ProdTaxCodeDgv.BeginEdit(false);
                }
                // Clears the pending input so the next lookup needs new typing.
                CurCellInputData = "";
                CurCellColIndex = 255;
            }
        }

        private void timer11_Tick(object sender, EventArgs e)
        {
            // Runs the class-name lookup on the 9th tick after BmglTaxClassNameTb_TextChanged
            // resets the shared counter.
            if (++QryProdTaxCodeDelay > 8)
            {
                this.timer11.Stop();
                QryProdTaxCodeDelay = 0;
                // An empty name box closes any open popup and does not query.
                if (BmglTaxClassNameTb.Text.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                QryProdClassCodeObj = QryProdClassCodeObjEnum.TAX_CLASS_NAME_TB;
                if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                {
                    QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                    QueryProdTaxCodeForm.Owner = this;
                    QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                    // Opens the popup directly under the text box, using the box's top-left corner
                    // in screen coordinates plus its height.
                    Point p = this.BmglTaxClassNameTb.PointToScreen(new Point(0, 0));
                    QueryProdTaxCodeForm.Location = new Point(p.X, p.Y + BmglTaxClassNameTb.Height);
                    QueryProdTaxCodeForm.ShowInTaskbar = false;
                    QueryProdTaxCodeForm.FormClosed += QueryProdTaxCodeForm_FormClosed;
                }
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

        private void timer12_Tick(object sender, EventArgs e)
        {
            // The postfix increment compares the old value, so the test passes when the counter
            // was 11. That is the 12th tick after bmgl_spbm_tb_TextChanged resets it.
            if (this.QryProdTaxCodeDelay++ > 10)
            {
                this.QryProdTaxCodeDelay = 0;
                this.timer12.Stop();
                //根据商品编码查询分类名
                String strTaxClassName = "";
                // An empty code leaves the class-name box as it is.
                if (this.bmgl_spbm_tb.Text.Trim() == "")
                {
                    return;
                }
                SliteMultItems MultCondArr = new SliteMultItems();
                MultCondArr.name = "spbm";
                // The code is padded with zeros to 19 characters, the same rule
                // AddProdTaxCodeBtn_Click uses for its lookup.
                MultCondArr.val = this.bmgl_spbm_tb.Text.Trim().PadRight(19, '0');
                MultCondArr.fFuzzyQuery = false;
                DataTable tmpResultSet = null;
                try
                {
                    tmpResultSet = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", new SliteMultItems[] { MultCondArr });
                }
                catch (Exception)
                { }
                if (tmpResultSet != null && tmpResultSet.Rows.Count > 0)
                {
                    // Column 2 of the first matching row holds the class name; query errors are
                    // swallowed and leave the name empty.
                    strTaxClassName = tmpResultSet.Rows[0][2].ToString();
                }
                // The handler is detached while the name is filled in, so this change from code
                // does not start timer11's name lookup; it is attached again right after.
                this.BmglTaxClassNameTb.TextChanged -= new System.EventHandler(BmglTaxClassNameTb_TextChanged);
                BmglTaxClassNameTb.Text = (strTaxClassName.Trim() == "" ? "***" : strTaxClassName.Trim());
                this.BmglTaxClassNameTb.TextChanged += new System.EventHandler(BmglTaxClassNameTb_TextChanged);
                return;
            }
        }

        private void BmglTaxClassNameTb_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke resets the shared counter and restarts timer11, so the lookup waits
            // until typing pauses.
            QryProdTaxCodeDelay = 0;
            this.timer11.Enabled = true;
            this.timer11.Start();
            return;
        }

        private void bmgl_spbm_tb_TextChanged(object sender, EventArgs e)
        {
            // Restarts timer12 on every change; because the counter is reset, the code lookup
            // waits for a pause in typing.
            timer12.Enabled = true;
            timer12.Start();
            QryProdTaxCodeDelay = 0;
        }

        private void bmgl_spmc_tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name box runs the same query as the button; the null arguments are
                // unused there.
                QryProdTaxCodeBtn_Click(null, null);
            }         
        }

        private void ProdCodeDgvCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (ProdCodeDgvCb.SelectedItem != null && ProdTaxCodeDgv.CurrentCell != null)
            {
                // Writes the chosen item into the current cell. The leading space item trims to
                // "", which blanks the cell.
                ProdTaxCodeDgv.CurrentCell.Value = ProdCodeDgvCb.SelectedItem.ToString().Trim();
            }
            ProdCodeDgvCb.Visible = false;
        }

        private void ProdCodeDgvCb_Leave(object sender, EventArgs e)
        {
            // Leaving the overlay combo hides it without changing the cell.
            ProdCodeDgvCb.Visible = false;
        }

        private void button56_Click(object sender, EventArgs e)
        {
            ExportProdCodeFile(this, BmbbhTb);
        }

        private void ProdTaxCodeDgv_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // 先选中鼠标所在的行（已选中多行时保持选择），右键菜单作用于选中的行
            e.ContextMenuStrip = RowMenuStrip(ProdTaxCodeDgv, e.RowIndex, ProdTaxCodeCms);
        }

        /// <summary>
        /// 查询条件“享受优惠政策”：选“是”时才可选择优惠政策类型
        /// </summary>
        private void SpxxSfsyyhzcComb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Any text other than "否", including no selection, keeps the preference-type combo
            // enabled. Disabling it also clears its selection, so queries and batch updates see an
            // empty type.
            SpxxYhzclxCb.Enabled = SpxxSfsyyhzcComb.Text != "否";
            if (!SpxxYhzclxCb.Enabled)
            {
                SpxxYhzclxCb.SelectedIndex = -1;
            }
        }
    }
}
