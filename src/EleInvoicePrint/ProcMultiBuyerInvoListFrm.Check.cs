/*
 * Row checking and in-grid editing for the selected invoice's goods list in fpqd_PreviewDGV.
 * CheckListMsgValid walks every row, normalizes text, fills missing quantity, price, amount, tax
 * rate and tax code from other columns, the spbm table, ssflbmTab or form settings, colours
 * failing cells, sums the gTotalImp totals and returns error flags; rows whose no-tax amount
 * exceeds FpxeValTb go to SplitSingleProdAmnt, which inserts rows into the bound DataTable and
 * corrects the totals. Edit handlers back up a row, recompute amount or price and restart
 * InvoListCellValChgDelayTimer, while timer5 drives the code query popup and goods list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Loading;
using MessageBoxExHelper;
using SQLiteUtil;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 已选发票的销货清单：按单购方版的规则检查商品行（编码、税率、颜色标识、超限拆分），表格修改和税收分类编码查询
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 检查商品清单
        /// </summary>
        /// <param name="fSplitAmntNeedTips">是否用于金额超限自动拆分的检查</param>
        private ProdListChkResStruct CheckListMsgValid(bool fSplitAmntNeedTips = false)
        {
            // RetVal gathers flags for the whole list while RetValSinglePrd is renewed for each
            // row and only decides whether an over-limit row may be split. Every early return
            // hands back the flags gathered so far, leaving later rows unchecked and the gTotalImp
            // totals covering only the rows already visited.
            ProdListChkResStruct RetVal = new ProdListChkResStruct();
            string CurText;
            decimal decGoodsCnt = 0.0M;                 // 建立一个临时的商品数量接收值
            decimal decGoodsSinglePri = 0.0M;           // 建立一个临时的商品单价接收值
            decimal decGoodsTxPri = 0.0M;               // 建立一个临时的商品含税单价接收值
            decimal decGoodsAmnt;                       // 建立一个临时的商品金额接收值
            decimal decGoodsInAmntZero = 0.0M;          // 建立一个临时的商品含税金额接收值，用于解决金额出现0.00的问题
            decimal decGoodsIncludTaxAmnt;              // 建立一个临时的商品含税金额接收值
            decimal decGoodsExcludtaxAmnt;              // 建立一个临时的商品不含税金额接收值
            decimal decGoodsNoTaxAmnt;                  // 建立一个临时的商品的不含税金额的接收值
            decimal decGoodsTaxAmnt;                    // 建立一个临时的商品的含税金额的接收值
            decimal decGoodsTaxRate = 0;
            decimal decGoodsSltSlv = 0.0M;              // 用户选择的统一税率
            decimal decGoodsAmntTmp;
            decimal decSumInAmount = 0.0M;                // 含价税总额
            decimal decSumExAmount = 0.0M;                // 不含税总额
            int nMoreBytesLen = 0;                      // 商品名称及规格型号的多余字节数
            // 本版没有“跳过商品名称和规格型号长度检查”选项；按商品名称从税收分类编码表获取编码按单购方版的设定
            bool fSkipGoodsInfoLenChk = false;
            // When set, goods names with no local spbm match are searched by substring in the
            // classification table ssflbmTab before the code counts as failed.
            bool fGetCodeByGtct = CfgIsTrue("GetCodeByGtct");
            // The totals and failure flags are shared fields summed row by row;
            // SplitSingleProdAmnt also rewrites the totals in mid-loop, so they must be zeroed
            // here before the first row.
            gTotalImpIncTaxAmnt = 0.0M;
            gTotalImpNoTaxAmnt = 0.0M;
            gTotalImpTaxAmnt = 0.0M;
            fGetProdCodeFail = false;
            fGetSlvFail = false;                      // 获取税率失败标记
            fGoodsCntMultPriceNeqAmnt = false;
            // Selected cells draw with the selection colour, so clearing the selection lets the
            // check colours show.
            fpqd_PreviewDGV.ClearSelection();
            OpTipsLabTssl.Text = "正在检查清单。。。";
            OpTipsLabTssl.ForeColor = System.Drawing.Color.Red;
            // Refreshing paints the new status text at once, before the long row loop starts.
            statusStrip1.Refresh();
            InvoPrevDgvNoList = new List<int>();   // 使用完记得置空，避免内存被白白占用
            LocalGetCodeFailGoodsNamesNoRepeat = new List<string>();   // 使用完记得置空，避免内存被白白占用
            DataSet dSetTemp = new DataSet();
            string strSltSlvTmp = SoftSelSlv_cb.Text.Trim();
            string strSltSlv = "";
            // The unified rate is the combo text with its last character removed and divided by
            // 100: "13%" becomes "13" and then 0.13. Text without "%" leaves strSltSlv empty, the
            // parse fails and the unified rate is 0.
            if (SelSingleSlv_cb.Checked && strSltSlvTmp.Length > 0)
            {
                if (strSltSlvTmp.Contains("%"))
                {
                    strSltSlv = strSltSlvTmp.Substring(0, strSltSlvTmp.Length - 1);
                }
                decimal.TryParse(strSltSlv, out decGoodsSltSlv);// 取百分号前面的数值部分
                decGoodsSltSlv /= 100;
            }
            // Both lookup tables are read once per check; every per-row lookup runs
            // DataTable.Select on these in-memory copies, so database changes made during the
            // check are not seen.
            DataTable TaxOfGoodsCode = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab");
            DataTable SQLiteHelperSpbmTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
            DataRow[] drArr;
            DialogResult dlgRes;
            bool fGoodsCountIsNull = false;                     // 标记发票清单中的商品数量被设置成空值
            bool fGoodsPriIsNull = false;                       // 标记发票清单中的商品单价被设置成空值
            decimal decTmp = 0.1M;
            // decTmp is the per-invoice limit for the no-tax amount. TryParse writes 0 when the
            // text is not a number, so in that case the 0.1 initial value is lost and every
            // positive amount counts as over the limit.
            decimal.TryParse(FpxeValTb.Text.Trim(), out decTmp);
            // Name limit in GBK bytes: 100 by default, 90 when the electronic invoice option is
            // selected.
            int nFstVal = 100;
            // The two choices below persist for the rest of this call once made through a dialog:
            // 不再提醒 stops further name and specification prompts, and 自动截取 truncates every later
            // over-long name or specification without asking.
            bool fIgnoreNameLenErrChk = false;                  // 忽略名称长度错误检查        
            bool fAutoCutPrdtNameLen = false;                   // 自动截取商品名称或金额           
            bool fOvLmtSplitInvAct = false;
            bool fDilogChkRes = false;
            fImportXlsProdTaxCodeErr = false;
            string msgTips = "";
            // cnt is the loop bound and grows with each split, because the new rows are inserted
            // below the current one.
            int cnt = fpqd_PreviewDGV.RowCount;
            NewAddRowsCntBySplit = 0;           // 先重置新增行数为0
            RetVal = new ProdListChkResStruct();
            ProdListChkResStruct RetValSinglePrd = new ProdListChkResStruct();
            // 开始循环检查
            int NewAddRowCnt = 0;           // 用于存放拆分时新增的行数
            for (int i = 0; i < cnt; i++)
            {
                // Checked at every row so closing the window stops the check, returning the flags
                // collected so far.
                if (fUserCloseWindform)   // 检查到用户以点击X按钮结束进程
                    return RetVal;
                // Math.Min keeps the progress value within Maximum; Maximum itself is raised after
                // each split.
                ProcSetpTspb.Value = Math.Min(i + 1, ProcSetpTspb.Maximum);          // 更新执行进度
                fDilogChkRes = false;
                fGoodsCountIsNull = false;
                fGoodsPriIsNull = false;
                RetValSinglePrd = new ProdListChkResStruct();
                decGoodsAmnt = 0.0M;
                // The amount is parsed first because a negative amount marks a discount row, which
                // skips the quantity and price checks below; an unparsable amount reads as 0 here.
                decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsAmnt);
                // An empty name is marked red and flagged; unless prompts were switched off, the
                // user may continue or choose 不再提醒, which silences the remaining name and
                // specification prompts.
                if (fpqd_PreviewDGV.Rows[i].Cells[1].Value == null || fpqd_PreviewDGV.Rows[i].Cells[1].Value.ToString().Trim().Equals(string.Empty))
                {
                    RetValSinglePrd.fCurRowProdNameErr = true;
                    RetVal.fCurRowProdNameErr = true;
                    fpqd_PreviewDGV.Rows[i].Cells[1].Style.BackColor = Color.Red;
                    if (!fIgnoreNameLenErrChk)
                    {
                        msgTips = "清单的第" + (i + 1).ToString() + "行的商品名称未填写！\r\n请检查！";
                        dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "继续检查", "不再提醒");
                        if (dlgRes == DialogResult.Cancel)
                            fIgnoreNameLenErrChk = true;
                    }
                }
                else
                {
                    CurText = fpqd_PreviewDGV.Rows[i].Cells[1].Value.ToString().Trim();
                    // Every whitespace character, including tabs and line breaks, becomes one
                    // space, and the cleaned text is written back before its length is measured.
                    fpqd_PreviewDGV.Rows[i].Cells[1].Value = CurText = Regex.Replace(CurText, "\\s", " ");
                    if (!fSkipGoodsInfoLenChk)
                    {
                        // Length is counted in GBK bytes, so a Chinese character counts 2 and an
                        // ASCII character 1: 46 Chinese characters make 92 bytes, over the 90-byte
                        // electronic limit but within 100.
                        nMoreBytesLen = Encoding.GetEncoding("GBK").GetByteCount(CurText);
                        if (SelEleInvoRb.Checked)
                            nFstVal = 90;
                        if (nMoreBytesLen > nFstVal)
                        {
                            if (fAutoCutPrdtNameLen)
                            {
                                // After auto-truncation has been chosen, later over-long names are
                                // cut to nFstVal bytes by cutSubstringByBytes without a prompt and
                                // are not counted as errors.
                                fpqd_PreviewDGV.Rows[i].Cells[1].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, nFstVal);
                                fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                            }
                            else if (!fIgnoreNameLenErrChk)
                            {
                                msgTips = "清单的第" + (i + 1).ToString() + "行的商品名称长度【" + nMoreBytesLen + "个字节】超过" + nFstVal + "个字节！\r\n请将商品名称控制在" + nFstVal + "个字符以内！\r\n提示：一个中文字符占2个字节，一个英文字符占1个字节。";
                                // With fSplitAmntNeedTips the dialog offers only 确定 (Yes) and 自动截取
                                // (No); otherwise it adds 不再提醒 (Cancel). Yes keeps the row as a
                                // name error, No truncates to the limit and turns on
                                // auto-truncation for later rows, Cancel keeps the error and
                                // silences later prompts.
                                if (fSplitAmntNeedTips)
                                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "确定", "自动截取");
                                else
                                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "继续检查", "自动截取", "不再提醒");
                                if (dlgRes == DialogResult.Cancel)
                                {
                                    fIgnoreNameLenErrChk = true;
                                    fpqd_PreviewDGV.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.Red;
                                    RetValSinglePrd.fCurRowProdNameErr = true;
                                    RetVal.fCurRowProdNameErr = true;
                                }
                                else if (dlgRes == DialogResult.No)
                                {
                                    fAutoCutPrdtNameLen = true;
                                    fpqd_PreviewDGV.Rows[i].Cells[1].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, nFstVal);
                                    fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.Red;
                                    RetValSinglePrd.fCurRowProdNameErr = true;
                                    RetVal.fCurRowProdNameErr = true;
                                }
                            }
                            else
                            {
                                // With prompts switched off, an over-long name still counts as a
                                // name error, just without a dialog.
                                fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                RetValSinglePrd.fCurRowProdNameErr = true;
                                RetVal.fCurRowProdNameErr = true;
                            }
                        }
                        else
                            fpqd_PreviewDGV.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.White;
                    }
                    else
                        fpqd_PreviewDGV.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.White;
                }
                // The specification is optional, so a null cell is skipped. It follows the same
                // rules as the name with a fixed 36-byte limit and shares the same auto-truncate
                // and silence choices, so a choice made for a name also applies to later
                // specifications and the other way round.
                if (fpqd_PreviewDGV.Rows[i].Cells[2].Value != null)
                {
                    CurText = fpqd_PreviewDGV.Rows[i].Cells[2].Value.ToString().Trim();
                    fpqd_PreviewDGV.Rows[i].Cells[2].Value = CurText = Regex.Replace(CurText, "\\s", " ");
                    if (!fSkipGoodsInfoLenChk)
                    {
                        nMoreBytesLen = Encoding.GetEncoding("GBK").GetByteCount(CurText);
                        // Example: 20 Chinese characters make 40 bytes, over the 36-byte limit; 18
                        // make exactly 36 and pass.
                        if (nMoreBytesLen > 36)
                        {
                            if (fAutoCutPrdtNameLen)
                            {
                                fpqd_PreviewDGV.Rows[i].Cells[2].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, 36);
                                fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                            }
                            else if (!fIgnoreNameLenErrChk)
                            {
                                msgTips = "清单的第" + (i + 1).ToString() + "行的商品规格型号长度【" + nMoreBytesLen + "个字节】超过36个字节！\r\n请将商品规格型号控制在36个字符以内！\r\n提示：一个中文字符占2个字节，一个英文字符占1个字节。";
                                if (fSplitAmntNeedTips)
                                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "确定", "自动截取");
                                else
                                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "继续检查", "自动截取", "不再提醒");
                                if (dlgRes == DialogResult.Cancel)
                                {
                                    fIgnoreNameLenErrChk = true;
                                    fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                    RetVal.fCurRowProdTypeErr = true;
                                    RetValSinglePrd.fCurRowProdTypeErr = true;
                                }
                                else if (dlgRes == DialogResult.No)
                                {
                                    fAutoCutPrdtNameLen = true;
                                    fpqd_PreviewDGV.Rows[i].Cells[2].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, 36);
                                    fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                    RetVal.fCurRowProdTypeErr = true;
                                    RetValSinglePrd.fCurRowProdTypeErr = true;
                                }
                            }
                            else
                            {
                                fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                RetVal.fCurRowProdTypeErr = true;
                                RetValSinglePrd.fCurRowProdTypeErr = true;
                            }
                        }
                        else
                            fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                    }
                    else
                        fpqd_PreviewDGV.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                }
                CurText = fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim();
                // A negative amount marks a discount row, whose quantity is accepted without
                // checking.
                if (decGoodsAmnt < 0)
                {
                    fpqd_PreviewDGV.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                }
                else if (String.IsNullOrEmpty(CurText))
                {
                    // An empty quantity is derived as amount ÷ price when both parse and the price
                    // is not 0; the result is cut to its first 16 characters, written back and
                    // re-parsed. Example: amount 100 and price 3 give 33.333…, stored as
                    // "33.3333333333333".
                    bool fGoodsCntCalced = false;
                    if (!string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim()) && !string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim()))
                    {
                        decimal decPriTmp = 0.0M;
                        decimal decAmntTmp = 0.0M;
                        if (decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim(), out decPriTmp) && decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim(), out decAmntTmp) && decPriTmp != 0)
                        {
                            decGoodsCnt = decAmntTmp / decPriTmp;
                            int nTmpVal = decGoodsCnt.ToString().Length >= 16 ? 16 : decGoodsCnt.ToString().Length;
                            fpqd_PreviewDGV.Rows[i].Cells[4].Value = decGoodsCnt.ToString().Substring(0, nTmpVal);
                            decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim(), out decGoodsCnt);
                            fpqd_PreviewDGV.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                            fGoodsCntCalced = true;
                        }
                    }
                    // When the quantity could not be derived and empty quantities are allowed, the
                    // row is marked as having no quantity, which later skips the price × quantity
                    // comparison.
                    if (AllowGoodsCntEmptyCb.Checked && !fGoodsCntCalced)
                    {
                        fpqd_PreviewDGV.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                        fGoodsCountIsNull = true;
                    }
                }
                else if (!isNumberic(CurText))
                {
                    RetValSinglePrd.fCurRowCntErr = true;
                    RetVal.fCurRowCntErr = true;
                    fpqd_PreviewDGV.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    decimal.TryParse(CurText, out decGoodsCnt);
                    fpqd_PreviewDGV.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                }
                CurText = fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim();
                if (decGoodsAmnt < 0)
                {
                    fpqd_PreviewDGV.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                }
                else if (String.IsNullOrEmpty(CurText))
                {
                    // The price is filled the same way from amount ÷ quantity, e.g. amount 100 and
                    // quantity 3 give "33.3333333333333"; if that fails and empty prices are
                    // allowed, the price × quantity comparison is skipped.
                    bool fGoodsPriCalced = false;
                    if (!string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim()) && !string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim()))
                    {
                        decimal decCntTmp = 0.0M;
                        decimal decAmntTmp = 0.0M;
                        if (decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim(), out decCntTmp) && decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim(), out decAmntTmp) && decCntTmp != 0)
                        {
                            decGoodsSinglePri = decAmntTmp / decCntTmp;
                            int nTmpVal = decGoodsSinglePri.ToString().Length >= 16 ? 16 : decGoodsSinglePri.ToString().Length;
                            fpqd_PreviewDGV.Rows[i].Cells[5].Value = decGoodsSinglePri.ToString().Substring(0, nTmpVal);
                            decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim(), out decGoodsSinglePri);
                            fpqd_PreviewDGV.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                            fGoodsPriCalced = true;
                        }
                    }
                    if (AllowGoodsPriceEmptyCb.Checked && !fGoodsPriCalced)
                    {
                        fpqd_PreviewDGV.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                        fGoodsPriIsNull = true;
                    }
                }
                else if (!isNumberic(CurText))
                {
                    RetValSinglePrd.fCurRowPriceErr = true;
                    RetVal.fCurRowPriceErr = true;
                    fpqd_PreviewDGV.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    decimal.TryParse(CurText, out decGoodsSinglePri);
                    fpqd_PreviewDGV.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                }
                // Reset first; the branches below re-colour the cell when the amount fails a rule.
                fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.White;
                CurText = fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim();
                // An empty or non-numeric amount is rebuilt from price × quantity, rounded half
                // away from zero to 2 places: 3 × 33.335 = 100.005 gives 100.01. If either value
                // is missing or unparsable, the amount stays in error.
                if (string.IsNullOrEmpty(CurText) || !isNumberic(CurText))
                {
                    bool fIncludTaxAmntIsNull = false;
                    if (!string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim()) && !string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim()))
                    {
                        decimal decCntTmp = 0.0M;
                        decimal decPriTmp = 0.0M;
                        if (decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim(), out decCntTmp) && decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim(), out decPriTmp))
                        {
                            decGoodsAmnt = decimal.Round(decPriTmp * decCntTmp, 2, MidpointRounding.AwayFromZero); // 金额两位小数四舍五入
                            int nTmpVal = decGoodsAmnt.ToString().Length >= 16 ? 16 : decGoodsAmnt.ToString().Length;
                            fpqd_PreviewDGV.Rows[i].Cells[6].Value = decGoodsAmnt.ToString().Substring(0, nTmpVal);
                            decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsAmnt);
                            fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.White;
                            fIncludTaxAmntIsNull = true;
                        }
                    }
                    if (!fIncludTaxAmntIsNull)
                    {
                        RetValSinglePrd.fCurRowAmntErr = true; ;
                        RetVal.fCurRowAmntErr = true;
                        fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                    }
                }
                else if (CurText.Contains(".") && (CurText.Length - CurText.IndexOf('.') - 1) > 2)
                {
                    if (ProdAmntForce2DecPointCb.Checked)
                    {
                        decGoodsAmnt = Math.Round(decGoodsAmnt, 2, MidpointRounding.AwayFromZero);
                        fpqd_PreviewDGV.Rows[i].Cells[6].Value = decGoodsAmnt.ToString();
                    }
                    else
                    {
                        fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.DarkOrange;
                        RetValSinglePrd.fProdAmntDotCntMore2Bit = true;
                        RetVal.fProdAmntDotCntMore2Bit = true;
                    }
                }
                else if (decGoodsAmnt == 0)
                {
                    fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                    msgTips = "清单的第" + (i + 1).ToString() + "行商品金额不能为0！\r\n请修改！！";
                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "继续检查", "停止检查");
                    if (dlgRes == DialogResult.Cancel)
                    {
                        RetVal.fCurRowAmntErr = true;
                        RetValSinglePrd.fCurRowAmntErr = true;
                        return RetVal;
                    }
                    RetVal.fCurRowAmntErr = true;
                    RetValSinglePrd.fCurRowAmntErr = true;
                }
                else if (!fGoodsCountIsNull && !fGoodsPriIsNull)
                {
                    // The price × quantity comparison runs only when neither value was left empty.
                    // For amount 100.00, price 33.3333333333333 and quantity 3, the product is
                    // 99.9999999999999, which rounds to 100.00, so the difference is 0 and the row
                    // passes.
                    if (decGoodsAmnt > 0.0M)
                    {
                        decGoodsAmntTmp = decGoodsAmnt - Math.Round((decGoodsSinglePri * decGoodsCnt), 2, MidpointRounding.AwayFromZero);
                        // A non-zero difference is an error only when it reaches TailDif in either
                        // direction; smaller rounding gaps pass.
                        if (decGoodsAmntTmp != 0.00M && (decGoodsAmntTmp >= TailDif || decGoodsAmntTmp <= -1 * TailDif))
                        {
                            fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            msgTips = "清单的第" + (i + 1).ToString() + "行商品单价乘以数量不等于商品金额！\r\n是否继续检测？";
                            // Continuing marks the row as an amount error and sets
                            // fGoodsCntMultPriceNeqAmnt; stopping returns at once.
                            dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (dlgRes == DialogResult.Cancel)
                            {
                                RetVal.fCurRowAmntErr = true;
                                RetValSinglePrd.fCurRowAmntErr = true;
                                return RetVal;
                            }
                            RetVal.fCurRowAmntErr = true;
                            RetValSinglePrd.fCurRowAmntErr = true;
                            fGoodsCntMultPriceNeqAmnt = true;
                        }
                    }
                    else
                    {
                        // Here the amount is negative, since zero was handled above, so the row is
                        // a discount: it may not be the first row and must carry the same trimmed
                        // name as the row above it, otherwise the check stops and returns.
                        if (i == 0)
                        {
                            MessageBoxEx.Show(this, "清单的首行商品金额不能为负数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            RetValSinglePrd.fCurRowAmntErr = true;
                            RetVal.fCurRowAmntErr = true;
                            return RetVal;
                        }
                        // The previous and current specification, column 3, quantity and price are
                        // read, but only the names are compared.
                        string cur1DgvPrdName = fpqd_PreviewDGV.Rows[i - 1].Cells[1].Value.ToString().Trim();
                        string cur1DgvGgxh = fpqd_PreviewDGV.Rows[i - 1].Cells[2].Value.ToString().Trim();
                        string cur1DgvGoodsCnt = fpqd_PreviewDGV.Rows[i - 1].Cells[3].Value.ToString().Trim();
                        string cur1DgvGoodsCnt2 = fpqd_PreviewDGV.Rows[i - 1].Cells[4].Value.ToString().Trim();
                        string cur1DgvGoodsPri = fpqd_PreviewDGV.Rows[i - 1].Cells[5].Value.ToString().Trim();
                        string curDgvPrdName = fpqd_PreviewDGV.Rows[i].Cells[1].Value.ToString().Trim();
                        string curDgvGgxh = fpqd_PreviewDGV.Rows[i].Cells[2].Value.ToString().Trim();
                        string curDgvGoodsCnt = fpqd_PreviewDGV.Rows[i].Cells[3].Value.ToString().Trim();
                        string curDgvGoodsCnt2 = fpqd_PreviewDGV.Rows[i].Cells[4].Value.ToString().Trim();
                        string curDgvGoodsPri = fpqd_PreviewDGV.Rows[i].Cells[5].Value.ToString().Trim();
                        if (cur1DgvPrdName != curDgvPrdName)
                        {
                            msgTips = "清单的第" + (i + 1).ToString() + "行的金额为负数，表示当前行为折扣行！\r\n商品折扣必填填写2行，格式如下：\r\n第1行为折扣前的商品价格信息，第2行为折扣的价格信息！\r\n且两行的商品名称必须相同！";
                            MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            RetValSinglePrd.fCurRowAmntErr = true;
                            RetVal.fCurRowAmntErr = true;
                            return RetVal;
                        }
                    }
                }
                // An empty rate is filled from one of two sources: the unified rate from the
                // settings when that option is on and a rate is chosen, otherwise the spbm table
                // matched by name and specification, or by name alone when
                // AutoSetProdCodeByProdNameCb is checked.
                CurText = fpqd_PreviewDGV.Rows[i].Cells[7].Value.ToString().Trim();
                if (CurText.Equals(string.Empty))
                {
                    // 表格中未填值
                    bool fTaxRateGeted = false;
                    if (SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim().Length > 0)
                    {
                        fTaxRateGeted = true;
                        decGoodsTaxRate = decGoodsSltSlv;
                        // With a unified 0% rate and a special rate label other than 正常税率, the
                        // label text itself (for example 免税) goes into the rate cell instead of
                        // "0".
                        if (SoftSelSlv_cb.Text.Trim() == "0%" && lsvbs_cb.Text.Trim().Length > 0 && lsvbs_cb.Text != "正常税率")
                        {
                            fpqd_PreviewDGV.Rows[i].Cells[7].Value = lsvbs_cb.Text.Trim();
                        }
                        else
                        {
                            fpqd_PreviewDGV.Rows[i].Cells[7].Value = decGoodsSltSlv.ToString();
                        }
                        fpqd_PreviewDGV.Rows[i].Cells["sfxsyhzc"].Value = SfsyyhzcChkb.Checked ? "1" : "0";
                        fpqd_PreviewDGV.Rows[i].Cells["yhzclx"].Value = YyhzclxComb.Text;
                        // The special-rate label maps to lslbs codes: 免税 gives "1", 不征税 "2", 普通零税率
                        // "3", a literal "0" to "3" is kept, and anything else gives an empty
                        // code; the same mapping is applied to spbm table values below.
                        if (lsvbs_cb.Text == "正常税率")
                        {
                            fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                        }
                        else
                        {
                            string lslbsInfo = lsvbs_cb.Text.Trim();
                            if (lslbsInfo.Equals("免税"))
                            {
                                fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "1";
                            }
                            else if (lslbsInfo.Equals("不征税"))
                            {
                                fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "2";
                            }
                            else if (lslbsInfo.Equals("普通零税率"))
                            {
                                fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "3";
                            }
                            else if (lslbsInfo == "0" || lslbsInfo == "1" || lslbsInfo == "2" || lslbsInfo == "3")
                            {
                                fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = lslbsInfo;
                            }
                            else
                            {
                                fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                            }
                        }
                    }
                    else
                    {
                        // Single quotes are replaced by `` so the Select filter string stays well
                        // formed; the goods list popup turns `` back into ' for display.
                        string strGoodsName = fpqd_PreviewDGV.Rows[i].Cells[1].Value.ToString().Trim().Replace("'", "``");
                        string strGoodsGgxh = fpqd_PreviewDGV.Rows[i].Cells[2].Value.ToString().Trim().Replace("'", "``");
                        try
                        {
                            // A Select that throws is treated the same as no match.
                            drArr = SQLiteHelperSpbmTab.Select("spmc='" + strGoodsName + "' and ggxh='" + strGoodsGgxh + "'");
                        }
                        catch
                        {
                            drArr = null;
                        }
                        // The name-only fallback runs only when the exact match found nothing and
                        // AutoSetProdCodeByProdNameCb is checked; its errors are written to the
                        // log instead of stopping the check.
                        if (drArr == null || drArr.Length == 0)
                        {
                            if (AutoSetProdCodeByProdNameCb.Checked)
                            {
                                try
                                {
                                    drArr = SQLiteHelperSpbmTab.Select("spmc='" + strGoodsName + "'");
                                }
                                catch (Exception ex)
                                {
                                    AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   清单格式检查出错，错误信息为：" + ex.Message);
                                }
                            }
                        }
                        if (drArr != null && drArr.Length > 0)
                        {
                            fTaxRateGeted = true;
                            // The rate is read from column 5 of the matched spbm row by position.
                            // A rate of 0 puts the row's lslbs text in the cell, or "0" when that
                            // is empty; a non-zero rate is copied as stored.
                            decimal.TryParse(drArr[0][5].ToString().Trim(), out decGoodsTaxRate);
                            if (decGoodsTaxRate == 0.0M)
                            {
                                fpqd_PreviewDGV.Rows[i].Cells[7].Value = drArr[0]["lslbs"].ToString() == "" ? "0" : drArr[0]["lslbs"].ToString();
                            }
                            else
                            {
                                fpqd_PreviewDGV.Rows[i].Cells[7].Value = drArr[0][5].ToString();
                            }
                            fpqd_PreviewDGV.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.White;  // 把因为检查出不满足时的背景修改回来
                            // The table's "是" becomes "1" in sfxsyhzc, any other value "0".
                            fpqd_PreviewDGV.Rows[i].Cells["sfxsyhzc"].Value = drArr[0]["sfxsyhzc"].ToString() == "是" ? "1" : "0";
                            fpqd_PreviewDGV.Rows[i].Cells["yhzclx"].Value = drArr[0]["yhzclx"].ToString();
                            // When the spbm table has an lslbs column its text goes through the
                            // same mapping; without that column, lslbs is derived from yhzclx when
                            // the row's sfxsyhzc cell reads 是, and cleared otherwise.
                            if (SQLiteHelperSpbmTab.Columns.Contains("lslbs"))
                            {
                                string lslbsInfo = drArr[0]["lslbs"].ToString().Trim();
                                if (lslbsInfo.Equals("免税"))
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "1";
                                }
                                else if (lslbsInfo.Equals("不征税"))
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "2";
                                }
                                else if (lslbsInfo.Equals("普通零税率"))
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "3";
                                }
                                else if (lslbsInfo == "0" || lslbsInfo == "1" || lslbsInfo == "2" || lslbsInfo == "3")
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = lslbsInfo;
                                }
                                else
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                                }
                            }
                            else if (fpqd_PreviewDGV.Rows[i].Cells["sfxsyhzc"].Value.ToString().Trim() == "是")
                            {
                                string yhzclx = fpqd_PreviewDGV.Rows[i].Cells["yhzclx"].Value.ToString().Trim();
                                if (yhzclx.Equals("免税"))
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "1";
                                }
                                else if (yhzclx.Equals("不征税"))
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "2";
                                }
                                else if (yhzclx.Equals("普通零税率"))
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "3";
                                }
                                else if (yhzclx == "0" || yhzclx == "1" || yhzclx == "2" || yhzclx == "3")
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = yhzclx;
                                }
                                else
                                {
                                    fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                                }
                            }
                            else
                            {
                                fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                            }
                        }
                    }
                    // No rate from any source: the cell turns red and both fGetSlvFail and the
                    // row's rate flag are set.
                    if (!fTaxRateGeted)
                    {
                        fpqd_PreviewDGV.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                        fGetSlvFail = true;
                        RetVal.fCurRowTaxRateErr = true;
                        RetValSinglePrd.fCurRowTaxRateErr = true;
                    }
                }
                else if (!CurText.Equals("免税") && !CurText.Equals("不征税") && !CurText.Equals("普通零税率"))
                {
                    // A filled rate that is none of the three zero-rate words must be numeric and
                    // between 0 and 0.2 inclusive, so rates are fractions: 0.13 passes, 13 is out
                    // of range. A numeric rate, even an out-of-range one, clears the
                    // preferential-policy columns.
                    if (!isNumberic(CurText))
                    {
                        RetVal.fCurRowTaxRateErr = true;
                        RetValSinglePrd.fCurRowTaxRateErr = true;
                        fpqd_PreviewDGV.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        decimal.TryParse(CurText, out decGoodsTaxRate);
                        if (decGoodsTaxRate > 0.2M || decGoodsTaxRate < 0.0M)
                        {
                            RetVal.fCurRowTaxRateErr = true;
                            RetValSinglePrd.fCurRowTaxRateErr = true;
                            fpqd_PreviewDGV.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            fpqd_PreviewDGV.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.White;
                        }
                        fpqd_PreviewDGV.Rows[i].Cells["sfxsyhzc"].Value = "0";
                        fpqd_PreviewDGV.Rows[i].Cells["yhzclx"].Value = "";
                        fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                    }
                }
                else
                {
                    // A named zero-rate word sets the rate to 0 and the matching lslbs code; 免税
                    // and 不征税 also set sfxsyhzc to "1" with yhzclx holding the word, while 普通零税率
                    // leaves the policy off.
                    decGoodsTaxRate = 0.0M;
                    if (CurText.Equals("免税"))
                    {
                        fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "1";
                    }
                    else if (CurText.Equals("不征税"))
                    {
                        fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "2";
                    }
                    else if (CurText.Equals("普通零税率"))
                    {
                        fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "3";
                    }
                    else
                    {
                        fpqd_PreviewDGV.Rows[i].Cells["lslbs"].Value = "";
                    }
                    if (CurText.Equals("免税") || CurText.Equals("不征税"))
                    {
                        fpqd_PreviewDGV.Rows[i].Cells["sfxsyhzc"].Value = "1";
                        fpqd_PreviewDGV.Rows[i].Cells["yhzclx"].Value = CurText;
                    }
                    else
                    {
                        fpqd_PreviewDGV.Rows[i].Cells["sfxsyhzc"].Value = "0";
                        fpqd_PreviewDGV.Rows[i].Cells["yhzclx"].Value = "";
                    }
                    fpqd_PreviewDGV.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.White;  // 把因为检查出不满足时的背景修改回来
                }
                // 计算金额等
                if (NoHasTaxInputExcelRb.Checked)
                {
                    // In no-tax mode the amount cell is the no-tax amount: tax = amount × rate
                    // rounded to 2 places and the total with tax = rounded amount + tax, e.g.
                    // 100.00 at 0.13 gives tax 13.00 and 113.00.
                    decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsTxPri);
                    decGoodsIncludTaxAmnt = decGoodsTxPri * (1 + decGoodsTaxRate);
                    decGoodsExcludtaxAmnt = decGoodsTxPri;   // 如果是不含税，则当前列内容就是不含税金额
                    decGoodsNoTaxAmnt = Math.Round(decGoodsTxPri, 2, MidpointRounding.AwayFromZero);                    // 过过不含税的两位小数四舍五入的值
                    gTotalImpNoTaxAmnt += decGoodsNoTaxAmnt;
                    decGoodsTaxAmnt = Math.Round(decGoodsTxPri * decGoodsTaxRate, 2, MidpointRounding.AwayFromZero);    // 求取含税金额的两位小数四舍五入的值
                    // The rounded tax is kept in the se cell; SplitSingleProdAmnt reads it back as
                    // the row's original tax when it corrects the totals.
                    fpqd_PreviewDGV.Rows[i].Cells["se"].Value = decGoodsTaxAmnt;
                    gTotalImpTaxAmnt += decGoodsTaxAmnt;
                    decGoodsInAmntZero = decGoodsNoTaxAmnt + decGoodsTaxAmnt;
                    gTotalImpIncTaxAmnt += decGoodsInAmntZero;
                }
                else
                {
                    decimal.TryParse(fpqd_PreviewDGV.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsIncludTaxAmnt);   // 在含税的入库模式下，该列的值就是含税总额
                    decGoodsExcludtaxAmnt = decGoodsIncludTaxAmnt / (1 + decGoodsTaxRate);              //  计算不含税金额
                    decGoodsInAmntZero = Math.Round(decGoodsIncludTaxAmnt, 2, MidpointRounding.AwayFromZero);                    // 过含税的两位小数四舍五入的值
                    // In tax-inclusive mode the no-tax figure is derived from the rounded total:
                    // 100.00 at 0.06 gives 94.3396…, tax 5.66 and no-tax 100.00 − 5.66 = 94.34, so
                    // the three per-row figures always add up exactly.
                    gTotalImpIncTaxAmnt += decGoodsInAmntZero;
                    decGoodsTaxAmnt = Math.Round(decGoodsExcludtaxAmnt * decGoodsTaxRate, 2, MidpointRounding.AwayFromZero);    // 求取税额的两位小数四舍五入的值
                    fpqd_PreviewDGV.Rows[i].Cells["se"].Value = decGoodsTaxAmnt;
                    gTotalImpTaxAmnt += decGoodsTaxAmnt;
                    decGoodsNoTaxAmnt = decGoodsInAmntZero - decGoodsTaxAmnt;                              // 计算不含税金额
                    gTotalImpNoTaxAmnt += decGoodsNoTaxAmnt;
                }
                decSumInAmount += decGoodsIncludTaxAmnt;
                decSumExAmount += decGoodsExcludtaxAmnt;
                // The code cell is reset to white before the lookups; the oil and parent-level
                // checks further down run only while it is still white, so a red failure here
                // skips them.
                fpqd_PreviewDGV.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.White;        // 如果税率列和商品总额设置后先取消商品编码的提示底色
                // A null code becomes "" so the ToString calls below always have a value.
                if (fpqd_PreviewDGV.Rows[i].Cells[8].Value == null)
                {
                    fpqd_PreviewDGV.Rows[i].Cells[8].Value = "";
                }
                // An empty code is looked up in this order: spbm by name and specification, spbm
                // by name alone when that option is on, the settings default code when enabled and
                // its class name is not "***", and finally a substring search of ssflbmTab when
                // fGetCodeByGtct is set. A spbm match supplies column 3 as the code.
                if (String.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[8].Value.ToString()))
                {
                    bool fGetCodeSucOrNo = false;
                    string strGoodsName = fpqd_PreviewDGV.Rows[i].Cells[1].Value.ToString().Trim().Replace("'", "``");
                    string strGoodsGgxh = fpqd_PreviewDGV.Rows[i].Cells[2].Value.ToString().Trim().Replace("'", "``");
                    try
                    {
                        drArr = SQLiteHelperSpbmTab.Select("spmc='" + strGoodsName + "' and ggxh='" + strGoodsGgxh + "'");
                    }
                    catch (Exception ex)
                    {
                        drArr = null;
                        AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   清单格式检查出错，错误信息为：" + ex.Message);
                    }
                    if (drArr == null || drArr.Length == 0)
                    {
                        if (AutoSetProdCodeByProdNameCb.Checked)
                        {
                            drArr = SQLiteHelperSpbmTab.Select("spmc='" + strGoodsName + "'");
                        }
                    }
                    if (drArr != null && drArr.Length > 0)
                    {
                        fGetCodeSucOrNo = true;
                        fpqd_PreviewDGV.Rows[i].Cells[8].Value = drArr[0][3].ToString();
                    }
                    else if (SelDefaultProdCode_cb.Checked && DefaultProdCode_tb.Text.Trim().Length > 0 && Ssflmc_lb.Text.Trim() != "***")
                    {
                        // Taking the settings default code is not recorded as a failure; the
                        // class-name step below then shows the settings label for it.
                        fpqd_PreviewDGV.Rows[i].Cells[8].Value = DefaultProdCode_tb.Text.Trim();
                    }
                    else
                    {
                        // 根据商品名称中的关键字关键代码表中获取相应的商品编码或
                        if (fGetCodeByGtct)
                        {
                            // 对于单个单引号不符合SQLite语法，需要转换为两个单引号
                            // 这样替换不影响模糊查询，==》这样既可以存储单引号，又不影响模糊查询语句
                            strGoodsName = DtSelStrReplace(strGoodsName);
                            try
                            {
                                drArr = TaxOfGoodsCode.Select("ssflmc like '%" + strGoodsName + "%'");
                            }
                            catch (Exception ex)
                            {
                                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   清单格式检查出错，错误信息为：" + ex.Message);
                            }
                            if (drArr != null && drArr.Length > 0)
                            {
                                // Of the substring matches, the first code is taken with trailing
                                // zeros removed; if the second match is its direct child (first
                                // code plus 01 to 09 or 99), the child is used instead. Example:
                                // 1030201000000000000 trims to 1030201, and a second
                                // 1030201010000000000 trims to 103020101, which equals 1030201 +
                                // "01", so 103020101 is written.
                                string aFstTaxCodeLvl1 = "";
                                string aFstTaxCode = drArr[0][0].ToString().Trim().TrimEnd('0');
                                fGetCodeSucOrNo = true;
                                if (drArr.Length > 1)
                                {
                                    aFstTaxCodeLvl1 = drArr[1][0].ToString().Trim().TrimEnd('0');
                                    if ((aFstTaxCode + "01") == (aFstTaxCodeLvl1) || (aFstTaxCode + "02") == aFstTaxCodeLvl1 || (aFstTaxCode + "03") == aFstTaxCodeLvl1
                                        || (aFstTaxCode + "04") == aFstTaxCodeLvl1 || (aFstTaxCode + "05") == aFstTaxCodeLvl1 || (aFstTaxCode + "06") == aFstTaxCodeLvl1
                                        || (aFstTaxCode + "07") == aFstTaxCodeLvl1 || (aFstTaxCode + "08") == aFstTaxCodeLvl1 || (aFstTaxCode + "09") == aFstTaxCodeLvl1
                                        || (aFstTaxCode + "99") == aFstTaxCodeLvl1)
                                        fpqd_PreviewDGV.Rows[i].Cells[8].Value = aFstTaxCodeLvl1;   // 将查询到的税收分类编码添加到本软件的税收编码栏中
                                    else
                                        fpqd_PreviewDGV.Rows[i].Cells[8].Value = aFstTaxCode;
                                }
                                else
                                    fpqd_PreviewDGV.Rows[i].Cells[8].Value = aFstTaxCode;
                            }
                            else
                            {
                                fGetCodeSucOrNo = false;
                            }
                        }
                        else
                        {
                            fGetCodeSucOrNo = false;
                        }
                        // A failed lookup turns the code red, adds the goods name once to
                        // LocalGetCodeFailGoodsNamesNoRepeat and records the row index in
                        // InvoPrevDgvNoList.
                        if (!fGetCodeSucOrNo)
                        {
                            fpqd_PreviewDGV.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.Red;
                            RetVal.fGetProdCodeFail = true;
                            RetValSinglePrd.fGetProdCodeFail = true;
                            if (!LocalGetCodeFailGoodsNamesNoRepeat.Contains(strGoodsName))
                                LocalGetCodeFailGoodsNamesNoRepeat.Add(strGoodsName);
                            InvoPrevDgvNoList.Add(i);       // 记录这个不成功的行的行号
                        }
                    }
                }
                else
                {
                    // A typed code must be numeric, contain no point and be 3 to 19 characters
                    // long.
                    CurText = fpqd_PreviewDGV.Rows[i].Cells[8].Value.ToString().Trim();
                    // 检查商品编码是否是合法的商品编码
                    if (!isNumberic(CurText) || CurText.Contains(".") || CurText.Length < 3 || CurText.Length > 19)
                    {
                        RetVal.fCurRowProdTaxCodeErr = true;
                        RetValSinglePrd.fCurRowProdTaxCodeErr = true;
                        fpqd_PreviewDGV.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.Red;
                    }
                }
                // Column 0 receives the class name: the settings label when the code equals the
                // default code, otherwise column 2 of the ssflbmTab row whose spbm equals the code
                // padded with '0' to 19 digits (1030201 becomes 1030201000000000000). An unknown
                // code shows "***" in red and is flagged.
                if (!string.IsNullOrEmpty(fpqd_PreviewDGV.Rows[i].Cells[8].Value.ToString()))
                {
                    string aTaxNum = fpqd_PreviewDGV.Rows[i].Cells[8].Value.ToString().Trim();
                    if (aTaxNum.Equals(DefaultProdCode_tb.Text.Trim()) && Ssflmc_lb.Text.Trim() != "***")
                    {
                        fpqd_PreviewDGV.Rows[i].Cells[0].Value = Ssflmc_lb.Text;
                    }
                    else
                    {
                        try
                        {
                            drArr = TaxOfGoodsCode.Select("spbm='" + aTaxNum.PadRight(19, '0') + "'");
                        }
                        catch (Exception ex)
                        {
                            drArr = null;
                            AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   清单格式检查出错，错误信息为：" + ex.Message);
                        }
                        if (drArr != null && drArr.Length > 0)
                        {
                            fpqd_PreviewDGV.Rows[i].Cells[0].Value = drArr[0][2].ToString();
                            fpqd_PreviewDGV.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            RetVal.fCurRowProdTaxCodeErr = true;
                            RetValSinglePrd.fCurRowProdTaxCodeErr = true;
                            fpqd_PreviewDGV.Rows[i].Cells[0].Value = "***";         // 在税收分类编码列载入编码
                            fpqd_PreviewDGV.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.Red;
                        }
                    }
                }
                else
                {
                    // An empty code after all lookups shows "***" and counts as a code error.
                    fpqd_PreviewDGV.Rows[i].Cells[0].Value = "***";
                    RetVal.fCurRowProdTaxCodeErr = true;
                    RetValSinglePrd.fCurRowProdTaxCodeErr = true;
                }
                if (fpqd_PreviewDGV.Rows[i].Cells[8].Style.BackColor == System.Drawing.Color.White)
                {
                    string[] sSTaxCodeEndList = new string[2] { "01", "99" };
                    string aSpbmTmp = fpqd_PreviewDGV.Rows[i].Cells[8].Value == null ? "" : fpqd_PreviewDGV.Rows[i].Cells[8].Value.ToString().Trim();
                    // A white code starting with 10701 is marked sea green and sets
                    // fProdCodeIsOilTaxCode, unless JumpOilCodeTaxTipCb is checked.
                    if (aSpbmTmp.StartsWith("10701") && !JumpOilCodeTaxTipCb.Checked)
                    {
                        fpqd_PreviewDGV.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.SeaGreen;
                        fImportXlsProdTaxCodeErr = true;
                        RetVal.fProdCodeIsOilTaxCode = true;
                        RetValSinglePrd.fProdCodeIsOilTaxCode = true;
                    }
                    else
                    {
                        // A code that has children is not final level: the trimmed code with 01 or
                        // 99 appended, directly or after an extra 0, is looked up padded to 19
                        // digits, and any hit marks the cell fuchsia. Example: 1030201 looks for
                        // 103020101… and 1030201001…, then 103020199… and 1030201099….
                        string tmpStrLvlLow = aSpbmTmp.TrimEnd('0');
                        // 检查是否是非末级的编码，如果是采样加深的形式提醒用户
                        foreach (string tmpValItem in sSTaxCodeEndList)
                        {
                            drArr = null;
                            drArr = TaxOfGoodsCode.Select("spbm='" + (tmpStrLvlLow + tmpValItem).PadRight(19, '0')
                                + "' or spbm='" + (tmpStrLvlLow + "0" + tmpValItem).PadRight(19, '0') + "'");
                            if (drArr != null && drArr.Length > 0)
                            {
                                fpqd_PreviewDGV.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.Fuchsia;
                                fImportXlsProdTaxCodeErr = true;
                                RetVal.fProdCodeIsUpperLevelClass = true;
                                RetValSinglePrd.fProdCodeIsUpperLevelClass = true;
                                break;
                            }
                        }
                    }
                }
                //  本函数主要是在清单不能有超限的商品行，因此需要进行金额拆分，此时系统会自动拆分金额行所在的附近行
                //   由于拆分的价格行在最后，因此用户点击的预览按钮的操作会失效，因此需要在这里取重新合法检查
                if (decGoodsNoTaxAmnt > decTmp)
                {
                    // The over-limit test compares this row's rounded no-tax amount with decTmp,
                    // the limit read before the loop.
                    System.Console.WriteLine("第" + (i + 1) + "行超限");
                    fDilogChkRes = false;
                    fOvLmtSplitInvAct = false;
                    // A split is offered only when the row has no name, rate, code, code-lookup,
                    // decimal-places, price or amount error; a bad quantity or specification, or
                    // an oil or parent-level code, does not block it.
                    if (!RetValSinglePrd.fCurRowProdNameErr && !RetValSinglePrd.fCurRowTaxRateErr && !RetValSinglePrd.fCurRowProdTaxCodeErr
                        && !RetValSinglePrd.fGetProdCodeFail && !RetValSinglePrd.fProdAmntDotCntMore2Bit && !RetValSinglePrd.fCurRowPriceErr && !RetValSinglePrd.fCurRowAmntErr)
                    {
                        // With fSplitAmntNeedTips, or with automatic splitting turned off, the
                        // user is asked first; with automatic splitting on and no tips requested,
                        // the split runs without asking.
                        if (fSplitAmntNeedTips)
                        {
                            dlgRes = MessageBoxEx.Show(this, "第" + (i + 1) + "行的商品金额超过单张发票可开具的最大金额！\r\n是否自动执行拆分？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dlgRes == DialogResult.OK)
                                fDilogChkRes = true;
                        }
                        else if (!EnSplitSingleProdPriceOvLimitCb.Checked)
                        {
                            dlgRes = MessageBoxEx.Show(this, "第" + (i + 1) + "行的商品金额超过单张发票可开具的最大金额！软件未开启单行金额超限自动拆分的功能，是否自动执行拆分？", "检查提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dlgRes == DialogResult.OK)
                                fDilogChkRes = true;
                        }
                        else
                            fDilogChkRes = true;
                        // 点击是按钮说明用户希望自动执行拆分
                        if (fDilogChkRes)
                        {
                            int maxInvoiceLimitNum = 2;
                            if (!Int32.TryParse(GoogsCntDotCntCb.Text, out maxInvoiceLimitNum))
                                maxInvoiceLimitNum = 2;
                            try
                            {
                                // A ratio above 10 means many pieces, so the split runs under a
                                // loading window; e.g. limit 10000 and no-tax amount 150000 give
                                // 15.
                                if (decGoodsNoTaxAmnt / decTmp > 10)
                                {
                                    // 特别大的数，拆分函数执行需要耗时较久
                                    string sWaitMsgForSplit = "正在拆分第" + (i + 1) + "行商品金额！\r\n请稍等。。。";
                                    Loading.LoadingHelper.ShowLoading(sWaitMsgForSplit, (o) =>
                                    {
                                        NewAddRowCnt = SplitSingleProdAmnt(ref fpqd_PreviewDGV, ref RetVal, i, 2);
                                    }, null);
                                }
                                else
                                {
                                    // 直接执行拆分函数
                                    NewAddRowCnt = SplitSingleProdAmnt(ref fpqd_PreviewDGV, ref RetVal, i, 2);
                                }
                                // Painting and pumping messages here lets the inserted rows appear
                                // before the next row is checked.
                                fpqd_PreviewDGV.Update();
                                this.Refresh();
                                Application.DoEvents();
                                Thread.Sleep(20);
                                if (NewAddRowCnt > 0)
                                {
                                    // Advancing i by the inserted count skips the new rows, which
                                    // were built from the row just checked. Example: splitting
                                    // index 4 into three extra rows (5, 6, 7) sets i to 7, so the
                                    // loop's i++ continues at 8, the row that was at index 5
                                    // before the split.
                                    i += NewAddRowCnt;          // 拆分成功后，调整循环中的i增加新产生的行数
                                    ProcSetpTspb.Maximum += NewAddRowCnt;  //原序号的过度条Maximum需要增加
                                    cnt += NewAddRowCnt;            // 检查范围也需要增加
                                    fOvLmtSplitInvAct = true;           // 已经拆分
                                    // i − NewAddRowCnt is the original row, now the first piece of
                                    // the split.
                                    fpqd_PreviewDGV.Rows[i - NewAddRowCnt].Cells[6].Style.BackColor = System.Drawing.Color.White;  //更改原行背景色
                                    if (fSplitAmntNeedTips)
                                    {
                                        MessageBoxEx.Show(this, "自动拆分完毕，新增" + NewAddRowCnt + "行！\r\n请核对！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                System.Console.WriteLine("拆分后增加了" + NewAddRowCnt + "行");
                                System.Console.WriteLine("下一行从" + (i + 1) + "行开始");
                            }
                            catch (Exception ex)
                            {
                                // A split error lets the user continue, leaving the row flagged
                                // yellow below, or stop and return at once.
                                System.Console.WriteLine(ex.Message);
                                if (MessageBox.Show("拆分出错\r\n" + ex.Message + "\r\n是否继续检查？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    RetVal.fCurRowAmntOvInvoLimit = true;
                                    RetValSinglePrd.fCurRowAmntOvInvoLimit = true;
                                    fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                                    return RetVal;
                                }
                            }
                        }
                    }
                    // A row not split, whether declined, blocked by other errors or failed, stays
                    // yellow with fCurRowAmntOvInvoLimit set.
                    if (!fOvLmtSplitInvAct)
                    {
                        RetVal.fCurRowAmntOvInvoLimit = true;
                        RetValSinglePrd.fCurRowAmntOvInvoLimit = true;
                        fpqd_PreviewDGV.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// 用于拆分源数据记录
        /// </summary>
        private int SplitSingleProdAmnt(ref DataGridView dgv, ref ProdListChkResStruct chkRes, int RowIndex, int GoodsCntDotBitCnt = 2)
        {
            // Splits row RowIndex into pieces whose no-tax amount fits the FpxeValTb limit and
            // returns how many rows it inserted. Rows with both quantity and price are cut by
            // quantity, in decimals when AllowSlpitPordCnt2DecimalCb is on or the price alone
            // exceeds the limit, otherwise in whole units; rows missing either are cut by amount
            // only. Each pass rewrites the current piece and inserts a copy below holding the
            // remainder, and at the end the gTotalImp totals swap the row's original tax for the
            // pieces' taxes.
            decimal NewSplitRowTotalTaxAmnt = 0;
            decimal fpxeBhs, goodsAmntBhs, goodsAmntHs, orgTaxRate, dj_Hs, dj_Bhs;
            fpxeBhs = goodsAmntBhs = goodsAmntHs = orgTaxRate = dj_Hs = dj_Bhs = 0;
            bool IsDjTooBig = false;
            decimal RemainGoodsCnt = 0, tmpSe = 0;
            int InserNewRowIndex = 0;

            //计数器，防止单价或者数量过小导致的死循环
            int tooQuickDeadLoopLockCnt = 10000;

            // Every exception thrown in this method, including the shared 10000-pass guard used by
            // all three loops, reaches CheckListMsgValid, which offers to continue or stop.
            if (!decimal.TryParse(this.FpxeValTb.Text.Trim(), out fpxeBhs))
            {
                throw new Exception("软件设定的发票限额可能不正确！\r\n发票限额应该为数字格式！");
            }

            String[] gRowData = new String[dgv.Columns.Count];
            Int32 RowCount = dgv.RowCount;
            bool UnNormalRow = false;

            decimal GoodsCntTmp = 0;
            decimal CurRowRemainGoodsAmnt = 0;//当前行剩余总金额
            decimal NewRowGoodsCnt = 0;//新拆分的行的数量

            String GoodsPriceTooHighMsgStr = "Excel清单中部分行商品的单价超过发票限额！\r\n" +
                                             "需要将商品数量拆分成小数！\r\n" +
                                             "请进入“软件设定”界面开启“" + AllowSlpitPordCnt2DecimalCb.Text + "”的功能";

            UnNormalRow = false;
            IsDjTooBig = false;
            bool fLastRowSpiltErr = false;

            // The four zero-rate words, including 出口退税, give rate 0; any other text must parse as
            // a number or the split throws.
            String tmpOrgRateStr = fpqd_PreviewDGV.Rows[RowIndex].Cells[7].Value.ToString().Trim();
            if (tmpOrgRateStr.Equals("免税") || tmpOrgRateStr.Equals("不征税") || tmpOrgRateStr.Equals("出口退税") || tmpOrgRateStr.Equals("普通零税率"))
            {
                orgTaxRate = 0.0M;
            }
            else
            {
                if (!decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[7].Value.ToString().Trim(), out orgTaxRate))
                {
                    throw new Exception("第" + (RowIndex + 1) + "行的税率格式不正确，请确认！");
                }
            }

            // In tax-inclusive mode goodsAmntBhs receives the amount cell and goodsAmntHs is that
            // amount ÷ (1 + rate) rounded to 2 places: 11300 at 0.13 gives 10000.00. A row missing
            // quantity or price takes the amount-only path.
            if (HasTaxInputExcelRb.Checked)
            {
                if (!decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out goodsAmntBhs))
                {
                    throw new Exception("商品金额的格式可能不正确！");
                }
                goodsAmntHs = Math.Round(goodsAmntBhs / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);

                if (fpqd_PreviewDGV.Rows[RowIndex].Cells[4].Value.ToString().Trim() == "" || fpqd_PreviewDGV.Rows[RowIndex].Cells[5].Value.ToString().Trim() == "")
                {
                    UnNormalRow = true;
                }
                else
                {
                    if (!decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out dj_Hs))
                    {
                        throw new Exception("商品单价的格式可能不正确！");
                    }

                    // The inclusive price is too high when it exceeds limit × (1 + rate): with
                    // limit 10000 and rate 0.13, any price above 11300 needs decimal quantities,
                    // and without that option the split throws.
                    if (dj_Hs > fpxeBhs * (1 + orgTaxRate))
                    {
                        if (AllowSlpitPordCnt2DecimalCb.Checked)
                        {
                            IsDjTooBig = true;//该标志在下面分割源数据一行的时候会用到
                        }
                        else
                        {
                            throw new Exception(GoodsPriceTooHighMsgStr);
                        }
                    }
                }
            }
            else
            {
                // In no-tax mode goodsAmntHs is the amount cell and goodsAmntBhs that amount × (1
                // + rate), unrounded; the price is compared with the limit directly.
                if (!decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out goodsAmntHs))
                {
                    throw new Exception("商品金额的格式可能不正确！");
                }
                goodsAmntBhs = goodsAmntHs * (1 + orgTaxRate);

                if (fpqd_PreviewDGV.Rows[RowIndex].Cells[4].Value.ToString().Trim() == "" || fpqd_PreviewDGV.Rows[RowIndex].Cells[5].Value.ToString().Trim() == "")
                {
                    UnNormalRow = true;
                }
                else
                {
                    decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out dj_Bhs);

                    if (dj_Bhs > fpxeBhs)
                    {
                        if (AllowSlpitPordCnt2DecimalCb.Checked)
                        {
                            IsDjTooBig = true;//该标志在下面分割源数据一行的时候会用到
                        }
                        else
                        {
                            throw new Exception(GoodsPriceTooHighMsgStr);
                        }
                    }
                }
            }

            // InserNewRowIndex is still 0, so this reads the original row's se; when it is null
            // the tax is recomputed as goodsAmntHs × rate rounded to 2 places. tmpSe is later
            // subtracted from the tax total.
            if (fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value == null)
            {
                tmpSe = Math.Round(goodsAmntHs * orgTaxRate, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value.ToString().Trim(), out tmpSe);
            }

            if (!UnNormalRow)
            {
                GoodsCntTmp = 0;
                if (!decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[4].Value.ToString().Trim(), out GoodsCntTmp))
                {
                    throw new Exception("商品数量的格式可能不正确！");
                }

                RemainGoodsCnt = GoodsCntTmp;

                // The remainder starts at the amount cell value in either mode.
                if (HasTaxInputExcelRb.Checked)
                {
                    CurRowRemainGoodsAmnt = goodsAmntBhs;
                }
                else
                {
                    CurRowRemainGoodsAmnt = goodsAmntHs;
                }


                if (IsDjTooBig || AllowSlpitPordCnt2DecimalCb.Checked)
                {
                    #region 拆分数量允许为小数情况

                    IsDjTooBig = false;

                    decimal CurRowRemainNoTaxGoodsAmnt = 0;//当前行剩余不含税总金额
                    // The loop test always uses the no-tax remainder, rounded to 2 places in
                    // tax-inclusive mode, so pieces are sized against the no-tax limit even when
                    // amounts are stored with tax.
                    if (HasTaxInputExcelRb.Checked)
                    {
                        //当前行剩余不含税总金额
                        CurRowRemainNoTaxGoodsAmnt = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        //当前行剩余不含税总金额
                        CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                    }

                    // Each pass gives the current piece the number of units that fits the limit,
                    // cut to GoodsCntDotBitCnt decimals. Example in no-tax mode with decimal
                    // quantities allowed: limit 10000, price 3000, quantity 10, amount 30000 gives
                    // three pieces of 3.33 units worth 9990.00 each, leaving 0.01 units worth
                    // 30.00 in the last inserted row, so three rows are added.
                    while (CurRowRemainNoTaxGoodsAmnt > fpxeBhs)
                    {
                        //计时器，防止单价或者数量过小导致的死循环
                        if (tooQuickDeadLoopLockCnt-- <= 0)
                        {
                            throw new Exception("数据处理出错，请尝试手工拆分！");
                        }

                        //添加此句是为了保证窗体刷新，点击中断按钮等
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(3);
                        fLastRowSpiltErr = false;

                        if (HasTaxInputExcelRb.Checked)
                        {
                            //拆分后新的行数量
                            GoodsCntTmp = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero) / dj_Hs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            // Decimal places are counted on the string; without a point IndexOf
                            // gives −1 and the count is the whole length, so "1000" counts 4 and
                            // also goes through CutDecimalWithN.
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > GoodsCntDotBitCnt)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, GoodsCntDotBitCnt);
                            }
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();

                            //拆分后新的行数量对应的商品金额
                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Hs, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();

                            //拆分后新的行对应的税额
                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt / (1 + orgTaxRate) * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            // Each piece's tax is added to NewSplitRowTotalTaxAmnt, which replaces
                            // the original tax in the totals at the end.
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            // The remainder shrinks by the rounded piece amount, and the loop
                            // condition is re-evaluated on its no-tax value.
                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            CurRowRemainNoTaxGoodsAmnt = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            GoodsCntTmp = Math.Round(fpxeBhs, 2, MidpointRounding.AwayFromZero) / dj_Bhs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > GoodsCntDotBitCnt)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, GoodsCntDotBitCnt);
                            }
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();

                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();

                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                        }

                        fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Style.BackColor = Color.White;

                        // RemainGoodsCnt becomes the quantity of the remainder row inserted below.
                        RemainGoodsCnt -= GoodsCntTmp;

                        InserNewRowIndex++;

                        try
                        {
                            // Row insertion runs on the UI thread through Invoke: a blank row goes
                            // into the bound DataTable right after the current piece, the grid is
                            // rebound, every cell of the piece row is copied into it, and the
                            // remaining quantity and amount replace the copied ones. Blue text
                            // marks split rows and the code cell keeps the piece's colour.
                            this.Invoke(new Action(() =>
                            {
                                lock (fpqd_PreviewDGV)
                                {
                                    //这段使用委托的代码可能会有未知异常，经常在DDGItems插入或追加新行的时候出现。2016-08-09
                                    DataTable Ditm2 = fpqd_PreviewDGV.DataSource as DataTable;
                                    lock (Ditm2)
                                    {
                                        DataRow row = Ditm2.NewRow();
                                        Ditm2.Rows.InsertAt(row, RowIndex + InserNewRowIndex);
                                        fpqd_PreviewDGV.DataSource = Ditm2;
                                    }

                                    for (int i = 0; i < fpqd_PreviewDGV.ColumnCount; i++)
                                    {
                                        fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[i].Value = fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex - 1].Cells[i].Value;
                                    }
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = RemainGoodsCnt.ToString();
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt.ToString();
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[8].Style.BackColor = fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex - 1].Cells[8].Style.BackColor;

                                    //防止商品剩余金额没有被分割完整，例如发票限额为6000：当剩余未分割金额为不足6000时，除不尽，这时需要强行将第一个分割件整数取到5999.99元，
                                    //然后继续循环分割，取商品剩余总额到50元为止
                                    {
                                        // When the remainder now fits, its tax is recomputed from
                                        // the unrounded no-tax remainder and its quantity × price
                                        // is compared with its amount. A gap beyond TailDif either
                                        // gets the price recomputed as amount ÷ quantity at 15
                                        // decimals, when allowed or confirmed, or marks the price
                                        // red and sets fLastRowSpiltErr.
                                        if (CurRowRemainNoTaxGoodsAmnt <= fpxeBhs)
                                        {
                                            decimal Tmp_CurRowRemainNoTaxGoodsAmnt = 0;
                                            if (HasTaxInputExcelRb.Checked)
                                            {
                                                //不含税金额 = 含税的金额 / (1+税率)
                                                Tmp_CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt / (1 + orgTaxRate);
                                            }
                                            else
                                            {
                                                //不含税金额 = 含税的金额
                                                Tmp_CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                                            }
                                            decimal tmpSplitRowSe = Math.Round(Tmp_CurRowRemainNoTaxGoodsAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                                            decimal SplitRowGoodsAmnt = 0;
                                            decimal sum_amount = 0;
                                            if (HasTaxInputExcelRb.Checked)
                                            {
                                                sum_amount = Math.Round(RemainGoodsCnt * dj_Hs, 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                sum_amount = Math.Round(RemainGoodsCnt * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                                            }
                                            SplitRowGoodsAmnt = CurRowRemainGoodsAmnt - sum_amount;
                                            if (SplitRowGoodsAmnt > TailDif || SplitRowGoodsAmnt < (-1) * TailDif)
                                            {
                                                Boolean allowUpPrice = false;
                                                if (!AllowChgProdPriceCb.Checked)
                                                {
                                                    DialogResult myTsMsgDr = MessageBoxExHelper.MessageBoxEx.Show(this, "自动拆分后第" + (RowIndex + InserNewRowIndex) + "行" +
                                                                              "商品单价 * 数量与金额之间误差超过设置值！\r\n" +
                                                                              "计算为【" + sum_amount + "】" + "实际值为【" + CurRowRemainGoodsAmnt + "】！\r\n" +
                                                                              "可能无法正确导入开票软件，是否允许软件自动调整商品单价？", "自动拆分提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                    if (myTsMsgDr == DialogResult.Yes)
                                                    {
                                                        allowUpPrice = true;
                                                    }
                                                    else
                                                    {
                                                        fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                        fLastRowSpiltErr = true;
                                                    }
                                                }
                                                // When the quantity has run out but an amount
                                                // remains, no price can be derived, so the price
                                                // cell turns red whatever the user answered.
                                                if (RemainGoodsCnt == 0)
                                                {
                                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                    fLastRowSpiltErr = true;
                                                }
                                                else if (allowUpPrice | AllowChgProdPriceCb.Checked)
                                                {
                                                    decimal NewSplitRowDanjia = Math.Round(CurRowRemainGoodsAmnt / RemainGoodsCnt, 15, MidpointRounding.AwayFromZero);
                                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[5].Value = NewSplitRowDanjia.ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }));
                            //这段使用委托的代码可能会有未知异常，经常在DDGItems插入或追加新行的时候出现。2016-08-09

                            if (fLastRowSpiltErr)
                            {
                                // The flag is set on the caller's result through ref, telling it
                                // the last piece still differs from price × quantity.
                                chkRes.fSplitAmntLastRowAmntExsitDiff = true;
                            }
                        }
                        catch (Exception eLoop)
                        {
                            Console.WriteLine("拆分出错： #region 拆分数量允许为小数情况   ");
                            // Rethrown so CheckListMsgValid can offer to continue or stop.
                            throw eLoop;
                        }
                    }

                    #endregion
                }
                else
                {
                    #region 拆分数量允许为整数情况
                    //为整数

                    decimal CurRowRemainNoTaxGoodsAmnt = 0;//剥离税额后的剩余未分割总金额
                    // Whole-unit variant of the loop above: pieces are cut to 0 decimals. Example
                    // in no-tax mode: limit 10000, price 3000, quantity 10 gives three pieces of 3
                    // units worth 9000.00 and a remainder of 1 unit worth 3000.00. The earlier
                    // price check keeps the no-tax price within the limit on this path, so each
                    // piece holds at least one unit and the remainder always shrinks.
                    if (HasTaxInputExcelRb.Checked)
                    {
                        //剥离税额后的剩余未分割总金额
                        CurRowRemainNoTaxGoodsAmnt = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        //剥离税额后的剩余未分割总金额
                        CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                    }
                    while (CurRowRemainNoTaxGoodsAmnt > fpxeBhs)
                    {
                        //添加此句是为了保证窗体刷新，点击中断按钮等
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(3);
                        if (tooQuickDeadLoopLockCnt-- <= 0)
                        {
                            throw new Exception("数据处理出错，请尝试手工拆分！");
                        }

                        fLastRowSpiltErr = false;

                        if (HasTaxInputExcelRb.Checked)
                        {
                            //计算 商品单价乘以数量 之间的总价
                            GoodsCntTmp = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero) / dj_Hs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > 0)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, 0);
                            }
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();
                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Hs, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();
                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt / (1 + orgTaxRate) * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            CurRowRemainNoTaxGoodsAmnt = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            GoodsCntTmp = Math.Round(fpxeBhs, 2, MidpointRounding.AwayFromZero) / dj_Bhs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > 0)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, 0);
                            }
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();
                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();
                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                        }

                        fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Style.BackColor = Color.White;

                        RemainGoodsCnt -= GoodsCntTmp;

                        InserNewRowIndex++;

                        try
                        {
                            this.Invoke(new Action(() =>
                            {
                                lock (fpqd_PreviewDGV)
                                {
                                    DataTable Ditm2 = fpqd_PreviewDGV.DataSource as DataTable;
                                    {
                                        DataRow row = Ditm2.NewRow();
                                        Ditm2.Rows.InsertAt(row, RowIndex + InserNewRowIndex);
                                        fpqd_PreviewDGV.DataSource = Ditm2;
                                    }

                                    for (int i = 0; i < fpqd_PreviewDGV.ColumnCount; i++)
                                    {
                                        fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[i].Value = fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex - 1].Cells[i].Value;
                                    }
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = RemainGoodsCnt.ToString();
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt.ToString();
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[8].Style.BackColor = fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex - 1].Cells[8].Style.BackColor;

                                    //防止商品剩余金额没有被分割完整，例如发票限额为6000：当剩余未分割金额为不足6000时，除不尽，这时需要强行将第一个分割件整数取到5999.99元，
                                    //然后继续循环分割，取商品剩余总额到50元为止
                                    {
                                        if (CurRowRemainNoTaxGoodsAmnt <= fpxeBhs)
                                        {
                                            decimal Tmp_CurRowRemainNoTaxGoodsAmnt = 0;
                                            if (HasTaxInputExcelRb.Checked)
                                            {
                                                //剥离税额后的剩余未分割总金额
                                                Tmp_CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt / (1 + orgTaxRate);
                                            }
                                            else
                                            {
                                                //剥离税额后的剩余未分割总金额
                                                Tmp_CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                                            }
                                            decimal tmpSplitRowSe = Math.Round(Tmp_CurRowRemainNoTaxGoodsAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                                            decimal SplitRowGoodsAmnt = 0;
                                            decimal sum_amount = 0;
                                            if (HasTaxInputExcelRb.Checked)
                                            {
                                                sum_amount = Math.Round(RemainGoodsCnt * dj_Hs, 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                sum_amount = Math.Round(RemainGoodsCnt * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                                            }
                                            SplitRowGoodsAmnt = CurRowRemainGoodsAmnt - sum_amount;
                                            if (SplitRowGoodsAmnt > TailDif || SplitRowGoodsAmnt < (-1) * TailDif)
                                            {
                                                Boolean allowUpPrice = false;
                                                if (!AllowChgProdPriceCb.Checked)
                                                {
                                                    DialogResult myTsMsgDr = MessageBox.Show("自动拆分后第" + (RowIndex + InserNewRowIndex) + "行" +
                                                                              "商品单价 * 数量与金额之间误差超过设置值！\r\n" +
                                                                              "计算为【" + sum_amount + "】" + "实际值为【" + CurRowRemainGoodsAmnt + "】！\r\n" +
                                                                              "可能无法正确导入开票软件，是否允许软件自动调整商品单价？", "自动拆分提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                    if (myTsMsgDr == DialogResult.Yes)
                                                    {
                                                        allowUpPrice = true;
                                                    }
                                                    else
                                                    {
                                                        fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                        fLastRowSpiltErr = true;
                                                    }
                                                }
                                                if (RemainGoodsCnt == 0)
                                                {
                                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                    fLastRowSpiltErr = true;
                                                }
                                                else if (allowUpPrice | AllowChgProdPriceCb.Checked)
                                                {
                                                    decimal NewSplitRowDanjia = Math.Round(CurRowRemainGoodsAmnt / RemainGoodsCnt, 15, MidpointRounding.AwayFromZero);
                                                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[5].Value = NewSplitRowDanjia.ToString();
                                                }
                                            }
                                        }
                                    }

                                }
                            }));
                            //这段使用委托的代码可能会有未知异常，经常在DDGItems插入或追加新行的时候出现。2016-08-09

                            if (fLastRowSpiltErr)
                            {
                                chkRes.fSplitAmntLastRowAmntExsitDiff = true;
                            }
                        }
                        catch (Exception eLoop)
                        {
                            throw eLoop;
                        }
                    }

                    #endregion
                }
            }
            else
            {
                #region 处理数量为空的情况

                //存在数量为空但是单价不为空的情况，这时需要将一条数据拆分成多条即可

                decimal tmpNoTaxFix = 0;
                // Without quantity and price the row is cut by amount alone. Each pass either
                // gives the current row the whole remainder, when it fits the cap (round(limit ×
                // (1 + rate), 2) in tax-inclusive mode, the limit in no-tax mode), and stops, or
                // gives it the cap and inserts a copy below. Example in no-tax mode: limit 10000,
                // amount 25000, rate 0.13 gives 10000 (tax 1300.00), 10000 (1300.00) and 5000
                // (650.00), returning 2.
                if (HasTaxInputExcelRb.Checked)
                {
                    CurRowRemainGoodsAmnt = goodsAmntBhs;
                }
                else
                {
                    CurRowRemainGoodsAmnt = goodsAmntHs;
                }

                // This loop has no condition of its own; it ends at the break for the last piece
                // or at the iteration guard.
                while (true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                    //计时器，防止单价或者数量过小导致的死循环
                    if (tooQuickDeadLoopLockCnt-- <= 0)
                    {
                        throw new Exception("数据处理出错，请尝试手工拆分！");
                    }

                    if (HasTaxInputExcelRb.Checked)
                    {
                        tmpNoTaxFix = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                        if (CurRowRemainGoodsAmnt <= tmpNoTaxFix)
                        {
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt;
                            decimal tmpSplitRowSe = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate) * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;
                            break;
                        }
                        else
                        {
                            tmpNoTaxFix = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                        }
                        CurRowRemainGoodsAmnt -= tmpNoTaxFix;
                    }
                    else
                    {
                        if (CurRowRemainGoodsAmnt <= fpxeBhs)
                        {
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt;
                            decimal tmpSplitRowSe = Math.Round(CurRowRemainGoodsAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;
                            break;
                        }
                        else
                        {
                            tmpNoTaxFix = Math.Round(fpxeBhs, 2, MidpointRounding.AwayFromZero);
                        }
                        CurRowRemainGoodsAmnt -= tmpNoTaxFix;
                    }

                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpNoTaxFix.ToString();
                    // A full-cap piece's tax is limit × rate rounded, in both modes: 10000 at 0.13
                    // gives 1300.00.
                    decimal tmpNelaSplitRowSe = Math.Round(fpxeBhs * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpNelaSplitRowSe;
                    NewSplitRowTotalTaxAmnt += tmpNelaSplitRowSe;
                    fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Style.BackColor = Color.White;

                    try
                    {
                        InserNewRowIndex++;

                        // Unlike the quantity paths, this insertion runs directly on the calling
                        // thread without Invoke.
                        lock (fpqd_PreviewDGV)
                        {
                            DataTable Ditm2 = fpqd_PreviewDGV.DataSource as DataTable;
                            lock (Ditm2)
                            {
                                Ditm2.AcceptChanges();
                                Ditm2.BeginLoadData();
                                DataRow row = Ditm2.NewRow();
                                Ditm2.Rows.InsertAt(row, RowIndex + InserNewRowIndex);
                                Ditm2.EndLoadData();
                                Ditm2.AcceptChanges();
                                fpqd_PreviewDGV.DataSource = Ditm2;
                            }

                            for (int i = 0; i < fpqd_PreviewDGV.ColumnCount; i++)
                            {
                                fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[i].Value = fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex - 1].Cells[i].Value;
                            }
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = gRowData[6];
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                            fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex].Cells[8].Style.BackColor = fpqd_PreviewDGV.Rows[RowIndex + InserNewRowIndex - 1].Cells[8].Style.BackColor;
                        }
                    }
                    catch (Exception eLoop)
                    {
                        throw eLoop;
                    }
                }

                #endregion

            }

            //拆分之后总税额的调整
            gTotalImpTaxAmnt = gTotalImpTaxAmnt - tmpSe + NewSplitRowTotalTaxAmnt;
            // The row's original tax tmpSe is swapped for the sum of piece taxes, and the other
            // total is rebuilt from the figure the mode keeps fixed: no-tax = with-tax − tax in
            // tax-inclusive mode, with-tax = no-tax + tax otherwise. In the 30000 example the
            // pieces' 3 × 1298.70 + 3.90 equal the original 3900.00, so the totals do not move.
            if (HasTaxInputExcelRb.Checked)
            {
                //总不含税 = 含税的总额 - 税额
                gTotalImpNoTaxAmnt = gTotalImpIncTaxAmnt - gTotalImpTaxAmnt;
            }
            else
            {
                //总含税金额 = 不含税总额 + 税额
                gTotalImpIncTaxAmnt = gTotalImpNoTaxAmnt + gTotalImpTaxAmnt;
            }
            // The number of inserted rows, by which CheckListMsgValid advances its loop.
            return InserNewRowIndex;
        }

        private void fpqd_PreviewDGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!fpqd_PreviewDGV.Visible)
            {
                return;
            }
            // The rate column is edited through SlvSelCb laid over the cell: it takes the cell's
            // display rectangle, preselects the current value and keeps the cell in Tag for
            // SlvSelCb_Leave. The changed flag is cleared so only a committed selection is written
            // back.
            if (e.ColumnIndex == 7)
            {
                fFpqdPreviewDgvSlvSelCbChg = false;
                //获取当前单元格实例
                DataGridViewCell cell = fpqd_PreviewDGV.Rows[e.RowIndex].Cells[e.ColumnIndex];
                Rectangle rect = fpqd_PreviewDGV.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);

                SlvSelCb.Location = rect.Location;
                SlvSelCb.Size = rect.Size;
                if (cell.Value != null)
                {
                    comfirmComboBoxValue(SlvSelCb, cell.Value.ToString().Trim());
                }
                SlvSelCb.Tag = cell;
                SlvSelCb.Visible = true;
            }
            // A copy of every cell is kept in DgvRowBak so ProdListCellEndEditHandle can tell
            // whether the edit changed anything.
            int DgvIdx = e.RowIndex;
            DgvRowBak.CreateCells(fpqd_PreviewDGV);
            for (int i = 0; i < fpqd_PreviewDGV.ColumnCount; i++)
            {
                DgvRowBak.Cells[i].Value = fpqd_PreviewDGV.Rows[DgvIdx].Cells[i].Value;
            }
            Console.WriteLine(DgvRowBak.Cells[6].Value);
            try
            {
                // The as string casts give null for any value that is not a string; an empty or
                // null se backup falls back to column 12.
                InvoListPrevSlBak = fpqd_PreviewDGV.Rows[DgvIdx].Cells[4].Value as string;
                InvoListPrevDjBak = fpqd_PreviewDGV.Rows[DgvIdx].Cells[5].Value as string;
                InvoListPrevJeBak = fpqd_PreviewDGV.Rows[DgvIdx].Cells[6].Value as string;
                InvoListPrevSlvBak = fpqd_PreviewDGV.Rows[DgvIdx].Cells[7].Value as string;
                InvoListPrevTaxAmntBak = fpqd_PreviewDGV.Rows[DgvIdx].Cells["se"].Value as string;
                if (string.IsNullOrEmpty(InvoListPrevTaxAmntBak))
                {
                    InvoListPrevTaxAmntBak = fpqd_PreviewDGV.Rows[DgvIdx].Cells[12].Value as string;
                }
                
                Console.WriteLine("fpqd_PreviewDGV.Rows[RowIndex].Cells[se].Value：" + fpqd_PreviewDGV.Rows[DgvIdx].Cells["se"].Value);
            }
            catch (Exception errMsg)
            {
                Console.WriteLine("获取编辑前的单元格值出错：" + errMsg.Message);
            }
            return;
        }

        /// <summary>
        /// 单元格编辑框失去焦点时进行的相关处理
        /// </summary>
        private void ProdListCellEndEditHandle(int RowIndex, int ColIndex)
        {
            //根据商品名称匹配系统对应编码
            if ((ColIndex == 1) && GoodsInfoDispLv.Visible)
                return;

            // 税收分类简称和编码列通常由编码查询窗体填写（关闭时重新检查）；直接输入时结束编辑后重新检查
            if ((ColIndex == 0) || (ColIndex == 8) || (ColIndex == 255))
            {
                // Columns 0 and 8 are normally filled by the query form, whose close handler
                // re-checks the invoice, so the delay timer starts only when that form is not
                // showing. 255 is the column value timer5_Tick leaves behind and is ignored
                // entirely.
                if (ColIndex != 255 && (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed || !QueryProdTaxCodeForm.Visible))
                {
                    InvoListCellValChgDelayTimer.Start();
                }
                return;
            }

            #region 每行物品比较 2018年09月26日
            //增加逻辑:如果手工修改前的数据和修改后的数据一模一样， 则直接返回， 不给予任何提示  2018年09月26日
            if (fpqd_PreviewDGV.Visible)
            {
                // Cell values are typed object, so != compares references rather than contents:
                // two equal values held in different objects count as a change.
                bool IsMofidy = false;
                Console.WriteLine(DgvRowBak.Cells[6].Value);
                for (int m = 0; m < fpqd_PreviewDGV.ColumnCount; m++)
                {
                    if (DgvRowBak.Cells[m].Value != fpqd_PreviewDGV.Rows[RowIndex].Cells[m].Value)
                    {
                        IsMofidy = true;
                        break;
                    }
                }
                if (IsMofidy == false)
                    return;
            }
            else
                return;
            #endregion

            //2020年1月15日
            if ((ColIndex >= 4) && (ColIndex <= 7))
            {
                //增加逻辑：第7列（税率）改变时作相关处理
                decimal TmpTaxSlv = 0.0M, TmpTaxSl = 0.0M;
                decimal.TryParse(FpxeValTb.Text.Trim(), out TmpTaxSl);
                string SoftSelSlvVal22 = SoftSelSlv_cb.Text.Trim();
                string TmpString = fpqd_PreviewDGV.Rows[RowIndex].Cells[7].Value.ToString().Trim();
                // Substring tests decide the zero-rate branch, so 不征收 also lands there and,
                // matching none of the exact words, clears the policy columns.
                if ((TmpString.Contains("免税") == false) &&
                    (TmpString.Contains("不征税") == false) &&
                    (TmpString.Contains("不征收") == false) &&
                    (TmpString.Contains("普通零税率") == false))
                {
                    if (isNumberic(TmpString) == false)
                    {
                        fpqd_PreviewDGV.Rows[RowIndex].Cells[7].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        // A numeric rate outside 0 to 0.2 turns red, and any numeric rate clears
                        // the preferential-policy columns.
                        decimal.TryParse(TmpString, out TmpTaxSlv);
                        if ((TmpTaxSlv > (decimal)0.20) || (TmpTaxSlv < (decimal)0.000))
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[7].Style.BackColor = Color.Red;
                        else
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[7].Style.BackColor = Color.White;
                        #region 清空增值税优惠政策字段  2020年10月31号
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["lslbs"].Value = "";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["sfxsyhzc"].Value = "0";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["yhzclx"].Value = "";
                        #endregion
                    }
                }
                else
                {
                    TmpTaxSlv = 0.0M;
                    if (TmpString.Equals("免税"))
                    {
                        //为兼容增值税优惠政策
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["lslbs"].Value = "1";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["sfxsyhzc"].Value = "1";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["yhzclx"].Value = "免税";
                    }
                    else if (TmpString.Equals("不征税"))
                    {
                        //为兼容增值税优惠政策
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["lslbs"].Value = "2";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["sfxsyhzc"].Value = "1";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["yhzclx"].Value = "不征税";
                    }
                    else if (TmpString.Equals("普通零税率"))
                    {
                        //为兼容增值税优惠政策
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["lslbs"].Value = "3";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["sfxsyhzc"].Value = "0";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["yhzclx"].Value = "";
                    }
                    else
                    {
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["lslbs"].Value = "";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["sfxsyhzc"].Value = "0";
                        fpqd_PreviewDGV.Rows[RowIndex].Cells["yhzclx"].Value = "";
                    }
                }

                //增加相关计算逻辑:第5、6列内容发生变化时也作相应处理   2017年4月26日
                decimal jshje = (decimal)0.0;
                decimal jshje2 = (decimal)0.0;
                decimal dj = (decimal)0.0;
                // For quantity, price or amount the new value must be a non-zero number.
                // Otherwise, unless empty quantity or price is allowed for that column, a message
                // is shown and the value saved at CellBeginEdit is restored.
                if (ColIndex != 7)
                {
                    TmpString = fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Value.ToString().Trim();
                    bool IsNum = isNumberic(TmpString);
                    if (IsNum)
                        decimal.TryParse(TmpString, out dj);
                    if ((IsNum == false) || (dj == 0.0M))
                    {
                        // The allow-empty options accept the edit as it stands, whatever text or
                        // zero it holds, and skip both the recalculation and the re-check.
                        if (AllowGoodsCntEmptyCb.Checked && (ColIndex == 4))
                        {
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.White;
                            return;
                        }
                        if (AllowGoodsPriceEmptyCb.Checked && (ColIndex == 5))
                        {
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.White;
                            return;
                        }

                        string Str22 = "数量";
                        if (ColIndex == 5)
                            Str22 = "单价";
                        else if (ColIndex == 6)
                            Str22 = "金额";
                        fpqd_PreviewDGV.ClearSelection();
                        fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.Red;
                        MessageBoxEx.Show(this, "第" + (RowIndex + 1).ToString() + "行商品的“" + Str22 + "”填写错误！\r\n请确认！", "手工修改提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.White;
                        if (ColIndex == 4)
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Value = InvoListPrevSlBak;
                        else if (ColIndex == 5)
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Value = InvoListPrevDjBak;
                        else if (ColIndex == 6)
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[ColIndex].Value = InvoListPrevJeBak;
                        else
                        {
                            if (fpqd_PreviewDGV.Columns[ColIndex].Name == "se")
                                fpqd_PreviewDGV.Rows[RowIndex].Cells["se"].Value = InvoListPrevTaxAmntBak;
                        }
                        return;
                    }
                }

                // A quantity or price edit recomputes the amount, rounded half away from zero: 3 ×
                // 33.335 gives 100.01.
                if ((ColIndex == 4) || (ColIndex == 5))
                {
                    TmpString = fpqd_PreviewDGV.Rows[RowIndex].Cells[4].Value.ToString().Trim();
                    if (decimal.TryParse(TmpString, out jshje))
                    {
                        TmpString = fpqd_PreviewDGV.Rows[RowIndex].Cells[5].Value.ToString().Trim();
                        if (decimal.TryParse(TmpString, out dj))
                        {
                            jshje = decimal.Round(jshje * dj, 2, MidpointRounding.AwayFromZero);
                            fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value = jshje;
                        }
                    }
                }
                else if (ColIndex == 6)
                {
                    // An amount edit with a non-zero quantity rounds the amount to 2 places and
                    // derives the price to 15 places: 100 ÷ 3 gives 33.333333333333333.
                    TmpString = fpqd_PreviewDGV.Rows[RowIndex].Cells[4].Value.ToString().Trim();
                    if (decimal.TryParse(TmpString, out jshje) && (jshje != decimal.Zero))
                    {
                        TmpString = fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value.ToString().Trim();
                        decimal.TryParse(TmpString, out jshje2);
                        jshje2 = decimal.Round(jshje2, 2, MidpointRounding.AwayFromZero);
                        fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value = jshje2.ToString();

                        dj = decimal.Round(jshje2 / jshje, 15, MidpointRounding.AwayFromZero);
                        fpqd_PreviewDGV.Rows[RowIndex].Cells[5].Value = dj;
                    }
                }

                //增加逻辑  2020年11月13号
                decimal TmpVal22 = (decimal)0.0;
                if (NoHasTaxInputExcelRb.Checked)
                {
                    if (decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out TmpVal22))
                        TmpVal22 = decimal.Round(TmpVal22, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    decimal.TryParse(fpqd_PreviewDGV.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out TmpVal22);
                    TmpVal22 = decimal.Round(TmpVal22 / ((decimal)1.00 + TmpTaxSlv), 2, MidpointRounding.AwayFromZero);
                }
            }

            //重新检查当前发票（编辑结束之后）
            InvoListCellValChgDelayTimer.Start();
            // Every accepted edit re-checks the invoice through the delay timer, and focus returns
            // to the grid.
            fpqd_PreviewDGV.Focus();
        }

        // 选中单元格时，记录当前单元格位置，以便下拉框可以根据落点坐标放在相应拉
        private void fpqd_PreviewDGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Hooks the editor's TextChanged and stops the query countdown, so a pending query for
            // the previous cell does not fire.
            if (fpqd_PreviewDGV.CurrentCell.RowIndex != -1)
            {
                (e.Control as TextBox).TextChanged += new EventHandler(this.fpqd_PreviewDGV_TextChanged);
                QryProdTaxCodeDelay = 1;
                timer5.Stop();
                timer5.Enabled = false;
                Console.WriteLine("获取单元格的值");
            }
        }

        /// <summary>
        /// </summary>
        private void fpqd_PreviewDGV_TextChanged(object sender, EventArgs e)
        {
            // Records the cell and typed text; for the class name, goods name and code columns
            // each keystroke resets the counter to 1 and restarts timer5, so the lookup runs only
            // after ten ticks without typing.
            if (fpqd_PreviewDGV.CurrentCell != null)
            {
                CurCellColIndex = fpqd_PreviewDGV.CurrentCell.ColumnIndex;
                CurCellRowIndex = fpqd_PreviewDGV.CurrentCell.RowIndex;
                CurCellInputData = (sender as TextBox).Text;
                if (CurCellColIndex == 0 || CurCellColIndex == 1 ||CurCellColIndex == 8)
                {
                        QryProdTaxCodeDelay = 1;
                        timer5.Enabled = true;
                        timer5.Start();
                }
            }
        }

        // 模糊查询表格化编辑框中输入的商品税收分类编码
        private void timer5_Tick(object sender, EventArgs e)
        {
            // The counter climbs from 1 and passes 10 on the tenth tick; the timer then stops and
            // the query runs once. Empty input closes any open query form instead.
            if (++QryProdTaxCodeDelay > 10)
            {
                QryProdTaxCodeDelay = 0;
                timer5.Stop();
                timer5.Enabled = false;
                if (CurCellInputData.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                DataGridViewCell curCel = fpqd_PreviewDGV.Rows[CurCellRowIndex].Cells[CurCellColIndex];
                if (CurCellColIndex == 0) //商品分类名称
                {
                    // The query form is created once and reused until disposed; it is owned by
                    // this form and placed in screen coordinates just below the edited cell.
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        int abslocx, abslocy;
                        abslocx = fpqd_PreviewDGV.GetCellDisplayRectangle(fpqd_PreviewDGV.CurrentCell.ColumnIndex, fpqd_PreviewDGV.CurrentCell.RowIndex, false).Left + fpqd_PreviewDGV.PointToScreen(this.fpqd_PreviewDGV.Location).X;
                        abslocy = fpqd_PreviewDGV.GetCellDisplayRectangle(fpqd_PreviewDGV.CurrentCell.ColumnIndex, fpqd_PreviewDGV.CurrentCell.RowIndex, false).Top + fpqd_PreviewDGV.PointToScreen(this.fpqd_PreviewDGV.Location).Y;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy + fpqd_PreviewDGV.CurrentRow.Height);
                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    // Editing is ended before the query and resumed afterwards, restoring the
                    // current cell if it moved, so the user can keep typing into the same cell.
                    fpqd_PreviewDGV.EndEdit();
                    // The query methods return whether anything matched; with no match the form is
                    // closed and disposed, so the next search creates a fresh one.
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                    }
                    else
                    {
                        QueryProdTaxCodeForm.Close();
                        QueryProdTaxCodeForm.Dispose();
                    }
                    if (fpqd_PreviewDGV.CurrentCell != curCel) { fpqd_PreviewDGV.CurrentCell = curCel; } // Mono raises SelectionChanged (which closes the popup) even for the same cell
                    fpqd_PreviewDGV.BeginEdit(false);
                }
                else if (CurCellColIndex == 1) //商品名称模糊匹配
                {

                    // Goods names are matched with a LIKE filter on spmc and listed with name,
                    // specification, code and class name; a failing filter leaves the list empty
                    // and hidden.
                    if (GoodsInfoDatTab != null && GoodsInfoDatTab.Rows.Count > 0)
                    {
                        GoodsInfoDispLv.Items.Clear();
                        DataRow[] dr = null;
                        try
                        {
                            string likeField = DtSelStrReplace(CurCellInputData.Trim());
                            dr = GoodsInfoDatTab.Select("spmc like '*%" + likeField + "%*'");
                        }
                        catch
                        {
                        }
                        if (dr != null && dr.Length > 0)
                        {
                            foreach (DataRow dr1 in dr)
                            {
                                ListViewItem item = new ListViewItem();
                                item.Text = dr1["spmc"].ToString().Replace("``", "'");
                                item.SubItems.Add(dr1["ggxh"].ToString().Replace("``", "'"));
                                item.SubItems.Add(dr1["ssbm"].ToString());
                                item.SubItems.Add(dr1["ssflmc"].ToString());
                                GoodsInfoDispLv.Items.Add(item);
                            }

                            this.Cursor = Cursors.Default;
                            GoodsInfoDispLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                            // List width is the sum of auto-sized column widths plus 30, or 250
                            // when that adds nothing; height fits up to five rows, beyond that 6.5
                            // rows, e.g. 7 × 22 − 11 = 143 pixels for 22-pixel rows.
                            GoodsInfoDispLv.Width = 30;
                            for (int i = 0; i < GoodsInfoDispLv.Columns.Count; i++)
                            {
                                GoodsInfoDispLv.Width += GoodsInfoDispLv.Columns[i].Width;
                            }
                            if (GoodsInfoDispLv.Width <= 30)
                            {
                                GoodsInfoDispLv.Width = 250;
                            }
                            if (GoodsInfoDispLv.Items.Count <= 5)
                            {
                                GoodsInfoDispLv.Height = GoodsInfoDispLv.Items.Count * fpqd_PreviewDGV.CurrentRow.Height;
                            }
                            else
                            {
                                GoodsInfoDispLv.Height = 7 * fpqd_PreviewDGV.CurrentRow.Height - fpqd_PreviewDGV.CurrentRow.Height / 2;
                            }
                            Rectangle ree = fpqd_PreviewDGV.GetCellDisplayRectangle(curCel.ColumnIndex, curCel.RowIndex, true);
                            int loc_x = ree.Location.X;
                            int loc_y = ree.Location.Y;
                            // The list opens below the cell, or above it when it would run past
                            // the grid's bottom edge.
                            if (loc_y + fpqd_PreviewDGV.CurrentRow.Height + GoodsInfoDispLv.Height > fpqd_PreviewDGV.Location.Y + fpqd_PreviewDGV.Height)
                            {
                                loc_y -= GoodsInfoDispLv.Height;
                            }
                            else
                            {
                                loc_y += fpqd_PreviewDGV.CurrentRow.Height;
                            }
                            GoodsInfoDispLv.Location = new Point(loc_x, loc_y);
                            GoodsInfoDispLv.Visible = true;
                            fpqd_PreviewDGV.BeginEdit(false);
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
                    if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                        QueryProdTaxCodeForm.Owner = this;
                        QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                        int abslocx, abslocy;
                        abslocx = fpqd_PreviewDGV.GetCellDisplayRectangle(fpqd_PreviewDGV.CurrentCell.ColumnIndex, fpqd_PreviewDGV.CurrentCell.RowIndex, false).Left + fpqd_PreviewDGV.PointToScreen(this.fpqd_PreviewDGV.Location).X;
                        abslocy = fpqd_PreviewDGV.GetCellDisplayRectangle(fpqd_PreviewDGV.CurrentCell.ColumnIndex, fpqd_PreviewDGV.CurrentCell.RowIndex, false).Top + fpqd_PreviewDGV.PointToScreen(this.fpqd_PreviewDGV.Location).Y;
                        // For the code column the form is shifted left so its right edge lines up
                        // with the cell's right edge plus 8 pixels.
                        abslocx = abslocx - QueryProdTaxCodeForm.Width + fpqd_PreviewDGV.Columns[fpqd_PreviewDGV.CurrentCell.ColumnIndex].Width + 8;
                        QueryProdTaxCodeForm.Location = new Point(abslocx, abslocy + fpqd_PreviewDGV.CurrentRow.Height);
                        QueryProdTaxCodeForm.ShowInTaskbar = false;
                        QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                    }
                    fpqd_PreviewDGV.EndEdit();
                    if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassCode(CurCellInputData))
                    {
                        QueryProdTaxCodeForm.Show();
                        fpqd_PreviewDGV.BeginEdit(false);
                    }
                    else
                    {
                        QueryProdTaxCodeForm.Close();
                        QueryProdTaxCodeForm.Dispose();
                    }
                    if (fpqd_PreviewDGV.CurrentCell != curCel) { fpqd_PreviewDGV.CurrentCell = curCel; } // Mono raises SelectionChanged (which closes the popup) even for the same cell
                    fpqd_PreviewDGV.BeginEdit(false);
                }

                // 255 marks no pending column; GoodsInfoDispLv_MouseDoubleClick passes
                // CurCellColIndex on, so after this reset it arrives as 255, which
                // ProdListCellEndEditHandle ignores.
                CurCellInputData = "";
                CurCellColIndex = 255;
            }
        }

        /// <summary>
        /// 发票清单预览表 单元格选择改变 事件
        /// </summary>
        private void fpqd_PreviewDGV_SelectionChanged(object sender, EventArgs e)
        {
            // Moving to another cell cancels a pending query, disposes the query form while
            // ignoring any error, and hides the goods list.
            CurCellInputData = "";
            QryProdTaxCodeDelay = 0;
            timer5.Stop();
            timer5.Enabled = false;
            if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
            {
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

        private void SlvSelCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Raised only by a user selection, so values set in code do not mark the rate as
            // changed.
            fFpqdPreviewDgvSlvSelCbChg = true;
        }

        private void GoodsInfoDispLv_Leave(object sender, EventArgs e)
        {
            // The list hides when focus moves anywhere other than the grid, so returning to the
            // edited cell keeps it open.
            Control Send = this.ActiveControl;
            Console.WriteLine(Send.Name);
            if (Send.Name != fpqd_PreviewDGV.Name)
            {
                GoodsInfoDispLv.Visible = false;
            }
        }

        private void GoodsInfoDispLv_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //取选中的商品信息填入当前行
            Console.WriteLine(GoodsInfoDispLv.SelectedItems);
            // The subitems are read in the order they were added: specification to column 2, code
            // to column 8, class name to column 0, and the name itself into the current cell.
            if (GoodsInfoDispLv.SelectedItems != null && GoodsInfoDispLv.SelectedItems.Count > 0)
            {
                this.CurCellInputData = GoodsInfoDispLv.SelectedItems[0].Text;
                fpqd_PreviewDGV.CurrentCell.Value = this.CurCellInputData;
                DataGridViewCell Send = fpqd_PreviewDGV.CurrentCell;
                fpqd_PreviewDGV.Rows[Send.RowIndex].Cells[2].Value = GoodsInfoDispLv.SelectedItems[0].SubItems[1].Text;
                fpqd_PreviewDGV.Rows[Send.RowIndex].Cells[8].Value = GoodsInfoDispLv.SelectedItems[0].SubItems[2].Text;
                fpqd_PreviewDGV.Rows[Send.RowIndex].Cells[0].Value = GoodsInfoDispLv.SelectedItems[0].SubItems[3].Text;
                GoodsInfoDispLv.Visible = false;
                
                //调用相关结束编辑时的方法
                ProdListCellEndEditHandle(this.CurCellRowIndex, this.CurCellColIndex);                
            }
        }

        // 当商品税收分类编码查询窗体关闭是，将选中的商品税收编码更新到编辑框
        private void QueryProdTaxCodeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The result is read from the static SpbmInfo, so it is available after the form is
            // gone; where it goes depends on the active tab.
            if (tabControl1.SelectedTab == ConvPage && fpqd_PreviewDGV.Rows.Count > 0) //商品列表编辑页面双击后更新商品数据
            {
                int CurRowIndex = fpqd_PreviewDGV.CurrentRow.Index;
                // Clearing the current cell ends any open edit before the row is written.
                fpqd_PreviewDGV.CurrentCell = null;
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm.Trim() != "")
                {
                    // The colours mirror CheckListMsgValid: sea green for oil codes, fuchsia for
                    // codes that are not final level, white otherwise.
                    fpqd_PreviewDGV.Rows[CurRowIndex].Cells[8].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.fIsOilProdTaxCode)
                    {
                        fpqd_PreviewDGV.Rows[CurRowIndex].Cells[8].Style.BackColor = Color.SeaGreen;
                    }
                    else if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.fIsMajorPtodTaxCode)
                    {
                        fpqd_PreviewDGV.Rows[CurRowIndex].Cells[8].Style.BackColor = Color.Fuchsia;
                    }
                    else
                    {
                        fpqd_PreviewDGV.Rows[CurRowIndex].Cells[8].Style.BackColor = Color.White;
                    }
                }
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl.Trim() != "")
                {
                    fpqd_PreviewDGV.Rows[CurRowIndex].Cells[0].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    // The batch copy is offered only for lists of more than one row and touches
                    // rows whose trimmed name and specification both equal the current row's.
                    if (fpqd_PreviewDGV.RowCount > 1 && MessageBox.Show("是否批量更新表格中相同商品的税收分类编码？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // The copy runs under a loading window and pumps messages at each row; it
                        // copies the code, class name and both cell colours of the current row.
                        LoadingHelper.ShowLoading("正在批量更新税收分类编码\r\n请稍等。。。", o =>
                        {
                            string ProdName = fpqd_PreviewDGV.Rows[CurRowIndex].Cells[1].Value.ToString().Trim();
                            string ProdGgxh = fpqd_PreviewDGV.Rows[CurRowIndex].Cells[2].Value.ToString().Trim();
                            string TmpProdName = "";
                            string TmpProdGgxh = "";
                            for (int RowIndex = 0; RowIndex < fpqd_PreviewDGV.Rows.Count; RowIndex++)
                            {
                                System.Threading.Thread.Sleep(2);
                                System.Windows.Forms.Application.DoEvents();
                                TmpProdName = fpqd_PreviewDGV.Rows[RowIndex].Cells[1].Value.ToString().Trim();
                                TmpProdGgxh = fpqd_PreviewDGV.Rows[RowIndex].Cells[2].Value.ToString().Trim();
                                if (RowIndex != CurRowIndex && ProdName == TmpProdName && ProdGgxh == TmpProdGgxh) //商品名称和规格型号完全符合
                                {
                                    fpqd_PreviewDGV.Rows[RowIndex].Cells[8].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                                    fpqd_PreviewDGV.Rows[RowIndex].Cells[0].Value = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                                    fpqd_PreviewDGV.Rows[RowIndex].Cells[0].Style.BackColor = fpqd_PreviewDGV.Rows[CurRowIndex].Cells[0].Style.BackColor;
                                    fpqd_PreviewDGV.Rows[RowIndex].Cells[8].Style.BackColor = fpqd_PreviewDGV.Rows[CurRowIndex].Cells[8].Style.BackColor;
                                }
                            }
                        }, null);
                        fpqd_PreviewDGV.Refresh();
                    }
                }
                // 修改编码后重新检查当前发票
                ChkSelInvo();
            }
            else if (tabControl1.SelectedTab == SoftSetPage) //开票设置页面
            {
                this.label60.Focus(); //关键代码，防止enter键弹出表格化商品类别下拉框
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm.Trim() != "")
                {
                    // Handlers are detached while the text is set so the boxes' own change
                    // handlers do not run.
                    DefaultProdCode_tb.TextChanged -= DefaultProdCode_tb_TextChanged;
                    DefaultProdCode_tb.Text = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbm;
                    DefaultProdCode_tb.TextChanged += DefaultProdCode_tb_TextChanged;
                }
                if (QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl.Trim() != "")
                {
                    Ssflmc_lb.TextChanged -= Ssflmc_lb_TextChanged;
                    Ssflmc_lb.Text = QryFormHelper.FormQueryProdTaxCode.SpbmInfo.spbmfl;
                    Ssflmc_lb.TextChanged += Ssflmc_lb_TextChanged;
                }
            }
            else if (tabControl1.SelectedTab == spbmPage) //商品编码页面
            {
                // On the code page the result goes either to the current spbm grid row and its
                // database record or to the class-name and code boxes, depending on which control
                // opened the query.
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
                    // The database row, found by id, receives both values exactly as returned,
                    // even empty ones, while the grid cells change only for non-empty values.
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
                // Reset so the next close is not applied to the same target.
                QryProdClassCodeObj = QryProdClassCodeObjEnum.NULL;
            }
        }

        private void fpqd_PreviewDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ProdListCellEndEditHandle(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// 税率下拉框失去焦点：选择了税率时写入税率单元格并重新计算、检查
        /// </summary>
        private void SlvSelCb_Leave(object sender, EventArgs e)
        {
            // The combo always hides on leaving; the value is written and end-edit handling runs
            // only after a committed selection and only for a cell of this grid.
            DataGridViewCell slvCell = SlvSelCb.Tag as DataGridViewCell;
            SlvSelCb.Visible = false;
            if (fFpqdPreviewDgvSlvSelCbChg && slvCell != null && slvCell.DataGridView == fpqd_PreviewDGV)
            {
                fFpqdPreviewDgvSlvSelCbChg = false;
                slvCell.Value = SlvSelCb.Text;
                ProdListCellEndEditHandle(slvCell.RowIndex, slvCell.ColumnIndex);
            }
        }

        private void fpqd_PreviewDGV_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // Right-clicking a row first makes its name cell current, so menu actions apply to
            // that row.
            fpqd_PreviewDGV.CurrentCell = fpqd_PreviewDGV.Rows[e.RowIndex].Cells[1];
            e.ContextMenuStrip = GoodsListDgvCms;
        }
    }
}
