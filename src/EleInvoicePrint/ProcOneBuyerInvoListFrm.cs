/*
 * Imports an Excel product list into the invoice preview grid. The import button first runs
 * ImpXlsFileInitProc, which resets the grid and the running totals, checks the settings page, asks
 * the user to confirm, and for a custom template checks and saves the column numbers. Only then is
 * a file chosen, and StartImpXlsFileBgw hands its path to a BackgroundWorker. The worker reports
 * progress through InputExcelProgressChanged, and InputExcelCompleted lays out the grid. It then
 * reports the flags in CurProdListChkRes and the gTotalImp* totals, which the worker fills, and
 * finally clears fImportingXls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security;
using Utility;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MyCtrls;
using MessageBoxExHelper;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region===[保存当前的列号设定]
        /// <summary>
        /// Compares each of the eight column-number combo boxes with its stored value under
        /// config/ExcelFormat/ and writes only the values that differ. The first failed write shows
        /// a message and returns, so keys written before it stay changed and later keys are left
        /// untouched.
        /// </summary>
        private void SaveCurColNo()
        {
            // Both sides are trimmed, so a value that differs only by surrounding spaces is not
            // rewritten.
            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "spmcColNo").Trim() != ColNoCB_spmc.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "spmcColNo", ColNoCB_spmc.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "spggxhColNo").Trim() != ColNoCB_ggxh.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "spggxhColNo", ColNoCB_ggxh.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "jldwColNo").Trim() != ColNoCB_dw.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "jldwColNo", ColNoCB_dw.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slColNo").Trim() != ColNoCB_sl.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slColNo", ColNoCB_sl.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "djColNo").Trim() != ColNoCB_dj.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "djColNo", ColNoCB_dj.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "jeColNo").Trim() != ColNoCB_je.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "jeColNo", ColNoCB_je.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slvColNo").Trim() != ColNoCB_slv.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slvColNo", ColNoCB_slv.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slbmColNo").Trim() != ColNoCB_ssflbm.Text.Trim())
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slbmColNo", ColNoCB_ssflbm.Text.Trim()) == false)
                {
                    MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
        }
        #endregion

        #region===[导入Excel清单文件处理流程]
        /// <summary>
        /// Settings are checked before the file dialog opens, so a bad setting stops the import
        /// without asking for a file.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            // ImpXlsFileInitProc clears the grid and totals before the dialog opens, so cancelling
            // the dialog still leaves an empty grid.
            if( ImpXlsFileInitProc() == false){ return;}

            String XlsFilePath = string.Empty;

            OpenFileDialog OpenDlg = new OpenFileDialog();
            OpenDlg.Multiselect = false;
            OpenDlg.Title = "选择Excel格式清单";
            OpenDlg.Filter = "Excel清单文件|*.xls;*.xlsx;";
            if (OpenDlg.ShowDialog() == DialogResult.OK)
            {
                XlsFilePath = OpenDlg.FileName;
            }
            OpenDlg.Dispose();

            // An empty path means the dialog was closed without choosing a file; the status text
            // is cleared and no worker starts.
            if (XlsFilePath.Equals(string.Empty)) 
            { 
                OpTipsLabTssl.Text = "";
                return; 
            }

            StartImpXlsFileBgw(XlsFilePath);
        }

        /// <summary>
        /// Returns true only when every check passes and the user confirms. It returns false on any
        /// missing setting or on Cancel, usually after switching to the settings tab. The grid, the
        /// flags and the decimal totals are reset before any check, so a failed check still leaves
        /// them cleared.
        /// </summary>
        private bool ImpXlsFileInitProc()
        {
            InHsHj_tb.Text = "";
            InBhsHj_tb.Text = "";
            InSeHj_tb.Text = "";
            OpTipsLabTssl.Text = "";
            OpTipsLabTssl.Visible = true;
            Conv2XmlBtn.Enabled = true;
            fInvoListRowChg = false;

            gTotalImpIncTaxAmnt = 0.0M;
            gTotalImpTaxAmnt = 0.0M;
            gTotalImpNoTaxAmnt = 0.0M;

            InHsHj_tb.Text = "0.00";
            InBhsHj_tb.Text = "0.00";
            InSeHj_tb.Text = "0.00";

            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0;
            // The handler is detached here because InputExcelCompleted attaches it again whenever
            // rows were imported; without this, repeated imports would stack duplicate handlers.
            InvoProdListPrevDgv.CellMouseEnter -= fpqd_PreviewDGV_CellMouseEnter;

            if (SelDefaultProdCode_cb.Checked)
            {
                #region===[检查默认编码]
                if (DefaultProdCode_tb.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(this, "软件已勾选默认税收分类编码，但未填写默认的税收分类编码！\r\n请填写正确的税收分类编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MainTabCtrl.SelectedTab = kp_setPage;
                    return false;
                }
                else
                {
                    // A label text of "***" is read as the sign that the default classification
                    // code did not resolve. Yes continues the import, while No or Cancel returns
                    // to the settings tab.
                    if (Ssflmc_lb.Text.Trim() == "***")
                    {
                        DialogResult MsgBoxRes = MessageBoxEx.Show(this, "检测到“软件设定”页面填写的默认的税收分类编码错误！\r\n是否继续？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if ((MsgBoxRes == DialogResult.No) || (MsgBoxRes == DialogResult.Cancel))
                        {
                            MainTabCtrl.SelectedTab = kp_setPage;
                            return false;
                        }
                    }
                }
                #endregion
            }

            // With a single tax rate chosen, the rate box must hold a value, because it is the
            // fallback for rows without a rate.
            if (SelSingleSlv_cb.Checked && (SoftSelSlv_cb.Text.Trim().Length == 0))
            {
                MessageBoxEx.Show(this, "软件已勾选单一税率，但未填选税率值！\r\n请选择合适的税率！\r\n请进入软件设定界面修改设定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                MainTabCtrl.SelectedTab = kp_setPage;
                return false;
            }

            if (SfsyyhzcChkb.Checked && YyhzclxComb.Text == "")
            {
                MessageBoxEx.Show(this, "软件当前税率选择使用优惠政策，请选择“优惠政策类型”！\r\n请进入软件设定界面修改设定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                MainTabCtrl.SelectedTab = kp_setPage;
                return false;
            }

            // A 0% single rate also needs a zero-rate type in lsvbs_cb, which the confirmation
            // text below may show in place of the rate.
            if (SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim() == "0%" && lsvbs_cb.Text.Trim() == "")
            {
                MessageBoxEx.Show(this, "软件设定的税率为“0%”，请选择“零税率类型”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                MainTabCtrl.SelectedTab = kp_setPage;
                lsvbs_cb.Focus();
                return false;
            }

            #region===[限额检查]
            // Only emptiness is checked here; opening the FpXeMcCb drop-down prompts the user to
            // pick a limit.
            if (FpxeValTb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请先设置发票限额（单张发票可以开具的最大不含税金额）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                FpXeMcCb.DroppedDown = true;
                return false;
            }
            #endregion

            #region===[检查Excel文件格式]
            if ((SelUserExcelType.Checked == false) && (SelDefaultExcelType.Checked == false))
            {
                // The box offers OK and Cancel, but either answer stops the import until a format
                // is selected.
                MessageBoxEx.Show(this, "请先在软件上选择“Excel文件格式”。", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                return false;
            }
            #endregion

            #region===[二次确认信息]
            // The confirmation text is assembled from three hints. For example, with a single rate
            // of "0%" and a zero-rate type other than "正常税率", the tax hint names the zero-rate
            // type; with "13%", it names 13%.
            string CaptionNotaxHint = "以【含税价格】方式导入Excel清单;";
            if (NoTaxImpExcelRb.Checked == true) { CaptionNotaxHint = "以【不含税价格】方式导入Excel清单;"; }

            string CaptionTaxHint = "以Excel清单中的税率为准；";
            if ((SelSingleSlv_cb.Checked == true) && (SoftSelSlv_cb.Text.Trim().Length > 0))
            {
                if (lsvbs_cb.Text.Trim() != "" && lsvbs_cb.Text.Trim() != "正常税率" && SoftSelSlv_cb.Text.Trim() == "0%")
                {
                    CaptionTaxHint = "若Excel未填税率则以软件设定的默认税率【" + lsvbs_cb.Text + "】为准；";
                }
                else 
                {
                    CaptionTaxHint = "若Excel未填税率则以软件设定的默认税率【" + SoftSelSlv_cb.Text + "】为准；";
                }
                
            }

            string CaptionExcelType = "使用【" + SelDefaultExcelType.Text + "】格式导入";
            if (SelUserExcelType.Checked == true) { CaptionExcelType = "使用【" + SelUserExcelType.Text + "】格式导入"; }

            DialogResult DlgRes4 = MessageBoxEx.Show(this, "请确认以下设定：\r\n" + CaptionExcelType + "\r\n" +
                CaptionNotaxHint + "\r\n" + CaptionTaxHint + "\r\n是否继续？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Only Cancel aborts; OK goes on to the template checks.
            if (DlgRes4 == DialogResult.Cancel) { return false; }
            #endregion

            #region===[自定义模板格式检查与保存检查]
            // Walks the ComboBoxes in the template group. "空" marks an unused column and is left
            // out of the duplicate check. Example: if two combos both have index 3 selected, the
            // second one triggers the duplicate message. An empty combo stops the import, but only
            // if it gets past the duplicate check.
            if (SelUserExcelType.Checked)
            {
                List<int> ColSettingList = new List<int>();
                foreach (System.Windows.Forms.Control TmpControl in UserXlsFormatSettingGb.Controls)
                {
                    // Comparing exact types means controls derived from ComboBox are not
                    // inspected.
                    if (TmpControl.GetType() == typeof(ComboBox))
                    {
                        ComboBox TmpCB = TmpControl as ComboBox;
                        if ((ColSettingList.Contains(TmpCB.SelectedIndex)) && (TmpCB.Text.Trim() != "空"))
                        {
                            MessageBoxEx.Show(this, "自定义Excel模板设定中存在重复的序号“" + TmpCB.Text.Trim() + "”，请修改！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        if (TmpCB.Text.Trim() == "")
                        {
                            MessageBoxEx.Show(this, "自定义Excel模板设定中有未设置的序号，请确认！", "自动Excel序号提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        if (TmpCB.Text.Trim() != "空") { ColSettingList.Add(TmpCB.SelectedIndex); }
                    }
                }

                #region===[保存列号设定]
                // Saving happens only after validation passes. A failed save shows its own
                // message, but the import still goes on, because SaveCurColNo returns nothing.
                SaveCurColNo();
                #endregion

                // Sort followed by Last gives the largest selected index: indexes 5, 0, 3 sort to
                // 0, 3, 5, so UserXlsMaxColNo becomes 5. At least one combo must be something
                // other than "空", since Last throws on an empty list.
                ColSettingList.Sort();
                UserXlsMaxColNo = ColSettingList.Last();
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Calls the login-state timer handler directly before starting the work, then shows the
        /// progress text in the status strip.
        /// </summary>
        private void StartImpXlsFileBgw(String XlsFilePath)
        {
            ChkUserLoginStateTimer_Tick(null, null);

            String Note = "正在导入Excel数据！";
            OpTipsLabTssl.Text = Note;
            // This static setting switches off cross-thread access checks for all controls in the
            // process, which lets the worker code touch form controls.
            Control.CheckForIllegalCrossThreadCalls = false; //禁止异常

            InputExcelListBgWorker = new System.ComponentModel.BackgroundWorker();
            // A newly created worker is not busy, so this block runs on every call.
            if (!InputExcelListBgWorker.IsBusy)
            {
                // These buttons stay disabled until InputExcelCompleted enables them again.
                ImportExcelFileBtn.Enabled = false;
                RetryChkListBtn.Enabled = false;
                Conv2XmlBtn.Enabled = false;
                AddInvoListRowBtn.Enabled = DeleInvoListRowBtn.Enabled = false;

                InputExcelListBgWorker.WorkerSupportsCancellation = true;
                InputExcelListBgWorker.WorkerReportsProgress = true;

                InputExcelListBgWorker.DoWork += new DoWorkEventHandler(InputExcelDoWork);
                InputExcelListBgWorker.ProgressChanged += new ProgressChangedEventHandler(InputExcelProgressChanged);
                InputExcelListBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InputExcelCompleted);

                // The path reaches InputExcelDoWork as the DoWork argument.
                InputExcelListBgWorker.RunWorkerAsync(XlsFilePath);
            }
        }
        #endregion

        /// <summary>
        /// A negative percentage is used as a stop request and cancels the worker. Other values
        /// move the progress bar only when they are within its Maximum; with a Maximum of 100, a
        /// report of 150 is ignored.
        /// </summary>
        public void InputExcelProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage < 0)
            {
                InputExcelListBgWorker.CancelAsync();
                return;
            }

            if (e.ProgressPercentage <= ProcSetpTspb.Maximum)
            {
                ProcSetpTspb.Value = e.ProgressPercentage;
            }
        }
        /// <summary>
        /// Runs when the worker ends, whether it finished or was cancelled. It re-enables the
        /// buttons, then either formats the grid and reports the check results, or clears the
        /// totals when no rows arrived.
        /// </summary>
        public void InputExcelCompleted(object sender, AsyncCompletedEventArgs e)
        {

            ProcSetpTspb.Visible = false;
            ProcSetpTspb.Value = 0;

            ImportExcelFileBtn.Enabled = true;
            RetryChkListBtn.Enabled = true;
            Conv2XmlBtn.Enabled = true;
            AddInvoListRowBtn.Enabled = DeleInvoListRowBtn.Enabled = true;
            if (InvoProdListPrevDgv.RowCount > 0)
            {
                UtilityHeper.SetDgvDispNoFlash(ref InvoProdListPrevDgv);
                InvoProdListPrevDgv.CellMouseEnter += fpqd_PreviewDGV_CellMouseEnter;
                InvoProdListPrevDgv.TopLeftHeaderCell.Value = "序号";
                InvoProdListPrevDgv.ScrollBars = ScrollBars.Both;
                InvoProdListPrevDgv.RowHeadersWidth = 60;

                // Header names go to column cIdx + 1, so column 0 keeps its own header, while
                // sorting is disabled on column cIdx. In lite mode the loop stops after eight
                // names, which fills the headers of columns 1 to 8.
                for (int cIdx = 0; cIdx < InvoListDefHeaderNameArr.Length; cIdx++)
                {
                    if ((cIdx >= 8) && fLiteModeExcelFile) { break; }
                    InvoProdListPrevDgv.Columns[cIdx + 1].HeaderText = InvoListDefHeaderNameArr[cIdx];
                    InvoProdListPrevDgv.Columns[cIdx].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                string useJE = "(含税)";
                if (NoTaxImpExcelRb.Checked) { useJE = "(不含税)"; }
                // Columns 5 and 6 get a suffix saying whether their amounts were read with or
                // without tax, following the import mode radio button.
                InvoProdListPrevDgv.Columns[5].HeaderText += useJE;
                InvoProdListPrevDgv.Columns[6].HeaderText += useJE;
                InvoProdListPrevDgv.ColumnHeadersHeight = 30;
                // The row header ends at 70 pixels, replacing the 60 set above.
                InvoProdListPrevDgv.RowHeadersWidth = 70;

                //清空
                fNeedCheckAgin = false;
                
                OpTipsLabTssl.Text = "已导入" + InvoProdListPrevDgv.RowCount.ToString() + "条Excel数据！";
                OpTipsLabTssl.ForeColor = SystemColors.ControlText;

                // The lite and custom formats use the same fixed widths inside Fill mode. The
                // default format instead sizes its columns to the cells on screen.
                if (fLiteModeExcelFile)
                {
                    InvoProdListPrevDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    InvoProdListPrevDgv.Columns[0].Width = 105;
                    InvoProdListPrevDgv.Columns[3].Width = 68;
                    InvoProdListPrevDgv.Columns[4].Width = 85;
                    InvoProdListPrevDgv.Columns[5].Width = 95;
                    InvoProdListPrevDgv.Columns[6].Width = 100;
                    InvoProdListPrevDgv.Columns[7].Width = 75;
                    InvoProdListPrevDgv.Columns[8].Width = 110;
                }
                else if (SelUserExcelType.Checked)
                {
                    InvoProdListPrevDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    InvoProdListPrevDgv.Columns[0].Width = 105;
                    InvoProdListPrevDgv.Columns[3].Width = 68;
                    InvoProdListPrevDgv.Columns[4].Width = 85;
                    InvoProdListPrevDgv.Columns[5].Width = 95;
                    InvoProdListPrevDgv.Columns[6].Width = 100;
                    InvoProdListPrevDgv.Columns[7].Width = 75;
                    InvoProdListPrevDgv.Columns[8].Width = 110;
                }
                else
                {
                    InvoProdListPrevDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    InvoProdListPrevDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                }

                //检查
                bool fHasErr = false; 
                string ErrDesc = "";
                // Any of these cell-format flags produces the red description. Each following flag
                // appends its own line after a CRLF. For example, an amount above the limit
                // together with three decimals yields two lines, yellow then orange.
                if (CurProdListChkRes.fCurRowProdNameErr || CurProdListChkRes.fCurRowProdTypeErr
                    || CurProdListChkRes.fCurRowCntErr || CurProdListChkRes.fCurRowPriceErr
                    || CurProdListChkRes.fCurRowAmntErr || CurProdListChkRes.fCurRowTaxRateErr
                    || CurProdListChkRes.fGetProdCodeFail || CurProdListChkRes.fCurRowProdTaxCodeErr
                    || CurProdListChkRes.fSplitAmntLastRowAmntExsitDiff)
                {
                    ErrDesc = "标识红色表示该单元格的数据格式错误或不符合要求";
                    fHasErr = true;
                }


                if (CurProdListChkRes.fCurRowAmntOvInvoLimit)
                {
                    ErrDesc = fHasErr ? ErrDesc + "\r\n" : ErrDesc;
                    ErrDesc = ErrDesc + "标识黄色表示该行商品金额超过软件设定的发票限额";
                    fHasErr = true;
                }

                if (CurProdListChkRes.fProdAmntDotCntMore2Bit)
                {
                    ErrDesc = fHasErr ? ErrDesc + "\r\n" : ErrDesc;
                    ErrDesc = ErrDesc + "标识橘黄色表示该行商品金额的小数点位数多余2位";
                    fHasErr = true;
                }

                if (CurProdListChkRes.fProdCodeIsOilTaxCode) 
                {
                    ErrDesc = fHasErr ? ErrDesc + "\r\n" : ErrDesc;
                    ErrDesc = ErrDesc + "标识绿色表示该行商品编码为石油类"; 
                    fHasErr = true; 
                }

                if (CurProdListChkRes.fProdCodeIsUpperLevelClass)
                {
                    ErrDesc = fHasErr ? ErrDesc + "\r\n" : ErrDesc;
                    ErrDesc = ErrDesc + "标识紫色表示该行商品编码为为大类编码";
                    fHasErr = true;
                }

                // Cancellation is tested first, so a stopped check reports only that it was
                // stopped, even when errors were flagged.
                if (e.Cancelled)
                {
                    MessageBoxEx.Show(this, "Excel表格已导入但检查操作未完成！\r\n用户已终止清单检查！", "清单导入提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (fHasErr)
                {
                    MessageBoxEx.Show(this, "Excel表格已导入并检查完成！\r\nExcel表格中部分单元格中的数据格式不符合要求！\r\n" + ErrDesc + "\r\n鼠标右击选择“查找下一个问题行”可以快速查找问题行！\r\n请确认！", "清单导入提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Only an error-free, uncancelled import shows the totals and copies them,
                    // formatted to two decimals, into the text boxes. Otherwise the boxes keep the
                    // "0.00" set before the import.
                    InvoProdListPrevDgv.Visible = true;
                    MessageBoxEx.Show(this, "已导入" + InvoProdListPrevDgv.RowCount.ToString() + "条Excel数据\r\n含税金额为：" + gTotalImpIncTaxAmnt.ToString() + "元\r\n未税金额为：" +
                            gTotalImpNoTaxAmnt.ToString() + "元\r\n税额为：" + gTotalImpTaxAmnt.ToString() +
                            "元\r\n请注意与Excel中的清单进行核对！\r\n如果使用自动匹配编码功能，注意核对编码！", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString("f2");
                    InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString("f2");
                    InSeHj_tb.Text = gTotalImpTaxAmnt.ToString("f2");
                }
            }
            else
            {
                // With no rows imported, the status text and the three total boxes are emptied.
                OpTipsLabTssl.Text = "";
                InHsHj_tb.Text = "";
                InBhsHj_tb.Text = "";
                InSeHj_tb.Text = "";
            }

            // The importing flag is cleared on every completion path, and the grid is made visible
            // even when it is empty.
            fImportingXls = false;
            InvoProdListPrevDgv.Visible = true;
        }
    }
}
