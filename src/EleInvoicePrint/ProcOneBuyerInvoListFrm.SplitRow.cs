/*
 * Splits one goods row of the invoice preview grid into several rows so that no row's
 * tax-exclusive amount exceeds the invoice limit typed in FpxeValTb, and starts a background check
 * of the imported list. SplitSingleProdAmnt reads the quantity, unit price, amount, tax rate and
 * tax of one row of InvoProdListPrevDgv by fixed column. It fills that row with one limit-sized
 * piece and inserts a copy below it holding the rest, repeating until the rest fits, and then
 * adjusts the form-wide tax and amount totals. IncTaxImpExcelRb decides whether amounts are read
 * as tax-inclusive, and AllowSlpitGoodsCntCb decides whether quantities may carry decimals.
 * RetryChkListBtn_Click puts a new BackgroundWorker into CheckxcelListBgWorker, the same field the
 * split loops poll for cancellation, and runs CheckListDoWork on it.
 */
using System.Windows.Forms;
using MyCtrls;
using System.Data;
using System;
using System.Drawing;

/// <summary>
/// 用于显示处理一个购买方的发票清单及其发票列表详细信息
/// </summary>
namespace EleInvoicePrint
{
    /// <summary>
    /// 用于显示处理一个购买方的发票清单及其发票列表详细信息
    /// </summary>
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region 将明细中的源数据平均拆分电子发票可开的额度

        /// <summary>
        /// 用于拆分源数据记录
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="chkRes"></param>
        /// <param name="RowIndex"></param>
        private int SplitSingleProdAmnt(ref DataGridView dgv, ref ProdListChkResStruct chkRes, int RowIndex, int GoodsCntDotBitCnt = 2)
        {
            // Sum of the tax written into every row this call fills; at the end it replaces the
            // source row's original tax, tmpSe, in gTotalImpTaxAmnt.
            decimal NewSplitRowTotalTaxAmnt = 0;
            decimal fpxeBhs, goodsAmntBhs, goodsAmntHs, orgTaxRate, dj_Hs, dj_Bhs;
            fpxeBhs = goodsAmntBhs = goodsAmntHs = orgTaxRate = dj_Hs = dj_Bhs = 0;
            bool IsDjTooBig = false;
            decimal RemainGoodsCnt = 0, tmpSe = 0;
            // Offset from RowIndex of the row currently being filled. It grows by one for each
            // inserted row and is returned, so the caller learns how many rows were added below
            // RowIndex.
            int InserNewRowIndex = 0;

            //计数器，防止单价或者数量过小导致的死循环
            int tooQuickDeadLoopLockCnt = 10000;

            // The limit is the ceiling for each row's tax-exclusive amount, and in tax-inclusive
            // mode it is scaled by 1 + rate before comparing. A non-numeric entry stops the method
            // before any cell changes.
            if (!decimal.TryParse(this.FpxeValTb.Text.Trim(), out fpxeBhs))
            {
                throw new Exception("软件设定的发票限额可能不正确！\r\n发票限额应该为数字格式！");
            }

            // Only index 6 of this array is ever read, in the amount-only branch, and the value it
            // writes there is overwritten on the next pass of that loop.
            String[] gRowData = new String[dgv.Columns.Count];
            Int32 RowCount = dgv.RowCount;
            bool UnNormalRow = false;

            decimal GoodsCntTmp = 0;
            decimal CurRowRemainGoodsAmnt = 0;//当前行剩余总金额
            decimal NewRowGoodsCnt = 0;//新拆分的行的数量

            // Shown when a single unit's price already exceeds the limit and decimal quantities
            // are off, since then not even one unit fits on a row.
            String GoodsPriceTooHighMsgStr = "Excel清单中部分行商品的单价超过发票限额！\r\n" +
                                             "需要将商品数量拆分成小数！\r\n" +
                                             "请进入“软件设定”界面开启“" + AllowSlpitGoodsCntCb.Text + "”的功能";

            UnNormalRow = false;
            IsDjTooBig = false;
            bool fLastRowSpiltErr = false;

            // The rate comes from column 7 of InvoProdListPrevDgv at RowIndex. The four exempt or
            // zero-rate labels count as 0, and any other text must parse as a number. Later
            // arithmetic uses 1 + rate, so the cell is expected to hold a fraction such as 0.13.
            String tmpOrgRateStr = InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Value.ToString().Trim();
            if (tmpOrgRateStr.Equals("免税") || tmpOrgRateStr.Equals("不征税") || tmpOrgRateStr.Equals("出口退税") || tmpOrgRateStr.Equals("普通零税率"))
            {
                orgTaxRate = 0.0M;
            }
            else
            {
                if (!decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[7].Value.ToString().Trim(), out orgTaxRate))
                {
                    // Row numbers in messages are one-based, so RowIndex 0 is reported as row 1.
                    throw new Exception("第" + (RowIndex + 1) + "行的税率格式不正确，请确认！");
                }
            }

