/*
 * Handles the end of a cell edit in the product preview grid InvoProdListPrevDgv. It first skips
 * ignored columns and edits that left the row unchanged. It then checks the rate text in column 7
 * and sets the lslbs, sfxsyhzc and yhzclx cells from it. Next it checks the numeric columns 4 to
 * 6, putting backup values back on bad input, and recomputes column 6 from columns 4 and 5, or
 * column 5 from columns 6 and 4. Finally it passes the row to ChkCurChangedRow. The change test
 * only works if DgvRowBak holds the row as it was before the edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Newtonsoft.Json;
using MessageBoxExHelper;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 单元格编辑框失去焦点时进行的相关处理
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="ColIndex"></param>
        private void ProdListCellEndEditHandle(int RowIndex, int ColIndex)
        {
            //根据商品名称匹配系统对应编码
            if ((ColIndex == 1) && GoodsInfoDispLv.Visible)
                return;

            // Columns 0 and 8, and a ColIndex of 255, end the handler here, so they get no
            // validation and no ChkCurChangedRow call.
            if ((ColIndex == 0) || (ColIndex == 8) || (ColIndex == 255))
                return;

            #region 每行物品比较 2018年09月26日
            //增加逻辑:如果手工修改前的数据和修改后的数据一模一样， 则直接返回， 不给予任何提示  2018年09月26日
            if (InvoProdListPrevDgv.Visible)
            {
                // When the grid is hidden the handler returns at once. Otherwise each column of
                // DgvRowBak is compared with the edited row, and if no column differs the handler
                // returns with no prompt or recalculation.
                bool IsMofidy = false;
                Console.WriteLine(DgvRowBak.Cells[6].Value);
                for (int m = 0; m < InvoProdListPrevDgv.ColumnCount; m++)
                {
                    if (DgvRowBak.Cells[m].Value != InvoProdListPrevDgv.Rows[RowIndex].Cells[m].Value)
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
                // Column 7 of the row must hold a value, because ToString is called on it
                // directly.
                string TmpString = InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Value.ToString().Trim();
                if ((TmpString.Contains("免税") == false) &&
                    (TmpString.Contains("不征税") == false) &&
                    (TmpString.Contains("不征收") == false) &&
                    (TmpString.Contains("普通零税率") == false))
                {
                    // Text with none of the four labels must be numeric and lie between 0 and 0.20
                    // inclusive, or the cell turns red. For example 0.13 stays white, while 0.25
                    // or -0.01 turns red. Only a numeric rate clears the three policy cells;
                    // non-numeric text leaves them as they were.
                    if (isNumberic(TmpString) == false)
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        decimal.TryParse(TmpString, out TmpTaxSlv);
                        if ((TmpTaxSlv > (decimal)0.20) || (TmpTaxSlv < (decimal)0.000))
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Style.BackColor = Color.Red;
                        else
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Style.BackColor = Color.White;
                        #region 清空增值税优惠政策字段  2020年10月31号
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["lslbs"].Value = "";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["sfxsyhzc"].Value = "0";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["yhzclx"].Value = "";
                        #endregion
                    }
                }
                else
                {
                    // On the label path TmpTaxSlv stays 0, so the later division uses a divisor of
                    // 1. Only an exact match of a label sets the policy cells. Text that merely
                    // contains a label, or that contains "不征收", falls to the last branch and
                    // clears them.
                    TmpTaxSlv = 0.0M;
                    if (TmpString.Equals("免税"))
                    {
                        //为兼容增值税优惠政策
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["lslbs"].Value = "1";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["sfxsyhzc"].Value = "1";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["yhzclx"].Value = "免税";
                    }
                    else if (TmpString.Equals("不征税"))
                    {
                        //为兼容增值税优惠政策
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["lslbs"].Value = "2";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["sfxsyhzc"].Value = "1";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["yhzclx"].Value = "不征税";
                    }
                    else if (TmpString.Equals("普通零税率"))
                    {
                        //为兼容增值税优惠政策
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["lslbs"].Value = "3";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["sfxsyhzc"].Value = "0";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["yhzclx"].Value = "";
                    }
                    else
                    {
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["lslbs"].Value = "";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["sfxsyhzc"].Value = "0";
                        InvoProdListPrevDgv.Rows[RowIndex].Cells["yhzclx"].Value = "";
                    }
                }

                //增加相关计算逻辑:第5、6列内容发生变化时也作相应处理   2017年4月26日
                decimal jshje = (decimal)0.0;
                decimal jshje2 = (decimal)0.0;
                decimal dj = (decimal)0.0;
                // An edit in columns 4 to 6 must parse as a nonzero number; column 7 edits skip
                // this check. A zero or non-numeric value in column 4 or 5 is accepted only when
                // AllowProdCntNullCb or AllowProdPriceNullCb is checked. In that case the cell is
                // whitened and the handler returns before any recalculation.
                if (ColIndex != 7)
                {
                    TmpString = InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Value.ToString().Trim();
                    bool IsNum = isNumberic(TmpString);
                    if (IsNum)
                        decimal.TryParse(TmpString, out dj);
                    if ((IsNum == false) || (dj == 0.0M))
                    {
                        if (AllowProdCntNullCb.Checked && (ColIndex == 4))
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.White;
                            return;
                        }
                        if (AllowProdPriceNullCb.Checked && (ColIndex == 5))
                        {
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.White;
                            return;
                        }

                        // Str22 names the field in the message and defaults to the column 4
                        // wording.
                        string Str22 = "数量";
                        if (ColIndex == 5)
                            Str22 = "单价";
                        else if (ColIndex == 6)
                            Str22 = "金额";
                        InvoProdListPrevDgv.ClearSelection();
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.Red;
                        MessageBoxEx.Show(this, "第" + (RowIndex + 1).ToString() + "行商品的“" + Str22 + "”填写错误！\r\n请确认！", "手工修改提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Style.BackColor = Color.White;
                        // The value saved before the edit goes back into the cell:
                        // InvoListPrevSlBak for column 4, InvoListPrevDjBak for column 5,
                        // InvoListPrevJeBak for column 6. The handler then returns without calling
                        // ChkCurChangedRow.
                        if (ColIndex == 4)
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Value = InvoListPrevSlBak;
                        else if (ColIndex == 5)
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Value = InvoListPrevDjBak;
                        else if (ColIndex == 6)
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[ColIndex].Value = InvoListPrevJeBak;
                        else
                        {
                            if (InvoProdListPrevDgv.Columns[ColIndex].Name == "se")
                                InvoProdListPrevDgv.Rows[RowIndex].Cells["se"].Value = InvoListPrevTaxAmntBak;
                        }
                        return;
                    }
                }

                // Column 6 becomes column 4 times column 5, rounded to 2 places away from zero and
                // stored as a decimal. For example, 3 × 1.005 = 3.015 becomes 3.02. If either cell
                // fails to parse, column 6 is left as it was.
                if ((ColIndex == 4) || (ColIndex == 5))
                {
                    TmpString = InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim();
                    if (decimal.TryParse(TmpString, out jshje))
                    {
                        TmpString = InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim();
                        if (decimal.TryParse(TmpString, out dj))
                        {
                            jshje = decimal.Round(jshje * dj, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value = jshje;
                        }
                    }
                }
                else if (ColIndex == 6)
                {
                    // A nonzero column 4 guards the division. Column 6 is rounded to 2 places and
                    // written back as a string, and column 5 becomes column 6 divided by column 4
                    // to 15 places. For example, 10.00 / 3 = 3.333333333333333.
                    TmpString = InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim();
                    if (decimal.TryParse(TmpString, out jshje) && (jshje != decimal.Zero))
                    {
                        TmpString = InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim();
                        decimal.TryParse(TmpString, out jshje2);
                        jshje2 = decimal.Round(jshje2, 2, MidpointRounding.AwayFromZero);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value = jshje2.ToString();

                        dj = decimal.Round(jshje2 / jshje, 15, MidpointRounding.AwayFromZero);
                        InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value = dj;
                    }
                }

                //增加逻辑  2020年11月13号
                decimal TmpVal22 = (decimal)0.0;
                // With NoTaxImpExcelRb checked, TmpVal22 is the column 6 amount rounded to 2
                // places. Otherwise it is that amount divided by 1 plus the numeric rate. For
                // example, 113 at 0.13 gives 100.00, and a label rate keeps 113.
                if (NoTaxImpExcelRb.Checked)
                {
                    if (decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out TmpVal22))
                        TmpVal22 = decimal.Round(TmpVal22, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out TmpVal22);
                    TmpVal22 = decimal.Round(TmpVal22 / ((decimal)1.00 + TmpTaxSlv), 2, MidpointRounding.AwayFromZero);
                }
            }

            //重新计算
            ChkCurChangedRow(RowIndex, ColIndex); //2018年1月18日
            // This line is reached for changed cells outside columns 4 to 7, with column 1 only
            // while GoodsInfoDispLv is hidden, and for edits in 4 to 7 that passed the checks.
            // Focus returns to the grid after ChkCurChangedRow has handled the row.
            InvoProdListPrevDgv.Focus();
        }
    }
}
