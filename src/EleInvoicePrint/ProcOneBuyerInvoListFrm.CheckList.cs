/*
 * Checks and completes the product list in InvoProdListPrevDgv one row at a time. It runs under a
 * BackgroundWorker, reporting progress and honouring cancellation. For each row it normalizes the
 * name and spec and limits their byte length. It fills in whichever of count, price or amount is
 * missing from the other two, resolves the tax rate and product tax code from two SQLite tables or
 * from form settings, and colours the cells it rejects. Per-row flags are merged into a
 * ProdListChkResStruct that every return hands back, and form fields such as the gTotalImp totals
 * and the failed-code lists are written as side effects. A row whose untaxed amount exceeds the
 * invoice limit can be split in place by SplitSingleProdAmnt, after which the loop index and bound
 * move past the added rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using SQLiteUtil;
using Utility;
using System.Threading;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using MessageBoxExHelper;

namespace EleInvoicePrint
{
    /// <summary>
    /// 《客户清单开票》窗体
    /// </summary>
    public partial class ProcOneBuyerInvoListFrm : Form
    {

        #region 商品清单检查
        /// <summary>
        /// 检查商品清单
        /// </summary>
        /// <param name="bkw"></param>
        /// <param name="fSplitAmntNeedTips">是否用于金额超限自动拆分的检查</param>
        /// <param name="BkwDwE"></param>
        /// <returns></returns>
        ProdListChkResStruct CheckListMsgValid(BackgroundWorker bkw, ref DoWorkEventArgs BkwDwE, bool fSplitAmntNeedTips = false)
        {
            // RetVal gathers error flags across all rows and is what every early return passes
            // back. It is created again just before the loop, so only flags set inside the loop
            // reach the caller.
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
            // nMoreBytesLen holds the GBK byte count of the name or spec being checked. That count
            // is compared with nFstVal for names and with 36 for specs.
            int nMoreBytesLen = 0;                      // 商品名称及规格型号的多余字节数
            // The total text boxes and the three gTotalImp totals are cleared here because the
            // loop adds each row's rounded amounts to them. Without this reset, a second check
            // would add onto the figures of the first.
            InHsHj_tb.Text = "";
            InBhsHj_tb.Text = "";
            InSeHj_tb.Text = "";
            gTotalImpIncTaxAmnt = 0.0M;
            gTotalImpNoTaxAmnt = 0.0M;
            gTotalImpTaxAmnt = 0.0M;
            // These form-level flags are reset for this pass and may be set during the loop.
            // fGoodsCntMultPriceNeqAmnt turns true when any row's amount differs from price times
            // count by at least TailDif.
            fGetProdCodeFail = false;
            fGetSlvFail = false;                      // 获取税率失败标记
            fGoodsCntMultPriceNeqAmnt = false;
            InvoProdListPrevDgv.ClearSelection();
            fImportingXls = true;                               //清单信息校验过程变量起效
            // The message is shown in red, and the status strip is refreshed right away so that it
            // paints before the row loop starts.
            OpTipsLabTssl.Text = "正在检查清单。。。";
            OpTipsLabTssl.ForeColor = System.Drawing.Color.Red;
            statusStrip1.Refresh();
            // InvoPrevDgvNoList collects the indexes of rows whose product code could not be
            // found, and LocalGetCodeFailGoodsNamesNoRepeat collects their names without
            // duplicates. Only the code-lookup branch near the end of the loop fills them.
            InvoPrevDgvNoList = new List<int>();   // 使用完记得置空，避免内存被白白占用
            LocalGetCodeFailGoodsNamesNoRepeat = new List<string>();   // 使用完记得置空，避免内存被白白占用
            DataSet dSetTemp = new DataSet();
            string strSltSlvTmp = SoftSelSlv_cb.Text.Trim();
            string strSltSlv = "";
            // The unified rate is read only when SelSingleSlv_cb is checked. Text such as "13%"
            // loses its last character to become "13", which is divided by 100 to give 0.13. Text
            // without a percent sign leaves strSltSlv empty, so TryParse yields 0.
            if (SelSingleSlv_cb.Checked && strSltSlvTmp.Length > 0)
            {
                if (strSltSlvTmp.Contains("%"))
                {
                    strSltSlv = strSltSlvTmp.Substring(0, strSltSlvTmp.Length - 1);
                }
                decimal.TryParse(strSltSlv, out decGoodsSltSlv);// 取百分号前面的数值部分
                decGoodsSltSlv /= 100;
            }
            // Both lookup tables are loaded in full once here. Every row then filters them with
            // DataTable.Select, so the loop makes no SQLiteHelper call of its own.
            DataTable TaxOfGoodsCode = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab");
            DataTable SQLiteHelperSpbmTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
            DataRow[] drArr;
            DialogResult dlgRes;
            bool fGoodsCountIsNull = false;                     // 标记发票清单中的商品数量被设置成空值
            bool fGoodsPriIsNull = false;                       // 标记发票清单中的商品单价被设置成空值
            // decTmp is the per-invoice amount limit that is compared with each row's untaxed
            // amount at the end of the loop. TryParse writes its out value whether or not parsing
            // succeeds, so the 0.1 start value is always replaced.
            decimal decTmp = 0.1M;
            decimal.TryParse(FpxeValTb.Text.Trim(), out decTmp);
            // nFstVal is the byte limit for the product name: 100, or 90 once zzs_dzfp is checked.
            int nFstVal = 100;
            // The empty-name, name-length and spec-length checks share these two switches for the
            // rest of the pass. Once the user picks "不再提醒" or "自动截取" in any of those dialogs,
            // later rows are no longer asked.
            bool fIgnoreNameLenErrChk = false;                  // 忽略名称长度错误检查        
            bool fAutoCutPrdtNameLen = false;                   // 自动截取商品名称或金额           
            bool fOvLmtSplitInvAct = false;
            bool fDilogChkRes = false;
            fImportXlsProdTaxCodeErr = false;
            string msgTips = "";
            // cnt is the loop bound. It grows when a row is split, so the rows added by the split
            // stay within range.
            int cnt = InvoProdListPrevDgv.RowCount;
            NewAddRowsCntBySplit = 0;           // 先重置新增行数为0
            RetVal = new ProdListChkResStruct();
            // RetValSinglePrd repeats the flags for the current row only and is renewed at the top
            // of each iteration. At the end of the row it decides whether an over-limit amount may
            // be split.
            ProdListChkResStruct RetValSinglePrd = new ProdListChkResStruct();
            // 开始循环检查
            int NewAddRowCnt = 0;           // 用于存放拆分时新增的行数
            for (int i = 0; i < cnt; i++)
            {
                // Cancellation and window close are checked once per row, and both return the
                // flags gathered so far. Only the worker's cancellation also sets BkwDwE.Cancel,
                // so the caller can tell the two cases apart.
                if (bkw.CancellationPending)
                {
                    BkwDwE.Cancel = true;
                    return RetVal;
                }
                if (fUserCloseWindform)   // 检查到用户以点击X按钮结束进程
                    return RetVal;
                // Each row waits 5 ms and reports progress as i + 1. A list of 200 rows therefore
                // reports 1 through 200 and takes at least one second.
                Thread.Sleep(5);        // 延时5ms
                bkw.ReportProgress(i + 1);          // 更新执行进度
                fDilogChkRes = false;
                fGoodsCountIsNull = false;
                fGoodsPriIsNull = false;
                RetValSinglePrd = new ProdListChkResStruct();
                decGoodsAmnt = 0.0M;
                // The amount is parsed before the other columns because a negative amount marks a
                // discount row. The count and price checks below only reset the colour of such
                // rows and skip their validation.
                decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsAmnt);
                // An empty or whitespace-only name is always an error. The dialog only decides
                // whether later rows keep showing it: Cancel, captioned "不再提醒", silences the name
                // and spec dialogs for the rest of the pass.
                if (InvoProdListPrevDgv.Rows[i].Cells[1].Value == null || InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim().Equals(string.Empty))
                {
                    RetValSinglePrd.fCurRowProdNameErr = true;
                    RetVal.fCurRowProdNameErr = true;
                    InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor = Color.Red;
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
                    CurText = InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim();
                    // Every whitespace character, such as a tab or a line break, becomes a single
                    // space and is written back to the cell, so the length check measures the same
                    // text that stays in the grid.
                    InvoProdListPrevDgv.Rows[i].Cells[1].Value = CurText = Regex.Replace(CurText, "\\s", " ");
                    if (!SkipGoodsInfoLenChkCb.Checked)
                    {
                        // Counted in GBK, as the invoicing software does: a Chinese character is 2
                        // bytes and an ASCII character 1, which matches the dialog's hint.
                        nMoreBytesLen = Encoding.GetEncoding("GBK").GetByteCount(CurText);
                        if (zzs_dzfp.Checked)
                            nFstVal = 90;
                        // Over the limit, the outcome depends on earlier choices. With auto-cut
                        // active, the name is shortened to nFstVal bytes by cutSubstringByBytes.
                        // Otherwise the user is asked, unless warnings were silenced, in which
                        // case the row is only flagged.
                        if (nMoreBytesLen > nFstVal)
                        {
                            if (fAutoCutPrdtNameLen)
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[1].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, nFstVal);
                                InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                            }
                            else if (!fIgnoreNameLenErrChk)
                            {
                                msgTips = "清单的第" + (i + 1).ToString() + "行的商品名称长度【" + nMoreBytesLen + "个字节】超过" + nFstVal + "个字节！\r\n请将商品名称控制在" + nFstVal + "个字符以内！\r\n提示：一个中文字符占2个字节，一个英文字符占1个字节。";
                                // When checking for an automatic split (fSplitAmntNeedTips), only
                                // "确定" and "自动截取" are offered. The user therefore cannot silence
                                // later warnings from this dialog.
                                if (fSplitAmntNeedTips)
                                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "确定", "自动截取");
                                else
                                    dlgRes = MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, "继续检查", "自动截取", "不再提醒");
                                // Cancel ("不再提醒") flags this row and silences later dialogs. No
                                // ("自动截取") shortens this row and turns on auto-cut for every later
                                // name and spec. Any other answer, such as "继续检查", only flags the
                                // row.
                                if (dlgRes == DialogResult.Cancel)
                                {
                                    fIgnoreNameLenErrChk = true;
                                    InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.Red;
                                    RetValSinglePrd.fCurRowProdNameErr = true;
                                    RetVal.fCurRowProdNameErr = true;
                                }
                                else if (dlgRes == DialogResult.No)
                                {
                                    fAutoCutPrdtNameLen = true;
                                    InvoProdListPrevDgv.Rows[i].Cells[1].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, nFstVal);
                                    InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.Red;
                                    RetValSinglePrd.fCurRowProdNameErr = true;
                                    RetVal.fCurRowProdNameErr = true;
                                }
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                RetValSinglePrd.fCurRowProdNameErr = true;
                                RetVal.fCurRowProdNameErr = true;
                            }
                        }
                        else
                            InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.White;
                    }
                    else
                        InvoProdListPrevDgv.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.White;
                }
                // A null spec is skipped entirely. Otherwise the spec gets the same whitespace
                // normalization as the name and a 36-byte GBK limit, and it uses the same dialog
                // choices and shared switches.
                if (InvoProdListPrevDgv.Rows[i].Cells[2].Value != null)
                {
                    CurText = InvoProdListPrevDgv.Rows[i].Cells[2].Value.ToString().Trim();
                    InvoProdListPrevDgv.Rows[i].Cells[2].Value = CurText = Regex.Replace(CurText, "\\s", " ");
                    if (!SkipGoodsInfoLenChkCb.Checked)
                    {
                        nMoreBytesLen = Encoding.GetEncoding("GBK").GetByteCount(CurText);
                        // For example, 20 Chinese characters count as 40 bytes and fail the limit,
                        // while 36 ASCII characters pass exactly.
                        if (nMoreBytesLen > 36)
                        {
                            if (fAutoCutPrdtNameLen)
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[2].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, 36);
                                InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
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
                                    InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                    RetVal.fCurRowProdTypeErr = true;
                                    RetValSinglePrd.fCurRowProdTypeErr = true;
                                }
                                else if (dlgRes == DialogResult.No)
                                {
                                    fAutoCutPrdtNameLen = true;
                                    InvoProdListPrevDgv.Rows[i].Cells[2].Value = Utility.UtilityHeper.cutSubstringByBytes(CurText, 36);
                                    InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                    RetVal.fCurRowProdTypeErr = true;
                                    RetValSinglePrd.fCurRowProdTypeErr = true;
                                }
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                                RetVal.fCurRowProdTypeErr = true;
                                RetValSinglePrd.fCurRowProdTypeErr = true;
                            }
                        }
                        else
                            InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                    }
                    else
                        InvoProdListPrevDgv.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.White;
                }
                // The count has four cases. Discount rows are skipped. An empty count is derived
                // as amount divided by price when both parse and the price is not zero. A
                // non-numeric count is an error. Any other count is parsed.
                CurText = InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim();
                if (decGoodsAmnt < 0)
                {
                    InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                }
                else if (String.IsNullOrEmpty(CurText))
                {
                    bool fGoodsCntCalced = false;
                    if (!string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim()) && !string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim()))
                    {
                        decimal decPriTmp = 0.0M;
                        decimal decAmntTmp = 0.0M;
                        if (decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim(), out decPriTmp) && decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim(), out decAmntTmp) && decPriTmp != 0)
                        {
                            // Worked example: amount 100 and price 3 give 33.333…. The string is
                            // cut to its first 16 characters, "33.3333333333333", written to the
                            // cell and parsed back, so later checks use exactly the value shown in
                            // the grid.
                            decGoodsCnt = decAmntTmp / decPriTmp;
                            // The 16-character cap counts every character of the string, including
                            // the decimal point and any minus sign.
                            int nTmpVal = decGoodsCnt.ToString().Length >= 16 ? 16 : decGoodsCnt.ToString().Length;
                            InvoProdListPrevDgv.Rows[i].Cells[4].Value = decGoodsCnt.ToString().Substring(0, nTmpVal);
                            decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim(), out decGoodsCnt);
                            InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                            fGoodsCntCalced = true;
                        }
                    }
                    // If the count could not be derived, AllowProdCntNullCb decides whether an
                    // empty count is accepted. When it is, fGoodsCountIsNull skips the
                    // price-times-count comparison for this row. Without the option, this branch
                    // neither colours the cell nor sets a flag.
                    if (AllowProdCntNullCb.Checked && !fGoodsCntCalced)
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                        fGoodsCountIsNull = true;
                    }
                }
                else if (!isNumberic(CurText))
                {
                    RetValSinglePrd.fCurRowCntErr = true;
                    RetVal.fCurRowCntErr = true;
                    InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    decimal.TryParse(CurText, out decGoodsCnt);
                    InvoProdListPrevDgv.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.White;
                }
                // The price follows the count's logic. It is derived as amount divided by count
                // when the count is non-zero, cut to 16 characters and parsed back. If that fails,
                // it may be accepted empty when AllowProdPriceNullCb is checked.
                CurText = InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim();
                if (decGoodsAmnt < 0)
                {
                    InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                }
                else if (String.IsNullOrEmpty(CurText))
                {
                    bool fGoodsPriCalced = false;
                    if (!string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim()) && !string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim()))
                    {
                        decimal decCntTmp = 0.0M;
                        decimal decAmntTmp = 0.0M;
                        if (decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim(), out decCntTmp) && decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim(), out decAmntTmp) && decCntTmp != 0)
                        {
                            // Worked example: amount 10 and count 3 give 3.333…, which is stored
                            // as "3.33333333333333" (16 characters) and parsed back.
                            decGoodsSinglePri = decAmntTmp / decCntTmp;
                            int nTmpVal = decGoodsSinglePri.ToString().Length >= 16 ? 16 : decGoodsSinglePri.ToString().Length;
                            InvoProdListPrevDgv.Rows[i].Cells[5].Value = decGoodsSinglePri.ToString().Substring(0, nTmpVal);
                            decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim(), out decGoodsSinglePri);
                            InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                            fGoodsPriCalced = true;
                        }
                    }
                    if (AllowProdPriceNullCb.Checked && !fGoodsPriCalced)
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                        fGoodsPriIsNull = true;
                    }
                }
                else if (!isNumberic(CurText))
                {
                    RetValSinglePrd.fCurRowPriceErr = true;
                    RetVal.fCurRowPriceErr = true;
                    InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    decimal.TryParse(CurText, out decGoodsSinglePri);
                    InvoProdListPrevDgv.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.White;
                }
                InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.White;
                CurText = InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim();
                // An empty or non-numeric amount is rebuilt as count times price, rounded to two
                // places away from zero. For example, 3 × 3.335 = 10.005 becomes 10.01. If the
                // count or price is missing or does not parse, the amount is marked as an error.
                if (string.IsNullOrEmpty(CurText) || !isNumberic(CurText))
                {
                    bool fIncludTaxAmntIsNull = false;
                    if (!string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim()) && !string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim()))
                    {
                        decimal decCntTmp = 0.0M;
                        decimal decPriTmp = 0.0M;
                        if (decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim(), out decCntTmp) && decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim(), out decPriTmp))
                        {
                            decGoodsAmnt = decimal.Round(decPriTmp * decCntTmp, 2, MidpointRounding.AwayFromZero); // 金额两位小数四舍五入
                            int nTmpVal = decGoodsAmnt.ToString().Length >= 16 ? 16 : decGoodsAmnt.ToString().Length;
                            // The rebuilt amount is also capped at 16 characters and parsed back,
                            // the same way derived counts and prices are stored.
                            InvoProdListPrevDgv.Rows[i].Cells[6].Value = decGoodsAmnt.ToString().Substring(0, nTmpVal);
                            decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsAmnt);
                            InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.White;
                            fIncludTaxAmntIsNull = true;
                        }
                    }
                    if (!fIncludTaxAmntIsNull)
                    {
                        RetValSinglePrd.fCurRowAmntErr = true; ;
                        RetVal.fCurRowAmntErr = true;
                        InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                    }
                }
                else if (CurText.Contains(".") && (CurText.Length - CurText.IndexOf('.') - 1) > 2)
                {
                    // A numeric amount with more than two decimals, such as "12.345" with three
                    // digits after the point, is handled in one of two ways. If
                    // ProdAmntForce2DecPointCb is checked, it is rounded to 12.35 and written
                    // back. Otherwise it is coloured dark orange and flagged.
                    if (ProdAmntForce2DecPointCb.Checked)
                    {
                        decGoodsAmnt = Math.Round(decGoodsAmnt, 2, MidpointRounding.AwayFromZero);
                        InvoProdListPrevDgv.Rows[i].Cells[6].Value = decGoodsAmnt.ToString();
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.DarkOrange;
                        RetValSinglePrd.fProdAmntDotCntMore2Bit = true;
                        RetVal.fProdAmntDotCntMore2Bit = true;
                    }
                }
                else if (decGoodsAmnt == 0)
                {
                    // A zero amount is always flagged as an error. The dialog only chooses between
                    // going on to the next row ("继续检查") and returning at once ("停止检查").
                    InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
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
                    // The product check runs only when both count and price were present. A
                    // difference smaller than TailDif in either direction is tolerated as
                    // rounding; for example, amount 10.00 against 3 × 3.33 = 9.99 leaves 0.01.
                    // Cancel in the dialog returns at once.
                    if (decGoodsAmnt > 0.0M)
                    {
                        decGoodsAmntTmp = decGoodsAmnt - Math.Round((decGoodsSinglePri * decGoodsCnt), 2, MidpointRounding.AwayFromZero);
                        if (decGoodsAmntTmp != 0.00M && (decGoodsAmntTmp >= TailDif || decGoodsAmntTmp <= -1 * TailDif))
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            msgTips = "清单的第" + (i + 1).ToString() + "行商品单价乘以数量不等于商品金额！\r\n是否继续检测？";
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
                        // A negative amount reaches this branch as a discount row. The first row
                        // cannot be a discount row, and a discount row must directly follow a row
                        // with the same product name. Breaking either rule shows an error and ends
                        // the whole check.
                        if (i == 0)
                        {
                            MessageBoxEx.Show(this, "清单的首行商品金额不能为负数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            RetValSinglePrd.fCurRowAmntErr = true;
                            RetVal.fCurRowAmntErr = true;
                            return RetVal;
                        }
                        string cur1DgvPrdName = InvoProdListPrevDgv.Rows[i - 1].Cells[1].Value.ToString().Trim();
                        string cur1DgvGgxh = InvoProdListPrevDgv.Rows[i - 1].Cells[2].Value.ToString().Trim();
                        string cur1DgvGoodsCnt = InvoProdListPrevDgv.Rows[i - 1].Cells[3].Value.ToString().Trim();
                        string cur1DgvGoodsCnt2 = InvoProdListPrevDgv.Rows[i - 1].Cells[4].Value.ToString().Trim();
                        string cur1DgvGoodsPri = InvoProdListPrevDgv.Rows[i - 1].Cells[5].Value.ToString().Trim();
                        string curDgvPrdName = InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim();
                        string curDgvGgxh = InvoProdListPrevDgv.Rows[i].Cells[2].Value.ToString().Trim();
                        string curDgvGoodsCnt = InvoProdListPrevDgv.Rows[i].Cells[3].Value.ToString().Trim();
                        string curDgvGoodsCnt2 = InvoProdListPrevDgv.Rows[i].Cells[4].Value.ToString().Trim();
                        string curDgvGoodsPri = InvoProdListPrevDgv.Rows[i].Cells[5].Value.ToString().Trim();
                        if (cur1DgvPrdName != curDgvPrdName)
                        {
                            msgTips = "清单的第" + (i + 1).ToString() + "行的金额为负数，表示当前行为折扣行！\r\n商品折扣必填填写2行，格式如下：\r\n第1行为折扣前的商品价格信息，第2行为折扣的价格信息！\r\n且两行的商品名称必须相同！";
                            MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                            RetValSinglePrd.fCurRowAmntErr = true;
                            RetVal.fCurRowAmntErr = true;
                            return RetVal;
                        }
                    }
                }
                // The tax-rate column has three cases: empty, a number, or one of the labels "免税",
                // "不征税" and "普通零税率". Each label means a zero rate, with the matching lslbs code 1,
                // 2 or 3.
                CurText = InvoProdListPrevDgv.Rows[i].Cells[7].Value.ToString().Trim();
                if (CurText.Equals(string.Empty))
                {
                    // 表格中未填值
                    bool fTaxRateGeted = false;
                    // An empty rate is filled from the unified rate when that option is on. For
                    // "0%" with an lsvbs_cb choice other than "正常税率", the cell shows that label
                    // instead of a number, but decGoodsTaxRate still holds the parsed unified
                    // rate.
                    if (SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim().Length > 0)
                    {
                        fTaxRateGeted = true;
                        decGoodsTaxRate = decGoodsSltSlv;
                        if (SoftSelSlv_cb.Text.Trim() == "0%" && lsvbs_cb.Text.Trim().Length > 0 && lsvbs_cb.Text != "正常税率")
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[7].Value = lsvbs_cb.Text.Trim();
                        }
                        else
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[7].Value = decGoodsSltSlv.ToString();
                        }
                        // The preference columns follow the form controls. sfxsyhzc becomes "1" or
                        // "0" from SfsyyhzcChkb, and yhzclx copies YyhzclxComb. lslbs maps the
                        // lsvbs_cb label to its code, keeps a code already given as "0" to "3",
                        // and is left empty in every other case.
                        InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value = SfsyyhzcChkb.Checked ? "1" : "0";
                        InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value = YyhzclxComb.Text;
                        if (lsvbs_cb.Text == "正常税率")
                        {
                            InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                        }
                        else
                        {
                            string lslbsInfo = lsvbs_cb.Text.Trim();
                            if (lslbsInfo.Equals("免税"))
                            {
                                InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "1";
                            }
                            else if (lslbsInfo.Equals("不征税"))
                            {
                                InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "2";
                            }
                            else if (lslbsInfo.Equals("普通零税率"))
                            {
                                InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "3";
                            }
                            else if (lslbsInfo == "0" || lslbsInfo == "1" || lslbsInfo == "2" || lslbsInfo == "3")
                            {
                                InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = lslbsInfo;
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                            }
                        }
                    }
                    else
                    {
                        // Without a unified rate, the rate comes from the spbm table. Rows are
                        // matched first on name and spec, and on name alone when
                        // AutoSetProdCodeByProdNameCb is checked. Each single quote becomes two
                        // backticks, so a quote in a name cannot end the filter's string literal.
                        string strGoodsName = InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim().Replace("'", "``");
                        string strGoodsGgxh = InvoProdListPrevDgv.Rows[i].Cells[2].Value.ToString().Trim().Replace("'", "``");
                        try
                        {
                            drArr = SQLiteHelperSpbmTab.Select("spmc='" + strGoodsName + "' and ggxh='" + strGoodsGgxh + "'");
                        }
                        catch
                        {
                            // A filter that throws is treated as no match, so the row falls
                            // through to the name-only lookup or to the rate failure below.
                            drArr = null;
                        }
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
                        // The first matching row supplies the rate from its column 5. A zero rate
                        // puts the table's lslbs value into the rate cell instead, or "0" when the
                        // table has no lslbs column or the value is empty.
                        if (drArr != null && drArr.Length > 0)
                        {
                            fTaxRateGeted = true;
                            decimal.TryParse(drArr[0][5].ToString().Trim(), out decGoodsTaxRate);
                            if (decGoodsTaxRate == 0.0M)
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[7].Value = !SQLiteHelperSpbmTab.Columns.Contains("lslbs") || drArr[0]["lslbs"].ToString() == "" ? "0" : drArr[0]["lslbs"].ToString();
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[7].Value = drArr[0][5].ToString();
                            }
                            InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.White;  // 把因为检查出不满足时的背景修改回来
                            // sfxsyhzc is "1" only when the table stores "是". When the table has
                            // an lslbs column, that column is converted to a code with the same
                            // label-to-code mapping used for the unified rate.
                            InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value = drArr[0]["sfxsyhzc"].ToString() == "是" ? "1" : "0";
                            InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value = drArr[0]["yhzclx"].ToString();
                            if (SQLiteHelperSpbmTab.Columns.Contains("lslbs"))
                            {
                                string lslbsInfo = drArr[0]["lslbs"].ToString().Trim();
                                if (lslbsInfo.Equals("免税"))
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "1";
                                }
                                else if (lslbsInfo.Equals("不征税"))
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "2";
                                }
                                else if (lslbsInfo.Equals("普通零税率"))
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "3";
                                }
                                else if (lslbsInfo == "0" || lslbsInfo == "1" || lslbsInfo == "2" || lslbsInfo == "3")
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = lslbsInfo;
                                }
                                else
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                                }
                            }
                            else if (InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value.ToString().Trim() == "是")
                            {
                                string yhzclx = InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value.ToString().Trim();
                                if (yhzclx.Equals("免税"))
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "1";
                                }
                                else if (yhzclx.Equals("不征税"))
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "2";
                                }
                                else if (yhzclx.Equals("普通零税率"))
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "3";
                                }
                                else if (yhzclx == "0" || yhzclx == "1" || yhzclx == "2" || yhzclx == "3")
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = yhzclx;
                                }
                                else
                                {
                                    InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                                }
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                            }
                        }
                    }
                    // A row whose rate could not be found is coloured red. It also sets the
                    // form-level fGetSlvFail, which is visible outside this method.
                    if (!fTaxRateGeted)
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                        fGetSlvFail = true;
                        RetVal.fCurRowTaxRateErr = true;
                        RetValSinglePrd.fCurRowTaxRateErr = true;
                    }
                }
                else if (!CurText.Equals("免税") && !CurText.Equals("不征税") && !CurText.Equals("普通零税率"))
                {
                    // A typed rate must be numeric and between 0 and 0.2 inclusive, so 0.13 passes
                    // and 13 fails. A numeric rate clears all three preference columns, whether or
                    // not it is in range.
                    if (!isNumberic(CurText))
                    {
                        RetVal.fCurRowTaxRateErr = true;
                        RetValSinglePrd.fCurRowTaxRateErr = true;
                        InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        decimal.TryParse(CurText, out decGoodsTaxRate);
                        if (decGoodsTaxRate > 0.2M || decGoodsTaxRate < 0.0M)
                        {
                            RetVal.fCurRowTaxRateErr = true;
                            RetValSinglePrd.fCurRowTaxRateErr = true;
                            InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.White;
                        }
                        InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value = "0";
                        InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value = "";
                        InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                    }
                }
                else
                {
                    // All three labels mean rate 0. "免税" and "不征税" also mark the preference as
                    // used, with the label as its type, while "普通零税率" clears the preference.
                    decGoodsTaxRate = 0.0M;
                    if (CurText.Equals("免税"))
                    {
                        InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "1";
                    }
                    else if (CurText.Equals("不征税"))
                    {
                        InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "2";
                    }
                    else if (CurText.Equals("普通零税率"))
                    {
                        InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "3";
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[i].Cells["lslbs"].Value = "";
                    }
                    if (CurText.Equals("免税") || CurText.Equals("不征税"))
                    {
                        InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value = "1";
                        InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value = CurText;
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[i].Cells["sfxsyhzc"].Value = "0";
                        InvoProdListPrevDgv.Rows[i].Cells["yhzclx"].Value = "";
                    }
                    InvoProdListPrevDgv.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.White;  // 把因为检查出不满足时的背景修改回来
                }
                // 计算金额等
                if (NoTaxImpExcelRb.Checked)
                {
                    // In the untaxed import mode, the amount column holds the untaxed amount. For
                    // 100.00 at 0.13, the tax is 13.00 and the inclusive amount is 113.00. The
                    // rounded parts, not the raw products, are added to the gTotalImp totals and
                    // written to the se cell.
                    decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsTxPri);
                    decGoodsIncludTaxAmnt = decGoodsTxPri * (1 + decGoodsTaxRate);
                    decGoodsExcludtaxAmnt = decGoodsTxPri;   // 如果是不含税，则当前列内容就是不含税金额
                    decGoodsNoTaxAmnt = Math.Round(decGoodsTxPri, 2, MidpointRounding.AwayFromZero);                    // 过过不含税的两位小数四舍五入的值
                    gTotalImpNoTaxAmnt += decGoodsNoTaxAmnt;
                    decGoodsTaxAmnt = Math.Round(decGoodsTxPri * decGoodsTaxRate, 2, MidpointRounding.AwayFromZero);    // 求取含税金额的两位小数四舍五入的值
                    InvoProdListPrevDgv.Rows[i].Cells["se"].Value = decGoodsTaxAmnt;
                    gTotalImpTaxAmnt += decGoodsTaxAmnt;
                    decGoodsInAmntZero = decGoodsNoTaxAmnt + decGoodsTaxAmnt;
                    gTotalImpIncTaxAmnt += decGoodsInAmntZero;
                }
                else
                {
                    // In the tax-inclusive mode, the amount includes tax. For 113.00 at 0.13, the
                    // untaxed amount is 100 and the tax is 13.00. The untaxed part is then taken
                    // as 113.00 − 13.00, so untaxed plus tax always equals the rounded inclusive
                    // amount.
                    decimal.TryParse(InvoProdListPrevDgv.Rows[i].Cells[6].Value.ToString().Trim(), out decGoodsIncludTaxAmnt);   // 在含税的入库模式下，该列的值就是含税总额
                    decGoodsExcludtaxAmnt = decGoodsIncludTaxAmnt / (1 + decGoodsTaxRate);              //  计算不含税金额
                    decGoodsInAmntZero = Math.Round(decGoodsIncludTaxAmnt, 2, MidpointRounding.AwayFromZero);                    // 过含税的两位小数四舍五入的值
                    gTotalImpIncTaxAmnt += decGoodsInAmntZero;
                    decGoodsTaxAmnt = Math.Round(decGoodsExcludtaxAmnt * decGoodsTaxRate, 2, MidpointRounding.AwayFromZero);    // 求取税额的两位小数四舍五入的值
                    InvoProdListPrevDgv.Rows[i].Cells["se"].Value = decGoodsTaxAmnt;
                    gTotalImpTaxAmnt += decGoodsTaxAmnt;
                    decGoodsNoTaxAmnt = decGoodsInAmntZero - decGoodsTaxAmnt;                              // 计算不含税金额
                    gTotalImpNoTaxAmnt += decGoodsNoTaxAmnt;
                }
                decSumInAmount += decGoodsIncludTaxAmnt;
                decSumExAmount += decGoodsExcludtaxAmnt;
                // The code cell is reset to white before it is checked, so a red mark from an
                // earlier pass goes away once the code resolves. A null value becomes an empty
                // string so that the ToString calls below can run.
                InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.White;        // 如果税率列和商品总额设置后先取消商品编码的提示底色
                if (InvoProdListPrevDgv.Rows[i].Cells[8].Value == null)
                {
                    InvoProdListPrevDgv.Rows[i].Cells[8].Value = "";
                }
                // An empty code is searched for in this order. First the spbm table by name and
                // spec. Then by name alone, if AutoSetProdCodeByProdNameCb is checked. Then the
                // default code, when SelDefaultProdCode_cb is checked and its name label is not
                // "***". Last, when GetCodeByGoodsTaxCodeTabCb is checked, a keyword search of the
                // tax code table.
                if (String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString()))
                {
                    bool fGetCodeSucOrNo = false;
                    string strGoodsName = InvoProdListPrevDgv.Rows[i].Cells[1].Value.ToString().Trim().Replace("'", "``");
                    string strGoodsGgxh = InvoProdListPrevDgv.Rows[i].Cells[2].Value.ToString().Trim().Replace("'", "``");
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
                        // Column 3 of the matching spbm row holds the product code that is copied
                        // into the grid.
                        InvoProdListPrevDgv.Rows[i].Cells[8].Value = drArr[0][3].ToString();
                    }
                    else if (SelDefaultProdCode_cb.Checked && DefaultProdCode_tb.Text.Trim().Length > 0 && Ssflmc_lb.Text.Trim() != "***")
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[8].Value = DefaultProdCode_tb.Text.Trim();
                    }
                    else
                    {
                        // 根据商品名称中的关键字关键代码表中获取相应的商品编码或
                        if (GetCodeByGoodsTaxCodeTabCb.Checked)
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
                            // The first match's code is taken with trailing zeros removed. If a
                            // second match exists and its trimmed code equals the first plus "01"
                            // to "09" or "99", the deeper code is used instead. For example,
                            // trimmed codes "10101" and "1010101" give "1010101".
                            if (drArr != null && drArr.Length > 0)
                            {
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
                                        InvoProdListPrevDgv.Rows[i].Cells[8].Value = aFstTaxCodeLvl1;   // 将查询到的税收分类编码添加到本软件的税收编码栏中
                                    else
                                        InvoProdListPrevDgv.Rows[i].Cells[8].Value = aFstTaxCode;
                                }
                                else
                                    InvoProdListPrevDgv.Rows[i].Cells[8].Value = aFstTaxCode;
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
                        // A failed lookup colours the code cell red and records the row index. It
                        // also records the name, as used in the queries, once per distinct name.
                        if (!fGetCodeSucOrNo)
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.Red;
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
                    // A code the user typed must be numeric, contain no decimal point and be 3 to
                    // 19 characters long. 19 is also the width that codes are padded to in the
                    // lookup below.
                    CurText = InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString().Trim();
                    // 检查商品编码是否是合法的商品编码
                    if (!isNumberic(CurText) || CurText.Contains(".") || CurText.Length < 3 || CurText.Length > 19)
                    {
                        RetVal.fCurRowProdTaxCodeErr = true;
                        RetValSinglePrd.fCurRowProdTaxCodeErr = true;
                        InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.Red;
                    }
                }
                // Any non-empty code is turned into its classification name in column 0. The
                // default code maps to the Ssflmc_lb text. Any other code is padded with zeros to
                // 19 digits, such as "1010101" to "1010101000000000000", and looked up in the spbm
                // column, whose column 2 gives the name.
                if (!string.IsNullOrEmpty(InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString()))
                {
                    string aTaxNum = InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString().Trim();
                    if (aTaxNum.Equals(DefaultProdCode_tb.Text.Trim()) && Ssflmc_lb.Text.Trim() != "***")
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[0].Value = Ssflmc_lb.Text;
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
                            InvoProdListPrevDgv.Rows[i].Cells[0].Value = drArr[0][2].ToString();
                            InvoProdListPrevDgv.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            RetVal.fCurRowProdTaxCodeErr = true;
                            RetValSinglePrd.fCurRowProdTaxCodeErr = true;
                            InvoProdListPrevDgv.Rows[i].Cells[0].Value = "***";         // 在税收分类编码列载入编码
                            InvoProdListPrevDgv.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.Red;
                        }
                    }
                }
                else
                {
                    // A code that is still empty after every lookup leaves "***" as the
                    // classification name and flags the row's code as wrong.
                    InvoProdListPrevDgv.Rows[i].Cells[0].Value = "***";
                    RetVal.fCurRowProdTaxCodeErr = true;
                    RetValSinglePrd.fCurRowProdTaxCodeErr = true;
                }
                // 在excel文件模式下，需要检查优惠政策相关列是否填写正确
                if (SelDefaultExcelType.Checked && (!fLiteModeExcelFile))
                {
                    // With the default Excel layout and not lite mode, columns 10 to 12 must hold
                    // valid preference values. Column 10 allows empty, "0" or "1". Column 11
                    // allows empty or "0" to "3". Column 12 allows empty, "免税" or "不征税". Any wrong
                    // value shows a message and ends the whole check.
                    msgTips = InvoProdListPrevDgv.Rows[i].Cells[10].Value.ToString().Trim();
                    if (!msgTips.Equals(string.Empty) && msgTips != "0" && msgTips != "1")
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[10].Style.BackColor = Color.Red;
                        msgTips = "清单的第" + (i + 1).ToString() + "行的“是否享受优惠政策”填写错误！\r\n使用优惠政策请填“1”，否则请填“0”！";
                        MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return RetVal;  // 错误直接跳出            
                    }
                    else
                        InvoProdListPrevDgv.Rows[i].Cells[10].Style.BackColor = Color.White;
                    msgTips = InvoProdListPrevDgv.Rows[i].Cells[11].Value.ToString().Trim();
                    if (!msgTips.Equals(string.Empty))
                    {
                        if (isNumberic(msgTips))
                        {
                            if (msgTips != "0" && msgTips != "1" && msgTips != "2" && msgTips != "3")
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[11].Style.BackColor = Color.Red;
                                msgTips = "清单的第" + (i + 1).ToString() + "行的“零税率类型”填写错误！\r\n免税请填“1”，不征税请填“2”，普通零税率请填“3”，不填表示正常税率！";
                                MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return RetVal;  // 错误直接跳出            
                            }
                            else
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[11].Style.BackColor = Color.White;
                            }
                        }
                        else
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[11].Style.BackColor = Color.Red;
                            msgTips = "清单的第" + (i + 1).ToString() + "行的“零税率类型”填写错误！\r\n免税请填“1”，不征税请填“2”，普通零税率请填“3”，不填表示正常税率！";
                            MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return RetVal;  // 错误直接跳出     
                        }
                    }
                    msgTips = InvoProdListPrevDgv.Rows[i].Cells[12].Value.ToString().Trim();
                    if (!msgTips.Equals(string.Empty))
                    {
                        if (msgTips != "免税" && msgTips != "不征税")
                        {
                            InvoProdListPrevDgv.Rows[i].Cells[12].Style.BackColor = Color.Red;
                            msgTips = "清单的第" + (i + 1).ToString() + "行的“优惠政策类型”填写错误！\r\n请填写“免税”或“不征税”！";
                            MessageBoxEx.Show(this, msgTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return RetVal;  // 错误直接跳出            
                        }
                        else
                            InvoProdListPrevDgv.Rows[i].Cells[12].Style.BackColor = Color.White;
                    }
                }
                // Only codes that passed every earlier check are examined further. The white cell
                // colour is what records that pass here.
                if (InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor == System.Drawing.Color.White)
                {
                    string[] sSTaxCodeEndList = new string[2] { "01", "99" };
                    string aSpbmTmp = InvoProdListPrevDgv.Rows[i].Cells[8].Value == null ? "" : InvoProdListPrevDgv.Rows[i].Cells[8].Value.ToString().Trim();
                    // Unless JumpOilCodeTaxTipCb is checked, a code starting with "10701" is
                    // coloured sea green and sets fProdCodeIsOilTaxCode together with the
                    // form-level fImportXlsProdTaxCodeErr.
                    if (aSpbmTmp.StartsWith("10701") && !JumpOilCodeTaxTipCb.Checked)
                    {
                        InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.SeaGreen;
                        fImportXlsProdTaxCodeErr = true;
                        RetVal.fProdCodeIsOilTaxCode = true;
                        RetValSinglePrd.fProdCodeIsOilTaxCode = true;
                    }
                    else
                    {
                        // A code has sub-levels if the table holds its trimmed form followed by
                        // "01" or "99", with or without an extra "0", padded to 19 digits. For
                        // "10101", the lookups try 1010101…, 10101001…, 1010199… and 10101099….
                        // The first hit colours the cell fuchsia and sets
                        // fProdCodeIsUpperLevelClass.
                        string tmpStrLvlLow = aSpbmTmp.TrimEnd('0');
                        // 检查是否是非末级的编码，如果是采样加深的形式提醒用户
                        foreach (string tmpValItem in sSTaxCodeEndList)
                        {
                            drArr = null;
                            drArr = TaxOfGoodsCode.Select("spbm='" + (tmpStrLvlLow + tmpValItem).PadRight(19, '0')
                                + "' or spbm='" + (tmpStrLvlLow + "0" + tmpValItem).PadRight(19, '0') + "'");
                            if (drArr != null && drArr.Length > 0)
                            {
                                InvoProdListPrevDgv.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.Fuchsia;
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
                    // The limit test uses the rounded untaxed amount computed above. A row is
                    // split only if it has none of the listed current-row errors. In split-check
                    // mode the user is asked. Otherwise the user is asked only when
                    // EnSplitSingleProdPriceOvLimitCb is off, and the split goes ahead without
                    // asking when it is on.
                    System.Console.WriteLine("第" + (i + 1) + "行超限");
                    fDilogChkRes = false;
                    fOvLmtSplitInvAct = false;
                    if (!RetValSinglePrd.fCurRowProdNameErr && !RetValSinglePrd.fCurRowTaxRateErr && !RetValSinglePrd.fCurRowProdTaxCodeErr
                        && !RetValSinglePrd.fGetProdCodeFail && !RetValSinglePrd.fProdAmntDotCntMore2Bit && !RetValSinglePrd.fCurRowPriceErr && !RetValSinglePrd.fCurRowAmntErr)
                    {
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
                                // When the amount is more than ten times the limit, such as
                                // 1,050,000 against 100,000, the split runs inside
                                // LoadingHelper.ShowLoading with a wait message. Otherwise
                                // SplitSingleProdAmnt is called directly. It edits the grid and
                                // RetVal through ref and returns the number of added rows.
                                if (decGoodsNoTaxAmnt / decTmp > 10)
                                {
                                    // 特别大的数，拆分函数执行需要耗时较久
                                    string sWaitMsgForSplit = "正在拆分第" + (i + 1) + "行商品金额！\r\n请稍等。。。";
                                    Loading.LoadingHelper.ShowLoading(sWaitMsgForSplit, (o) =>
                                    {
                                        NewAddRowCnt = SplitSingleProdAmnt(ref InvoProdListPrevDgv, ref RetVal, i, 2);
                                    }, null);
                                }
                                else
                                {
                                    // 直接执行拆分函数
                                    NewAddRowCnt = SplitSingleProdAmnt(ref InvoProdListPrevDgv, ref RetVal, i, 2);
                                }
                                // The grid and form are repainted and pending messages are
                                // processed, so the added rows show up before the check continues.
                                InvoProdListPrevDgv.Update();
                                this.Refresh();
                                Application.DoEvents();
                                Thread.Sleep(20);
                                // After a split that adds n rows, i, cnt and the progress-bar
                                // maximum all grow by n, and i − n then points at the split row,
                                // whose amount cell turns white again. For example, splitting
                                // index 3 with 3 added rows sets i to 6, and the next iteration
                                // starts at 7.
                                if (NewAddRowCnt > 0)
                                {
                                    i += NewAddRowCnt;          // 拆分成功后，调整循环中的i增加新产生的行数
                                    ProcSetpTspb.Maximum += NewAddRowCnt;  //原序号的过度条Maximum需要增加
                                    cnt += NewAddRowCnt;            // 检查范围也需要增加
                                    fOvLmtSplitInvAct = true;           // 已经拆分
                                    InvoProdListPrevDgv.Rows[i - NewAddRowCnt].Cells[6].Style.BackColor = System.Drawing.Color.White;  //更改原行背景色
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
                                // A split that throws asks whether to continue. No colours the row
                                // yellow, flags it over the limit and returns. Yes continues, and
                                // the row is then flagged below because fOvLmtSplitInvAct is still
                                // false.
                                System.Console.WriteLine(ex.Message);
                                if (MessageBox.Show("拆分出错\r\n" + ex.Message + "\r\n是否继续检查？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    RetVal.fCurRowAmntOvInvoLimit = true;
                                    RetValSinglePrd.fCurRowAmntOvInvoLimit = true;
                                    InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                                    return RetVal;
                                }
                            }
                        }
                    }
                    // A row over the limit that was not split is coloured yellow and flagged
                    // fCurRowAmntOvInvoLimit. This covers rows with other errors, a declined
                    // split, and a split that added no rows.
                    if (!fOvLmtSplitInvAct)
                    {
                        RetVal.fCurRowAmntOvInvoLimit = true;
                        RetValSinglePrd.fCurRowAmntOvInvoLimit = true;
                        InvoProdListPrevDgv.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
            // After the last row, RetVal holds the union of every row's flags. The caller reads
            // them to decide what to report or block.
            return RetVal;
        }
         #endregion
    }
}