            // In tax-inclusive mode, column 6 is taken as read into goodsAmntBhs, and goodsAmntHs
            // is that amount divided by 1 + rate and rounded to cents. For example, 22600 at rate
            // 0.13 gives 20000.
            if (IncTaxImpExcelRb.Checked)
            {
                if (!decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out goodsAmntBhs))
                {
                    throw new Exception("商品金额的格式可能不正确！");
                }
                goodsAmntHs = Math.Round(goodsAmntBhs / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);

                // An empty quantity in column 4 or price in column 5 sends the row to the amount-only split
                // further down, which never reads the quantity or the unit price.
                if (InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim() == "" || InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim() == "")
                {
                    UnNormalRow = true;
                }
                else
                {
                    if (!decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out dj_Hs))
                    {
                        throw new Exception("商品单价的格式可能不正确！");
                    }

                    // The price here includes tax, so the limit is scaled to match. With a limit
                    // of 6000 and a rate of 0.13, any unit price above 6780 counts as too high.
                    if (dj_Hs > fpxeBhs * (1 + orgTaxRate))
                    {
                        if (AllowSlpitGoodsCntCb.Checked)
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
                // In tax-exclusive mode, column 6 goes into goodsAmntHs, and goodsAmntBhs is that
                // amount times 1 + rate, left unrounded.
                if (!decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[6].Value.ToString().Trim(), out goodsAmntHs))
                {
                    throw new Exception("商品金额的格式可能不正确！");
                }
                goodsAmntBhs = goodsAmntHs * (1 + orgTaxRate);

                if (InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim() == "" || InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim() == "")
                {
                    UnNormalRow = true;
                }
                else
                {
                    decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[5].Value.ToString().Trim(), out dj_Bhs);

