/*
 * Looks up product tax classification codes as the user types, and keeps a few related settings in
 * the SQLite config database. Text typed into the invoice product grid, the product code grid or
 * two settings boxes is stored in shared fields and starts a timer. Each timer tick raises the
 * shared counter QryProdTaxCodeDelay, and the query runs only once the counter passes its limit.
 * The query fills one shared popup, QueryProdTaxCodeForm, which is reused until it is disposed.
 * When that popup closes, QueryProdTaxCodeForm_FormClosed reads the static
 * FormQueryProdTaxCode.SpbmInfo and writes it back. Where it writes depends on the selected tab
 * and on QryProdClassCodeObj, so the lookup that opened the popup must set that state first.
 */
using System;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Loading;
using SQLiteUtil;
using MessageBoxExHelper;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        private void timer3_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before any work, so each start of timer3 gives exactly one save
            // of the seller details.
            timer3.Stop();
            bool fNewVal = false;
            // Returns the whole lastUseXfxx table; a null result or an empty table both fall
            // through to the else branch, which saves the current values.
            DataTable dat = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "lastUseXfxx");
            if(dat!=null && dat.Rows.Count>0)
            {
                // Only the seller name is compared against the second column of the first stored
                // row. A change to the tax number, address or signers alone, with the same name,
                // leaves the stored row as it is.
                if (!dat.Rows[0][1].ToString().Trim().Equals(xfmcOuputTb.Text.Trim())) // 发生变化做最新处理
                {
                    // The old rows are deleted before the insert below, so the table holds a
                    // single current set of seller details.
                    SQLiteHelper.SliteMultDelTabAllRec(SQLiteHelper.SysConfDbFullName, "lastUseXfxx");
                    fNewVal = true;
                }
            }
            else
            {
                fNewVal = true;
            }
            if (fNewVal)
            {
                // Seven name/value pairs, one for each output box, are written as one new row; the
                // names are the column names in lastUseXfxx.
                SliteMultItems[] mItems = new SliteMultItems[7];
                for (int i = 0; i < mItems.Length; i++)
                {
                    mItems[i] = new SliteMultItems();
                }
                mItems[0].name = "xfmc";
                mItems[0].val = xfmcOuputTb.Text.Trim();

                mItems[1].name = "xfsh";
                mItems[1].val = SellerTaxNoOutputTb.Text.Trim();

                mItems[2].name = "xfdzdh";
                mItems[2].val = SellerAddrTelOutputTb.Text.Trim();

                mItems[3].name = "xfyhzh";
                mItems[3].val = SellerBakAcctOutputTb.Text.Trim();

                mItems[4].name = "kpr";
                mItems[4].val = kpr_output_tb.Text.Trim();

                mItems[5].name = "skr";
                mItems[5].val = skr_output_tb.Text.Trim();

                mItems[6].name = "fhr";
                mItems[6].val = fhr_output_tb.Text.Trim();
                SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "lastUseXfxx", mItems);
            }
        }

        // 删除数据库中全部商品税收分类编码库
        private void DelAllProdCodeBtn_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show(this, "即将删除数据库中全部商品税收分类编码数据！\r\n如果删除单行商品请查询后选择该行商品鼠标右击删除即可！\r\n全部删除后无法恢复，确定执行？", "删除提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The "ResetId" variant clears every row of the spbm table. On success the cached
                // GoodsInfoDatTab is dropped, so the name lookup in timer5_Tick finds no cached
                // data and hides its list.
                if(SQLiteUtil.SQLiteHelper.SliteMultDelTabAllRecResetId(SQLiteHelper.SysConfDbFullName, "spbm"))
                {
                    GoodsInfoDatTab = null;
                    MessageBoxEx.Show(this, "删除成功", "删除提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBoxEx.Show(this, "删除失败", "删除提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The grid is cleared and the empty-state tip is shown whether or not the delete
                // succeeded.
                ProdTaxCodeDgv.DataSource = null;
                ProdTaxCodeTipLab.Visible = true;
                QryInvoResDispDgvOpPanel.Visible = false;
            }
        }

       private void DefaultProdCode_tb_KeyUp(object sender, KeyEventArgs e)
       {

       }

        private void fpqd_PreviewDGV_TextChanged(object sender, EventArgs e)
        {
            if (InvoProdListPrevDgv.CurrentCell != null)
            {
                // The cell position and text are copied into fields because the lookup runs later
                // in timer5_Tick, when the current cell may have moved.
                CurCellColIndex = InvoProdListPrevDgv.CurrentCell.ColumnIndex;
                CurCellRowIndex = InvoProdListPrevDgv.CurrentCell.RowIndex;
                CurCellInputData = (sender as TextBox).Text;
                // Only column 0 (tax class name), column 1 (product name) and column 8 (tax code)
                // start a lookup; other columns are edited with no popup.
                if (CurCellColIndex == 0 || CurCellColIndex == 1 ||CurCellColIndex == 8)
                {
                        // Setting the counter back to 1 on each keystroke restarts the wait.
                        // timer5_Tick therefore fires only after ten ticks pass with no typing.
                        QryProdTaxCodeDelay = 1;
                        timer5.Enabled = true;
                        timer5.Start();
                }
            }
        }

        // 模糊查询表格化编辑框中输入的商品税收分类编码
        private void timer5_Tick(object sender, EventArgs e)
        {
            // With the counter starting at 1, the pre-increment first exceeds 10 on the tenth
            // tick. The counter is then set to 0 and the timer is stopped, so each burst of typing
            // runs one lookup.
            if (++QryProdTaxCodeDelay > 10)
            {
                QryProdTaxCodeDelay = 0;
                timer5.Stop();
                timer5.Enabled = false;
                //=================================================================================
                if (CurCellInputData.Trim().Length == 0)
                {
                    // Clearing the text closes any open popup and skips the query.
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                // The target cell is saved so focus can be put back on it after EndEdit and after
                // the popup is shown.
                DataGridViewCell curCel = InvoProdListPrevDgv.Rows[CurCellRowIndex].Cells[CurCellColIndex];
                if (CurCellColIndex == 0) //商品分类名称
                {
                    // The popup is only built and placed when none is alive. A popup that is still
                    // open keeps its first position for later queries.
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        int abslocx, abslocy;
                        // The screen X is the cell's left offset inside the grid plus the grid's
                        // Location converted by the grid's own PointToScreen. The popup is then
                        // placed one row height below the cell's top, which is just under the
                        // cell.
                        abslocx = InvoProdListPrevDgv.GetCellDisplayRectangle(InvoProdListPrevDgv.CurrentCell.ColumnIndex, InvoProdListPrevDgv.CurrentCell.RowIndex, false).Left + InvoProdListPrevDgv.PointToScreen(this.InvoProdListPrevDgv.Location).X;
                        abslocy = InvoProdListPrevDgv.GetCellDisplayRectangle(InvoProdListPrevDgv.CurrentCell.ColumnIndex, InvoProdListPrevDgv.CurrentCell.RowIndex, false).Top + InvoProdListPrevDgv.PointToScreen(this.InvoProdListPrevDgv.Location).Y;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy + InvoProdListPrevDgv.CurrentRow.Height);
                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    // EndEdit commits the typed text to the cell before the query.
                    // BeginEdit(false) below reopens the editor without selecting all its text, so
                    // typing can go on.
                    InvoProdListPrevDgv.EndEdit();
                    // The query returns false when it has nothing to show; in that case the popup
                    // is closed and disposed, and the next lookup builds a new one.
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                    }
                    else
                    {
                        QueryProdTaxCodeForm.Close();
                        QueryProdTaxCodeForm.Dispose();
                    }
                    if (InvoProdListPrevDgv.CurrentCell != curCel) { InvoProdListPrevDgv.CurrentCell = curCel; } // Mono raises SelectionChanged (which closes the popup) even for the same cell
                    InvoProdListPrevDgv.BeginEdit(false);
                }
                else if (CurCellColIndex == 1) //商品名称模糊匹配
                {

                    // The product name match works only on the cached GoodsInfoDatTab table; when
                    // it is null or empty the suggestion list is cleared and hidden.
                    if (GoodsInfoDatTab != null && GoodsInfoDatTab.Rows.Count > 0)
                    {
                        GoodsInfoDispLv.Items.Clear();
                        DataRow[] dr = null;
                        try
                        {
                            // The typed text is passed through DtSelStrReplace before it goes into
                            // the DataTable.Select filter string on spmc.
                            string likeField = DtSelStrReplace(CurCellInputData.Trim());
                            dr = GoodsInfoDatTab.Select("spmc like '*%" + likeField + "%*'");
                        }
                        catch
                        {
                        }
                        // If the filter throws, dr stays null and the list is hidden, the same as
                        // for no match.
                        if (dr != null && dr.Length > 0)
                        {
                            foreach (DataRow dr1 in dr)
                            {
                                ListViewItem item = new ListViewItem();
                                // A double backtick in stored names and models is shown as a
                                // single quote.
                                item.Text = dr1["spmc"].ToString().Replace("``", "'");
                                item.SubItems.Add(dr1["ggxh"].ToString().Replace("``", "'"));
                                item.SubItems.Add(dr1["ssbm"].ToString());
                                item.SubItems.Add(dr1["ssflmc"].ToString());
                                GoodsInfoDispLv.Items.Add(item);
                            }

                            this.Cursor = Cursors.Default;
                            // The width is 30 plus the sum of the column widths after sizing them
                            // to their content. If it stays at 30 or less (no columns), a fixed
                            // 250 is used.
                            GoodsInfoDispLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                            GoodsInfoDispLv.Width = 30;
                            for (int i = 0; i < GoodsInfoDispLv.Columns.Count; i++)
                            {
                                GoodsInfoDispLv.Width += GoodsInfoDispLv.Columns[i].Width;
                            }
                            if (GoodsInfoDispLv.Width <= 30)
                            {
                                GoodsInfoDispLv.Width = 250;
                            }
                            // Up to five matches give one row height per item. More give six and a
                            // half rows, so with a 22 px row 3 items give 66 px and 12 items give
                            // 7*22-11 = 143 px.
                            if (GoodsInfoDispLv.Items.Count <= 5)
                            {
                                GoodsInfoDispLv.Height = GoodsInfoDispLv.Items.Count * InvoProdListPrevDgv.CurrentRow.Height;
                            }
                            else
                            {
                                GoodsInfoDispLv.Height = 7 * InvoProdListPrevDgv.CurrentRow.Height - InvoProdListPrevDgv.CurrentRow.Height / 2;
                            }
                            // The cell rectangle is in grid coordinates. If the list below the
                            // cell would pass the grid's bottom (Location.Y + Height), it is
                            // placed above the cell instead. Example: cell at y=300, row 22, list
                            // 143, grid at Y=10 with height 400 gives 465 > 410, so y becomes 157.
                            Rectangle ree = InvoProdListPrevDgv.GetCellDisplayRectangle(curCel.ColumnIndex, curCel.RowIndex, true);
                            int loc_x = ree.Location.X;
                            int loc_y = ree.Location.Y;
                            if (loc_y + InvoProdListPrevDgv.CurrentRow.Height + GoodsInfoDispLv.Height > InvoProdListPrevDgv.Location.Y + InvoProdListPrevDgv.Height)
                            {
                                loc_y -= GoodsInfoDispLv.Height;
                            }
                            else
                            {
                                loc_y += InvoProdListPrevDgv.CurrentRow.Height;
                            }
                            GoodsInfoDispLv.Location = new Point(loc_x, loc_y);
                            GoodsInfoDispLv.Visible = true;
                            // The editor is reopened so the user can keep typing while the
                            // suggestion list is visible.
                            InvoProdListPrevDgv.BeginEdit(false);
                        }
                        else
                        {
                            GoodsInfoDispLv.Visible = false;
                        }
                    }
                    else
                    {
                        GoodsInfoDispLv.Items.Clear();
                        GoodsInfoDispLv.Visible = false;
                    }
                }
                else if (CurCellColIndex == 8) //商品税收分类编码
                {
                    // Same popup setup as column 0, but it looks up by tax code and is aligned to
                    // the cell's right side.
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        int abslocx, abslocy;
                        abslocx = InvoProdListPrevDgv.GetCellDisplayRectangle(InvoProdListPrevDgv.CurrentCell.ColumnIndex, InvoProdListPrevDgv.CurrentCell.RowIndex, false).Left + InvoProdListPrevDgv.PointToScreen(this.InvoProdListPrevDgv.Location).X;
                        abslocy = InvoProdListPrevDgv.GetCellDisplayRectangle(InvoProdListPrevDgv.CurrentCell.ColumnIndex, InvoProdListPrevDgv.CurrentCell.RowIndex, false).Top + InvoProdListPrevDgv.PointToScreen(this.InvoProdListPrevDgv.Location).Y;
                        // The X is moved left by the popup width, then right by the column width
                        // plus 8. With cell left 600, column width 120 and popup width 400, X is
                        // 328, and the popup's right edge at 728 sits 8 px past the cell's right
                        // edge at 720.
                        abslocx = abslocx - QueryProdTaxCodeForm.Width + InvoProdListPrevDgv.Columns[InvoProdListPrevDgv.CurrentCell.ColumnIndex].Width + 8;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy + InvoProdListPrevDgv.CurrentRow.Height);
                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    InvoProdListPrevDgv.EndEdit();
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassCode(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                        InvoProdListPrevDgv.BeginEdit(false);
                    }
                    else
                    {
                        QueryProdTaxCodeForm.Close();
                        QueryProdTaxCodeForm.Dispose();
                    }
                    if (InvoProdListPrevDgv.CurrentCell != curCel) { InvoProdListPrevDgv.CurrentCell = curCel; } // Mono raises SelectionChanged (which closes the popup) even for the same cell
                    InvoProdListPrevDgv.BeginEdit(false);
                }

                // 255 matches none of the handled columns, so a stray tick with no new text runs
                // no branch.
                CurCellInputData = "";
                CurCellColIndex = 255;
            }
        }

        // 选中单元格时，记录当前单元格位置，以便下拉框可以根据落点坐标放在相应拉
        private void fpqd_PreviewDGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // A row index of -1 is excluded. When editing begins, the handler is attached to the
            // editing TextBox, and any pending lookup from the previous cell is cancelled by
            // stopping timer5.
            if (InvoProdListPrevDgv.CurrentCell.RowIndex != -1)
            {
                (e.Control as TextBox).TextChanged += new EventHandler(this.fpqd_PreviewDGV_TextChanged);
                QryProdTaxCodeDelay = 1;
                timer5.Stop();
                timer5.Enabled = false;
                Console.WriteLine("获取单元格的值");
            }
        }

        // 当商品税收分类编码查询窗体关闭是，将选中的商品税收编码更新到编辑框
        private void QueryProdTaxCodeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // One handler serves every lookup. The tab shown when the popup closes decides which
            // controls get the selection, and an empty code or class name leaves its target
            // unchanged.
            if (MainTabCtrl.SelectedTab == ConvPage && InvoProdListPrevDgv.Rows.Count > 0) //商品列表编辑页面双击后更新商品数据
            {
                // The row index is read before the current cell is cleared, because CurrentRow is
                // no longer usable after that.
                int CurRowIndex = InvoProdListPrevDgv.CurrentRow.Index;
                InvoProdListPrevDgv.CurrentCell = null;
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm.Trim() != "")
                {
                    InvoProdListPrevDgv.Rows[CurRowIndex].Cells[8].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    // The oil flag is checked first, so a code flagged as both oil and major is
                    // coloured SeaGreen. Codes with neither flag reset the cell to white.
                    if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.fIsOilProdTaxCode)
                    {
                        InvoProdListPrevDgv.Rows[CurRowIndex].Cells[8].Style.BackColor = Color.SeaGreen;
                    }
                    else if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.fIsMajorPtodTaxCode)
                    {
                        InvoProdListPrevDgv.Rows[CurRowIndex].Cells[8].Style.BackColor = Color.Fuchsia;
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[CurRowIndex].Cells[8].Style.BackColor = Color.White;
                    }
                }
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl.Trim() != "")
                {
                    InvoProdListPrevDgv.Rows[CurRowIndex].Cells[0].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    // The bulk update is offered only when the class name was filled, the grid has
                    // more than one row, and the user clicks OK.
                    if (InvoProdListPrevDgv.RowCount > 1 && MessageBox.Show("是否批量更新表格中相同商品的税收分类编码？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        LoadingHelper.ShowLoading("正在批量更新税收分类编码\r\n请稍等。。。", o =>
                        {
                            // Rows match on the trimmed product name (column 1) and model (column
                            // 2). Each matching row other than the source row gets the code, the
                            // class name and the source row's cell colours.
                            string ProdName = InvoProdListPrevDgv.Rows[CurRowIndex].Cells[1].Value.ToString().Trim();
                            string ProdGgxh = InvoProdListPrevDgv.Rows[CurRowIndex].Cells[2].Value.ToString().Trim();
                            string TmpProdName = "";
                            string TmpProdGgxh = "";
                            for (int RowIndex = 0; RowIndex < InvoProdListPrevDgv.Rows.Count; RowIndex++)
                            {
                                // The short sleep and DoEvents on each row keep window messages
                                // flowing while the loading indicator is shown over a long grid.
                                System.Threading.Thread.Sleep(2);
                                System.Windows.Forms.Application.DoEvents();
                                TmpProdName = InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Value.ToString().Trim();
                                TmpProdGgxh = InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Value.ToString().Trim();
                                if (RowIndex != CurRowIndex && ProdName == TmpProdName && ProdGgxh == TmpProdGgxh) //商品名称和规格型号完全符合
                                {
                                    InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                                    InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                                    InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Style.BackColor = InvoProdListPrevDgv.Rows[CurRowIndex].Cells[0].Style.BackColor;
                                    InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Style.BackColor = InvoProdListPrevDgv.Rows[CurRowIndex].Cells[8].Style.BackColor;
                                }
                            }
                        }, null);
                        // The grid is repainted once after the loop, so the bulk changes show
                        // together.
                        InvoProdListPrevDgv.Refresh();
                        MessageBox.Show("已批量更新完毕，请执行重新检测清单操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else if (MainTabCtrl.SelectedTab == kp_setPage) //开票设置页面
            {
                this.label60.Focus(); //关键代码，防止enter键弹出表格化商品类别下拉框
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm.Trim() != "")
                {
                    // The TextChanged handler is detached while the text is set from the popup, so
                    // the program's own assignment does not raise DefaultProdCode_tb_TextChanged;
                    // it is attached again straight after.
                    DefaultProdCode_tb.TextChanged -= DefaultProdCode_tb_TextChanged;
                    DefaultProdCode_tb.Text = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    DefaultProdCode_tb.TextChanged += DefaultProdCode_tb_TextChanged;
                }
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl.Trim() != "")
                {
                    // The same detach and reattach keeps the class name assignment from raising
                    // Ssflmc_lb_TextChanged.
                    Ssflmc_lb.TextChanged -= Ssflmc_lb_TextChanged;
                    Ssflmc_lb.Text = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    Ssflmc_lb.TextChanged += Ssflmc_lb_TextChanged;
                }
            }
            else if (MainTabCtrl.SelectedTab == spbmPage) //商品编码页面
            {
                // On the product code tab, QryProdClassCodeObj records whether the grid or the
                // class name text box started the lookup. ProdTaxCodeDgvQryTaxCodeTimer_Tick sets
                // the grid value.
                if (QryProdClassCodeObj == QryProdClassCodeObjEnum.PROD_TAX_INFO_DGV && ProdTaxCodeDgv.Rows.Count > 0)
                {
                    int CurRowIndex = ProdTaxCodeDgv.CurrentRow.Index;
                    ProdTaxCodeDgv.CurrentCell = null;
                    if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm.Trim() != "")
                    {
                        ProdTaxCodeDgv.Rows[CurRowIndex].Cells["ssbm"].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    }
                    if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl.Trim() != "")
                    {
                        ProdTaxCodeDgv.Rows[CurRowIndex].Cells["ssflmc"].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    }
                    // The row's id column is the key. The update writes both ssbm and ssflmc to
                    // the spbm table from SpbmInfo, next to the grid cells set above.
                    string id = ProdTaxCodeDgv.Rows[CurRowIndex].Cells["id"].Value.ToString().Trim();
                    SliteMultItems[] mItems = new SliteMultItems[2];
                    mItems[0] = new SliteMultItems();
                    mItems[1] = new SliteMultItems();
                    mItems[0].name = "ssbm";
                    mItems[0].val = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    mItems[1].name = "ssflmc";
                    mItems[1].val = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", "id", id, mItems);
                }
                else if (QryProdClassCodeObj == QryProdClassCodeObjEnum.TAX_CLASS_NAME_TB)
                {
                    // While the values are set, BmglTaxClassNameTb_TextChanged is detached and the
                    // code box is written as well, so the programmatic change starts no new
                    // lookup.
                    BmglTaxClassNameTb.TextChanged -= BmglTaxClassNameTb_TextChanged;
                    if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm.Trim() != "")
                    {
                        bmgl_spbm_tb.Text = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    }
                    if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl.Trim() != "")
                    {
                        BmglTaxClassNameTb.Text = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    }
                    BmglTaxClassNameTb.TextChanged += BmglTaxClassNameTb_TextChanged;
                }
                // The target is reset to NULL after any close on this tab, so a later close only
                // writes data if a new lookup has set the target again.
                QryProdClassCodeObj = QryProdClassCodeObjEnum.NULL;
            }
        }

        private void timer6_Tick(object sender, EventArgs e)
        {
            // This is the same debounce as timer5, on the settings tab's class name text: the
            // lookup runs once the shared counter passes 10.
            if (++QryProdTaxCodeDelay > 10)
            {
                timer6.Stop();
                QryProdTaxCodeDelay = 0;
                if (Ssflmc_lb.Text.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                {
                    QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                    QueryProdTaxCodeForm.Owner = this;
                    QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                    // The popup is placed at the text box's screen origin, moved down by the box
                    // height, so it opens just below the box.
                    Point locpt = Ssflmc_lb.PointToScreen(new Point(0, 0));
                    QueryProdTaxCodeForm.Location = new Point(locpt.X, locpt.Y + Ssflmc_lb.Height);
                    QueryProdTaxCodeForm.ShowInTaskbar = false;
                    QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                }
                if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(Ssflmc_lb.Text.Trim()))
                {
                    QueryProdTaxCodeForm.Show();
                    // Focus goes back to the text box after Show, so the user can keep typing
                    // while the popup is open.
                    Ssflmc_lb.Focus();
                }
                else
                {
                    QueryProdTaxCodeForm.Close();
                    QueryProdTaxCodeForm.Dispose();
                }
            }
        }

        //默认税收商品类别模糊查询倒计时
        private void timer7_Tick(object sender, EventArgs e)
        {
            // This timer's limit is 8, so the default code box's lookup runs a little sooner than
            // the other lookups with the same tick interval.
            if (++QryProdTaxCodeDelay > 8)
            {
                timer7.Stop();
                QryProdTaxCodeDelay = 0;
                if (DefaultProdCode_tb.Text.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                {
                    QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                    QueryProdTaxCodeForm.Owner = this;
                    QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                    Point locpt = DefaultProdCode_tb.PointToScreen(new Point(0, 0));
                    QueryProdTaxCodeForm.Location = new Point(locpt.X, locpt.Y + DefaultProdCode_tb.Height);
                    QueryProdTaxCodeForm.ShowInTaskbar = false;
                    QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                }
                // The default product code box queries by tax code. The class name box in
                // timer6_Tick queries by name.
                if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassCode(DefaultProdCode_tb.Text.Trim()))
                {
                    QueryProdTaxCodeForm.Show();
                    DefaultProdCode_tb.Focus();
                }
                else
                {
                    QueryProdTaxCodeForm.Close();
                    QueryProdTaxCodeForm.Dispose();
                }
            }
        }
        //商品税收分类编码货币文本框内容变化
        private void ProdTaxCodeDgv_TextChanged(object sender, EventArgs e)
        {
            // The counter is not reset here. The lookup runs once the counter passes 10, counted
            // from where EditingControlShowing or the last completed lookup set it to 0.
            CurCellInputData = (sender as TextBox).Text;
            CurCellColIndex = ProdTaxCodeDgv.CurrentCell.ColumnIndex;
            CurCellRowIndex = ProdTaxCodeDgv.CurrentCell.RowIndex;
            ProdTaxCodeDgvQryTaxCodeTimer.Enabled = true;
            ProdTaxCodeDgvQryTaxCodeTimer.Start();
        }
        //商品税收分类编码表格化编辑框获得焦点，监听货币文本框内容变化事件
        private void ProdTaxCodeDgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (ProdTaxCodeDgv.CurrentCell.RowIndex != -1)
            {
                // Each new edit session starts the counter at 0 and stops any pending timer, so
                // text from the previous cell does not trigger a late query.
                QryProdTaxCodeDelay = 0;
                ProdTaxCodeDgvQryTaxCodeTimer.Stop();
                (e.Control as TextBox).TextChanged += new EventHandler(this.ProdTaxCodeDgv_TextChanged);
            }
        }
        // 商品税收分类编码表格化控件输入延迟
        private void ProdTaxCodeDgvQryTaxCodeTimer_Tick(object sender, EventArgs e)
        {
            // On the tenth tick past the limit of 10, one lookup runs for ProdTaxCodeDgv. Column 4
            // is looked up by tax class name and column 3 by tax code.
            if (++QryProdTaxCodeDelay > 10)
            {
                QryProdTaxCodeDelay = 0;
                ProdTaxCodeDgvQryTaxCodeTimer.Stop();
                //=================================================================================
                if (CurCellInputData.Trim().Length == 0)
                {
                    // With empty input, the open popup is disposed and the shared cell fields are
                    // reset before returning.
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    CurCellInputData = "";
                    CurCellColIndex = 255;
                    return;
                }
                DataGridViewCell curCel = ProdTaxCodeDgv.Rows[CurCellRowIndex].Cells[CurCellColIndex];
                // Setting the target here tells QueryProdTaxCodeForm_FormClosed to write the
                // choice into this grid row and into the spbm table.
                QryProdClassCodeObj = QryProdClassCodeObjEnum.PROD_TAX_INFO_DGV;
                int abslocx = 0, abslocy = 0;
                int CurRowIndex = ProdTaxCodeDgv.CurrentCell.RowIndex;
                int CurColIndex = ProdTaxCodeDgv.CurrentCell.ColumnIndex;
                if (CurCellColIndex == 4) //增值税税目名称
                {
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        abslocx = ProdTaxCodeDgv.GetCellDisplayRectangle(CurColIndex, CurRowIndex, false).Left + ProdTaxCodeDgv.PointToScreen(this.ProdTaxCodeDgv.Location).X;
                        int rowHeight = ProdTaxCodeDgv.CurrentRow.Height;
                        // The vertical position is the cell's top inside the grid, plus the
                        // popup's own height, plus one row height. The horizontal position uses
                        // the grid's converted Location, as the invoice grid does.
                        abslocy = ProdTaxCodeDgv.GetCellDisplayRectangle(CurColIndex, CurRowIndex, false).Top + QueryProdTaxCodeForm.Height + rowHeight;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy);

                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    ProdTaxCodeDgv.EndEdit();
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                        // Activate brings the popup to the front after Show. On this grid focus is
                        // then handed back to the cell by BeginEdit below.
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
                else if (CurCellColIndex == 3) //商品税收分类编码
                {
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
                // Same reset as in timer5_Tick: 255 matches neither column 3 nor column 4.
                CurCellInputData = "";
                CurCellColIndex = 255;
            }
        }

        // 选择自动填充最后一个单位时，设置下拉列表可用
        private void AllowSlpitGoodsCntCb_MouseClick(object sender, MouseEventArgs e)
        {
            if (AllowSlpitGoodsCntCb.Checked)
            {
                // When the box is checked, the decimal places combo is enabled and set to the
                // index saved in the XML config under config/SplitProdCntDotCnt. It falls back to
                // 1 when the node is empty.
                GoogsCntDotCntCb.Enabled = true;
                int FillStyle = 1; //默认0保留4为小数,1保留6位，2保留8位

                GoogsCntDotCntCb.Enabled = true;
                string valret = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt");
                if (valret.Trim().Length > 0)
                {
                    // If the saved value is not an integer, TryParse sets FillStyle to 0, which
                    // selects the first entry.
                    int.TryParse(valret, out FillStyle);
                }
                GoogsCntDotCntCb.SelectedIndex = FillStyle;
            }
            else
            {
                // When the box is unchecked, the selection is cleared and the combo is disabled,
                // so no decimal count applies.
                GoogsCntDotCntCb.SelectedIndex = -1;
                GoogsCntDotCntCb.Enabled = false;
            }
        }
    }
}
