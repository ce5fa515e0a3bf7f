/*
 * Handles the seller (开票方) side of the invoice form: the home page's seller picker with its
 * dependent fields, and a maintenance page for adding, querying, editing, deleting, importing and
 * exporting rows of the xfxx table. Picking a seller runs FillSellerInfo, which copies one xfxx
 * row into the home page fields and its non-empty bank accounts into the account dropdown.
 * Selection and person-field edits restart timer1 or timer2 as debounces: timer2 writes the three
 * person names to the XML config and then starts timer1, and timer1 replaces the single row of
 * lastUseXfxx with the current home page values. Every change on the maintenance page reloads the
 * name dropdown through LoadSellerNames so both pages stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ExcelHelper;
using Loading;
using MessageBoxExHelper;
using SQLiteUtil;
using Utility;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 开票方信息：开票方信息页（增删改查、导入导出、开票方的发票限额和多个开户行及账号），首页的开票方选择和开票人员
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// xfxx表中开票方的开户行及账号字段（首页的开户行及账号下拉框可选其中的任一个）
        /// </summary>
        private static readonly string[] SellerBankAcctCols = { "xfyhzh", "xfyhzh2", "xfyhzh3", "xfyhzh4", "xfyhzh5" };

        #region 首页开票方
        /// <summary>
        /// 重新加载开票单位名称下拉框（第一项为空，可不选开票方）
        /// </summary>
        private void LoadSellerNames()
        {
            // The leading empty item is added before any seller so index 0 always means no seller,
            // and AutoCompleteCustomSource is rebuilt from scratch so deleted or renamed sellers
            // do not linger.
            xfmcOuputTb.Items.Clear();
            xfmcOuputTb.Items.Add("");
            xfmcOuputTb.AutoCompleteCustomSource.Clear();
            DataTable dtSellerInfoTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "xfxx");
            if (dtSellerInfoTab != null)
            {
                for (int i = 0; i < dtSellerInfoTab.Rows.Count; i++)
                {
                    // Column 1 is read as the seller name, with column 0 taken to be the id (the
                    // grid hides "id" and export skips the first column), so a different xfxx
                    // column order would fill the dropdown with the wrong values.
                    xfmcOuputTb.Items.Add(dtSellerInfoTab.Rows[i][1].ToString());
                    xfmcOuputTb.AutoCompleteCustomSource.Add(dtSellerInfoTab.Rows[i][1].ToString());
                }
            }
            xfmcOuputTb.AutoCompleteMode = AutoCompleteMode.Suggest;
            xfmcOuputTb.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// 按开票方名称从xfxx表填写首页的税号、地址电话、开户行及账号（1～5）和开票人员；未找到时清空
        /// </summary>
        private DataRow FillSellerInfo(string sellerName)
        {
            DataRow seller = null;
            // Whitespace-only or empty names skip the lookup and leave seller null, which drives
            // the clear-all branch below; callers pass "" to clear the fields deliberately.
            if (sellerName.Trim().Length > 0)
            {
                DataTable dtSellerInfo = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.SysConfDbFullName, "xfxx",
                    new SliteMultItems[] { new SliteMultItems { name = "xfmc", val = sellerName.Trim(), fFuzzyQuery = false } });
                if (dtSellerInfo != null && dtSellerInfo.Rows.Count > 0)
                {
                    seller = dtSellerInfo.Rows[0];
                }
            }
            // Cleared unconditionally so accounts from a previously chosen seller never remain
            // when the new seller has fewer accounts or none.
            xfyhzhOutputCb.Items.Clear();
            xfshOutputTb.Text = seller == null ? "" : seller["xfsh"].ToString();
            XfdzdhOutputTb.Text = seller == null ? "" : seller["xfdzdh"].ToString();
            kpr_output_tb.Text = seller == null ? "" : seller["kpr"].ToString();
            skr_output_tb.Text = seller == null ? "" : seller["skr"].ToString();
            fhr_output_tb.Text = seller == null ? "" : seller["fhr"].ToString();
            if (seller != null)
            {
                foreach (string acctCol in SellerBankAcctCols)
                {
                    // Columns.Contains lets the loop work on an xfxx table that lacks some of the
                    // extra account columns; blank accounts are skipped so the dropdown only lists
                    // real ones.
                    if (seller.Table.Columns.Contains(acctCol) && seller[acctCol].ToString().Trim().Length > 0)
                    {
                        xfyhzhOutputCb.Items.Add(seller[acctCol].ToString().Trim());
                    }
                }
            }
            // Defaults to the first non-empty account, which is xfyhzh when it is filled; with no
            // accounts the box text is emptied.
            xfyhzhOutputCb.Text = xfyhzhOutputCb.Items.Count > 0 ? xfyhzhOutputCb.Items[0].ToString() : "";
            return seller;
        }

        /// <summary>
        /// 选择开票方：填写开票方信息；开票方设有自己的发票限额时使用该限额；并保存为最近使用的开票方
        /// </summary>
        private void xfmcOuputTb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem is null when this runs from the Enter key after typing, so the typed
            // text is used and FillSellerInfo does an exact lookup on it.
            string sellerName = xfmcOuputTb.SelectedItem == null ? xfmcOuputTb.Text : xfmcOuputTb.SelectedItem.ToString();
            DataRow seller = FillSellerInfo(sellerName);
            decimal sellerXe;
            // The per-seller limit is applied only when it parses as a decimal above zero; e.g.
            // "100000" sets FpxeValTb to "100000" and hands both controls to SelFpXeMc, while
            // blank, "0" or "abc" keep the limit that was already shown.
            if (seller != null && seller.Table.Columns.Contains("fpxe") && decimal.TryParse(seller["fpxe"].ToString().Trim(), out sellerXe) && sellerXe > 0)
            {
                FpxeValTb.Text = seller["fpxe"].ToString().Trim();
                SelFpXeMc(FpXeMcCb, FpxeValTb);
            }
            // Stop then Start restarts the countdown, so quick successive selections result in a
            // single write to lastUseXfxx when timer1 next ticks.
            timer1.Stop();
            timer1.Start();
        }

        /// <summary>
        /// 在开票单位名称框中输入名称后回车：按名称查找开票方
        /// </summary>
        private void xfmcOuputTb_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter runs the same path as a dropdown pick, including the limit lookup and the
                // delayed save.
                xfmcOuputTb_SelectionChangeCommitted(sender, e);
            }
            else if (xfmcOuputTb.Text.Trim() == "")
            {
                // Emptying the name box clears the dependent fields at once; the saved last-used
                // row is not touched because no timer is restarted here.
                FillSellerInfo("");
            }
        }

        /// <summary>
        /// 选择开票方的另一个开户行及账号后，保存为最近使用的开票方信息
        /// </summary>
        private void xfyhzhOutputCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only the debounce is restarted; the chosen account is read from the box text when
            // timer1 ticks.
            timer1.Stop();
            timer1.Start();
        }

        /// <summary>
        /// 保存最近使用的开票方（lastUseXfxx只保存一行）
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped first so each restart produces exactly one save.
            timer1.Stop();
            if (xfmcOuputTb.Text.Trim().Length == 0)
            {
                // An empty seller name would wipe the saved row, so nothing is written and the
                // previous last-used seller is kept.
                return;
            }
            // Delete-then-insert keeps lastUseXfxx at exactly one row; if the insert fails, the
            // table is left empty.
            SQLiteHelper.SliteMultDelTabAllRec(SQLiteHelper.SysConfDbFullName, "lastUseXfxx");
            SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "lastUseXfxx",
                new SliteMultItems { name = "xfmc", val = xfmcOuputTb.Text.Trim() },
                new SliteMultItems { name = "xfsh", val = xfshOutputTb.Text.Trim() },
                new SliteMultItems { name = "xfdzdh", val = XfdzdhOutputTb.Text.Trim() },
                new SliteMultItems { name = "xfyhzh", val = xfyhzhOutputCb.Text.Trim() },
                new SliteMultItems { name = "kpr", val = kpr_output_tb.Text.Trim() },
                new SliteMultItems { name = "skr", val = skr_output_tb.Text.Trim() },
                new SliteMultItems { name = "fhr", val = fhr_output_tb.Text.Trim() });
        }

        /// <summary>
        /// 税号、地址电话在开票方信息页维护，首页不能输入
        /// </summary>
        private void xfsh_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The page title is read from SellerInfoPage at run time so the message names the tab
            // that is actually shown.
            MessageBoxEx.Show(this, "请在“" + SellerInfoPage.Text.Trim() + "”界面添加开票方信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The address/phone box shares the tax number box's warning.
        /// </summary>
        private void xfdzdh_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            xfsh_output_tb_KeyPress(sender, e);
        }

        /// <summary>
        /// 收款人、复核人、开票人：停止输入后保存
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Runs once typing in a person box has paused for the timer's interval, because each
            // keypress restarts timer2.
            timer2.Stop();
            foreach (KeyValuePair<string, TextBox> person in new Dictionary<string, TextBox> { { "skr", skr_output_tb }, { "fhr", fhr_output_tb }, { "kpr", kpr_output_tb } })
            {
                // Each name is written to the config XML only when it differs from the stored
                // trimmed value, which avoids needless file writes.
                if (!GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", person.Key).Trim().Equals(person.Value.Text.Trim()))
                {
                    UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", person.Key, person.Value.Text.Trim());
                }
            }
            // Starting timer1 makes the edited person names reach lastUseXfxx as well, through the
            // same debounced save used for seller selection.
            timer1.Start();
        }

        /// <summary>
        /// Each keypress restarts the countdown so the config is saved once after the user stops
        /// typing.
        /// </summary>
        private void skr_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer2.Stop();
            timer2.Start();
        }

        /// <summary>
        /// Same debounce as the payee box, for the reviewer field.
        /// </summary>
        private void fhr_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer2.Stop();
            timer2.Start();
        }

        /// <summary>
        /// Same debounce as the payee box, for the issuer field.
        /// </summary>
        private void kpr_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer2.Stop();
            timer2.Start();
        }
        #endregion

        #region 开票方信息页
        /// <summary>
        /// Adds a seller from the maintenance inputs after checking three rules: the name is not
        /// empty, it is not already in xfxx (exact match on xfmc), and any limit given is a
        /// positive decimal.
        /// </summary>
        private void AddSellerInfoBtn_Click(object sender, EventArgs e)
        {
            if (xsfmcTb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "开票方名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                xsfmcTb.Focus();
                return;
            }
            if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "xfxx", "xfmc", xsfmcTb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "开票方名称已存在！\r\n请确认！", "添加失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xsfmcTb.Focus();
                return;
            }
            decimal sellerXe = 0;
            // A blank limit is allowed and stored as empty text; "0", "-5" or "abc" are rejected.
            if (XsfFpxeValTb.Text.Trim().Length > 0 && (!decimal.TryParse(XsfFpxeValTb.Text.Trim(), out sellerXe) || sellerXe <= 0))
            {
                MessageBoxEx.Show(this, "发票限额必须为大于0的金额！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                XsfFpxeValTb.Focus();
                return;
            }
            // Only the first bank account column is filled from this form; xfyhzh2–5 are left
            // unset here.
            SliteMultItems[] sliteUpdItem =
            {
                new SliteMultItems { name = "xfmc", val = xsfmcTb.Text.Trim() },
                new SliteMultItems { name = "xfsh", val = xsfshTb.Text.Trim() },
                new SliteMultItems { name = "xfdzdh", val = xsfdzdhTb.Text.Trim() },
                new SliteMultItems { name = "xfyhzh", val = xsfyhzhTb.Text.Trim() },
                new SliteMultItems { name = "kpr", val = xsfkprTb.Text.Trim() },
                new SliteMultItems { name = "skr", val = xsfskrTb.Text.Trim() },
                new SliteMultItems { name = "fhr", val = xsffhrTb.Text.Trim() },
                new SliteMultItems { name = "fpxe", val = XsfFpxeValTb.Text.Trim() },
            };
            if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "xfxx", sliteUpdItem))
            {
                // The dropdown is reloaded so the new name can be picked, and the grid is unbound
                // because its rows no longer match the table.
                LoadSellerNames();
                SellerInfoDgv.DataSource = null;
                if (MessageBoxEx.Show(this, "添加成功！\r\n是否马上使用？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The handler is called by hand because setting SelectedIndex in code does not
                    // raise SelectionChangeCommitted, and the home page fields, limit and
                    // last-used save all depend on it.
                    xfmcOuputTb.SelectedIndex = xfmcOuputTb.Items.IndexOf(xsfmcTb.Text.Trim());
                    xfmcOuputTb_SelectionChangeCommitted(xfmcOuputTb, EventArgs.Empty);
                    tabControl1.SelectedTab = ConvPage;
                }
            }
            else
            {
                MessageBoxEx.Show(this, "添加失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Deletion needs a grid filled by a query and at least one selected row, then a Yes on the
        /// confirmation.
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
            DelSelSellers();
        }

        private void SellerInfoDgv_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // 先选中鼠标所在的行，右键菜单的删除作用于该行
            SellerInfoDgv.Rows[e.RowIndex].Selected = true;
            // The menu is attached only to data rows, so clicking the column headers or empty
            // space shows no delete menu.
            e.ContextMenuStrip = SellerMenuStrip;
        }

        private void SellerDelTsmi_Click(object sender, EventArgs e)
        {
            // The selection check comes first so the confirmation box is not shown when nothing is
            // selected.
            if (SellerInfoDgv.SelectedRows.Count == 0 || MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            DelSelSellers();
        }

        /// <summary>
        /// 删除开票方信息表中选中的行，并从首页的开票单位名称中去掉
        /// </summary>
        private void DelSelSellers()
        {
            // Each pass takes SelectedRows[0]; removing that row from the grid after a successful
            // delete brings the next selected row to the front, and the count taken beforehand
            // bounds the loop.
            int OkDelCnt = 0;
            SliteMultItems sliteWhereItem = new SliteMultItems { name = "id", fFuzzyQuery = false };
            int SelectedRowCnt = SellerInfoDgv.SelectedRows.Count;
            while (SelectedRowCnt-- > 0)
            {
                // The row is matched by id so that sellers with similar names stay untouched; the
                // name is kept to update the home page dropdown.
                sliteWhereItem.val = SellerInfoDgv.SelectedRows[0].Cells["id"].Value.ToString().Trim();
                string sellerName = SellerInfoDgv.SelectedRows[0].Cells["xfmc"].Value.ToString().Trim();
                if (SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "xfxx", new SliteMultItems[] { sliteWhereItem }))
                {
                    // If the deleted seller is the one shown on the home page, its name and
                    // dependent fields are cleared so the home page never shows a seller that no
                    // longer exists.
                    if (xfmcOuputTb.Text.Trim() == sellerName)
                    {
                        xfmcOuputTb.Text = "";
                        FillSellerInfo("");
                    }
                    xfmcOuputTb.Items.Remove(sellerName);
                    xfmcOuputTb.AutoCompleteCustomSource.Remove(sellerName);
                    SellerInfoDgv.Rows.RemoveAt(SellerInfoDgv.SelectedRows[0].Index);
                    OkDelCnt++;
                }
            }
            // The inputs are cleared only when something was actually deleted, and the message
            // reports how many rows were removed.
            if (OkDelCnt > 0)
            {
                MessageBoxEx.Show(this, "已成功删除" + OkDelCnt.ToString() + "条记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearSellerInputs();
            }
        }

        private void ClearSellerInputs()
        {
            // Clears every maintenance input, including the limit box, and sets the limit preset
            // to no selection.
            foreach (TextBox tb in new[] { xsfmcTb, xsfshTb, xsfyhzhTb, xsfdzdhTb, xsfkprTb, xsfskrTb, xsffhrTb, XsfFpxeValTb })
            {
                tb.Clear();
            }
            XsfFpXeMcCb.SelectedIndex = -1;
        }

        private void ImportSellerInfoBtn_Click(object sender, EventArgs e)
        {
            // The first seven Excel columns must carry these headers in this order; values are
            // read by position and match baseCols one-for-one.
            Dictionary<string, string> excelHeader = new Dictionary<string, string>(){
                {"A","开票方名称"},{"B","开票方税号"},{"C","地址电话"},{"D","开户行及账号"},{"E","开票人"},{"F","收款人"},{"G","复核人"}
            };
            string excelHeaderTxt = "";
            foreach (KeyValuePair<string, string> item in excelHeader)
            {
                excelHeaderTxt += item.Key + "列为" + item.Value + "\r\n";
            }
            MessageBoxEx.Show(this, "所选的Excel格式开票方文件需要满足以下要求：\r\n" + excelHeaderTxt + "其后可有“发票限额”和“开户行及账号2”～“开户行及账号5”列", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            string ExcelFile = SelectFile("请选择导入文件", "Excel开票方信息文件|*.xls;*.xlsx;");
            // An empty path means the dialog was cancelled; StopUserProdCodeOpeTis is called
            // before returning.
            if (ExcelFile.Length == 0)
            {
                StopUserProdCodeOpeTis();
                return;
            }
            // 可选列：表头名称 - xfxx字段
            Dictionary<string, string> extraCols = new Dictionary<string, string>
            {
                { "发票限额", "fpxe" }, { "开户行及账号2", "xfyhzh2" }, { "开户行及账号3", "xfyhzh3" }, { "开户行及账号4", "xfyhzh4" }, { "开户行及账号5", "xfyhzh5" },
            };
            // Position c in baseCols takes Excel column c, e.g. column A (index 0) goes to xfmc
            // and column D (index 3) goes to xfyhzh.
            string[] baseCols = { "xfmc", "xfsh", "xfdzdh", "xfyhzh", "kpr", "skr", "fhr" };
            int InputOkNum = 0;
            int RepeateProdCnt = 0;
            int InsetDat2DbErrCnt = 0;
            string headerErr = "";
            ExcelHelp myexcel = null;
            DataTable dt = null;
            try
            {
                myexcel = new ExcelHelp();
                // The delegate cannot show messages or return a result directly, so it reports
                // through headerErr and the counters, which are checked after ShowLoading returns.
                LoadingHelper.ShowLoading("正在导入数据...", this, delegate (object o)
                {
                    dt = myexcel.ExcelToTable(ExcelFile);
                    int index = 0;
                    foreach (KeyValuePair<string, string> item in excelHeader)
                    {
                        // Stops at the first header that is missing or misnamed, names its column
                        // letter in headerErr, and imports no rows.
                        if (dt == null || dt.Columns.Count <= index || !dt.Columns[index].ColumnName.Trim().Equals(item.Value))
                        {
                            headerErr = item.Key + "列的表头名称与要求的表头名称不符！\r\n导入要求的列头名称为“" + item.Value + "”";
                            return;
                        }
                        index++;
                    }
                    // InsetDat2DbErrCnt counts consecutive failed inserts and is reset on every
                    // success, so the import stops after six failures in a row.
                    for (int i = 0; i < dt.Rows.Count && InsetDat2DbErrCnt <= 5; i++)
                    {
                        // Rows with an empty column B (tax number) are skipped without being
                        // counted.
                        if (dt.Rows[i][1].ToString().Trim().Equals(string.Empty))
                        {
                            continue;
                        }
                        // The duplicate check uses the column A name against xfxx.xfmc, and
                        // duplicates are counted so they can be reported afterwards instead of
                        // failing the import.
                        if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "xfxx", "xfmc", dt.Rows[i][0].ToString().Trim()))
                        {
                            RepeateProdCnt++;
                            continue;
                        }
                        List<SliteMultItems> inputItems = new List<SliteMultItems>();
                        for (int c = 0; c < baseCols.Length; c++)
                        {
                            inputItems.Add(new SliteMultItems { name = baseCols[c], val = dt.Rows[i][c].ToString().Trim() });
                        }
                        foreach (KeyValuePair<string, string> extra in extraCols)
                        {
                            // Optional columns are found by header text, not by position, so they
                            // may appear in any order after column G, and any that are missing are
                            // not written.
                            if (dt.Columns.Contains(extra.Key))
                            {
                                inputItems.Add(new SliteMultItems { name = extra.Value, val = dt.Rows[i][extra.Key].ToString().Trim() });
                            }
                        }
                        if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "xfxx", inputItems.ToArray()))
                        {
                            InputOkNum++;
                            InsetDat2DbErrCnt = 0;
                        }
                        else
                        {
                            InsetDat2DbErrCnt++;
                        }
                    }
                }, null);
            }
            catch (Exception ex)
            {
                // A read or insert exception ends the import here; rows already inserted stay in
                // xfxx, and the dropdown is not reloaded.
                MessageBoxEx.Show(this, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Disposed whether the import succeeded, threw or found a bad header.
                if (myexcel != null)
                {
                    myexcel.Dispose();
                }
            }
            if (headerErr.Length > 0)
            {
                MessageBoxEx.Show(this, "Excel数据格式不对！\r\n" + headerErr + "\r\n请确认！", "导入失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The dropdown is reloaded only when rows were added, and the failure message is shown
            // only when nothing was imported.
            if (InputOkNum > 0)
            {
                LoadSellerNames();
                MessageBoxEx.Show(this, "成功导入" + InputOkNum.ToString() + "条数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (InsetDat2DbErrCnt > 0)
            {
                MessageBoxEx.Show(this, "数据导入出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The duplicate count is reported in every outcome, even when other rows were
            // imported.
            if (RepeateProdCnt > 0)
            {
                MessageBoxEx.Show(this, "文件中有" + RepeateProdCnt.ToString() + "条数据与系统中数据重复，无法导入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OutputSellerInfoBtn_Click(object sender, EventArgs e)
        {
            if (SellerInfoDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请查询后再操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The yyyyMMddHHmmss suffix gives repeated exports distinct names unless two fall
            // within the same second.
            string filename = "开票方数据导出" + DateTime.Now.ToString("yyyyMMddHHmmss");
            ExcelHelp myexcel = new ExcelHelp();
            // 第一列（id）不导出
            myexcel.DataGridViewExportExcel(filename, "开票方信息", SellerInfoDgv, 1, SellerInfoDgv.ColumnCount - 1, "Arial", 10);
            myexcel.Dispose();
        }

        /// <summary>
        /// Both fields use fuzzy matching, so the same inputs used for adding a seller also act as
        /// filters for the query.
        /// </summary>
        private void QrySellerInfoBtn_Click(object sender, EventArgs e)
        {
            DataTable qryRes = null;
            SellerInfoDgv.DataSource = null;
            SliteMultItems[] qrySlItem =
            {
                new SliteMultItems { name = "xfmc", val = xsfmcTb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "xfsh", val = xsfshTb.Text.Trim(), fFuzzyQuery = true },
            };
            // The result is captured in qryRes by the closure and read only after ShowLoading
            // returns.
            LoadingHelper.ShowLoading("正在查询中...", this, (o) =>
            {
                qryRes = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.SysConfDbFullName, "xfxx", qrySlItem);
            }, null);
            if (qryRes != null && qryRes.Rows.Count > 0)
            {
                // The grid is bound to the table's DefaultView, so cell edits made in the grid go
                // into qryRes before CellEndEdit saves them.
                SellerInfoDgv.DataSource = qryRes.DefaultView;
                UtilityHeper.SetDgvDispNoFlash(ref SellerInfoDgv);
                // The id column is kept but hidden, because deletion reads Cells["id"] to find the
                // row in xfxx.
                SellerInfoDgv.Columns["id"].Visible = false;
                Dictionary<string, string> headers = new Dictionary<string, string>
                {
                    { "xfmc", "开票方名称" }, { "xfsh", "开票方税号" }, { "xfdzdh", "地址电话" }, { "xfyhzh", "开户行及账号" }, { "kpr", "开票人" },
                    { "skr", "收款人" }, { "fhr", "复核人" }, { "fpxe", "发票限额" }, { "xfyhzh2", "开户行及账号2" }, { "xfyhzh3", "开户行及账号3" },
                    { "xfyhzh4", "开户行及账号4" }, { "xfyhzh5", "开户行及账号5" },
                };
                foreach (KeyValuePair<string, string> header in headers)
                {
                    // Headers are set only for columns the result really has, so an xfxx table
                    // without the extra columns does not throw.
                    if (SellerInfoDgv.Columns.Contains(header.Key))
                    {
                        SellerInfoDgv.Columns[header.Key].HeaderText = header.Value;
                    }
                }
                SellerInfoDgv.RowHeadersWidth = 60;
                SellerInfoDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                SellerInfoDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                SellerInfoDgv.ScrollBars = ScrollBars.Both;
                MessageBoxEx.Show(this, "查询到" + qryRes.Rows.Count.ToString() + "条数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBoxEx.Show(this, "未查询到匹配数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ClearSellerQryResBtn_Click(object sender, EventArgs e)
        {
            // Clears the query inputs and unbinds the grid, so delete and export will then ask the
            // user to query first.
            ClearSellerInputs();
            SellerInfoDgv.DataSource = null;
        }

        private void xsfmcTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name box runs the query with null arguments, which the click
                // handler never reads.
                QrySellerInfoBtn_Click(null, null);
            }
        }

        /// <summary>
        /// 开票方的发票限额：选择预设限额时填写其金额，选择“自定义”时可输入
        /// </summary>
        private void XsfFpXeMcCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string xeVal;
            // FpxeDic maps preset names to amounts; a preset fills and locks the box, and any
            // other choice (such as the custom entry) unlocks, empties and focuses it for typing.
            if (XsfFpXeMcCb.SelectedItem != null && FpxeDic.TryGetValue(XsfFpXeMcCb.SelectedItem.ToString(), out xeVal))
            {
                XsfFpxeValTb.Text = xeVal;
                XsfFpxeValTb.Enabled = false;
            }
            else
            {
                XsfFpxeValTb.Enabled = true;
                XsfFpxeValTb.Text = "";
                XsfFpxeValTb.Focus();
            }
        }

        private void SellerInfoDgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The trimmed value from before the edit is kept so SaveEditedCell gets both the old
            // and the new value when editing ends.
            SellerInfoDgvCellValBak = Convert.ToString(SellerInfoDgv.CurrentCell.Value).Trim();
        }

        /// <summary>
        /// 在表格中修改开票方信息后保存到xfxx表，并刷新首页的开票单位名称
        /// </summary>
        private void SellerInfoDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The home page is refreshed only when the save succeeds, since a failed save leaves
            // xfxx unchanged.
            if (SaveEditedCell(SellerInfoDgv, "xfxx", SellerInfoDgvCellValBak))
            {
                // LoadSellerNames clears the box, so the current name is saved first and put back
                // afterwards; FillSellerInfo then reloads its fields, which may be the row just
                // edited.
                string curSeller = xfmcOuputTb.Text.Trim();
                LoadSellerNames();
                xfmcOuputTb.Text = curSeller;
                FillSellerInfo(curSeller);
            }
        }
        #endregion
    }
}