                    // Here the price is compared with the limit directly, because both exclude
                    // tax.
                    if (dj_Bhs > fpxeBhs)
                    {
                        if (AllowSlpitGoodsCntCb.Checked)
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

            // tmpSe is the source row's tax before splitting: the parsed se cell, or amount times
            // rate rounded to cents when the cell holds no value object. It is subtracted from the
            // running tax total once the split is done.
            if (InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value == null)
            {
                tmpSe = Math.Round(goodsAmntHs * orgTaxRate, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value.ToString().Trim(), out tmpSe);
            }

            // Rows with both a quantity and a price are split by quantity. Rows missing either go
            // to the amount-only loop further down.
            if (!UnNormalRow)
            {
                GoodsCntTmp = 0;
                if (!decimal.TryParse(InvoProdListPrevDgv.Rows[RowIndex].Cells[4].Value.ToString().Trim(), out GoodsCntTmp))
                {
                    throw new Exception("商品数量的格式可能不正确！");
                }

                // RemainGoodsCnt and CurRowRemainGoodsAmnt track what has not yet been placed on a
                // filled row. Each pass subtracts one row's quantity and amount, and the row
                // inserted below receives these remainders.
                RemainGoodsCnt = GoodsCntTmp;

                // The remaining amount stays on the same basis as column 6, inclusive or exclusive
                // of tax according to the import mode.
                if (IncTaxImpExcelRb.Checked)
                {
                    CurRowRemainGoodsAmnt = goodsAmntBhs;
                }
                else
                {
                    CurRowRemainGoodsAmnt = goodsAmntHs;
                }


                // IsDjTooBig is only ever set while AllowSlpitGoodsCntCb is checked, so this
                // choice rests on that checkbox alone: decimal quantities when it is checked,
                // whole quantities otherwise.
                if (IsDjTooBig || AllowSlpitGoodsCntCb.Checked)
                {
                    #region 拆分数量允许为小数情况

                    IsDjTooBig = false;

                    // The loop test always uses the tax-exclusive remainder, so the limit is
                    // compared without tax even in inclusive mode.
                    decimal CurRowRemainNoTaxGoodsAmnt = 0;//当前行剩余不含税总金额
                    if (IncTaxImpExcelRb.Checked)
                    {
                        //当前行剩余不含税总金额
                        CurRowRemainNoTaxGoodsAmnt = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        //当前行剩余不含税总金额
                        CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                    }

                    // Each pass fills the current row with the largest quantity that fits the
                    // limit and inserts a row below with the remainder. The loop stops once the
                    // tax-exclusive remainder is at or under the limit; a row that already fits
                    // never enters the loop.
                    while (CurRowRemainNoTaxGoodsAmnt > fpxeBhs)
                    {
                        //计时器，防止单价或者数量过小导致的死循环
                        if (tooQuickDeadLoopLockCnt-- <= 0)
                        {
                            // The counter starts at 10000 and is tested before it is decremented,
                            // so the 10001st pass throws. This caps the loop when passes make
                            // little or no progress.
                            throw new Exception("数据处理出错，请尝试手工拆分！");
                        }
                        // A cancellation request on the worker ends the split with an exception.
                        // Rows already filled or inserted stay in the grid as they are.
                        if (this.CheckxcelListBgWorker != null && this.CheckxcelListBgWorker.CancellationPending)
                        {
                            throw new Exception("用户取消拆分！");
                        }

                        //添加此句是为了保证窗体刷新，点击中断按钮等
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(3);
                        // The flag is reset on every pass, so only the pass that produces the
                        // final row can report a price mismatch.
                        fLastRowSpiltErr = false;

                        // The piece quantity is the tax-inclusive limit divided by the price. For
                        // a limit of 6000, a rate of 0.13 and a price of 1130, this is 6780 / 1130
                        // = 6.
                        if (IncTaxImpExcelRb.Checked)
                        {
                            //拆分后新的行数量
                            GoodsCntTmp = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero) / dj_Hs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            // Counts the digits after the point in the string form. With no point,
                            // IndexOf returns -1 and the whole length is counted, so an integer
                            // string longer than GoodsCntDotBitCnt digits is also passed to
                            // CutDecimalWithN.
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > GoodsCntDotBitCnt)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, GoodsCntDotBitCnt);
                            }
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();

                            //拆分后新的行数量对应的商品金额
                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Hs, 2, MidpointRounding.AwayFromZero);
                            // The row amount is quantity times price rounded to cents, not the
                            // limit itself, so quantity, price and amount agree on every filled
                            // row; 6 × 1130 = 6780.
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();

