/*
 * Wires the invoice form's file drag-and-drop, tooltip, list-menu and invoice-type handlers, and
 * saves the grid's product tax codes to the spbm table in SQLite on a background worker. The three
 * grids share one DragFilePathArr field. DragEnter fills it from the dragged data, DragLeave
 * clears it, and DragDrop checks that it holds a single path and passes that path to the import
 * routine for its grid. The problem-row search, the row copy and the save worker all read
 * InvoProdListPrevDgv mostly by column position (0 to 8), with lslbs, sfxsyhzc and yhzclx read by
 * name. AutoSaveGoodsTaxCode starts the worker. Its DoWork reads the grid through Invoke, updates
 * matching spbm records one call at a time and bulk-inserts the new ones at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EleInvoicePrint
{
    /// <summary>
    /// 单客户专用单处理及发票抄报处理
    /// </summary>
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region 2.0、相关拖放处理和选择路径等处理函数
        /// <summary>
        /// 客户信息数据源变更时更新拖放提示
        /// </summary>
        private void CustomerDgv_DataSourceChanged(object sender, EventArgs e)
        {
            // Shows the import hint label only while no data is bound; binding any non-null source
            // hides it.
            CustomerImpDragTipLab.Visible = (CustomerDgv.DataSource == null);
        }

        /// <summary>
        /// Both hint labels follow the same rule here: each is visible exactly when the product tax
        /// code grid has no data source, so they always appear and disappear together.
        /// </summary>
        private void ProdTaxCodeDgv_DataSourceChanged(object sender, EventArgs e)
        {
            Label CodeNullDispLabel = ProdTaxCodeDragTipLab;
            Label CodeDispLabel = ProdTaxCodeTipLab;
            bool valDisp = (ProdTaxCodeDgv.DataSource == null);
            CodeDispLabel.Visible = (ProdTaxCodeDgv.DataSource == null);
            CodeNullDispLabel.Visible = valDisp;
        }

        /// <summary>
        /// The tooltip is shown at fixed form coordinates by gfmc_output_cb_Enter, so it is hidden
        /// when focus leaves this box rather than left floating.
        /// </summary>
        private void FpxeValTb_Leave(object sender, EventArgs e)
        {
            toolTip1.Hide(this);
        }

        /// <summary>
        /// Same reason as the handler above: hide the form-positioned tooltip when focus leaves.
        /// </summary>
        private void BmbbhTb_Leave(object sender, EventArgs e)
        {
            toolTip1.Hide(this);
        }

        /// <summary>
        /// Moving the form would leave the tooltip at a stale screen position, so it is hidden.
        /// </summary>
        private void Form1_Move(object sender, EventArgs e)
        {
            toolTip1.Hide(this);
        }

        /// <summary>
        /// 购方名称下拉框获得焦点时显示操作提示
        /// </summary>
        private void gfmc_output_cb_Enter(object sender, EventArgs e)
        {
            // Places the tip horizontally centred under the combo box, half its height below its
            // bottom edge, in this form's coordinates: Location (100, 40) and size 200×20 give
            // (100+100, 40+20+10) = (200, 70).
            Point TipPos = new Point(gfmc_output_cb.Location.X + gfmc_output_cb.Width / 2, gfmc_output_cb.Location.Y + gfmc_output_cb.Height + gfmc_output_cb.Height / 2);
            // Shown for 3000 ms; the Leave and Move handlers can hide it sooner.
            toolTip1.Show("支持下拉选择或模糊搜索" + Environment.NewLine + "如果需要新增请进入“客户编码”界面新增或批量导入", this, TipPos, 3000);
        }

        /// <summary>
        /// 清空当前清单
        /// </summary>
        private void 清空当前清单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unbinding must come first, because DataGridView refuses to set RowCount or
            // ColumnCount while a DataSource is set, so the two resets below would throw
            // otherwise.
            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0;
        }

        /// <summary>
        /// 清单文件拖放操作
        /// </summary>
        private void InvoProdListPrevDgv_DragDrop(object sender, DragEventArgs e)
        {
            // DragFilePathArr was filled by InvoProdListPrevDgv_DragEnter. A null or empty array,
            // from non-file data or after DragLeave cleared it, makes the drop do nothing.
            try
            {
                if (DragFilePathArr != null && DragFilePathArr.Length != 0)
                {
                    if (DragFilePathArr.Length > 1)
                    {
                        MessageBox.Show("不要同时拖放多个文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!Regex.IsMatch(Path.GetExtension(DragFilePathArr[0]), "(.xls)|(.xlsx)", RegexOptions.IgnoreCase))
                    {
                        // Reached when the extension fails the case-insensitive pattern.
                        // Regex.IsMatch searches inside the extension, so ".XLSX" passes through
                        // the ".xls" alternative, and a file with no extension gives an empty
                        // string that fails.
                        MessageBox.Show("所选的文件格式错误！\r\n请选择Excel格式的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string FilePath = DragFilePathArr[0];
                        // The background import starts only when ImpXlsFileInitProc returns true;
                        // otherwise the drop ends silently.
                        if (ImpXlsFileInitProc())
                        {
                            StartImpXlsFileBgw(FilePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the checks or from the two import calls are shown here instead
                // of escaping the drag handler.
                MessageBox.Show("导入模版文件加载出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InvoProdListPrevDgv_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Copy is offered for any drag, not only files. For non-file data GetData returns
                // null, which DragDrop treats as nothing to import.
                e.Effect = DragDropEffects.Copy;
                // With autoConvert true, compatible formats may be converted to a file list. The
                // array stays in the field shared by all three grids until DragLeave or the next
                // DragEnter.
                DragFilePathArr = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("导入模版文件拖放出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InvoProdListPrevDgv_DragLeave(object sender, EventArgs e)
        {
            try
            {
                // Clearing on leave means a drag that exits this grid and is dropped elsewhere
                // leaves no stale path behind for a later drop.
                DragFilePathArr = null;
            }
            catch (Exception ex)
            {
                // Only the stack trace is written; the second argument is a format argument with
                // no placeholder to fill.
                Console.WriteLine(ex.StackTrace, "错误");
            }
        }

        /// <summary>
        /// 商品编码文件拖放操作
        /// </summary>
        private void ProdTaxCodeDgv_DragDrop(object sender, DragEventArgs e)
        {
            // Same flow as the list drop, but text, XML and Excel files are accepted, and the path
            // goes straight to StartImpProdCodeFileBkw with no init step.
            try
            {
                if (DragFilePathArr != null && DragFilePathArr.Length != 0)
                {
                    if (DragFilePathArr.Length > 1)
                    {
                        MessageBox.Show("不要同时拖放多个文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!Regex.IsMatch(Path.GetExtension(DragFilePathArr[0]), "(.txt)|(.xml)|(.xls)|(.xlsx)", RegexOptions.IgnoreCase))
                    {
                        MessageBox.Show("所选的文件格式错误！\r\n航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\n选择Excel格式时，请按照指定格式准备商品编码文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string FilePath = DragFilePathArr[0];
                        StartImpProdCodeFileBkw(FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件加载出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ProdTaxCodeDgv_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Copy;
                DragFilePathArr = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件拖放出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ProdTaxCodeDgv_DragLeave(object sender, EventArgs e)
        {
            try
            {
                DragFilePathArr = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace, "错误");
            }
        }

        /// <summary>
        /// 客户信息文件拖放操作
        /// </summary>
        private void CustomerDgv_DragDrop(object sender, DragEventArgs e)
        {
            // Same checks and the same message text as the product code drop; a valid path is
            // passed to ImpBuyerInfoFileProc.
            try
            {
                if (DragFilePathArr != null && DragFilePathArr.Length != 0)
                {
                    if (DragFilePathArr.Length > 1)
                    {
                        MessageBox.Show("不要同时拖放多个文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!Regex.IsMatch(Path.GetExtension(DragFilePathArr[0]), "(.txt)|(.xml)|(.xls)|(.xlsx)", RegexOptions.IgnoreCase))
                    {
                        MessageBox.Show("所选的文件格式错误！\r\n航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\n选择Excel格式时，请按照指定格式准备商品编码文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string FilePath = DragFilePathArr[0];
                        ImpBuyerInfoFileProc(FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件加载出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CustomerDgv_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Copy;
                // Shares DragFilePathArr with the other two grids, so each DragEnter overwrites
                // whatever an earlier drag left there.
                DragFilePathArr = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件拖放出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CustomerDgv_DragLeave(object sender, EventArgs e)
        {
            try
            {
                DragFilePathArr = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace, "错误");
            }
        }
        #endregion

        #region 3.0、导出Excel和预览项目处理
        /// <summary>
        /// 导出清单单元格编辑下拉选择框数据确定完成之后的操作
        /// </summary>
        private void ProdCodeDgvCb_DropDownClosed(object sender, EventArgs e)
        {
            // Hides the in-cell combo box once its list closes, so the grid cell is visible again.
            ProdCodeDgvCb.Visible = false;
        }

        /// <summary>
        /// 查找下一个问题行：
        /// 税收分类名称为“***”或“获取编码失败”，或某列背景为红色，或税收分类编码列背景不是白色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 查找下一个问题行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The bar advances one step per row examined. The two loops together examine at most
            // RowCount rows, so Maximum = RowCount suffices, and the guard below keeps Value in
            // range anyway.
            ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount;
            this.ProcSetpTspb.Minimum = this.ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
            bool fFound = false; //是否检查到问题行标志变量
            // The search starts just after the current row and wraps around. With 10 rows and row
            // 3 current, the first loop checks rows 4–9 and the second rows 0–3, so the current
            // row is checked last. With no current row it starts at 0 and no wrap is needed.
            int CurRowIndex = InvoProdListPrevDgv.CurrentRow == null ? 0 : InvoProdListPrevDgv.CurrentRow.Index + 1; //当前行索引
            for (int i = CurRowIndex; i < InvoProdListPrevDgv.RowCount; i++)
            {
                if (ProcSetpTspb.Value < InvoProdListPrevDgv.RowCount)
                {
                    this.ProcSetpTspb.Value += 1;
                }
                // The scan runs on the UI thread, so DoEvents lets the progress bar repaint. The 2
                // ms sleep per row makes a 1000-row scan take at least about two seconds.
                Application.DoEvents();
                System.Threading.Thread.Sleep(2);
                // A row counts as a problem when its first cell reads "***" or "获取编码失败", when any
                // of cells 1–7 has a red back colour, or when cell 8's back colour is anything
                // other than white. Colours are read from each cell's own Style, not from
                // inherited row or column styles.
                if (InvoProdListPrevDgv.Rows[i].Cells[0].Value.ToString() == "***" ||
                    InvoProdListPrevDgv.Rows[i].Cells[0].Value.ToString() == "获取编码失败" ||
                    InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[3].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor == Color.Red ||
                    InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor != Color.White)
                {
                    // Clearing the selection first leaves only the found row highlighted.
                    // CurrentCell moves to its first cell, and FirstDisplayedScrollingRowIndex
                    // scrolls it to the top of the view.
                    InvoProdListPrevDgv.ClearSelection();
                    InvoProdListPrevDgv.CurrentCell = InvoProdListPrevDgv.Rows[i].Cells[0];
                    InvoProdListPrevDgv.Rows[i].Selected = true;
                    InvoProdListPrevDgv.FirstDisplayedScrollingRowIndex = i;
                    fFound = true;
                    break;
                }
            }

            // The wrap pass is skipped when the search began at row 0, since the first loop has
            // already covered every row.
            if (!fFound && CurRowIndex > 0)
            {
                for (int i = 0; i < CurRowIndex; i++)
                {
                    if (ProcSetpTspb.Value < InvoProdListPrevDgv.RowCount)
                    {
                        this.ProcSetpTspb.Value += 1;
                    }
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(2);
                    // Same test as in the first loop; the two copies must be changed together.
                    if (InvoProdListPrevDgv.Rows[i].Cells[0].Value.ToString() == "***" ||
                        InvoProdListPrevDgv.Rows[i].Cells[0].Value.ToString() == "获取编码失败" ||
                        InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[3].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor == Color.Red ||
                        InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor != Color.White)
                    {
                        InvoProdListPrevDgv.ClearSelection();
                        InvoProdListPrevDgv.CurrentCell = InvoProdListPrevDgv.Rows[i].Cells[0];
                        InvoProdListPrevDgv.Rows[i].Selected = true;
                        InvoProdListPrevDgv.FirstDisplayedScrollingRowIndex = i;
                        fFound = true;
                        break;
                    }
                }
            }
            // The bar is reset and hidden whether or not a row was found, before any message box
            // appears.
            this.ProcSetpTspb.Maximum = 0;
            this.ProcSetpTspb.Minimum = this.ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = false;
            if (!fFound)
            {
                // The hint names the button by its current Text, so the wording follows any
                // relabelling.
                MessageBox.Show("未检查到问题行！\r\n如软件仍提示存在错误，请单击“" + RetryChkListBtn.Text + "”按钮进行确认！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 查看电子发票导入结果文件数据
        /// </summary>
        private void ViewEleInvoImpResBtn_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed by the using block; Activate then brings this
            // form back to the front.
            using (EleInvoiceListHelper.QryImpResFrm Frm = new EleInvoiceListHelper.QryImpResFrm())
            {
                Frm.ShowDialog();
            }
            Activate();
        }
        
        /// <summary>
        /// 税率列表项选择关闭之后的操作
        /// </summary>
        private void SlvSelCb_DropDownClosed(object sender, EventArgs e)
        {
            // Hides the rate combo box once its list closes, leaving the grid cell visible.
            SlvSelCb.Visible = false;
        }

        /// <summary>
        /// 复制行数据
        /// </summary>
        private void CopPrevRowTsmi_Click(object sender, EventArgs e)
        {
            // Exactly one row must be selected; zero rows and several rows are refused with
            // separate messages before anything changes.
            if (InvoProdListPrevDgv.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择需要复制的行！\r\n提示：单击序号即可选中一行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (InvoProdListPrevDgv.SelectedRows.Count > 1)
            {
                MessageBox.Show("请选中单行，不要多选！\r\n提示：单击序号即可选中一行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // The grid must be bound to a DataTable. If it is not, TmpDt is null, and the
                // exception from NewRow is reported by the catch below.
                DataTable TmpDt = InvoProdListPrevDgv.DataSource as DataTable;
                DataRow CopyDr = TmpDt.NewRow();
                // The blank DataRow is inserted directly below the selected row, so selected index
                // 4 gives a new row at 5. Reassigning the same DataTable makes the grid show it.
                int NewInsertRowIndex = InvoProdListPrevDgv.SelectedRows[0].Index + 1;
                TmpDt.Rows.InsertAt(CopyDr, NewInsertRowIndex);
                InvoProdListPrevDgv.DataSource = TmpDt;

                #region 拷贝行数据
                // Values and styles are copied cell by cell from the row above, which is the
                // originally selected row, so colours marking problem cells carry over to the
                // copy.
                for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
                {
                    InvoProdListPrevDgv.Rows[NewInsertRowIndex].Cells[i].Value = InvoProdListPrevDgv.Rows[NewInsertRowIndex - 1].Cells[i].Value;
                    InvoProdListPrevDgv.Rows[NewInsertRowIndex].Cells[i].Style = InvoProdListPrevDgv.Rows[NewInsertRowIndex - 1].Cells[i].Style;
                }
                #endregion

                // Called only after every cell of the new row is filled, so the recalculation sees
                // the complete copy.
                ReCalcProdAmnt(); //重新计算商品数量、单价、含税单价、金额、税额和价税合计

                // Selection moves to the new row, so a second copy command duplicates the copy.
                InvoProdListPrevDgv.ClearSelection();
                InvoProdListPrevDgv.Rows[NewInsertRowIndex].Selected = true;
            }
            catch (Exception ex)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "复制该行数据出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 购方名称
        /// </summary>
        private void gfxxgl_gfmc_tb_TextChanged(object sender, EventArgs e)
        {
            // gfxxgl_gfjp_tb is rewritten from GetSpellCode of the trimmed name on every text
            // change, overwriting anything typed into it by hand.
            gfxxgl_gfjp_tb.Text = Utility.UtilityHeper.GetSpellCode(gfxxgl_gfmc_tb.Text.Trim());
        }

        //专票
        /// <summary>
        /// 专票控件单击时触发的事件函数
        /// </summary>
        private void zzs_zzfp_MouseClick(object sender, EventArgs e)
        {
            // Choosing this type hides the import-result panel and re-enables the export format
            // group that the electronic type disables.
            EleInvoImpResViewGb.Visible = false;
            ExportInvoFormatSelGb.Enabled = true;
            this.fplx_label.Text = "增值税普通/专用发票";
            // Saves the choice as fplx = "zzfp" under the config node of the settings XML via
            // UpdateXmlNodeVal.
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fplx", "zzfp");
            // Any open tip popup is closed and the field set to null. An exception from Close is
            // swallowed so the type switch still completes.
            if (this.TispPopupFrm != null)
            {
                try
                {
                    //关闭导入提示窗体
                    this.TispPopupFrm.Close();
                    this.TispPopupFrm = null;
                }
                catch { }
            }
        }

        //电子专票
        /// <summary>
        /// 电子专票控件单击时触发的事件
        /// </summary>
        private void zzs_dzfp_MouseClick(object sender, EventArgs e)
        {
            // Unlike the handler above, this acts only when the control ends up checked. It forces
            // the XML export format and locks the format group.
            if (this.zzs_dzfp.Checked)
            {
                EleInvoImpResViewGb.Visible = true;
                SelXmlFormatRb.Checked = true;
                ExportInvoFormatSelGb.Enabled = false;
                this.fplx_label.Text = "增值税普通/专用发票(电子)";
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fplx", "dzfp");
            }
        }
        #endregion

        #region 4.0、后台线程（BackgroundWorker）
        /// <summary>
        /// 执行税收分类编码保存的线程
        /// </summary>
        private void AutoSaveGoodsTaxCode(bool fAutoUpdGoodsTaxCode)
        {
            // This static flag turns off cross-thread checks for all controls in the process,
            // which is what lets DoWork read InvoProdListPrevDgv.RowCount from the worker thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            // A new worker is created on every call, with its three handlers attached to that
            // instance only.
            this.InputUserProdCodeBgWorker = new BackgroundWorker();
            if (!this.InputUserProdCodeBgWorker.IsBusy)
            {
                // button57 is disabled before the worker starts.
                button57.Enabled = false;
                this.InputUserProdCodeBgWorker.WorkerSupportsCancellation = true;
                this.InputUserProdCodeBgWorker.WorkerReportsProgress = true;
                //后台执行保存
                this.InputUserProdCodeBgWorker.DoWork += new DoWorkEventHandler(AutoSaveGoodsTaxCodeDoWork);
                //当进度条发生变化时会执行这个方法
                this.InputUserProdCodeBgWorker.ProgressChanged += new ProgressChangedEventHandler(InputUserProdCodeProgressChanged);
                //当执行完这些方法之后就执行这个方法
                this.InputUserProdCodeBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InputUserProdCodeCompleted);
                // The bool argument arrives as e.Argument in AutoSaveGoodsTaxCodeDoWork.
                this.InputUserProdCodeBgWorker.RunWorkerAsync(fAutoUpdGoodsTaxCode);
            }
            // These lines run on the UI thread before any of the worker's Invoke calls can be
            // processed, since those wait for this handler to return. So the bar is reset before
            // DoWork sets its Maximum.
            this.ProcSetpTspb.Minimum = 0;
            this.ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
        }

        /// <summary>
        /// 执行自动保存商品编码时触发的函数入口
        /// </summary>
        public void AutoSaveGoodsTaxCodeDoWork(object sender, DoWorkEventArgs e)
        {
            // When true, products already in spbm are updated from the grid. When false they are
            // left untouched, and only new name/format pairs are inserted.
            bool fAutoUpdGoodsTaxCode = (bool)e.Argument;
            bool fFoundSpbmMkt = false; //是否找到商品编码维护库的标志
            // CPSaveCnt counts successful updates only; inserted rows are counted by
            // CurrentRowCnt.
            int CPSaveCnt = 0; //商品编码总计保存数量变量
            // Counts consecutive failed updates; it resets to 0 after any successful update.
            int SaveFailCnt = 0; //商品编码保存失败计数变量

            // This runs on the worker thread: the status strip is changed on the UI thread, which is laying it out at the same time.
            Invoke(new Action(() => StartUserProdCodeOpTip("正在自动保存税收分类编码")));
            // The two conditions match on spmc and ggxh. UpdItems slots 0–5 are filled per row
            // with the columns to change.
            SQLiteUtil.SliteMultConds[] UpdateConds = new SQLiteUtil.SliteMultConds[2];// 更新条件
            for (int i = 0; i < UpdateConds.Length; i++)
            {
                UpdateConds[i] = new SQLiteUtil.SliteMultConds();
            }

            SQLiteUtil.SliteMultItems[] UpdItems = new SQLiteUtil.SliteMultItems[7]; //更新列数值
            for (int i = 0; i < UpdItems.Length; i++)
            {
                UpdItems[i] = new SQLiteUtil.SliteMultItems();
            }

            SQLiteUtil.SliteMultItems[] QryCondsItems = new SQLiteUtil.SliteMultItems[7]; //查询列数值
            SQLiteUtil.SliteMultItems[] QryItems = new SQLiteUtil.SliteMultItems[2]; //条件列数值
            for (int i = 0; i < QryCondsItems.Length; i++)
            {
                QryCondsItems[i] = new SQLiteUtil.SliteMultItems();
            }

            //读取商品编码维护库
            DataTable SpbmMaintDt = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            // Holds "name~~format" keys of new products already queued in InsertDt. SpbmMaintDt is
            // a snapshot taken before the loop and never sees them.
            List<string> SaveGoodsNameList = new List<string>();
            //插入或追加到税收分类编码维护库的数据表变量
            DataTable InsertQueryDt = new DataTable();
            InsertQueryDt.TableName = "GoodNames";
            DataColumn InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "spmc";
            InsertQueryDt.Columns.Add(InsertQueryCol);
            // InsertDt's column order (spmc, ggxh, ssbm, ssflmc, slv, lslbs, sfxsyhzc, yhzclx)
            // fixes the indices 0–7 written below, and its TableName and columns are what the bulk
            // insert receives.
            DataTable InsertDt = new DataTable();
            InsertDt.TableName = "spbm";
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "spmc";
            InsertDt.Columns.Add(InsertQueryCol);
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "ggxh";
            InsertDt.Columns.Add(InsertQueryCol);
            
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "ssbm";
            InsertDt.Columns.Add(InsertQueryCol);
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "ssflmc";
            InsertDt.Columns.Add(InsertQueryCol);
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "slv";
            InsertDt.Columns.Add(InsertQueryCol);
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "lslbs";
            InsertDt.Columns.Add(InsertQueryCol);
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "sfxsyhzc";
            InsertDt.Columns.Add(InsertQueryCol);
            InsertQueryCol = new DataColumn();
            InsertQueryCol.ColumnName = "yhzclx";
            InsertDt.Columns.Add(InsertQueryCol);
            // Index of the next InsertDt row; it always equals InsertDt.Rows.Count, because rows
            // are only added at the end.
            int CurrentRowCnt = 0; //数据行计数变量

            //构建查询规则
            QryItems[0] = new SQLiteUtil.SliteMultItems();
            QryItems[0].name = "spmc";
            QryItems[0].fFuzzyQuery = false;
            QryItems[1] = new SQLiteUtil.SliteMultItems();
            QryItems[1].name = "ggxh";
            QryItems[1].fFuzzyQuery = false;
            // One bar step per grid row, matching the ReportProgress(i) calls below.
            Invoke(new Action(() => ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount));
            string TmpGoodsName = string.Empty;
            string TmpGoodsFormat = string.Empty;
            string TmpGoodsTypeNum = string.Empty;
            string TmpGoodsTypeName = string.Empty;
            string TmpGoodsSlvStr = string.Empty;
            string TmpLslbs = string.Empty; //零税率标识
            string TmpsfxsyhzcName = string.Empty; //是否享受优惠政策
            string TmpyhzclxName = string.Empty; //优惠政策类型名称
            for (int i = 0; i < InvoProdListPrevDgv.RowCount; i++)
            {
                // Reports i, the zero-based row index, so the last report is RowCount − 1.
                InputUserProdCodeBgWorker.ReportProgress(i, null);
                // The grid is read on the UI thread, the red code cell included.
                bool fCodeCellRed = false;
                Invoke(new Action(() =>
                {
                    TmpGoodsTypeName = InvoProdListPrevDgv.Rows[i].Cells[0].Value.ToString().Trim();
                    TmpGoodsName = InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim();
                    // Apostrophes in the format and rate become two backticks before any use, so
                    // ggxh values matched and stored in spbm carry `` where the grid had '.
                    TmpGoodsFormat = InvoProdListPrevDgv.Rows[i].Cells[2].Value.ToString().Trim().Replace("'", "``");
                    TmpGoodsSlvStr = InvoProdListPrevDgv.Rows[i].Cells[7].Value.ToString().Trim().Replace("'", "``");
                    TmpGoodsTypeNum = InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString().Trim();
                    TmpLslbs = InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value.ToString().Trim();
                    TmpsfxsyhzcName = InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value.ToString().Trim();
                    TmpyhzclxName = InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value.ToString().Trim();
                    fCodeCellRed = InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor == Color.Red;
                }));
                //向税收分类编码表插入数据项
                if (!TmpGoodsName.Trim().Equals(string.Empty) &&
                   !TmpGoodsTypeNum.Trim().Equals(string.Empty) &&
                   !TmpGoodsTypeNum.StartsWith("0000") && TmpGoodsTypeName != "***" &&
                   !fCodeCellRed)
                {
                    // Rows reach here only with a non-empty name and code, a code not starting
                    // with "0000", a type name other than "***" and a cell 8 that is not red; any
                    // other row is skipped without notice.
                    fFoundSpbmMkt = false;
                    //查找该行商品名称是否已存在于商品编码维护库,如果存在则修改，否则则追加
                    if (SpbmMaintDt.Select("spmc='" + TmpGoodsName.Replace("'", "''") + "' and ggxh='" + TmpGoodsFormat + "'").Length > 0) //如果存在则修改，否则则追加。注意：存在之后还需要进行是否读取设置，是否自动修改错误的商品编码，如自动修改的话则执行，否则不执行。
                    {
                        // Before the match above, the name's apostrophes are doubled for the
                        // DataTable filter syntax; the format already contains none. A match with
                        // auto-update off skips the row.
                        if (!fAutoUpdGoodsTaxCode)
                        {
                            continue;
                        }
                        else
                        {
                            fFoundSpbmMkt = true;
                        }
                    }
                    else
                    {
                        // For a new pair the first grid row wins, so two rows "A"/"M6" add one
                        // InsertDt row and the second is skipped. Existing pairs are not tracked,
                        // so every matching row is updated again and the last one wins.
                        if (SaveGoodsNameList.Contains(TmpGoodsName + "~~" + TmpGoodsFormat))
                        {
                            continue;
                        }
                        else
                        {
                            SaveGoodsNameList.Add(TmpGoodsName + "~~" + TmpGoodsFormat);
                        }
                    }

                    if (fAutoUpdGoodsTaxCode && fFoundSpbmMkt) //存在时则修改
                    {
                        UpdItems[0].name = "ssbm";
                        UpdItems[0].val = TmpGoodsTypeNum;
                        UpdItems[1].name = "ssflmc";
                        UpdItems[1].val = TmpGoodsTypeName;
                        UpdItems[2].name = "slv";
                        // Non-numeric rates such as "免税" are stored as slv "0" and are carried in
                        // lslbs instead.
                        UpdItems[2].val = isNumberic(TmpGoodsSlvStr) ? TmpGoodsSlvStr : "0";
                        UpdItems[3].name = "lslbs";
                        // If the grid value is empty, lslbs becomes "" for a numeric rate and the
                        // rate text otherwise, so a rate of "不征税" gives "不征税". Codes "1", "2" and
                        // "3" map to 免税, 不征税 and 普通零税率, and any other code maps to "".
                        if (string.IsNullOrEmpty(TmpLslbs))
                        {
                            if (isNumberic(TmpGoodsSlvStr))
                            {
                                UpdItems[3].val = "";
                            }
                            else
                            {
                                UpdItems[3].val = TmpGoodsSlvStr;
                            }
                        }
                        else
                        {
                            if (TmpLslbs == "1")
                            {
                                UpdItems[3].val = "免税";
                            }
                            else if (TmpLslbs == "2")
                            {
                                UpdItems[3].val = "不征税";
                            }
                            else if (TmpLslbs == "3")
                            {
                                UpdItems[3].val = "普通零税率";
                            }
                            else
                            {
                                UpdItems[3].val = "";
                            }
                        }

                        //优惠政策标识
                        UpdItems[4].name = "sfxsyhzc";
                        // With no grid value, the flag is "是" only when the rate text is 免税 or
                        // 不征税. Otherwise a grid value of "1" means "是" and anything else "否".
                        if (string.IsNullOrEmpty(TmpsfxsyhzcName))
                        {
                            UpdItems[4].val = (TmpGoodsSlvStr == "免税" || TmpGoodsSlvStr == "不征税") ? "是" : "否";
                        }
                        else
                        {
                            UpdItems[4].val = (TmpsfxsyhzcName == "1") ? "是" : "否";
                        }

                        //优惠政策名称
                        UpdItems[5].name = "yhzclx";
                        // A "是" flag needs a policy name. An empty name falls back to the rate
                        // text when that is 免税 or 不征税; otherwise the flag drops back to "否" with
                        // an empty name. For example, flag "1", an empty name and rate "13" store
                        // 否 and "".
                        if (UpdItems[4].val == "是")
                        {
                            if (string.IsNullOrEmpty(TmpyhzclxName))
                            {
                                if (TmpGoodsSlvStr == "免税" || TmpGoodsSlvStr == "不征税")
                                {
                                    UpdItems[5].val = TmpGoodsSlvStr;
                                }
                                else
                                {
                                    UpdItems[4].val = "否";
                                    UpdItems[5].val = "";
                                }
                            }
                            else
                            {
                                UpdItems[5].val = TmpyhzclxName;
                            }
                        }
                        else
                        {
                            UpdItems[5].val = "";
                        }

                        UpdateConds[0].name = "spmc";
                        UpdateConds[1].name = "ggxh";
                        UpdateConds[0].val = TmpGoodsName;
                        UpdateConds[1].val = TmpGoodsFormat;
                        // Each existing product is updated by its own call, keyed on name and
                        // format.
                        if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", UpdateConds, UpdItems))
                        {
                            CPSaveCnt++;
                            SaveFailCnt = 0;
                        }
                        else
                        {
                            SaveFailCnt++;
                            // The fourth consecutive failure ends DoWork at once: rows gathered in
                            // InsertDt are not inserted and CancelAsync is not reached. The worker
                            // still completes, so its completed handler runs.
                            if (SaveFailCnt > 3)
                            {
                                Invoke(new Action(() => MessageBoxExHelper.MessageBoxEx.Show(this, "自动商品税收分类编码出错！", "税收分类编码保存提示", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                                return;
                            }
                        }
                    }
                    else
                    {
                        // New products are appended using the same value rules as the update
                        // branch, written by column index.
                        InsertDt.Rows.Add();
                        InsertDt.Rows[CurrentRowCnt][0] = TmpGoodsName; //第0列为商品名称
                        InsertDt.Rows[CurrentRowCnt][1] = TmpGoodsFormat; //第1列为规格型号
                        InsertDt.Rows[CurrentRowCnt][2] = TmpGoodsTypeNum; //第2列为商品分类编码
                        InsertDt.Rows[CurrentRowCnt][3] = TmpGoodsTypeName; //第3列为商品分类名称
                        InsertDt.Rows[CurrentRowCnt][4] = isNumberic(TmpGoodsSlvStr) ? TmpGoodsSlvStr : "0"; //第4列为商品税率或零税率标志
                        if (string.IsNullOrEmpty(TmpLslbs))
                        {
                            if (isNumberic(TmpGoodsSlvStr))
                            {
                                InsertDt.Rows[CurrentRowCnt][5] = ""; ; //第5列为零税率标识
                            }
                            else
                            {
                                InsertDt.Rows[CurrentRowCnt][5] = TmpGoodsSlvStr; //第5列为零税率标识
                            }
                        }
                        else
                        {
                            if (TmpLslbs == "1")
                            {
                                InsertDt.Rows[CurrentRowCnt][5] = "免税";
                            }
                            else if (TmpLslbs == "2")
                            {
                                InsertDt.Rows[CurrentRowCnt][5] = "不征税";
                            }
                            else if (TmpLslbs == "3")
                            {
                                InsertDt.Rows[CurrentRowCnt][5] = "普通零税率";
                            }
                            else
                            {
                                InsertDt.Rows[CurrentRowCnt][5] = "";
                            }
                        }

                        //优惠政策是否享受优惠
                        if (string.IsNullOrEmpty(TmpsfxsyhzcName))
                        {
                            InsertDt.Rows[CurrentRowCnt][6] = (TmpGoodsSlvStr == "免税" || TmpGoodsSlvStr == "不征税") ? "是" : "否";
                        }
                        else
                        {
                            InsertDt.Rows[CurrentRowCnt][6] = (TmpsfxsyhzcName == "1") ? "是" : "否";
                        }

                        //优惠政策名称
                        if (InsertDt.Rows[CurrentRowCnt][6].ToString() == "是")
                        {
                            if (string.IsNullOrEmpty(TmpyhzclxName)) //优惠政策类型名称为空的情况下
                            {
                                if (TmpGoodsSlvStr == "免税" || TmpGoodsSlvStr == "不征税")
                                {
                                    InsertDt.Rows[CurrentRowCnt][7] = TmpGoodsSlvStr;
                                }
                                else
                                {
                                    // Same fallback as in the update branch: column 6 returns to 否
                                    // when no policy name can be found.
                                    InsertDt.Rows[CurrentRowCnt][6] = "否";
                                    InsertDt.Rows[CurrentRowCnt][7] = "";
                                }
                            }
                            else
                            {
                                InsertDt.Rows[CurrentRowCnt][7] = TmpyhzclxName;
                            }
                        }
                        else
                        {
                            InsertDt.Rows[CurrentRowCnt][7] = "";
                        }
                        CurrentRowCnt++;
                    }
                }
            }

            Invoke(new Action(() => statusStrip1.Refresh()));
            // All new rows go to spbm in one bulk call after the scan. An exception from it is
            // shown to the user, while the updates made during the scan were separate calls made
            // earlier.
            if (CurrentRowCnt > 0)
            {
                try
                {
                    //批量插入：一次成功，开启事物操作
                    SQLiteUtil.SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", InsertDt);
                    // InsertDt always has rows here, since CurrentRowCnt is above 0.
                    if (InsertDt.Rows.Count > 0)
                    {
                        Invoke(new Action(() => OpTipsLabTssl.Text = "商品编码保存成功！"));
                    }
                }
                catch (Exception ex)
                {
                    Invoke(new Action(() => MessageBoxExHelper.MessageBoxEx.Show(this, "商品码保存失败！\r\n" + ex.Message, "保存提示", MessageBoxButtons.OK, MessageBoxIcon.Hand)));
                }
            }
            else
            {
                // Reached when nothing new was queued, including when every qualifying row matched
                // an existing product.
                Invoke(new Action(() => OpTipsLabTssl.Text = "商品编码已执行保存！"));
            }

            // CancelAsync only sets CancellationPending here at the end. e.Cancel is never set, so
            // the completed handler receives Cancelled as false.
            InputUserProdCodeBgWorker.CancelAsync(); //函数执行结束
        }
        #endregion

        /// <summary>
        /// The product list stays open when focus moves into InvoProdListPrevDgv and is hidden for
        /// any other control. ActiveControl is the control that now holds focus.
        /// </summary>
        private void GoodsInfoDispLv_Leave(object sender, EventArgs e)
        {
            Control Send = this.ActiveControl;
            Console.WriteLine(Send.Name);
            if (Send.Name != InvoProdListPrevDgv.Name)
            {
                GoodsInfoDispLv.Visible = false;
            }
        }

        private void GoodsInfoDispLv_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //取选中的商品信息填入当前行
            Console.WriteLine(GoodsInfoDispLv.SelectedItems);
            // Uses the first selected item: its text goes to the current cell, and sub-items 1, 2
            // and 3 go to columns 2, 8 and 0 of the same row.
            if (GoodsInfoDispLv.SelectedItems != null && GoodsInfoDispLv.SelectedItems.Count > 0)
            {
                this.CurCellInputData = GoodsInfoDispLv.SelectedItems[0].Text;
                InvoProdListPrevDgv.CurrentCell.Value = this.CurCellInputData;
                DataGridViewCell Send = InvoProdListPrevDgv.CurrentCell;
                InvoProdListPrevDgv.Rows[Send.RowIndex].Cells[2].Value = GoodsInfoDispLv.SelectedItems[0].SubItems[1].Text;
                InvoProdListPrevDgv.Rows[Send.RowIndex].Cells[8].Value = GoodsInfoDispLv.SelectedItems[0].SubItems[2].Text;
                InvoProdListPrevDgv.Rows[Send.RowIndex].Cells[0].Value = GoodsInfoDispLv.SelectedItems[0].SubItems[3].Text;
                // The list is hidden before the end-edit handling runs. That handling receives the
                // fields CurCellRowIndex and CurCellColIndex, not CurrentCell's position.
                GoodsInfoDispLv.Visible = false;
                
                //调用相关结束编辑时的方法
                ProdListCellEndEditHandle(this.CurCellRowIndex, this.CurCellColIndex);                
            }
        }

        /// <summary>
        /// 修改电子发票导入结果/回写文件路径
        /// </summary>
        private void ChgImpResPathBtn_Click(object sender, EventArgs e)
        {
            //选择导入结果/回写文件路径
            string Path = SelectPath("选择导入结果/回写文件路径");
            // An empty result leaves the setting unchanged. Inside this method the local Path
            // hides System.IO.Path.
            if (!string.IsNullOrEmpty(Path))
            {
                // Choosing the same path again does nothing, so an open tip popup is not rebuilt.
                if (ImpResPathTb.Text != Path)
                {
                    ImpResPathTb.Text = Path;
                    #region 重置提示
                    // An open popup is closed and a new one is bound to the new path through
                    // TipsPopDispHanlder. When no popup is open, none is created.
                    if (this.TispPopupFrm != null)
                    {
                        //关闭提示窗体
                        this.TispPopupFrm.Close();
                        //根据修改之后的文件重新绑定提示窗体
                        TipsPopDispHanlder(ImpResPathTb.Text);
                    }
                    #endregion
                }
            }
        }
    }
}
