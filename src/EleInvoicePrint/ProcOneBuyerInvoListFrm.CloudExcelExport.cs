/*
 * Turns the rows of the InvoProdListPrevDgv grid into one or more .xls workbooks in a folder the
 * user picks, one grid row (or item plus its discount row) per sheet row. Both methods walk the
 * grid in order and start a new workbook whenever the running pre-tax total would pass the
 * FpxeValTb limit or the row cap is reached. Each finished workbook is saved with its own totals
 * in the file name. Both methods share the same paging, totals and discount pairing and differ
 * only in how columns 13, 16 and 17 are encoded. All paging state is held in locals, and form
 * controls are read as the rows are written.
 */
using System;
using System.Windows.Forms;
using ExcelHelper;
using NPOI.SS.UserModel;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Numeric-code variant: column 13 gets a text label for tax-inclusive or exclusive, column
        /// 16 gets "1"/"0", and column 17 gets the zero-based index of a matching lsvbs_cb item.
        /// </summary>
        private void ExportBwCloudHelperExcelInvoDataNew()
        {
            // i is the grid row where the next pass of the do loop resumes, pageno counts the
            // files written, and tips_seq counts the grid rows consumed, discount rows included;
            // tips_seq drives both the progress bar and the loop's exit test.
            int i = 0;
            int pageno = 0;
            int tips_seq = 0;
            // These start at zero with scale one (0.0); noTaxFpTol and incTaxFpTol are per-file
            // totals that end up in each file name.
            decimal spj = new decimal(0, 0, 0, false, 1);
            decimal se = new decimal(0, 0, 0, false, 1);
            decimal hsTaxBrfFp = new decimal(0, 0, 0, false, 1);
            decimal noTaxFpTol = new decimal(0, 0, 0, false, 1);
            decimal incTaxFpTol = new decimal(0, 0, 0, false, 1);
            decimal pageHsTaxMax = new decimal(0, 0, 0, false, 1);
            // If the text does not parse, pageHsTaxMax stays 0, so once a file holds a row any
            // positive amount starts a new file, giving one row per file.
            decimal.TryParse(FpxeValTb.Text.Trim(), out pageHsTaxMax);
            // An empty folder path returns before the progress bar is shown or any workbook is
            // created.
            string dir_path = SelInvoFileSavePath(InvoFileSavePath_tb.Text.Trim());
            if (dir_path.Trim().Length == 0)
            {
                return;
            }
            string spmc_output = gfmc_output_cb.Text.Trim();
            if (spmc_output.Length == 0)
            {
                spmc_output = "发票文件";
            }
            // The maximum equals RowCount because tips_seq reaches exactly RowCount when every
            // row, discount rows included, has been consumed.
            ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount;
            ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Visible = true;
            ExcelHelp excelHelper;
            ICellStyle cStyle;
            // Creating the helper and its style is the first point that can fail; the error is
            // shown and the method returns before any file exists.
            try
            {
                excelHelper = new ExcelHelp();
                cStyle = ExcelHelp.obook.CreateCellStyle();
            }
            catch (Exception e2)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, e2.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Per-row amount and tax, parsed again from the grid only for the file totals.
            decimal row_se = 0;
            decimal row_je = 0;
            bool b_se_out = false;
            // Each pass builds one workbook: a header, then rows from i onward until a split or
            // the end of the grid. A split exports and breaks out, the condition then holds, and
            // the next pass starts a fresh sheet. With an empty grid the inner loop never runs, 0
            // equals 0, and a header-only file is written.
            do
            {
                // Row 0 is the header, with columns 0 through 19.
                excelHelper.SetValue(0, 0, "序号", cStyle);
                excelHelper.SetCollumWdith(0, 14);
                excelHelper.SetValue(0, 1, "货物或应税劳务、服务名称(*)", cStyle);
                excelHelper.SetCollumWdith(1, 14);
                excelHelper.SetValue(0, 2, "计量单位", cStyle);
                excelHelper.SetCollumWdith(2, 12);
                excelHelper.SetValue(0, 3, "规格型号", cStyle);
                excelHelper.SetCollumWdith(3, 12);
                excelHelper.SetValue(0, 4, "数量", cStyle);
                excelHelper.SetCollumWdith(4, 12);
                excelHelper.SetValue(0, 5, "金额(*)", cStyle);
                excelHelper.SetCollumWdith(5, 12);
                excelHelper.SetValue(0, 6, "税率(*)", cStyle);
                excelHelper.SetCollumWdith(6, 12);
                excelHelper.SetValue(0, 7, "商品税目", cStyle);
                excelHelper.SetCollumWdith(7, 16);
                excelHelper.SetValue(0, 8, "折扣税额", cStyle);
                excelHelper.SetCollumWdith(8, 16);
                excelHelper.SetValue(0, 9, "税额", cStyle);
                excelHelper.SetCollumWdith(9, 18);
                excelHelper.SetValue(0, 10, "折扣金额", cStyle);
                excelHelper.SetCollumWdith(10, 14);
                excelHelper.SetValue(0, 11, "折扣率", cStyle);
                excelHelper.SetCollumWdith(11, 14);
                excelHelper.SetValue(0, 12, "单价", cStyle);
                excelHelper.SetCollumWdith(12, 12);
                excelHelper.SetValue(0, 13, "含税标志", cStyle);
                excelHelper.SetCollumWdith(12, 13);
                excelHelper.SetValue(0, 14, "税收分类编码版本号", cStyle);
                excelHelper.SetCollumWdith(12, 14);
                excelHelper.SetValue(0, 15, "税收分类编码", cStyle);
                excelHelper.SetCollumWdith(12, 17);
                excelHelper.SetValue(0, 16, "使用优惠政策标识(*)", cStyle);
                excelHelper.SetCollumWdith(12, 16);
                excelHelper.SetValue(0, 17, "零税率标识(*)", cStyle);
                excelHelper.SetCollumWdith(12, 15);
                excelHelper.SetValue(0, 18, "优惠政策说明", cStyle);
                excelHelper.SetCollumWdith(12, 14);
                excelHelper.SetValue(0, 19, "中外合作油气田标识", cStyle);
                excelHelper.SetCollumWdith(12, 16);
                // Hides every column from 7 to 19 except 9 (tax) and 12 (unit price), so those two
                // stay visible beside columns 0 to 6.
                for (int col = 7; col <= 19; col++)
                {
                    switch (col)
                    {
                        case 9:
                            break;
                        case 12:
                            break;
                        default:
                            excelHelper.SetCollumHideen(col);
                            break;
                    }
                }
                // Declared inside the do so every new workbook starts with zero counters, a zero
                // pre-tax sum and no pending discount.
                decimal page_hstax_tol = new decimal(0, 0, 0, false, 1);
                decimal next_hstax = new decimal(0, 0, 0, false, 1);
                bool b_need_next_hstax = false;
                bool b_exists_discont_flag = false;
                int row_1page = 0;
                int rows_page = 0;
                // The row cap is 100 when zzs_dzfp is checked and EleListCanOv2kCb is not;
                // otherwise it is 2000.
                int onepage_max_rows = 2000;
                if (zzs_dzfp.Checked && !EleListCanOv2kCb.Checked)
                {
                    onepage_max_rows = 100;
                }
                // j starts at i, the row that triggered the previous split, so that row becomes
                // the first row of the new file.
                for (int j = i; j < InvoProdListPrevDgv.RowCount; j++)
                {
                    // The rate from cell 7 is used as a fraction, since the pre-tax amount divides
                    // by 1 + rate.
                    decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[7].Value.ToString().Trim(), out spj);
                    // Pre-tax amount of this row. In no-tax mode it is cell 6 as it stands;
                    // otherwise cell 6 is divided by 1 + rate and rounded to two places away from
                    // zero. For example, 113 at 0.13 gives 100.00.
                    if (NoTaxImpExcelRb.Checked)
                    {
                        decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), out hsTaxBrfFp);
                    }
                    else
                    {
                        decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), out se);
                        hsTaxBrfFp = decimal.Round(se / (decimal.One + spj), 2, MidpointRounding.AwayFromZero);
                    }
                    // The last grid row has no row after it, so it skips this look-ahead and is
                    // treated as a plain item.
                    if (j < InvoProdListPrevDgv.RowCount - 1)
                    {
                        // A following row whose cell 6 text contains "-" is taken as this row's
                        // discount, and the two are written as one sheet row. next_hstax is that
                        // cell as parsed, not divided by 1 + rate. For example, with 900 already
                        // in the file, an item of 150, a discount of -60 and a limit of 1000, the
                        // sum is 990, so the pair stays in this file.
                        if (InvoProdListPrevDgv.Rows[j + 1].Cells[6].Value.ToString().Contains("-"))
                        {
                            b_exists_discont_flag = true;
                            decimal.TryParse(InvoProdListPrevDgv.Rows[j + 1].Cells[6].Value.ToString().Trim(), out next_hstax);
                            if (page_hstax_tol + hsTaxBrfFp + next_hstax > pageHsTaxMax)
                            {
                                b_need_next_hstax = true;
                            }
                            else if (rows_page >= onepage_max_rows - 1)
                            {
                                b_need_next_hstax = true;
                            }
                        }
                        else
                        {
                            b_exists_discont_flag = false;
                        }
                    }
                    // Once the file holds a row, start a new file when the discount pair would
                    // overflow, when a plain item would push the pre-tax total past pageHsTaxMax,
                    // or when the file already holds onepage_max_rows rows.
                    if (rows_page > 0 && (b_need_next_hstax || (!b_exists_discont_flag && page_hstax_tol + hsTaxBrfFp > pageHsTaxMax) || rows_page >= onepage_max_rows))
                    {
                        // The requirement that rows_page > 0 means every file gets at least one
                        // row, so a single item over the limit is still written and the loop moves
                        // on. The current row is not consumed (tips_seq is unchanged), so the next
                        // pass restarts at it.
                        i = j;
                        // Incremented before naming, so the first file is numbered 001.
                        pageno++;
                        try
                        {
                            // Name is the base name, the time as yyMMddHHmm, the page number
                            // padded to three digits (2 becomes "002") and this file's two totals
                            // to two decimals. Files written within the same minute differ only in
                            // page number and totals.
                            string output_file_name = spmc_output + "_" + DateTime.Now.ToString("yyMMddHHmm") + "第" + pageno.ToString().PadLeft(3, '0') + "页(未税总额" + noTaxFpTol.ToString("0.00") + "元&含税总额" + incTaxFpTol.ToString("0.00") + "元).xls";
                            if (excelHelper.ExportToExcel(dir_path + "\\" + output_file_name))
                            {
                                Console.WriteLine("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        catch (Exception e3)
                        {
                            // A failed intermediate export is shown to the user and stops the
                            // export.
                            MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件生成失败！\r\n" + e3.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        // A fresh helper and style are created for the next file, and the totals
                        // are reset so each file name carries only its own rows. The break leaves
                        // the for loop, and the do condition sends control back to build the next
                        // header.
                        excelHelper = new ExcelHelp();
                        cStyle = ExcelHelp.obook.CreateCellStyle();
                        incTaxFpTol = new decimal(0, 0, 0, false, 1);
                        noTaxFpTol = new decimal(0, 0, 0, false, 1);
                        page_hstax_tol = new decimal(0, 0, 0, false, 1);
                        break;
                    }

                    // Passing the split test clears the pending flag. The item's pre-tax amount,
                    // plus its discount when paired, goes into the sum that the next rows are
                    // tested against.
                    b_need_next_hstax = false;
                    page_hstax_tol += hsTaxBrfFp;
                    if (b_exists_discont_flag)
                    {
                        page_hstax_tol += next_hstax;
                    }
                    // rows_page and row_1page both count sheet rows in this file. row_1page is
                    // also the sheet row index, with the header at 0, and the sequence number in
                    // column 0.
                    rows_page++;
                    tips_seq++;
                    ProcSetpTspb.Value = tips_seq;
                    row_1page++;
                    // Grid cells 1, 3, 2, 4 and 6 fill sheet columns 1 to 5; cells 2 and 3 are
                    // swapped between the grid and the sheet.
                    excelHelper.SetValue(row_1page, 0, row_1page.ToString(), cStyle);
                    excelHelper.SetValue(row_1page, 1, InvoProdListPrevDgv.Rows[j].Cells[1].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 2, InvoProdListPrevDgv.Rows[j].Cells[3].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 3, InvoProdListPrevDgv.Rows[j].Cells[2].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 4, InvoProdListPrevDgv.Rows[j].Cells[4].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 5, InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), cStyle);
                    // The parsed rate goes into column 6, and the tax from the cell named "se"
                    // goes into column 9.
                    excelHelper.SetValue(row_1page, 6, spj, cStyle);
                    excelHelper.SetValue(row_1page, 7, "", cStyle);
                    excelHelper.SetValue(row_1page, 9, InvoProdListPrevDgv.Rows[j].Cells["se"].Value.ToString().Trim(), cStyle);
                    // Totals come from cell 6 and "se". In tax-inclusive mode, 113 and 13 add 113
                    // to the inclusive total and 100 to the exclusive total; in no-tax mode, 100
                    // and 13 add 100 and 113. A paired discount row's values are not added.
                    bool b_todec1 = decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), out row_je);
                    b_se_out = decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells["se"].Value.ToString().Trim(), out row_se);
                    if (b_todec1 && b_se_out)
                    {
                        if (IncTaxImpExcelRb.Checked)
                        {
                            incTaxFpTol += row_je;
                            noTaxFpTol += row_je - row_se;
                        }
                        else
                        {
                            noTaxFpTol += row_je;
                            incTaxFpTol += row_je + row_se;
                        }
                    }
                    else
                    {
                        // An amount or tax that does not parse stops the export; the workbook
                        // being built is not written, files already saved stay on disk, and
                        // fInvoFileExportOk is not set.
                        MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件生成出错！\r\n请重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    excelHelper.SetCollumWdith(11, 14);
                    // Unit price from cell 5. Column 13 says whether amounts include tax,
                    // following IncTaxImpExcelRb for every row.
                    excelHelper.SetValue(row_1page, 12, InvoProdListPrevDgv.Rows[j].Cells[5].Value.ToString().Trim(), cStyle);
                    if (IncTaxImpExcelRb.Checked)
                    {
                        excelHelper.SetValue(row_1page, 13, "含税", cStyle);
                    }
                    else
                    {
                        excelHelper.SetValue(row_1page, 13, "不含税", cStyle);
                    }
                    excelHelper.SetCollumWdith(12, 13);
                    // Version taken from BmbbhTb, the same for every row.
                    excelHelper.SetValue(row_1page, 14, BmbbhTb.Text.Trim(), cStyle);
                    // The tax code is padded on the right with '0' to 19 characters, so "1010101"
                    // gains twelve zeros; longer codes stay as they are.
                    string dead_sid = InvoProdListPrevDgv.Rows[j].Cells[8].Value.ToString().Trim();
                    dead_sid = dead_sid.PadRight(19, '0');
                    excelHelper.SetValue(row_1page, 15, dead_sid, cStyle);
                    // For a pair, the discount row's cell 6 and "se" go into columns 10 and 8 of
                    // the item's row; column 11 is left blank in both cases.
                    if (b_exists_discont_flag)
                    {
                        excelHelper.SetValue(row_1page, 10, InvoProdListPrevDgv.Rows[j + 1].Cells[6].Value.ToString().Trim(), cStyle);
                        excelHelper.SetValue(row_1page, 8, InvoProdListPrevDgv.Rows[j + 1].Cells["se"].Value.ToString().Trim(), cStyle);
                        excelHelper.SetValue(row_1page, 11, "", cStyle);
                    }
                    else
                    {
                        excelHelper.SetValue(row_1page, 10, "", cStyle);
                        excelHelper.SetValue(row_1page, 8, "", cStyle);
                        excelHelper.SetValue(row_1page, 11, "", cStyle);
                    }
                    // With the default type selected and lite mode off, columns 16 to 18 are
                    // translated from cells 10, 11 and 12; otherwise they are copied from the
                    // named cells.
                    if (SelDefaultExcelType.Checked && !fLiteModeExcelFile)
                    {
                        // "是" gives "1"; empty, "否" and any other text give "0".
                        string preftreat_flag = InvoProdListPrevDgv.Rows[j].Cells[10].Value.ToString().Trim();
                        if (preftreat_flag.Equals(string.Empty))
                        {
                            excelHelper.SetValue(row_1page, 16, "0", cStyle);
                        }
                        else if (preftreat_flag.Equals("是"))
                        {
                            excelHelper.SetValue(row_1page, 16, "1", cStyle);
                        }
                        else if (preftreat_flag.Equals("否"))
                        {
                            excelHelper.SetValue(row_1page, 16, "0", cStyle);
                        }
                        else
                        {
                            excelHelper.SetValue(row_1page, 16, "0", cStyle);
                        }

                        // Column 17 is the zero-based position of the first lsvbs_cb item whose
                        // trimmed text equals the cell; a match on the third item writes "2". An
                        // empty cell writes "0", and no match leaves column 17 unset.
                        preftreat_flag = InvoProdListPrevDgv.Rows[j].Cells[11].Value.ToString().Trim();
                        if (preftreat_flag.Equals(string.Empty))
                        {
                            excelHelper.SetValue(row_1page, 17, "0", cStyle);
                        }
                        else
                        {
                            int ll_1 = 0;
                            foreach (object itm in lsvbs_cb.Items)
                            {
                                ll_1++;
                                string lsvbs_tmp = itm.ToString().Trim();
                                if (lsvbs_tmp.Equals(preftreat_flag) && lsvbs_tmp.Length > 0)
                                {
                                    excelHelper.SetValue(row_1page, 17, (ll_1 - 1).ToString(), cStyle);
                                    break;
                                }
                            }
                        }
                        excelHelper.SetValue(row_1page, 18, InvoProdListPrevDgv.Rows[j].Cells[12].Value.ToString().Trim(), cStyle);
                    }
                    else
                    {
                        excelHelper.SetValue(row_1page, 16, InvoProdListPrevDgv.Rows[j].Cells["sfxsyhzc"].Value.ToString().Trim(), cStyle);
                        excelHelper.SetValue(row_1page, 17, InvoProdListPrevDgv.Rows[j].Cells["lslbs"].Value.ToString().Trim(), cStyle);
                        excelHelper.SetValue(row_1page, 18, InvoProdListPrevDgv.Rows[j].Cells["yhzclx"].Value.ToString().Trim(), cStyle);
                    }
                    // Column 19 is always "0".
                    excelHelper.SetValue(row_1page, 19, "0", cStyle);
                    // For a pair, this j++ plus the loop's own j++ skips the discount row, and
                    // tips_seq counts it so the do loop's exit test reaches RowCount.
                    if (b_exists_discont_flag)
                    {
                        j++;
                        tips_seq++;
                        b_exists_discont_flag = false;
                    }
                }
            }
            while (tips_seq != InvoProdListPrevDgv.RowCount);
            // The last workbook, holding the rows since the last split, is exported after the do
            // loop ends, with the next page number.
            pageno++;
            try
            {
                string output_file_name = spmc_output + "_" + DateTime.Now.ToString("yyMMddHHmm") + "第" + pageno.ToString().PadLeft(3, '0') + "页(未税总额" + noTaxFpTol.ToString("0.00") + "元&含税总额" + incTaxFpTol.ToString("0.00") + "元).xls";
                if (excelHelper.ExportToExcel(dir_path + "\\" + output_file_name))
                {
                    Console.WriteLine("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e4)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件生成失败！\r\n" + e4.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Set only once the final file is written; the message reports pageno as the file
            // count.
            fInvoFileExportOk = true;
            MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件已生成！\r\n共" + pageno.ToString() + "份文件\r\n本软件仅提供数据格式转换功能，导入开票软件后请注意核对发票所有内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ProcSetpTspb.Visible = false;
        }

        /// <summary>
        /// Same paging, splitting, discount pairing and totals as
        /// ExportBwCloudHelperExcelInvoDataNew. Only the column 13 header and the values in columns
        /// 13, 16 and 17 differ.
        /// </summary>
        private void ExportBwCloudExcelInvoData()
        {
            int i = 0;
            int pageno = 0;
            int tips_seq = 0;
            decimal spj = new decimal(0, 0, 0, false, 1);
            decimal se = new decimal(0, 0, 0, false, 1);
            decimal hsTaxBrfFp = new decimal(0, 0, 0, false, 1);
            decimal noTaxFpTol = new decimal(0, 0, 0, false, 1);
            decimal incTaxFpTol = new decimal(0, 0, 0, false, 1);
            decimal pageHsTaxMax = new decimal(0, 0, 0, false, 1);
            // As in the other method, an unparsable limit leaves 0 and yields one row per file.
            decimal.TryParse(FpxeValTb.Text.Trim(), out pageHsTaxMax);
            string dir_path = SelInvoFileSavePath(InvoFileSavePath_tb.Text.Trim());
            if (dir_path.Trim().Length == 0)
            {
                return;
            }
            string spmc_output = gfmc_output_cb.Text.Trim();
            if (spmc_output.Length == 0)
            {
                spmc_output = "发票文件";
            }
            ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount;
            ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Visible = true;
            ExcelHelp excelHelper;
            ICellStyle cStyle;
            try
            {
                excelHelper = new ExcelHelp();
                cStyle = ExcelHelp.obook.CreateCellStyle();
            }
            catch (Exception e2)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, e2.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            decimal row_se = 0;
            decimal row_je = 0;
            bool b_se_out = false;
            // Each pass writes one workbook's header and rows; a split exports, resets and
            // restarts at the triggering row, and the pass loop ends when tips_seq reaches
            // RowCount.
            do
            {
                excelHelper.SetValue(0, 0, "序号", cStyle);
                excelHelper.SetCollumWdith(0, 14);
                excelHelper.SetValue(0, 1, "货物或应税劳务、服务名称(*)", cStyle);
                excelHelper.SetCollumWdith(1, 14);
                excelHelper.SetValue(0, 2, "计量单位", cStyle);
                excelHelper.SetCollumWdith(2, 12);
                excelHelper.SetValue(0, 3, "规格型号", cStyle);
                excelHelper.SetCollumWdith(3, 12);
                excelHelper.SetValue(0, 4, "数量", cStyle);
                excelHelper.SetCollumWdith(4, 12);
                excelHelper.SetValue(0, 5, "金额(*)", cStyle);
                excelHelper.SetCollumWdith(5, 12);
                excelHelper.SetValue(0, 6, "税率(*)", cStyle);
                excelHelper.SetCollumWdith(6, 12);
                excelHelper.SetValue(0, 7, "商品税目", cStyle);
                excelHelper.SetCollumWdith(7, 16);
                excelHelper.SetValue(0, 8, "折扣税额", cStyle);
                excelHelper.SetCollumWdith(8, 16);
                excelHelper.SetValue(0, 9, "税额", cStyle);
                excelHelper.SetCollumWdith(9, 18);
                excelHelper.SetValue(0, 10, "折扣金额", cStyle);
                excelHelper.SetCollumWdith(10, 14);
                excelHelper.SetValue(0, 11, "折扣率", cStyle);
                excelHelper.SetCollumWdith(11, 14);
                excelHelper.SetValue(0, 12, "单价", cStyle);
                excelHelper.SetCollumWdith(12, 12);
                // This variant's column 13 header differs from the other method's.
                excelHelper.SetValue(0, 13, "价格方式", cStyle);
                excelHelper.SetCollumWdith(12, 13);
                excelHelper.SetValue(0, 14, "税收分类编码版本号", cStyle);
                excelHelper.SetCollumWdith(12, 14);
                excelHelper.SetValue(0, 15, "税收分类编码", cStyle);
                excelHelper.SetCollumWdith(12, 17);
                excelHelper.SetValue(0, 16, "使用优惠政策标识(*)", cStyle);
                excelHelper.SetCollumWdith(12, 16);
                excelHelper.SetValue(0, 17, "零税率标识(*)", cStyle);
                excelHelper.SetCollumWdith(12, 15);
                excelHelper.SetValue(0, 18, "优惠政策说明", cStyle);
                excelHelper.SetCollumWdith(12, 14);
                excelHelper.SetValue(0, 19, "中外合作油气田标识", cStyle);
                excelHelper.SetCollumWdith(12, 16);
                for (int col = 7; col <= 19; col++)
                {
                    switch (col)
                    {
                        case 9:
                            break;
                        case 12:
                            break;
                        default:
                            excelHelper.SetCollumHideen(col);
                            break;
                    }
                }
                decimal page_hstax_tol = new decimal(0, 0, 0, false, 1);
                decimal next_hstax = new decimal(0, 0, 0, false, 1);
                bool b_need_next_hstax = false;
                bool b_exists_discont_flag = false;
                int row_1page = 0;
                int rows_page = 0;
                int onepage_max_rows = 2000;
                if (zzs_dzfp.Checked && !EleListCanOv2kCb.Checked)
                {
                    onepage_max_rows = 100;
                }
                // Resumes at the row that triggered the last split.
                for (int j = i; j < InvoProdListPrevDgv.RowCount; j++)
                {
                    decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[7].Value.ToString().Trim(), out spj);
                    if (NoTaxImpExcelRb.Checked)
                    {
                        decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), out hsTaxBrfFp);
                    }
                    else
                    {
                        decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), out se);
                        // Worked value: 113 at rate 0.13 gives a pre-tax amount of 100.00.
                        hsTaxBrfFp = decimal.Round(se / (decimal.One + spj), 2, MidpointRounding.AwayFromZero);
                    }
                    if (j < InvoProdListPrevDgv.RowCount - 1)
                    {
                        // A following row with "-" in cell 6 is paired with this one as its
                        // discount.
                        if (InvoProdListPrevDgv.Rows[j + 1].Cells[6].Value.ToString().Contains("-"))
                        {
                            b_exists_discont_flag = true;
                            decimal.TryParse(InvoProdListPrevDgv.Rows[j + 1].Cells[6].Value.ToString().Trim(), out next_hstax);
                            if (page_hstax_tol + hsTaxBrfFp + next_hstax > pageHsTaxMax)
                            {
                                b_need_next_hstax = true;
                            }
                            else if (rows_page >= onepage_max_rows - 1)
                            {
                                b_need_next_hstax = true;
                            }
                        }
                        else
                        {
                            b_exists_discont_flag = false;
                        }
                    }
                    // Once the file holds a row, start a new file when the discount pair would
                    // overflow, when a plain item would push the pre-tax total past pageHsTaxMax,
                    // or when the file already holds onepage_max_rows rows.
                    if (rows_page > 0 && (b_need_next_hstax || (!b_exists_discont_flag && page_hstax_tol + hsTaxBrfFp > pageHsTaxMax) || rows_page >= onepage_max_rows))
                    {
                        // Leaves this row unconsumed so the next pass writes it first.
                        i = j;
                        pageno++;
                        try
                        {
                            string output_file_name = spmc_output + "_" + DateTime.Now.ToString("yyMMddHHmm") + "第" + pageno.ToString().PadLeft(3, '0') + "页(未税总额" + noTaxFpTol.ToString("0.00") + "元&含税总额" + incTaxFpTol.ToString("0.00") + "元).xls";
                            if (excelHelper.ExportToExcel(dir_path + "\\" + output_file_name))
                            {
                                Console.WriteLine("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        catch (Exception e3)
                        {
                            // A failed intermediate export is shown to the user and stops the
                            // export.
                            MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件生成失败！\r\n" + e3.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        // A new workbook and style, with totals reset for the next file's name.
                        excelHelper = new ExcelHelp();
                        cStyle = ExcelHelp.obook.CreateCellStyle();
                        incTaxFpTol = new decimal(0, 0, 0, false, 1);
                        noTaxFpTol = new decimal(0, 0, 0, false, 1);
                        page_hstax_tol = new decimal(0, 0, 0, false, 1);
                        break;
                    }

                    b_need_next_hstax = false;
                    page_hstax_tol += hsTaxBrfFp;
                    if (b_exists_discont_flag)
                    {
                        page_hstax_tol += next_hstax;
                    }
                    rows_page++;
                    tips_seq++;
                    ProcSetpTspb.Value = tips_seq;
                    row_1page++;
                    excelHelper.SetValue(row_1page, 0, row_1page.ToString(), cStyle);
                    excelHelper.SetValue(row_1page, 1, InvoProdListPrevDgv.Rows[j].Cells[1].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 2, InvoProdListPrevDgv.Rows[j].Cells[3].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 3, InvoProdListPrevDgv.Rows[j].Cells[2].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 4, InvoProdListPrevDgv.Rows[j].Cells[4].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 5, InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), cStyle);
                    excelHelper.SetValue(row_1page, 6, spj, cStyle);
                    excelHelper.SetValue(row_1page, 7, "", cStyle);
                    excelHelper.SetValue(row_1page, 9, InvoProdListPrevDgv.Rows[j].Cells["se"].Value.ToString().Trim(), cStyle);
                    // Only the item row's amount and tax feed the file totals; a paired discount
                    // row is not added.
                    bool b_todec1 = decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells[6].Value.ToString().Trim(), out row_je);
                    b_se_out = decimal.TryParse(InvoProdListPrevDgv.Rows[j].Cells["se"].Value.ToString().Trim(), out row_se);
                    if (b_todec1 && b_se_out)
                    {
                        if (IncTaxImpExcelRb.Checked)
                        {
                            incTaxFpTol += row_je;
                            noTaxFpTol += row_je - row_se;
                        }
                        else
                        {
                            noTaxFpTol += row_je;
                            incTaxFpTol += row_je + row_se;
                        }
                    }
                    else
                    {
                        // Stops without writing the current workbook; earlier files remain.
                        MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件生成出错！\r\n请重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    excelHelper.SetCollumWdith(11, 14);
                    excelHelper.SetValue(row_1page, 12, InvoProdListPrevDgv.Rows[j].Cells[5].Value.ToString().Trim(), cStyle);
                    // Column 13 is "1" for tax-inclusive and "0" otherwise, instead of text
                    // labels.
                    if (IncTaxImpExcelRb.Checked)
                    {
                        excelHelper.SetValue(row_1page, 13, "1", cStyle);
                    }
                    else
                    {
                        excelHelper.SetValue(row_1page, 13, "0", cStyle);
                    }
                    excelHelper.SetCollumWdith(12, 13);
                    excelHelper.SetValue(row_1page, 14, BmbbhTb.Text.Trim(), cStyle);
                    // Padded to 19 characters with trailing zeros, as in the other method.
                    string dead_sid = InvoProdListPrevDgv.Rows[j].Cells[8].Value.ToString().Trim();
                    dead_sid = dead_sid.PadRight(19, '0');
                    excelHelper.SetValue(row_1page, 15, dead_sid, cStyle);
                    if (b_exists_discont_flag)
                    {
                        // Same discount columns as the other method, written in the opposite
                        // order.
                        excelHelper.SetValue(row_1page, 8, InvoProdListPrevDgv.Rows[j + 1].Cells["se"].Value.ToString().Trim(), cStyle);
                        excelHelper.SetValue(row_1page, 10, InvoProdListPrevDgv.Rows[j + 1].Cells[6].Value.ToString().Trim(), cStyle);
                        excelHelper.SetValue(row_1page, 11, "", cStyle);
                    }
                    else
                    {
                        excelHelper.SetValue(row_1page, 8, "", cStyle);
                        excelHelper.SetValue(row_1page, 10, "", cStyle);
                        excelHelper.SetValue(row_1page, 11, "", cStyle);
                    }
                    // Columns 16 to 18 come from cells 10 to 12 in the default non-lite case,
                    // otherwise from the named cells.
                    if (SelDefaultExcelType.Checked && !fLiteModeExcelFile)
                    {
                        // Column 16: "是" is kept, an empty cell writes "0", and any other text
                        // writes "否".
                        string preftreat_flag = InvoProdListPrevDgv.Rows[j].Cells[10].Value.ToString().Trim();
                        if (preftreat_flag.Equals(string.Empty))
                        {
                            excelHelper.SetValue(row_1page, 16, "0", cStyle);
                        }
                        else if (preftreat_flag.Equals("是"))
                        {
                            excelHelper.SetValue(row_1page, 16, preftreat_flag, cStyle);
                        }
                        else
                        {
                            excelHelper.SetValue(row_1page, 16, "否", cStyle);
                        }
                        // Column 17: empty gives the normal-rate label, and "免税" and "不征税" map to
                        // their longer labels; any other non-empty text leaves the cell unset.
                        preftreat_flag = InvoProdListPrevDgv.Rows[j].Cells[11].Value.ToString().Trim();
                        if (preftreat_flag.Equals(string.Empty))
                        {
                            excelHelper.SetValue(row_1page, 17, "正常税率", cStyle);
                        }
                        else if (preftreat_flag == "免税")
                        {
                            excelHelper.SetValue(row_1page, 17, "出口免税和其他免税优惠政策", cStyle);
                        }
                        else if (preftreat_flag == "不征税")
                        {
                            excelHelper.SetValue(row_1page, 17, "不征增值税", cStyle);
                        }
                        excelHelper.SetValue(row_1page, 18, InvoProdListPrevDgv.Rows[j].Cells[12].Value.ToString().Trim(), cStyle);
                    }
                    else
                    {
                        // Codes are turned into text: sfxsyhzc "1" gives "是" and anything else
                        // "否"; lslbs "1" and "2" map to the exempt and non-taxable labels, and any
                        // other value to the normal-rate label.
                        string sfxsyhzc = InvoProdListPrevDgv.Rows[j].Cells["sfxsyhzc"].Value.ToString().Trim() == "1" ? "是" : "否";
                        excelHelper.SetValue(row_1page, 16, sfxsyhzc, cStyle);
                        sfxsyhzc = InvoProdListPrevDgv.Rows[j].Cells["lslbs"].Value.ToString().Trim();
                        if (sfxsyhzc == "1")
                        {
                            excelHelper.SetValue(row_1page, 17, "出口免税和其他免税优惠政策", cStyle);
                        }
                        else if (sfxsyhzc == "2")
                        {
                            excelHelper.SetValue(row_1page, 17, "不征增值税", cStyle);
                        }
                        else
                        {
                            excelHelper.SetValue(row_1page, 17, "正常税率", cStyle);
                        }
                        excelHelper.SetValue(row_1page, 18, InvoProdListPrevDgv.Rows[j].Cells["yhzclx"].Value.ToString().Trim(), cStyle);
                    }
                    // Column 19 is "0" on every row.
                    excelHelper.SetValue(row_1page, 19, "0", cStyle);
                    // Skips the paired discount row and counts it toward tips_seq.
                    if (b_exists_discont_flag)
                    {
                        j++;
                        tips_seq++;
                        b_exists_discont_flag = false;
                    }
                }
            }
            while (tips_seq != InvoProdListPrevDgv.RowCount);
            // Writes the final workbook after all rows are consumed.
            pageno++;
            try
            {
                string output_file_name = spmc_output + "_" + DateTime.Now.ToString("yyMMddHHmm") + "第" + pageno.ToString().PadLeft(3, '0') + "页(未税总额" + noTaxFpTol.ToString("0.00") + "元&含税总额" + incTaxFpTol.ToString("0.00") + "元).xls";
                if (excelHelper.ExportToExcel(dir_path + "\\" + output_file_name))
                {
                    Console.WriteLine("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e4)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件生成失败！\r\n" + e4.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Set only after the last file has been saved.
            fInvoFileExportOk = true;
            MessageBoxExHelper.MessageBoxEx.Show(this, "发票文件已生成！\r\n共" + pageno.ToString() + "份文件\r\n本软件仅提供数据格式转换功能，导入开票软件后请注意核对发票所有内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ProcSetpTspb.Visible = false;
        }
    }
}