                            //拆分后新的行对应的税额
                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt / (1 + orgTaxRate) * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            // Tax is taken back out of the inclusive amount: 6780 / 1.13 × 0.13 =
                            // 780.
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            // The loop test is recomputed on the tax-exclusive remainder: 22600 −
                            // 6780 = 15820, which is 14000 before tax and still above 6000.
                            CurRowRemainNoTaxGoodsAmnt = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // In exclusive mode, the rounded limit is divided by the exclusive
                            // price, and the tax is the piece amount times the rate.
                            GoodsCntTmp = Math.Round(fpxeBhs, 2, MidpointRounding.AwayFromZero) / dj_Bhs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > GoodsCntDotBitCnt)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, GoodsCntDotBitCnt);
                            }
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();

                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();

                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                        }

                        InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Style.BackColor = Color.White;

                        // With 20 units and pieces of 6, the remaining count goes 14, 8 and then 2
                        // over three passes.
                        RemainGoodsCnt -= GoodsCntTmp;

                        // Moving the offset first makes RowIndex + InserNewRowIndex point at the
                        // slot just below the filled row, which is where the remainder row goes.
                        InserNewRowIndex++;

                        try
                        {
                            // Invoke runs the insertion on the thread that owns the form, so the
                            // grid and its bound DataTable change there even when this method is
                            // called from another thread.
                            this.Invoke(new Action(() =>
                            {
                                lock (InvoProdListPrevDgv)
                                {
                                    //这段使用委托的代码可能会有未知异常，经常在DDGItems插入或追加新行的时候出现。2016-08-09
                                    DataTable Ditm2 = InvoProdListPrevDgv.DataSource as DataTable;
                                    lock (Ditm2)
                                    {
                                        DataRow row = Ditm2.NewRow();
                                        // A blank DataRow is inserted into the bound table
                                        // directly below the filled row, and DataSource is then
                                        // set to the same table again.
                                        Ditm2.Rows.InsertAt(row, RowIndex + InserNewRowIndex);
                                        InvoProdListPrevDgv.DataSource = Ditm2;
                                    }

                                    // The new row starts as a copy of the filled row. It then
                                    // receives the remaining quantity and amount, blue text, and
                                    // the column 8 background; after the first pass of the example
                                    // it holds 14 units and 15820.
                                    for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
                                    {
                                        InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[i].Value = InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex - 1].Cells[i].Value;
                                    }
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = RemainGoodsCnt.ToString();
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt.ToString();
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[8].Style.BackColor = InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex - 1].Cells[8].Style.BackColor;

                                    //防止商品剩余金额没有被分割完整，例如发票限额为6000：当剩余未分割金额为不足6000时，除不尽，这时需要强行将第一个分割件整数取到5999.99元，
                                    //然后继续循环分割，取商品剩余总额到50元为止
                                    {
                                        // When the remainder now fits, the inserted row is the
                                        // last piece and the loop will end, so its tax is set and
                                        // its price checked here. In the example this happens
                                        // after three passes, leaving 2 units and 2260, with tax
                                        // 2000 × 0.13 = 260.
                                        if (CurRowRemainNoTaxGoodsAmnt <= fpxeBhs)
                                        {
                                            decimal Tmp_CurRowRemainNoTaxGoodsAmnt = 0;
                                            if (IncTaxImpExcelRb.Checked)
                                            {
                                                //不含税金额 = 含税的金额 / (1+税率)
                                                Tmp_CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt / (1 + orgTaxRate);
                                            }
                                            else
                                            {
                                                //不含税金额 = 含税的金额
                                                Tmp_CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                                            }
                                            // The last row's tax is the unrounded tax-exclusive
                                            // remainder times the rate, rounded to cents.
                                            decimal tmpSplitRowSe = Math.Round(Tmp_CurRowRemainNoTaxGoodsAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                                            decimal SplitRowGoodsAmnt = 0;
                                            decimal sum_amount = 0;
                                            if (IncTaxImpExcelRb.Checked)
                                            {
                                                sum_amount = Math.Round(RemainGoodsCnt * dj_Hs, 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                sum_amount = Math.Round(RemainGoodsCnt * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                                            }
                                            // The gap between the remaining amount and remaining
                                            // quantity × price comes from rounding each earlier
                                            // row to cents. Only a gap larger than TailDif in
                                            // either direction is acted on; in the example 2 ×
                                            // 1130 = 2260 leaves no gap.
                                            SplitRowGoodsAmnt = CurRowRemainGoodsAmnt - sum_amount;
                                            if (SplitRowGoodsAmnt > TailDif || SplitRowGoodsAmnt < (-1) * TailDif)
                                            {
                                                Boolean allowUpPrice = false;
                                                // Without AllowChgProdPriceCb the user is asked.
                                                // Answering No marks the price cell red and flags
                                                // the row instead of changing the price.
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
                                                        InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                        fLastRowSpiltErr = true;
                                                    }
                                                }
                                                // A zero remaining quantity leaves nothing to divide
                                                // by, so the row is marked red and flagged whatever
                                                // the user answered.
                                                if (RemainGoodsCnt == 0)
                                                {
                                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                    fLastRowSpiltErr = true;
                                                }
                                                else if (allowUpPrice | AllowChgProdPriceCb.Checked)
                                                {
                                                    // The new unit price is the leftover amount divided
                                                    // by the leftover quantity, kept to 15 decimals so
                                                    // that quantity × price returns the amount. A zero
                                                    // leftover quantity marks the row as an error instead.
                                                    decimal NewSplitRowDanjia = Math.Round(CurRowRemainGoodsAmnt / RemainGoodsCnt, 15, MidpointRounding.AwayFromZero);
                                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[5].Value = NewSplitRowDanjia.ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }));
                            //这段使用委托的代码可能会有未知异常，经常在DDGItems插入或追加新行的时候出现。2016-08-09

                            if (fLastRowSpiltErr)
                            {
                                // Reports the unresolved gap to the caller through chkRes; this
                                // method only ever sets the flag to true.
                                chkRes.fSplitAmntLastRowAmntExsitDiff = true;
                            }
                        }
                        catch (Exception eLoop)
                        {
                            // The exception goes on to the caller after a console note. Nothing
                            // inserted so far is undone.
                            Console.WriteLine("拆分出错： #region 拆分数量允许为小数情况   ");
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
                    // Same steps as the decimal branch, except that each piece quantity is cut
                    // with zero decimal places, so filled rows hold whole units.
                    if (IncTaxImpExcelRb.Checked)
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
                        if (this.CheckxcelListBgWorker != null && this.CheckxcelListBgWorker.CancellationPending)
                        {
                            throw new Exception("用户取消拆分！");
                        }

                        fLastRowSpiltErr = false;

                        if (IncTaxImpExcelRb.Checked)
                        {
                            //计算 商品单价乘以数量 之间的总价
                            GoodsCntTmp = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero) / dj_Hs;
                            string DGoodsCnt = GoodsCntTmp.ToString();
                            // This test holds for any string form of the quantity. With a point
                            // there are digits after it, and without one IndexOf gives -1 and the
                            // full length counts, so CutDecimalWithN is called on every pass.
                            if ((DGoodsCnt.Length - DGoodsCnt.IndexOf('.') - 1) > 0)
                            {
                                GoodsCntTmp = CutDecimalWithN(GoodsCntTmp, 0);
                            }
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();
                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Hs, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();
                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt / (1 + orgTaxRate) * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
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
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = GoodsCntTmp.ToString();
                            decimal tmpGAmnt = Math.Round(GoodsCntTmp * dj_Bhs, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpGAmnt.ToString();
                            decimal tmpSplitRowSe = Math.Round(tmpGAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                            CurRowRemainGoodsAmnt -= tmpGAmnt;
                            CurRowRemainNoTaxGoodsAmnt = CurRowRemainGoodsAmnt;
                        }

                        InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Style.BackColor = Color.White;

                        RemainGoodsCnt -= GoodsCntTmp;

                        InserNewRowIndex++;

                        try
                        {
                            this.Invoke(new Action(() =>
                            {
                                lock (InvoProdListPrevDgv)
                                {
                                    DataTable Ditm2 = InvoProdListPrevDgv.DataSource as DataTable;
                                    {
                                        DataRow row = Ditm2.NewRow();
                                        Ditm2.Rows.InsertAt(row, RowIndex + InserNewRowIndex);
                                        InvoProdListPrevDgv.DataSource = Ditm2;
                                    }

                                    for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
                                    {
                                        InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[i].Value = InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex - 1].Cells[i].Value;
                                    }
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[4].Value = RemainGoodsCnt.ToString();
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt.ToString();
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[8].Style.BackColor = InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex - 1].Cells[8].Style.BackColor;

                                    //防止商品剩余金额没有被分割完整，例如发票限额为6000：当剩余未分割金额为不足6000时，除不尽，这时需要强行将第一个分割件整数取到5999.99元，
                                    //然后继续循环分割，取商品剩余总额到50元为止
                                    {
                                        // Same final-piece check as in the decimal branch. With
                                        // whole pieces, the last row's count is what is left after
                                        // them, such as 20 − 6 − 6 − 6 = 2.
                                        if (CurRowRemainNoTaxGoodsAmnt <= fpxeBhs)
                                        {
                                            decimal Tmp_CurRowRemainNoTaxGoodsAmnt = 0;
                                            if (IncTaxImpExcelRb.Checked)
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
                                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;

                                            decimal SplitRowGoodsAmnt = 0;
                                            decimal sum_amount = 0;
                                            if (IncTaxImpExcelRb.Checked)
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
                                                        InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                        fLastRowSpiltErr = true;
                                                    }
                                                }
                                                if (RemainGoodsCnt == 0)
                                                {
                                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[5].Style.BackColor = Color.Red;
                                                    fLastRowSpiltErr = true;
                                                }
                                                else if (allowUpPrice | AllowChgProdPriceCb.Checked)
                                                {
                                                    // For example, 2260 left over 3 units gives
                                                    // 753.333333333333333 at 15 places.
                                                    decimal NewSplitRowDanjia = Math.Round(CurRowRemainGoodsAmnt / RemainGoodsCnt, 15, MidpointRounding.AwayFromZero);
                                                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[5].Value = NewSplitRowDanjia.ToString();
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
                // Rows missing a quantity or price are split by amount alone: each pass puts one
                // full limit on the current row and inserts a copy for the rest. In exclusive
                // mode, with a limit of 6000, a rate of 0.06 and an amount of 13000, this gives
                // rows of 6000, 6000 and 1000, with tax 360, 360 and 60, and two inserted rows.
                if (IncTaxImpExcelRb.Checked)
                {
                    CurRowRemainGoodsAmnt = goodsAmntBhs;
                }
                else
                {
                    CurRowRemainGoodsAmnt = goodsAmntHs;
                }

                // The loop has no condition of its own. It exits by the break when the remainder
                // fits, by the pass counter, or by cancellation; an amount that already fits is
                // written back on the first pass with no row inserted.
                while (true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                    //计时器，防止单价或者数量过小导致的死循环
                    if (tooQuickDeadLoopLockCnt-- <= 0)
                    {
                        throw new Exception("数据处理出错，请尝试手工拆分！");
                    }
                    if (this.CheckxcelListBgWorker != null && this.CheckxcelListBgWorker.CancellationPending)
                    {
                        throw new Exception("用户取消拆分！");
                    }

                    if (IncTaxImpExcelRb.Checked)
                    {
                        // In inclusive mode a full piece is the limit times 1 + rate, rounded to
                        // cents, and the remainder is compared against that.
                        tmpNoTaxFix = Math.Round(fpxeBhs * (1 + orgTaxRate), 2, MidpointRounding.AwayFromZero);
                        if (CurRowRemainGoodsAmnt <= tmpNoTaxFix)
                        {
                            // The last piece keeps the exact remaining amount, and its tax is
                            // taken back out of that inclusive amount.
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt;
                            decimal tmpSplitRowSe = Math.Round(CurRowRemainGoodsAmnt / (1 + orgTaxRate) * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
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
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = CurRowRemainGoodsAmnt;
                            decimal tmpSplitRowSe = Math.Round(CurRowRemainGoodsAmnt * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpSplitRowSe;
                            NewSplitRowTotalTaxAmnt += tmpSplitRowSe;
                            break;
                        }
                        else
                        {
                            tmpNoTaxFix = Math.Round(fpxeBhs, 2, MidpointRounding.AwayFromZero);
                        }
                        CurRowRemainGoodsAmnt -= tmpNoTaxFix;
                    }

                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = tmpNoTaxFix.ToString();
                    // A full piece's tax is the limit times the rate, rounded to cents, in both
                    // modes.
                    decimal tmpNelaSplitRowSe = Math.Round(fpxeBhs * orgTaxRate, 2, MidpointRounding.AwayFromZero);
                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells["se"].Value = tmpNelaSplitRowSe;
                    NewSplitRowTotalTaxAmnt += tmpNelaSplitRowSe;
                    InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Style.BackColor = Color.White;

                    try
                    {
                        // The offset moves before insertion, so the new row lands directly below
                        // the row just filled.
                        InserNewRowIndex++;

                        lock (InvoProdListPrevDgv)
                        {
                            DataTable Ditm2 = InvoProdListPrevDgv.DataSource as DataTable;
                            lock (Ditm2)
                            {
                                // Pending changes are accepted before and after the insert, and
                                // BeginLoadData/EndLoadData around it suspend notifications, index
                                // maintenance and constraints while the blank row goes in.
                                Ditm2.AcceptChanges();
                                Ditm2.BeginLoadData();
                                DataRow row = Ditm2.NewRow();
                                Ditm2.Rows.InsertAt(row, RowIndex + InserNewRowIndex);
                                Ditm2.EndLoadData();
                                Ditm2.AcceptChanges();
                                InvoProdListPrevDgv.DataSource = Ditm2;
                            }

                            for (int i = 0; i < InvoProdListPrevDgv.ColumnCount; i++)
                            {
                                InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[i].Value = InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex - 1].Cells[i].Value;
                            }
                            // The next pass always writes column 6 of this row again, with either
                            // a full piece or the final remainder.
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[6].Value = gRowData[6];
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                            InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex].Cells[8].Style.BackColor = InvoProdListPrevDgv.Rows[RowIndex + InserNewRowIndex - 1].Cells[8].Style.BackColor;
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
            // gTotalImpTaxAmnt has just had the source row's old tax swapped for the summed tax of
            // the split rows. The total on the other basis is rederived from it: inclusive mode
            // recomputes the tax-exclusive total, and exclusive mode the tax-inclusive one.
            if (IncTaxImpExcelRb.Checked)
            {
                //总不含税 = 含税的总额 - 税额
                gTotalImpNoTaxAmnt = gTotalImpIncTaxAmnt - gTotalImpTaxAmnt;
            }
            else
            {
                //总含税金额 = 不含税总额 + 税额
                gTotalImpIncTaxAmnt = gTotalImpNoTaxAmnt + gTotalImpTaxAmnt;
            }
            // Returns the number of rows inserted below RowIndex: 3 in the 20-unit example, 0 when
            // the row already fit.
            return InserNewRowIndex;
        }

        #endregion

        #region 重试清单结果

        /// <summary>
        /// 重试清单结果
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发参数集</param>
        private void RetryChkListBtn_Click(object sender, EventArgs e)
        {
            // A grid with no rows or no columns has nothing to check, so the user is warned and no
            // worker starts.
            if (InvoProdListPrevDgv.RowCount == 0 || InvoProdListPrevDgv.ColumnCount == 0)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请先将Excel清单导入助手软件后再进行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Turning this off lets code running on another thread access the form's controls
            // without the cross-thread InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = false;

            //使用异步方法执行数据检查与拆分
            CheckxcelListBgWorker = new System.ComponentModel.BackgroundWorker();

            // A new worker is created on every click and stored in the field that
            // SplitSingleProdAmnt polls for cancellation, so IsBusy is false here and this guard
            // always passes.
            if (!this.CheckxcelListBgWorker.IsBusy)
            {
                // The import, retry, export, add-row and delete-row buttons are disabled so they
                // cannot be used while the check runs.
                ImportExcelFileBtn.Enabled = false;//禁用导入按钮 
                RetryChkListBtn.Enabled = false;//禁用重试按钮
                Conv2XmlBtn.Enabled = false;//导出结果到剪贴板
                AddInvoListRowBtn.Enabled = DeleInvoListRowBtn.Enabled = false;

                //启用进度事件
                //System.ComponentModel.BackgroundWorker设置此属性为能够进度显示
                CheckxcelListBgWorker.WorkerSupportsCancellation = true;
                // Cancellation support must be on for CancelAsync to be accepted, and progress
                // reporting must be on for ReportProgress to work without an
                // InvalidOperationException.
                CheckxcelListBgWorker.WorkerReportsProgress = true;
                //绑定事件处理程序
                CheckxcelListBgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(CheckListDoWork);
                CheckxcelListBgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(CheckListProgressChanged);
                CheckxcelListBgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CheckListCompleted);

                // Starts CheckListDoWork on a thread-pool thread; this click handler returns at
                // once.
                this.CheckxcelListBgWorker.RunWorkerAsync();
            }
        }

        #endregion
    }
}
