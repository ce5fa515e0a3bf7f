/*
 * Checks one edited row of the invoice product-list grid, colouring its cells and setting error
 * flags, and keeps the running totals with tax, without tax and of tax in step with the edit. Two
 * further handlers drive the progress bar of a background list check and restore the form when
 * that check ends. ChkCurChangedRow works through the columns in order: name, spec, quantity, unit
 * price, amount, tax code and tax rate. It fills a missing quantity, price or amount from the
 * other two, and returns early on a zero, mismatched or misplaced negative amount. Problems go
 * into a local per-row result and into the shared CurProdListChkRes, and over-limit rows can be
 * split through SplitSingleProdAmnt.
 */
using Loading;
using MessageBoxExHelper;
using SQLiteUtil;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Utility;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Columns used: 1 name, 2 spec, 3 unit, 4 quantity, 5 unit price, 6 amount, 7 tax rate, 8
        /// tax code, and 0 receives the classification name looked up from the code. Every Value is
        /// read with ToString, so each cell must hold a non-null value. Flags are only ever set to
        /// true here, never cleared, so whoever reads CurProdListChkRes must reset it before a new
        /// check. The four early returns skip the tax-code check, the total update and the limit
        /// check.
        /// </summary>
        private void ChkCurChangedRow(int RowIndex, int ColIndex)
        {
            // The default name limit is 100 GBK bytes, lowered to 90 when zzs_dzfp is checked.
            int ProdNameByteLen = 0, ProdNameMaxByteLen = 100;
            String rStr = "";
            // CurRowChkRes holds only this row's flags; it decides later whether an automatic
            // split may be offered.
            ProdListChkResStruct CurRowChkRes = new ProdListChkResStruct();
            Decimal PriceTaxNotIncluded = 0.00M, OneLineTaxAmnt = 0.00M, AmntTaxIncluded = 0.00M, PrevTaxAmnt = 0, UnitPrice = 0.00M, Quantity = 0.0000M, TaxAmnt = 0.00M, Amnt = 0;
            // The amount is parsed first because its sign decides the quantity and price checks: a
            // negative amount marks a discount row, which needs neither. Unparsable text leaves
            // Amnt at 0.
            Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out Amnt);
            String tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Value.ToString().Trim();
            if (String.IsNullOrEmpty(tmpStr))
            {
                CurRowChkRes.fCurRowProdNameErr = true;
                CurProdListChkRes.fCurRowProdNameErr = true;
                InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Style.BackColor = Color.Red;
                MessageBoxEx.Show(this, "清单的第" + (RowIndex + 1).ToString() + "行的商品名称未填写！\r\n请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Value.ToString().Trim();
                // Each whitespace character becomes one space, so "A\r\nB" becomes "A  B" with two
                // spaces. The cleaned text is written back to the cell before its length is
                // measured.
                InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Value = tmpStr = Regex.Replace(tmpStr, @"\s", " ");
                if (!SkipGoodsInfoLenChkCb.Checked)
                {
                    // GBK counts a Chinese character as 2 bytes and an ASCII character as 1, so 50
                    // Chinese characters are exactly 100 bytes and still pass the default limit.
                    ProdNameByteLen = Encoding.GetEncoding("GBK").GetByteCount(tmpStr);
                    if (zzs_dzfp.Checked) ProdNameMaxByteLen = 90;
                    if (ProdNameByteLen > ProdNameMaxByteLen)
                    {
                        rStr = "清单的第" + (RowIndex + 1).ToString() + "行的商品名称长度【" + ProdNameByteLen + "个字节】超过" + ProdNameMaxByteLen +
                                "个字节！\r\n请将商品名称控制在" + ProdNameMaxByteLen + "个字符以内！\r\n提示：一个中文字符占2个字节，一个英文字符占1个字节。";
                        // The two buttons are relabelled. Yes keeps the text and marks the cell
                        // red. No cuts the text to the byte limit with cutSubstringByBytes and
                        // clears the error colour.
                        if (MessageBoxEx.Show(this, rStr, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, new string[] { "确定", "自动截取" }) == DialogResult.No)
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Value = Utility.UtilityHeper.cutSubstringByBytes(tmpStr, ProdNameMaxByteLen);
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Style.BackColor = Color.White;
                        }
                        else
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Style.BackColor = Color.Red;
                            CurProdListChkRes.fCurRowProdNameErr = true;
                            CurRowChkRes.fCurRowProdNameErr = true;
                        }
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Style.BackColor = Color.White;
                    }
                }
                else
                {
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Style.BackColor = Color.White;
                }
            }
            // An empty spec is allowed and its colour is left untouched. A filled one gets the
            // same whitespace clean-up and a fixed 36-byte limit, which SkipGoodsInfoLenChkCb does
            // not change.
            tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Value.ToString().Trim();
            if (!String.IsNullOrEmpty(tmpStr))
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Value = tmpStr = Regex.Replace(tmpStr, @"\s", " ");
                if (!SkipGoodsInfoLenChkCb.Checked)
                {
                    ProdNameByteLen = Encoding.GetEncoding("GBK").GetByteCount(tmpStr);
                    if (ProdNameByteLen > 36)
                    {
                        rStr = "清单的第" + (RowIndex + 1).ToString() + "行的商品规格型号长度【" + ProdNameByteLen +
                                                        "个字节】超过36个字节！\r\n请将商品规格型号控制在36个字符以内！\r\n提示：一个中文字符占2个字节，一个英文字符占1个字节。";
                        if (MessageBoxEx.Show(this, rStr, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, new string[] { "确定", "自动截取" }) == DialogResult.No)
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Value = Utility.UtilityHeper.cutSubstringByBytes(tmpStr, 36);
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Style.BackColor = Color.White;
                        }
                        else
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Style.BackColor = Color.Red;
                            // A spec left too long sets its flag only in the shared result, so on
                            // its own it does not stop the automatic split offered further down.
                            CurProdListChkRes.fCurRowProdTypeErr = true;
                        }
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Style.BackColor = Color.White;
                    }
                }
                else
                {
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Style.BackColor = Color.White;
                }
            }
            tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim();
            // On a discount row (negative amount) the quantity is never flagged, whatever it
            // holds.
            if (Amnt < 0.00M)
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Style.BackColor = Color.White;
            }
            else if (String.IsNullOrEmpty(tmpStr))
            {
                // An empty quantity is derived as amount / unit price when both cells parse and
                // the price is not 0.
                Boolean fGetGoodsCnt = false;
                if (!String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim()) && !String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString()))
                {
                    decimal UnitPrice2 = 0.00M, Amnt2 = 0.00M;
                    if (Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out UnitPrice2) && Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out Amnt2) && UnitPrice2 != 0.00M)
                    {
                        // A unit price of 0 leaves the quantity underived.
                        Quantity = Amnt2 / UnitPrice2;
                        // The quotient is cut to at most 16 characters and parsed back, so
                        // Quantity matches the cell text. For example 100 / 3 is written as
                        // "33.3333333333333".
                        int len = Quantity.ToString().Length >= 16 ? 16 : Quantity.ToString().Length;
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value = Quantity.ToString().Substring(0, len);
                        Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim(), out Quantity);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Style.BackColor = Color.White;
                        fGetGoodsCnt = true;
                    }
                }
                // An empty quantity that cannot be derived is left white when AllowProdCntNullCb
                // is checked, and is a quantity error otherwise.
                if (AllowProdCntNullCb.Checked)
                {
                    if (!fGetGoodsCnt)
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Style.BackColor = Color.White;
                    }
                }
                else if (!fGetGoodsCnt)
                {
                    CurProdListChkRes.fCurRowCntErr = true;
                    CurRowChkRes.fCurRowCntErr = true;
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Style.BackColor = Color.Red;
                }
            }
            else if (!isNumberic(tmpStr))
            {
                CurProdListChkRes.fCurRowCntErr = true;
                CurRowChkRes.fCurRowCntErr = true;
                InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Style.BackColor = Color.Red;
            }
            else
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Style.BackColor = Color.White;
            }

            tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim();
            // The unit price follows the same rules as the quantity, with AllowProdPriceNullCb
            // deciding whether an empty, underivable price is acceptable.
            if (Amnt < 0.00M)
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Style.BackColor = Color.White;
            }
            else if (String.IsNullOrEmpty(tmpStr))
            {
                Boolean fGetGoodsPrice = false;
                // A missing unit price is filled the same way, as amount / quantity cut to 16
                // characters. A quantity of 0 leaves the price underived.
                if (!String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim()) && !String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString()))
                {
                    decimal Quantity2 = 0.00M, Amnt2 = 0.00M;
                    if (Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim(), out Quantity2) && Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out Amnt2) && Quantity2 != 0.00M)
                    {
                        UnitPrice = Amnt2 / Quantity2;
                        // The same 16-character cut as the quantity: 100 / 3 gives
                        // "33.3333333333333".
                        int len = UnitPrice.ToString().Length >= 16 ? 16 : UnitPrice.ToString().Length;
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value = UnitPrice.ToString().Substring(0, len);
                        Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out UnitPrice);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Style.BackColor = Color.White;
                        fGetGoodsPrice = true;
                    }
                }
                if (AllowProdPriceNullCb.Checked)
                {
                    if (!fGetGoodsPrice)
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Style.BackColor = Color.White;
                    }
                }
                else if (!fGetGoodsPrice)
                {
                    CurProdListChkRes.fCurRowPriceErr = true;
                    CurRowChkRes.fCurRowPriceErr = true;
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Style.BackColor = Color.Red;
                }
            }
            else if (!isNumberic(tmpStr))
            {
                CurProdListChkRes.fCurRowPriceErr = true;
                CurRowChkRes.fCurRowPriceErr = true;
                InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Style.BackColor = Color.Red;
            }
            else
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Style.BackColor = Color.White;
            }

            // The amount's colour is reset first, so each branch below only has to mark problems.
            InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.White;
            tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim();
            // An empty or non-numeric amount is replaced by unit price × quantity, rounded half
            // away from zero to 2 places. For example 2.5 × 3 gives 7.50. If either cell is empty
            // or fails to parse, the amount is flagged red.
            if (String.IsNullOrEmpty(tmpStr) || !isNumberic(tmpStr))
            {
                Boolean fGetGoodsAmnt = false;
                if (!String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim()) && !String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString()))
                {
                    decimal Quantity2 = 0.00M, UnitPrice2 = 0.00M;
                    if (Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim(), out Quantity2) && Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out UnitPrice2))
                    {
                        Amnt = Decimal.Round(UnitPrice2 * Quantity2, 2, MidpointRounding.AwayFromZero);
                        int len = Amnt.ToString().Length >= 16 ? 16 : Amnt.ToString().Length;
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value = Amnt.ToString().Substring(0, len);
                        Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out Amnt);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.White;
                        fGetGoodsAmnt = true;
                    }
                }
                if (!fGetGoodsAmnt)
                {
                    CurProdListChkRes.fCurRowAmntErr = true;
                    CurRowChkRes.fCurRowAmntErr = true;
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.Red;
                }
            }
            else if (tmpStr.Contains(".") && (tmpStr.Length - tmpStr.IndexOf('.') - 1) > 2)
            {
                // With ProdAmntForce2DecPointCb checked, the amount is rounded to 2 places and
                // written back, so 12.345 becomes 12.35. Otherwise the cell turns orange and a
                // separate decimal flag is set.
                if (ProdAmntForce2DecPointCb.Checked)
                {
                    Amnt = Math.Round(Amnt, 2, MidpointRounding.AwayFromZero);
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value = Amnt.ToString();
                }
                else
                {
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.DarkOrange;
                    CurProdListChkRes.fProdAmntDotCntMore2Bit = true;
                    CurRowChkRes.fProdAmntDotCntMore2Bit = true;
                }
            }
            else if (Amnt == 0.00M)
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.Red;
                rStr = "清单的第" + (RowIndex + 1).ToString() + "行商品金额不能为0！\r\n请修改！！";
                MessageBoxEx.Show(this, rStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CurProdListChkRes.fCurRowAmntErr = true;
                CurRowChkRes.fCurRowAmntErr = true;
                return;
            }
            else if (Amnt > 0)
            {
                if (!String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim()) && !String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim()))
                {
                    Decimal tmpQuantity = 0.00M, tmpUnitPrice = 0.00M;
                    if (Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim(), out tmpQuantity) && Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out tmpUnitPrice))
                    {
                        Decimal tmp3 = Amnt - Math.Round(tmpUnitPrice * tmpQuantity, 2, MidpointRounding.AwayFromZero);
                        if (tmp3 != 0.00M && (tmp3 >= TailDif || tmp3 <= (-1) * TailDif))
                        {
                            // 当前行商品单价乘以数量与商品金额并不相同
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.Red;
                            rStr = "清单的第" + (RowIndex + 1).ToString() + "行商品单价乘以数量不等于商品金额！";
                            MessageBoxEx.Show(this, rStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            CurProdListChkRes.fCurRowAmntErr = true;
                            CurRowChkRes.fCurRowAmntErr = true;
                            // fGoodsCntMultPriceNeqAmnt records the mismatch outside the result
                            // structures; the method then returns without checking tax code,
                            // totals or limit.
                            fGoodsCntMultPriceNeqAmnt = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                if (RowIndex == 0)
                {
                    MessageBoxEx.Show(this, "清单的首行商品金额不能为负数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.Red;
                    CurProdListChkRes.fCurRowAmntErr = true;
                    CurRowChkRes.fCurRowAmntErr = true;
                    return;
                }
                else
                {
                    String tName = InvoProdListPrevDgv.Rows[RowIndex - 1].Cells[1].Value.ToString().Trim();
                    String tSpecType = InvoProdListPrevDgv.Rows[RowIndex - 1].Cells[2].Value.ToString().Trim();
                    String tUnit = InvoProdListPrevDgv.Rows[RowIndex - 1].Cells[3].Value.ToString().Trim();
                    String tQuantity = InvoProdListPrevDgv.Rows[RowIndex - 1].Cells[4].Value.ToString().Trim();
                    String tUnitPrice = InvoProdListPrevDgv.Rows[RowIndex - 1].Cells[5].Value.ToString().Trim();

                    String tName2 = InvoProdListPrevDgv.Rows[RowIndex].Cells[1].Value.ToString().Trim();
                    String tSpecType2 = InvoProdListPrevDgv.Rows[RowIndex].Cells[2].Value.ToString().Trim();
                    String tUnit2 = InvoProdListPrevDgv.Rows[RowIndex].Cells[3].Value.ToString().Trim();
                    String tQuantity2 = InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim();
                    String tUnitPrice2 = InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim();

                    // Only the names decide here; the previous row's spec, unit, quantity and
                    // price are read but not compared.
                    if (tName != tName2)
                    {
                        rStr = "清单的第" + (RowIndex + 1).ToString() + "行的金额为负数，表示当前行为折扣行！\r\n商品折扣必填填写2行，格式如下：\r\n第1行为折扣前的商品价格信息，第2行为折扣的价格信息！\r\n且两行的商品名称必须相同！";
                        MessageBoxEx.Show(this, rStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.Red;
                        CurProdListChkRes.fCurRowAmntErr = true;
                        CurRowChkRes.fCurRowAmntErr = true;
                        return;
                    }
                }
            }

            // 检查商品税收分类编码
            DataTable taxCodeDataTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab");

            if (!String.IsNullOrEmpty(InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Value.ToString().Trim()))
            {
                tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Value.ToString().Trim();
                // A valid code is all digits with no point and 3 to 19 characters long. A code
                // that passes turns white, and only a white code cell reaches the upper-level
                // check further down.
                if (!isNumberic(tmpStr) || tmpStr.Contains(".") || tmpStr.Length < 3 || tmpStr.Length > 19)
                {
                    CurProdListChkRes.fCurRowProdTaxCodeErr = true;
                    CurRowChkRes.fCurRowProdTaxCodeErr = true;
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Style.BackColor = Color.Red;
                }
                else
                {
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Style.BackColor = Color.White;
                    String tmpStr2 = InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Value.ToString().Trim();
                    // A code equal to the default code takes its classification name from
                    // Ssflmc_lb instead of the table.
                    if (tmpStr2.Equals(DefaultProdCode_tb.Text.Trim()))
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Value = Ssflmc_lb.Text;
                    }
                    else
                    {
                        DataRow[] rows = null;
                        try
                        {
                            // Codes are stored as 19 digits, so the entered code is right-padded
                            // with '0': "1090101" is searched as "1090101000000000000". A Select
                            // failure is logged to ErrLogFile and handled as "not found".
                            rows = taxCodeDataTab.Select("spbm='" + tmpStr2.PadRight(19, '0') + "'");
                        }
                        catch (Exception e12)
                        {
                            rows = null;
                            AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   清单格式检查出错，错误信息为：" + e12.Message);
                        }
                        if (rows != null && rows.Length > 0)
                        {
                            // Column 0 receives the third column of the first matching record.
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Value = rows[0][2].ToString();
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Style.BackColor = Color.White;
                        }
                        else
                        {
                            CurProdListChkRes.fCurRowProdTaxCodeErr = true;
                            CurRowChkRes.fCurRowProdTaxCodeErr = true;
                            // "***" in column 0 marks a code with no match in the table.
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Value = "***";
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Style.BackColor = Color.Red;
                        }
                    }
                }
            }
            else
            {
                InvoProdListPrevDgv.Rows[RowIndex].Cells[0].Value = "***";
                CurProdListChkRes.fCurRowProdTaxCodeErr = true;
                CurRowChkRes.fCurRowProdTaxCodeErr = true;
            }

            // Only a code that passed the format check is examined further.
            if (InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Style.BackColor == Color.White)
            {
                String[] lastLevelFlagStrArr = new string[] { "01", "99" };
                String strTmp3 = InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Value == null ? "" : InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Value.ToString().Trim();
                // Codes starting with "10701" are marked sea green and flagged, unless
                // JumpOilCodeTaxTipCb is checked. When it is checked, the code goes on to the
                // upper-level check instead.
                if (strTmp3.StartsWith("10701") && !JumpOilCodeTaxTipCb.Checked)  // 如果为油品类编码则略过编码提示
                {
                    InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Style.BackColor = Color.SeaGreen;
                    fImportXlsProdTaxCodeErr = true;
                    CurProdListChkRes.fProdCodeIsOilTaxCode = true;
                }
                else
                {
                    // A code is treated as an upper-level class when the table holds a child of it
                    // ending in "01" or "99", either directly or after one extra "0". For
                    // "1090101000000000000", trimming the zeros gives "1090101", and the first
                    // query looks for "109010101" and "1090101001", each padded to 19 digits. A
                    // hit marks the cell fuchsia.
                    foreach (String lastLevelFlagStr in lastLevelFlagStrArr)
                    {
                        DataRow[] rows = null;
                        strTmp3 = strTmp3.TrimEnd('0');
                        rows = taxCodeDataTab.Select("spbm='" + (strTmp3 + lastLevelFlagStr).PadRight(19, '0') + "' or spbm='" + (strTmp3 + "0" + lastLevelFlagStr).PadRight(19, '0') + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[8].Style.BackColor = Color.Fuchsia;
                            fImportXlsProdTaxCodeErr = true;
                            CurProdListChkRes.fProdCodeIsUpperLevelClass = true;
                            break;
                        }
                    }
                }
            }

            // The tax rate column drives the totals and the limit check. An empty rate skips both.
            tmpStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Value.ToString().Trim();
            if (!String.IsNullOrEmpty(tmpStr))
            {
                // The three text labels are treated as a rate of 0. Any other text is parsed as a
                // decimal rate such as 0.13, and text that cannot be parsed also gives 0.
                if (!tmpStr.Equals("免税") && !tmpStr.Equals("不征税") && !tmpStr.Equals("普通零税率"))
                {
                    Decimal.TryParse(tmpStr, out TaxAmnt);
                }
                else
                {
                    TaxAmnt = 0.00M;
                }
                // The totals change only when the amount or the rate differs from the values saved
                // in InvoListPrevJeBak and InvoListPrevSlvBak. The row's old share is taken out of
                // the totals and its new share is added.
                if (InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim() != InvoListPrevJeBak || InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Value.ToString().Trim() != InvoListPrevSlvBak)
                {
                    Boolean fAmntChgStatus = false;
                    if (InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim() != InvoListPrevJeBak)
                    {
                        fAmntChgStatus = true;
                    }
                    Decimal PrevAmnt = 0.00M, preAmntTaxNotIncluded = 0.00M, PrevTaxRate = 0.00M;
                    Decimal.TryParse(InvoListPrevJeBak, out PrevAmnt);
                    // An empty previous rate, a text label or an unparsable one counts as a rate
                    // of 0.
                    if (!String.IsNullOrEmpty(InvoListPrevSlvBak) && !InvoListPrevSlvBak.Equals("免税") && !InvoListPrevSlvBak.Equals("不征税") && !InvoListPrevSlvBak.Equals("普通零税率"))
                    {
                        Decimal.TryParse(InvoListPrevSlvBak, out PrevTaxRate);
                    }
                    else
                    {
                        PrevTaxRate = 0.00M;
                    }
                    // The amount is parsed again from the cell, because the steps above may have
                    // rewritten it by derivation or rounding.
                    Decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out Amnt);

                    // With NoTaxImpExcelRb checked, amounts exclude tax and the line tax is
                    // round(amount × rate, 2), so 200 at 0.13 gives 26.00.
                    if (NoTaxImpExcelRb.Checked)
                    {
                        OneLineTaxAmnt = Decimal.Round(Amnt * TaxAmnt, 2, MidpointRounding.AwayFromZero);
                        // A zero total without tax is taken to mean no rows have been counted yet,
                        // so the totals are set to this row alone.
                        if (gTotalImpNoTaxAmnt == 0.00M)
                        {
                            gTotalImpTaxAmnt = OneLineTaxAmnt;
                            gTotalImpNoTaxAmnt = Amnt;
                        }
                        else
                        {
                            // When the amount changed, the old share is computed at the current
                            // rate; when only the rate changed, at the previous rate. For 200
                            // going from 0.06 to 0.13, the tax total rises by 26.00 - 12.00 =
                            // 14.00 and the total without tax is unchanged.
                            if (fAmntChgStatus)
                            {
                                PrevTaxAmnt = Decimal.Round(PrevAmnt * TaxAmnt, 2, MidpointRounding.AwayFromZero);
                                gTotalImpTaxAmnt = gTotalImpTaxAmnt + OneLineTaxAmnt - PrevTaxAmnt;
                                gTotalImpNoTaxAmnt = gTotalImpNoTaxAmnt + Amnt - PrevAmnt;
                            }
                            else
                            {
                                PrevTaxAmnt = Decimal.Round(PrevAmnt * PrevTaxRate, 2, MidpointRounding.AwayFromZero);
                                gTotalImpTaxAmnt = gTotalImpTaxAmnt + OneLineTaxAmnt - PrevTaxAmnt;
                                gTotalImpNoTaxAmnt = gTotalImpNoTaxAmnt + Amnt - PrevAmnt;
                            }
                        }
                        gTotalImpIncTaxAmnt = gTotalImpNoTaxAmnt + gTotalImpTaxAmnt;
                    }
                    else
                    {
                        // When amounts include tax, the amount without tax is amount / (1 + rate).
                        // For example, 113 / 1.13 = 100, giving 13.00 tax. The limit check below
                        // compares the amount without tax.
                        PriceTaxNotIncluded = Amnt / (1.00M + TaxAmnt);
                        OneLineTaxAmnt = Decimal.Round(PriceTaxNotIncluded * TaxAmnt, 2, MidpointRounding.AwayFromZero);

                        // A zero total with tax is taken as the first row: the totals become this
                        // row's amount and tax, and the amount without tax is their difference.
                        if (gTotalImpIncTaxAmnt == 0.00M)  //第1行
                        {
                            gTotalImpTaxAmnt = OneLineTaxAmnt;
                            gTotalImpIncTaxAmnt = Amnt;
                            gTotalImpNoTaxAmnt = gTotalImpIncTaxAmnt - gTotalImpTaxAmnt;
                        }
                        else
                        {
                            AmntTaxIncluded = Decimal.Round(Amnt, 2, MidpointRounding.AwayFromZero);
                            // When the amount changed, the total with tax moves by the plain
                            // difference of amounts. The old tax is recomputed at the current
                            // rate, the tax is written to the "se" cell, and the amount without
                            // tax follows as with-tax minus tax.
                            if (fAmntChgStatus)
                            {
                                gTotalImpIncTaxAmnt = gTotalImpIncTaxAmnt + AmntTaxIncluded - PrevAmnt;
                                InvoProdListPrevDgv.Rows[RowIndex].Cells["se"].Value = OneLineTaxAmnt;
                                PrevTaxAmnt = Decimal.Round(PrevAmnt / (1.00M + TaxAmnt) * TaxAmnt, 2, MidpointRounding.AwayFromZero);
                                gTotalImpTaxAmnt = gTotalImpTaxAmnt + OneLineTaxAmnt - PrevTaxAmnt;
                                gTotalImpNoTaxAmnt = gTotalImpIncTaxAmnt - gTotalImpTaxAmnt;
                            }
                            else
                            {
                                OneLineTaxAmnt = Decimal.Round(Amnt / (1 + TaxAmnt) * TaxAmnt, 2, MidpointRounding.AwayFromZero);
                                InvoProdListPrevDgv.Rows[RowIndex].Cells["se"].Value = OneLineTaxAmnt;
                                // With no saved previous rate, the row is added to the totals as
                                // new rather than replacing an earlier share.
                                if (String.IsNullOrEmpty(InvoListPrevSlvBak))
                                {
                                    gTotalImpIncTaxAmnt = gTotalImpIncTaxAmnt + AmntTaxIncluded;
                                    gTotalImpTaxAmnt = gTotalImpTaxAmnt + OneLineTaxAmnt;
                                    gTotalImpNoTaxAmnt = gTotalImpIncTaxAmnt - gTotalImpTaxAmnt;
                                }
                                else
                                {
                                    // On a rate-only change, both shares use the current amount.
                                    // For 113 going from 0.06 to 0.13, tax goes from 6.40 to 13.00
                                    // (+6.60) and the amount without tax from 106.60 to 100.00
                                    // (-6.60), so the total with tax stays the same.
                                    PrevTaxAmnt = Decimal.Round(Amnt / (1.00M + PrevTaxRate) * PrevTaxRate, 2, MidpointRounding.AwayFromZero);
                                    gTotalImpTaxAmnt = gTotalImpTaxAmnt + OneLineTaxAmnt - PrevTaxAmnt;
                                    PriceTaxNotIncluded = Decimal.Round(PriceTaxNotIncluded, 2, MidpointRounding.AwayFromZero);
                                    preAmntTaxNotIncluded = Decimal.Round(Amnt / (1.00M + PrevTaxRate), 2, MidpointRounding.AwayFromZero);
                                    gTotalImpNoTaxAmnt = gTotalImpNoTaxAmnt + PriceTaxNotIncluded - preAmntTaxNotIncluded;
                                    gTotalImpIncTaxAmnt = gTotalImpNoTaxAmnt + gTotalImpTaxAmnt;
                                }
                            }
                        }
                    }
                    // The totals are shown unformatted here; they are shown with 2 decimals after
                    // a split or when the background check completes.
                    InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString();
                    InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString();
                    InSeHj_tb.Text = gTotalImpTaxAmnt.ToString();
                }

                // The limit check compares the amount without tax and runs whether or not the
                // totals changed. If FpxeValTb does not parse as a number, no limit is applied.
                PriceTaxNotIncluded = NoTaxImpExcelRb.Checked ? Amnt : Amnt / (1.00M + TaxAmnt);
                Decimal singleValInvoLimit = 0.0M;
                if (Decimal.TryParse(FpxeValTb.Text.Trim(), out singleValInvoLimit))
                {
                    if (PriceTaxNotIncluded > singleValInvoLimit) // 当前行超过最大单张发票开票金额
                    {
                        Console.WriteLine("第" + (RowIndex + 1) + "行超限");
                        Boolean fSplitSuss = false;
                        // A split is offered only when this row has none of its own errors; the
                        // user can still decline it.
                        if (!CurRowChkRes.fCurRowProdNameErr && !CurRowChkRes.fCurRowAmntErr && !CurRowChkRes.fCurRowProdTaxCodeErr &&
                            !CurRowChkRes.fCurRowCntErr && !CurRowChkRes.fProdAmntDotCntMore2Bit && !CurRowChkRes.fCurRowPriceErr &&
                            MessageBoxEx.Show(this, "第" + (RowIndex + 1) + "行的商品金额超过单张发票可开具的最大金额！\r\n是否自动执行拆分？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            Int32 NewAddRowCnt = 0;
                            OpTipsLabTssl.Text = "正在拆分" + (RowIndex + 1) + "行项目金额！";
                            OpTipsLabTssl.ForeColor = System.Drawing.SystemColors.ControlText;
                            // iGoodsScale is read from GoogsCntDotCntCb, falling back to 2, but
                            // the split call passes the literal 2.
                            Int32 iGoodsScale = 2;
                            if (!Int32.TryParse(GoogsCntDotCntCb.Text, out iGoodsScale))
                            {
                                iGoodsScale = 2;
                            }
                            try
                            {
                                // When the amount is more than ten times the limit, the split runs
                                // through LoadingHelper.ShowLoading with a wait message; smaller
                                // ones run directly. For example 1,050,000 against a limit of
                                // 100,000 gives 10.5 and shows the wait message.
                                if (PriceTaxNotIncluded / singleValInvoLimit > 10.00M)
                                {
                                    LoadingHelper.ShowLoading("正在拆分第" + (RowIndex + 1) + "行商品金额！\r\n请稍等。。。", delegate (object o)
                                    {
                                        NewAddRowCnt = SplitSingleProdAmnt(ref InvoProdListPrevDgv, ref CurProdListChkRes, RowIndex, 2);
                                    }, null);
                                }
                                else
                                {
                                    NewAddRowCnt = SplitSingleProdAmnt(ref InvoProdListPrevDgv, ref CurProdListChkRes, RowIndex, 2);
                                }
                                // The grid is redrawn and pending window messages are processed
                                // before the result is used.
                                InvoProdListPrevDgv.Update();
                                this.Refresh();
                                Application.DoEvents();
                                Thread.Sleep(20);
                                // Only a split that added rows counts as done. The totals are then
                                // shown with 2 decimals and the amount cell is cleared of its
                                // error colour.
                                if (NewAddRowCnt > 0)
                                {
                                    fSplitSuss = true;
                                    InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString("f2");
                                    InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString("f2");
                                    InSeHj_tb.Text = gTotalImpTaxAmnt.ToString("f2");
                                    InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.White;
                                    MessageBoxEx.Show(this, "自动拆分完毕，新增" + NewAddRowCnt + "行！\r\n请核对！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            catch (Exception e12)
                            {
                                MessageBox.Show("拆分出错\r\n" + e12.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            OpTipsLabTssl.Text = "拆分完毕！";
                            OpTipsLabTssl.ForeColor = System.Drawing.SystemColors.ControlText;
                        }
                        // If the split was not offered, was declined, failed or added no rows, the
                        // row stays yellow and the shared over-limit flag is set.
                        if (!fSplitSuss)
                        {
                            CurProdListChkRes.fCurRowAmntOvInvoLimit = true;
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Style.BackColor = Color.Yellow;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Progress handler for the background list check. If the user is closing the window, it
        /// asks CheckxcelListBgWorker to cancel; otherwise it shows the percentage only when it
        /// does not exceed the bar's Maximum.
        /// </summary>
        public void CheckListProgress2Changed(object sender, ProgressChangedEventArgs e)
        {
            if (!fUserCloseWindform)
            {
                if (e.ProgressPercentage <= ProcSetpTspb.Maximum)
                {
                    ProcSetpTspb.Value = e.ProgressPercentage;
                }
            }
            else
            {
                CheckxcelListBgWorker.CancelAsync();
            }
        }
        /// <summary>
        /// Completion handler for the background list check. It shows the grid again, clears the
        /// row-changed and importing flags, hides and resets the progress bar, re-enables the
        /// import, retry, convert, add and delete buttons, and shows the three totals with 2
        /// decimals.
        /// </summary>
        public void CheckList2Completed(object sender, AsyncCompletedEventArgs e)
        {
            InvoProdListPrevDgv.PerformLayout(); InvoProdListPrevDgv.Visible = true;
            fInvoListRowChg = false;
            fImportingXls = false;
            ProcSetpTspb.Visible = false;
            ProcSetpTspb.Value = 0;

            ImportExcelFileBtn.Enabled = true;
            RetryChkListBtn.Enabled = true;
            Conv2XmlBtn.Enabled = true;
            AddInvoListRowBtn.Enabled = DeleInvoListRowBtn.Enabled = true;

            InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString("f2");
            InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString("f2");
            InSeHj_tb.Text = gTotalImpTaxAmnt.ToString("f2");
            OpTipsLabTssl.Text = "检查完毕！";
            OpTipsLabTssl.ForeColor = System.Drawing.Color.Black;

            statusStrip1.Refresh();
            this.Refresh();
        }
    }
}
