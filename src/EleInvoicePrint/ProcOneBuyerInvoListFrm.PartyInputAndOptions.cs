/*
 * Handles the invoice-list form's party entry, option switches and preview-grid feedback. Pressing
 * Enter in a buyer or seller box runs an exact-match query on the gfxx or xfxx table of the SQLite
 * system config database and fills the related boxes. Typing a buyer name filters the in-memory
 * BuyerInfoDatTab into BuyerInfoDispListBox, and picking an entry there fills the same boxes.
 * Option checkboxes write their state straight into the XML config file. ReCalcProdAmnt recomputes
 * row taxes and totals and colours bad cells, and fpqd_PreviewDGV_CellMouseEnter later turns those
 * colours into tooltips. Static helpers for config backup, restore and update check are shared
 * with another form.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using EleInvoiceListHelper;
using MessageBoxExHelper;
using System.Data.SQLite;
using System.Diagnostics;
using System.Management;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// 购方名称输入框 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gfmc_output_cb_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs an exact lookup of the trimmed buyer name; Down moves focus into the
            // suggestion list built by gfmc_output_cb_TextUpdate.
            if (e.KeyData == Keys.Enter)
            {
                // Builds a single condition, gfmc equal to the trimmed text; fFuzzyQuery false
                // asks SliteMultCondGetTabRecord for an exact match rather than a partial one.
                SQLiteUtil.SliteMultItems[] SMIArr = new SQLiteUtil.SliteMultItems[1];
                String TrimText = gfmc_output_cb.Text.Trim();

                Console.WriteLine(gfmc_output_cb.Text);
                for (int i = 0; i < SMIArr.Length; i++)
                {
                    SMIArr[i] = new SQLiteUtil.SliteMultItems();
                }
                SMIArr[0].name = "gfmc";
                SMIArr[0].val = TrimText;
                SMIArr[0].fFuzzyQuery = false;
                DataTable tbDat = SQLiteUtil.SQLiteHelper.SliteMultCondGetTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx", SMIArr);
                // Only the first matching row is used. Its columns map as index 1 short code, 3
                // tax number, 4 bank account and 5 address and phone, so fewer than six columns is
                // treated like no match.
                if (tbDat != null && tbDat.Rows.Count > 0 && tbDat.Columns.Count >= 6)
                {
                    gfjp_output_tb.Text = tbDat.Rows[0][1].ToString();
                    gfsh_output_tb.Text = tbDat.Rows[0][3].ToString();
                    gfdzdh_output_tb.Text = tbDat.Rows[0][5].ToString();
                    gfyhzh_ouput_tb.Text = tbDat.Rows[0][4].ToString();
                }
                else
                {
                    // With no match the name box keeps what was typed, and only the dependent
                    // fields are emptied.
                    gfjp_output_tb.Text = "";
                    gfsh_output_tb.Text = "";
                    gfyhzh_ouput_tb.Text = "";
                    gfdzdh_output_tb.Text = "";
                }

                // Starting the selection at the text length puts the caret at the end of the name.
                gfmc_output_cb.Select(gfmc_output_cb.Text.Length, 1);
            }
            else if (e.KeyData == Keys.Down)
            { //向下按下
                if (BuyerInfoDispListBox.Items.Count > 0)
                {
                    // The list only takes focus when it already has suggestions;
                    // gfmc_output_cb_Leave keeps it visible because it is now the active control.
                    BuyerInfoDispListBox.Focus();
                    BuyerInfoDispListBox.Visible = true;
                    BuyerInfoDispListBox.SelectedIndex = 0;
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// 购方简拼输入框 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gfjp_output_tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Only the text before the first '|' is kept, both as the box's new text and as
                // the lookup key.
                String[] GFMCAndJpArr = gfjp_output_tb.Text.Split('|');
                gfjp_output_tb.Text = GFMCAndJpArr[0].Trim();
                gfjp_output_tb.Select(gfjp_output_tb.Text.Length, 1);
                SQLiteUtil.SliteMultItems[] SMIArr = new SQLiteUtil.SliteMultItems[1];
                for (int i = 0; i < SMIArr.Length; i++)
                {
                    SMIArr[i] = new SQLiteUtil.SliteMultItems();
                }
                SMIArr[0].name = "gfjp";
                SMIArr[0].val = gfjp_output_tb.Text;
                SMIArr[0].fFuzzyQuery = false;
                DataTable tbDat = SQLiteUtil.SQLiteHelper.SliteMultCondGetTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx", SMIArr);
                if (tbDat != null && tbDat.Rows.Count > 0 && tbDat.Columns.Count >= 6)
                {
                    // Same gfxx column layout as the name lookup, except that column 2, the full
                    // name, is written back into the name box.
                    gfmc_output_cb.Text = tbDat.Rows[0][2].ToString();
                    gfsh_output_tb.Text = tbDat.Rows[0][3].ToString();
                    gfdzdh_output_tb.Text = tbDat.Rows[0][5].ToString();
                    gfyhzh_ouput_tb.Text = tbDat.Rows[0][4].ToString();
                }
                else
                {
                    gfmc_output_cb.Text = "";
                    gfsh_output_tb.Text = "";
                    gfyhzh_ouput_tb.Text = "";
                    gfdzdh_output_tb.Text = "";
                }
            }
        }
        /// <summary>
        /// 销方名称输入框  事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xfmcOuputTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                SQLiteUtil.SliteMultItems[] SMIArr = new SQLiteUtil.SliteMultItems[1];
                for (int i = 0; i < SMIArr.Length; i++)
                {
                    SMIArr[i] = new SQLiteUtil.SliteMultItems();
                }
                SMIArr[0].name = "xfmc";
                // Seller lookup is an exact match on the trimmed xfmc value against the xfxx
                // table.
                SMIArr[0].val = xfmcOuputTb.Text.Trim();
                SMIArr[0].fFuzzyQuery = false;
                DataTable tbDat = SQLiteUtil.SQLiteHelper.SliteMultCondGetTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "xfxx", SMIArr);
                if (tbDat != null && tbDat.Rows.Count > 0 && tbDat.Columns.Count >= 6)
                {
                    // xfxx columns map as 1 name, 2 tax number, 3 address and phone, 4 bank
                    // account, 5 drawer (kpr), 6 payee (skr) and 7 reviewer (fhr).
                    xfmcOuputTb.Text = tbDat.Rows[0][1].ToString();
                    SellerTaxNoOutputTb.Text = tbDat.Rows[0][2].ToString();
                    SellerAddrTelOutputTb.Text = tbDat.Rows[0][3].ToString();
                    SellerBakAcctOutputTb.Text = tbDat.Rows[0][4].ToString();
                    skr_output_tb.Text = tbDat.Rows[0][6].ToString();
                    fhr_output_tb.Text = tbDat.Rows[0][7].ToString();
                    kpr_output_tb.Text = tbDat.Rows[0][5].ToString();
                }
                else
                {
                    // On no match the typed seller name stays in place while every other seller
                    // field is cleared.
                    SellerTaxNoOutputTb.Text = "";
                    SellerAddrTelOutputTb.Text = "";
                    SellerBakAcctOutputTb.Text = "";
                    skr_output_tb.Text = "";
                    fhr_output_tb.Text = "";
                    kpr_output_tb.Text = "";
                }
            }
        }

        private void xfmcOuputTb_TextUpdate(object sender, EventArgs e)
        {
            // Emptying the seller name (whitespace counts as empty) clears all seller detail
            // fields without a lookup.
            if (xfmcOuputTb.Text.Trim() == "")
            {
                SellerTaxNoOutputTb.Text = "";
                SellerAddrTelOutputTb.Text = "";
                SellerBakAcctOutputTb.Text = "";
                skr_output_tb.Text = "";
                fhr_output_tb.Text = "";
                kpr_output_tb.Text = "";
            }
        }

        private void gfmc_output_cb_TextUpdate(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            Console.WriteLine(cb.Text);
            // A blank buyer name clears the buyer fields, hides the list and skips the search.
            if (cb.Text.Trim() == "")
            {
                gfjp_output_tb.Text = "";
                gfsh_output_tb.Text = "";
                gfyhzh_ouput_tb.Text = "";
                gfdzdh_output_tb.Text = "";
                BuyerInfoDispListBox.Visible = false;
                return;
            }
            BuyerInfoDispListBox.Items.Clear();
            DataRow[] tableRow = null;
            try
            {
                // The typed text goes through DtSelStrReplace before it is placed inside the
                // DataTable filter expression. Wildcards on both sides make the filter match any
                // gfmc containing the text.
                string sqlStr = DtSelStrReplace(cb.Text.Trim());
                tableRow = BuyerInfoDatTab.Select("gfmc like '*%" + sqlStr + "%*'");
            }
            catch (Exception)
            { }

            if (tableRow != null && tableRow.Length > 0)
            {
                foreach (DataRow drItem in tableRow)
                {
                    BuyerInfoDispListBox.Items.Add(drItem["gfmc"].ToString().Trim());
                }
                this.Cursor = Cursors.Default;
                // The list shrinks to fit fewer than four matches and is capped otherwise. With
                // ItemHeight 16, three matches give 16*3+5 = 53 pixels, and four or more give
                // 16*5+1 = 81.
                if (BuyerInfoDispListBox.Items.Count < 4)
                { //如果数量小于4
                    BuyerInfoDispListBox.Height = (BuyerInfoDispListBox.ItemHeight * (BuyerInfoDispListBox.Items.Count)) + 5;
                }
                else
                { //如果数量不小于4
                    BuyerInfoDispListBox.Height = (BuyerInfoDispListBox.ItemHeight * 5) + 1;
                }
                BuyerInfoDispListBox.Visible = true;
            }
        }

        private void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 调用浏览器打开URL
            linkLabel6.Links[linkLabel6.Links.IndexOf(e.Link)].Visited = true;
            string targetUrl = e.Link.LinkData as string;
            // A link with no LinkData string gets an error message instead of an attempt to start
            // an empty target.
            if (String.IsNullOrEmpty(targetUrl))
            {
                MessageBox.Show("参数出错！");
                return;
            }
            try
            {
                Process.Start(targetUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show("链接打开失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 商品税编查询表 单元格选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProdTaxCodeDgv_SelectionChanged(object sender, EventArgs e)
        {
            // Moving to another tax-code cell closes any open query form and abandons pending
            // typed input, stopping the timer that would have run the delayed query.
            if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
            {
                QueryProdTaxCodeForm.Dispose();
            }
            if (CurCellInputData.Trim() != "")
            {
                CurCellInputData = "";
                CurCellColIndex = 255;
                ProdTaxCodeDgvQryTaxCodeTimer.Stop();
            }
            // The in-cell code combo is hidden so it never stays over a cell it no longer belongs
            // to.
            ProdCodeDgvCb.Visible = false;
        }
        /// <summary>
        /// 发票清单预览表 单元格选择改变 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fpqd_PreviewDGV_SelectionChanged(object sender, EventArgs e)
        {
            // Any selection change in the preview grid drops typed input and the delay counter and
            // stops timer5, so no delayed tax-code query runs for the old cell.
            CurCellInputData = "";
            QryProdTaxCodeDelay = 0;
            timer5.Stop();
            timer5.Enabled = false;
            if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
            {
                // Dispose is wrapped so that a failure while closing the query form does not
                // interrupt the selection change.
                try
                {
                    QueryProdTaxCodeForm.Dispose();
                }
                catch { }
            }
            if (GoodsInfoDispLv.Visible)
            {
                GoodsInfoDispLv.Visible = false;
            }
        }
        private void InvoSysSelCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The chosen index is saved to config under InvoSysSel at once, so it is restored on
            // the next start.
            InvoSysDispLab.Text = InvoSysSelCb.Text;
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoSysSel", InvoSysSelCb.SelectedIndex.ToString());
            // Index 0 re-enables the list-mode group. The export-format group is re-enabled only
            // when zzs_dzfp is unchecked, and when it is checked XML format is forced.
            if (InvoSysSelCb.SelectedIndex == 0)
            {//电子税务局
                InvoListModeSelGb.Enabled = true;
                if (!zzs_dzfp.Checked)
                {
                    ExportInvoFormatSelGb.Enabled = true;
                }
                if (zzs_dzfp.Checked)
                {
                    SelXmlFormatRb.Checked = true;
                }
            }
            else
            { //增值税开票软件
                // Any other index forces Excel sequence and Excel format and locks both groups so
                // they cannot be changed.
                SelExcelSeqRb.Checked = true;
                InvoListModeSelGb.Enabled = false;
                ExportInvoFormatSelGb.Enabled = false;
                SelExcelFormatRb.Checked = true;
            }
        }

        /// <summary>
        /// 背景提示滚动 定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TipsScrollTimer_Tick(object sender, EventArgs e)
        {
            // Each tick moves the label one pixel left. Once its right edge passes NoticeTipsPb.X
            // plus two thirds of the form width, it jumps back to one third of the width. With
            // width 900 and picture X 10, it resets to Left 300 when Right drops below 610.
            TipsLabel.Left -= 1; //每次向左移动1像素
            if (TipsLabel.Right < NoticeTipsPb.Location.X + this.Width * 2 / 3)
            {  //如果文字的右边小于前面图的右边
                TipsLabel.Left = (this.Width / 3);
            }
            // The post-increment compares the old value, so 0 through 21 are seen before the reset
            // and the picture blinks every 22 ticks.
            if (NoticeTipsFlashDly++ > 20)
            {
                NoticeTipsFlashDly = 0;
                NoticeTipsPb.Visible = !NoticeTipsPb.Visible;
            }
        }

        private void ProdCntMultiPriceAndAmntMistakeCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // TryParse sets TailDif to 0 when the text is not a number, so a bad entry means zero
            // tolerance.
            Decimal.TryParse(ProdCntMultiPriceAndAmntMistakeCb.Text, out TailDif);
        }

        private void BuyerInfoDispListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Console.WriteLine(BuyerInfoDispListBox.SelectedItem);
            // Double-clicking an empty area leaves SelectedItem null, and nothing changes.
            if (BuyerInfoDispListBox.SelectedItem != null)
            {
                DataRow[] tableRow = null;
                try
                {
                    // Single quotes are doubled so names containing an apostrophe still form a
                    // valid filter literal for an exact match on gfmc.
                    tableRow = BuyerInfoDatTab.Select("gfmc = '" + BuyerInfoDispListBox.SelectedItem.ToString().Replace("'", "''") + "'");
                }
                catch (Exception)
                { }

                if (tableRow != null && tableRow.Length > 0)
                {
                    gfjp_output_tb.Text = tableRow[0][1].ToString();
                    // TextUpdate is detached while the name is set from code so
                    // gfmc_output_cb_TextUpdate cannot rebuild and reshow the list during this
                    // assignment; it is reattached right after.
                    gfmc_output_cb.TextUpdate -= new EventHandler(this.gfmc_output_cb_TextUpdate);
                    gfmc_output_cb.Text = tableRow[0][2].ToString();
                    gfmc_output_cb.TextUpdate += new EventHandler(this.gfmc_output_cb_TextUpdate);
                    gfsh_output_tb.Text = tableRow[0][3].ToString();
                    gfyhzh_ouput_tb.Text = tableRow[0][4].ToString();
                    gfdzdh_output_tb.Text = tableRow[0][5].ToString();
                }
                // The list is hidden even when the lookup finds no row.
                BuyerInfoDispListBox.Visible = false;
            }
        }

        private void BuyerInfoDispListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the list does the same fill as a double-click, then returns focus to the
            // name box whether or not an item was selected.
            if (e.KeyChar == '\r')
            {
                if (BuyerInfoDispListBox.SelectedItem != null && BuyerInfoDispListBox.SelectedItem != null)
                {
                    DataRow[] tableRow = null;
                    try
                    {
                        tableRow = BuyerInfoDatTab.Select("gfmc = '" + BuyerInfoDispListBox.SelectedItem.ToString().Replace("'", "''") + "'");
                    }
                    catch (Exception)
                    { }

                    if (tableRow != null && tableRow.Length > 0)
                    {
                        gfjp_output_tb.Text = tableRow[0][1].ToString();
                        gfmc_output_cb.TextUpdate -= new EventHandler(this.gfmc_output_cb_TextUpdate);
                        gfmc_output_cb.Text = tableRow[0][2].ToString();
                        gfmc_output_cb.TextUpdate += new EventHandler(this.gfmc_output_cb_TextUpdate);
                        gfsh_output_tb.Text = tableRow[0][3].ToString();
                        gfyhzh_ouput_tb.Text = tableRow[0][4].ToString();
                        gfdzdh_output_tb.Text = tableRow[0][5].ToString();
                    }
                    BuyerInfoDispListBox.Visible = false;
                }
                gfmc_output_cb.Focus();
            }
        }

        private void gfmc_output_cb_Leave(object sender, EventArgs e)
        {
            // The list is hidden only when focus went somewhere other than the list, so pressing
            // Down in the name box to move into the list keeps it open.
            toolTip1.Hide(this);
            Control controlItem = this.ActiveControl;
            Console.WriteLine(controlItem.Name);
            if (controlItem.Name != BuyerInfoDispListBox.Name)
            {
                BuyerInfoDispListBox.Visible = false;
            }
        }
        /// <summary>
        /// 系统配置文件备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysCfgBakBtn_Click(object sender, EventArgs e)
        {
            SysCfgBak(this);
        }

        /// <summary>
        /// 系统配置备份，两个主窗体共用
        /// </summary>
        internal static void SysCfgBak(Form owner)
        {
            String saveFile = "";
            saveFile = SelectPath(owner, "请选择系统配置备份路径");
            // A blank or cancelled folder choice ends the backup silently.
            if (saveFile.Trim().Length > 0)
            {
                saveFile = saveFile.Trim();
            }
            else
            {
                return;
            }
            String bakFullName = Path.Combine(saveFile, SoftCfgXmlName + ".bak");
            try
            {
                // Copy is called without overwrite, so an existing .bak in that folder throws, and
                // the catch reports it as a failure.
                File.Copy(SoftCfgXmlFullName, bakFullName);
                if (File.Exists(bakFullName))
                {
                    MessageBoxEx.Show(owner, "备份成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBoxEx.Show(owner, "备份失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(owner, "备份失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SysCfgRestoreBtn_Click(object sender, EventArgs e)
        {
            SysCfgRestore(this);
        }

        /// <summary>
        /// 系统配置还原，两个主窗体共用
        /// </summary>
        internal static void SysCfgRestore(Form owner)
        {
            String fileType = "";
            fileType = "系统配置备份文件|*.bak";
            String saveFile = SelectFile(owner, "选择系统配置备份文件", fileType);
            // An empty path means the file dialog was cancelled.
            if (saveFile.Equals(string.Empty))
            {
                return;
            }
            try
            {
                // Overwrite is true, so the current config file is replaced outright.
                File.Copy(saveFile, SoftCfgXmlFullName, true);
                if (File.Exists(SoftCfgXmlFullName))
                {
                    MessageBoxEx.Show(owner, "还原成功，软件将自动重启加载新的配置文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Order matters: the message loop is told to exit, Program.mutex is closed,
                    // and only then does Restart launch the new process.
                    Application.ExitThread();
                    Program.mutex.Close();
                    Application.Restart();
                }
                else
                {
                    MessageBoxEx.Show(owner, "还原失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(owner, "还原失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void gfjp_output_tb_KeyUp(object sender, KeyEventArgs e)
        {
            if (gfjp_output_tb.Text.Trim() == "")
            {
                gfmc_output_cb.Text = "";
                gfsh_output_tb.Text = "";
                gfyhzh_ouput_tb.Text = "";
                gfdzdh_output_tb.Text = "";
                BuyerInfoDispListBox.Visible = false;
            }
        }

        private void fpqd_PreviewDGV_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Column 7 is the tax-rate column. The value picked in SlvSelCb is written back only
            // if SlvSelCb_SelectionChangeCommitted set the flag, so leaving without a committed
            // pick keeps the old value.
            if (e.ColumnIndex == 7)
            {
                DataGridViewCell cellItem = InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (fFpqdPreviewDgvSlvSelCbChg)
                {
                    cellItem.Value = SlvSelCb.Text;
                }
                // The flag is reset on every leave of column 7 so a pick cannot carry over to
                // another cell.
                fFpqdPreviewDgvSlvSelCbChg = false;

                SlvSelCb.Visible = false;
            }
        }

        private void CheckUpdateBtn_Click(object sender, EventArgs e)
        {
            CheckUpdate();
        }

        /// <summary>
        /// 检查更新，两个主窗体共用
        /// </summary>
        internal static void CheckUpdate()
        {
            // Only when CheckUpdateLoad(true) reports true is ChkUpdDate cleared in the registry
            // and the app restarted; otherwise nothing happens.
            if (Program.CheckUpdateLoad(true))
            {
                ModifyReg(RegPath, "ChkUpdDate", "", false);
                Application.ExitThread();
                Program.mutex.Close();
                Application.Restart();
            }
        }

        private void fpqd_PreviewDGV_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have index -1 and are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Only a cell whose back colour has been set to something other than white counts
                // as flagged. Yellow and red come from ReCalcProdAmnt, and other colours are set
                // elsewhere.
                if (InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor != Color.White)
                {
                    if (InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor.Name != "")
                    {
                        if (InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor.Name != "0")
                        {
                            if (e.ColumnIndex == 8)
                            {
                                InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "商品的税分类编码可能不正确：\r\n标识绿色表示该行商品编码为石油类的税收分类编码；\r\n标识紫色表示该行商品编码为大类的税收分类编码；\r\n标识红色表示该行商品编码为空或者商品编码填写错误；\r\n建议修改！";
                            }
                            else if (e.ColumnIndex == 6)
                            {
                                // Yellow in the amount column is the over-limit mark that
                                // ReCalcProdAmnt applies at column 6.
                                if (InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.Yellow)
                                { //商品行金额超限
                                    InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "此行商品金额超过发票限额！\r\n请在Excel中手工拆分或者在软件设定界面开启自动拆分功能！";
                                }
                                else if (InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.DarkOrange)
                                {
                                    InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "此行商品金额的小数点位数超过2位，可能无法正确导入开票软件！\r\n请将商品金额改为2位或在软件设定界面打开金额强制2位以内的功能！";
                                }
                                else
                                {
                                    InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "单元格的数据或格式不正确！\r\n建议修改！";
                                }
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "单元格的数据或格式不正确！\r\n建议修改！";
                            }
                            // A flagged cell returns here, so its warning takes precedence over
                            // the blue split-row tooltip below.
                            return;
                        }
                    }
                }
                // A blue row foreground marks a row the software split itself, and every cell in
                // that row gets the note.
                if (InvoProdListPrevDgv.Rows[e.RowIndex].DefaultCellStyle.ForeColor == Color.Blue)
                {
                    InvoProdListPrevDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "此行软件自动拆分的商品行！";
                }
            }
        }

        private void SlvSelCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            fFpqdPreviewDgvSlvSelCbChg = true;
        }

        private void ProdCodeDgvCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Writes the committed combo choice straight into the grid's current cell.
            ProdTaxCodeDgv.CurrentCell.Value = ProdCodeDgvCb.SelectedItem;
        }

        private void ProdTaxCodeDgv_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is excluded. Gold marks an edited value that has not been saved.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                if (ProdTaxCodeDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.Gold)
                {
                    ProdTaxCodeDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "此单元格的值被修改，但未保存！\r\n请选择此单元格后鼠标右击保存！";
                }
            }
        }

        private void BatchQryCodeCfgBtn_Click(object sender, EventArgs e)
        {
            AutoGetTaxCodeForm autoGetTaxCodeFormItem = new AutoGetTaxCodeForm();
            autoGetTaxCodeFormItem.FormClosed += new FormClosedEventHandler(AutoGetTaxCodeForm_FormClosed);
            autoGetTaxCodeFormItem.ShowDialog();
        }

        private void AutoGetTaxCodeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Credentials are saved only after a successful login. The user name is always stored
            // AES-encrypted, and the password only when auto login is on.
            if (fBatchQyCodeLoginState == true)
            {
                General.Utility.EncryptHelper eh1 = new General.Utility.EncryptHelper();
                String encryptedUserName = eh1.AESEncrypt(BatchQyCodeUserName.Trim(), null);
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcUn", encryptedUserName);
                if (BatchQryCodeAutoLoginCb.Checked)
                {
                    String encryptedPsw = eh1.AESEncrypt(BatchQyCodePsw.Trim(), null);
                    UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcPsw", encryptedPsw);
                }
            }
        }

        private void BatchQryCodeEnCb_Click(object sender, EventArgs e)
        {
            // Checked has already toggled by the time Click runs. Turning it on asks for
            // confirmation; Cancel unchecks it again and returns before anything is saved.
            if (BatchQryCodeEnCb.Checked)
            {
                if (MessageBoxEx.Show(this, "批量智能编码功能为增值功能，非软件标准功能！\r\n具体资费请咨询软件软件人员！\r\n是否需要开启？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The login dialog is shown only when no session is logged in yet.
                    if (!fBatchQyCodeLoginState)
                    {
                        AutoGetTaxCodeForm autoGetTaxCodeFormItem = new AutoGetTaxCodeForm();
                        autoGetTaxCodeFormItem.FormClosed += new FormClosedEventHandler(AutoGetTaxCodeForm_FormClosed);
                        autoGetTaxCodeFormItem.ShowDialog();
                    }
                }
                else
                {
                    BatchQryCodeEnCb.Checked = false;
                    return;
                }
            }
            // One chained assignment copies Checked into fBatchQyCodeEn and into the Enabled state
            // of both the config button and the auto-login box.
            BatchQryCodeAutoLoginCb.Enabled = BatchQryCodeCfgBtn.Enabled = fBatchQyCodeEn = BatchQryCodeEnCb.Checked;
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcEn", BatchQryCodeEnCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BatchQryCodeAutoLoginCb_Click(object sender, EventArgs e)
        {
            // A disabled box is ignored, which keeps saved credentials untouched while the feature
            // is off.
            if (!BatchQryCodeAutoLoginCb.Enabled)
            {
                return;
            }
            General.Utility.EncryptHelper eh1 = new General.Utility.EncryptHelper();
            if (BatchQryCodeAutoLoginCb.Checked)
            {
                // Auto login needs both a user name and a password from an earlier login; without
                // them the box is unchecked again.
                if (BatchQyCodeUserName.Trim() == "" || BatchQyCodePsw.Trim() == "")
                {
                    MessageBoxEx.Show(this, "请先登录账号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BatchQryCodeAutoLoginCb.Checked = false;
                }
                else
                {
                    String encryptedUserName = eh1.AESEncrypt(BatchQyCodeUserName.Trim(), null);
                    // The password is saved only if writing the user name succeeded.
                    if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcUn", encryptedUserName))
                    {
                        String encryptedPsw = eh1.AESEncrypt(BatchQyCodePsw.Trim(), null);
                        UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcPsw", encryptedPsw);
                    }
                }
            }
            else
            {
                // Turning auto login off erases the stored password but leaves the stored user
                // name in place.
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcPsw", "");
            }
            // The final Checked state is saved in every enabled case, including false after a
            // refused request.
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcAutoLogin", BatchQryCodeAutoLoginCb.Checked.ToString());
        }

        private void AutoSetProdCodeByProdNameCb_Click(object sender, EventArgs e)
        {
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "FindPcByProdName", AutoSetProdCodeByProdNameCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AutoSaveBuyerInfoCb_Click(object sender, EventArgs e)
        {
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoSaveBuyerInfo", AutoSaveBuyerInfoCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AutoSaveGoodsTaxCodeCb_Click(object sender, EventArgs e)
        {
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoSaveGtc", AutoSaveGoodsTaxCodeCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The dependent auto-update option is enabled only while auto-save is on, even if
            // saving the setting failed.
            AutoUpdateGoodsTaxCodeCb.Enabled = AutoSaveGoodsTaxCodeCb.Checked;
        }

        /// <summary>
        /// 重新计算商品行税额及价税合计
        /// </summary>
        private void ReCalcProdAmnt()
        {
            bool fHasErr = false;
            Decimal slvVal = 0.0m;
            Decimal fpxeVal = 0.0m;
            // A blank or invalid limit parses to 0, so any row with a positive amount is then
            // flagged as over the limit.
            Decimal.TryParse(FpxeValTb.Text.Trim(), out fpxeVal);
            String softSlvText = SoftSelSlv_cb.Text.Trim();
            String slvNumText = "";
            // With a single rate chosen, text like "13%" becomes "13", then 13, then 0.13. Text
            // without '%' leaves slvNumText empty, which parses to 0.
            if (SelSingleSlv_cb.Checked && softSlvText.Length > 0)
            {
                if (softSlvText.Contains("%"))
                {
                    slvNumText = softSlvText.Substring(0, softSlvText.Length - 1);
                }
                Decimal.TryParse(slvNumText, out slvVal);
                slvVal = slvVal / 100;
            }
            // The totals are shared fields, reset before every pass so repeated calls do not add
            // up.
            gTotalImpIncTaxAmnt = 0.0m;
            gTotalImpTaxAmnt = 0.0m;
            gTotalImpNoTaxAmnt = 0.0m;
            String slvCellText = "";
            Decimal rowTaxAmnt = 0;
            Decimal rowNoTaxAmnt = 0;
            Decimal rowIncTaxAmnt = 0;
            for (int i = 0; i < InvoProdListPrevDgv.RowCount; i++)
            {
                // Sleeps 2 ms per row on the calling thread, so 500 rows add at least one second.
                Thread.Sleep(2);
                DataGridViewRow rowItem = InvoProdListPrevDgv.Rows[i];
                slvCellText = rowItem.Cells[7].Value.ToString().Trim();
                // Exempt, non-taxable and ordinary zero-rate labels are taxed at 0.
                if (slvCellText.Contains("免税") || slvCellText.Contains("不征税") || slvCellText.Contains("不征收") || slvCellText.Contains("普通零税率"))
                { //免税类税率按0计算
                    slvVal = 0.0m;
                }
                else if (!isNumberic(slvCellText))
                {
                    fHasErr = true;
                    rowItem.Cells[7].Style.BackColor = Color.Red;
                }
                else
                {
                    Decimal.TryParse(slvCellText, out slvVal);
                    // Accepted numeric rates run from 0 to 0.2 inclusive; a valid rate also clears
                    // any earlier red mark.
                    if (slvVal > 0.2m || slvVal < 0.0m)
                    { //税率超出范围
                        fHasErr = true;
                        rowItem.Cells[7].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        rowItem.Cells[7].Style.BackColor = Color.White;
                    }
                }

                if (NoTaxImpExcelRb.Checked)
                { //导入金额为不含税金额
                    // Net-amount mode: with 100.00 at 0.13 the tax is 13.00 and the gross is
                    // 113.00. Each part is rounded half away from zero to 2 places before being
                    // added.
                    Decimal.TryParse(rowItem.Cells[6].Value.ToString().Trim(), out rowNoTaxAmnt);
                    rowNoTaxAmnt = Decimal.Round(rowNoTaxAmnt, 2, MidpointRounding.AwayFromZero);
                    gTotalImpNoTaxAmnt += rowNoTaxAmnt;
                    rowTaxAmnt = Decimal.Round(rowNoTaxAmnt * slvVal, 2, MidpointRounding.AwayFromZero);
                    gTotalImpTaxAmnt += rowTaxAmnt;
                    rowItem.Cells["se"].Value = rowTaxAmnt;
                    rowIncTaxAmnt = rowTaxAmnt + rowNoTaxAmnt;
                    gTotalImpIncTaxAmnt += rowIncTaxAmnt;
                }
                else
                { //导入金额为含税金额
                    // Gross-amount mode: the net is the rounded gross divided by 1 plus the rate,
                    // and the tax is the remainder so that net plus tax equals gross exactly. With
                    // 100.00 at 0.13 the net is 88.50 and the tax 11.50.
                    Decimal.TryParse(rowItem.Cells[6].Value.ToString().Trim(), out rowIncTaxAmnt);
                    rowIncTaxAmnt = Decimal.Round(rowIncTaxAmnt, 2, MidpointRounding.AwayFromZero);
                    gTotalImpIncTaxAmnt += rowIncTaxAmnt;
                    rowNoTaxAmnt = Decimal.Round(rowIncTaxAmnt / (1 + slvVal), 2, MidpointRounding.AwayFromZero);
                    gTotalImpNoTaxAmnt += rowNoTaxAmnt;
                    rowTaxAmnt = rowIncTaxAmnt - rowNoTaxAmnt;
                    gTotalImpTaxAmnt += rowTaxAmnt;
                    rowItem.Cells["se"].Value = rowTaxAmnt;
                }

                // The limit is checked against the net amount in both modes. An over-limit row is
                // painted yellow, which fpqd_PreviewDGV_CellMouseEnter reports as exceeding the
                // limit.
                if (rowNoTaxAmnt > fpxeVal)
                { //商品行金额超过发票限额
                    fHasErr = true;
                    rowItem.Cells[6].Style.BackColor = Color.Yellow;
                }
            }
            // Any rate or limit error hides all three totals behind "***" rather than showing
            // partial sums.
            if (fHasErr)
            {
                InHsHj_tb.Text = "***";
                InBhsHj_tb.Text = "***";
                InSeHj_tb.Text = "***";
            }
            else
            {
                // Without errors the totals are shown with exactly two decimals.
                InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString("f2");
                InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString("f2");
                InSeHj_tb.Text = gTotalImpTaxAmnt.ToString("f2");
            }
        }

        private void fpqd_PreviewDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // End-of-edit handling for the preview grid is delegated to ProdListCellEndEditHandle
            // with the edited cell's position.
            ProdListCellEndEditHandle(e.RowIndex, e.ColumnIndex);
        }
    }
}
